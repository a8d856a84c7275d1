/*
 * Binds the four reward slot objects, the claim, 'go' and done buttons, and the description label
 * of one mission row from the view skin.
 */
using UnityEngine;

public class ActivityMissonPreView : BaseScriptView
{
    public GameObject _item0;       //   /Item/Item1
    public GameObject _item1;       //   /Item/Item2
    public GameObject _item2;       //   /Item/Item3
    public GameObject _item3;       //   /Item/Item4
    public GameObject _getbtn;       //   /getbtn
    public GameObject _gofinishbtn;       //   /gofinishbtn
    public UILabel _des;          //   /unfinish
    public GameObject _okbtn;          //  /okbtn

    // Use this for initialization
    public ActivityMissonPreView(GameObject viewObj)
        : base(viewObj)
    {
        // Each field is looked up by its own name. Because of the as casts, an entry that is
        // missing or of another type leaves the field null instead of throwing here.
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _getbtn = _viewSkin.GetSingleProperty("_getbtn") as GameObject;
        _gofinishbtn = _viewSkin.GetSingleProperty("_gofinishbtn") as GameObject;
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
        _okbtn = _viewSkin.GetSingleProperty("_okbtn") as GameObject;
    }

    // 注销函数 请不要修改
    public override void Dispose()
    {
        base.Dispose();
    }
}
