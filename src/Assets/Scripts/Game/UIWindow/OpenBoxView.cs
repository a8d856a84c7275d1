/*
 * Holds the open-box screen's parts, read by name from its skin in the constructor: the background
 * and box sprites, the name label, and the five item slot objects that OpenBoxProxy wraps. A
 * missing or other-typed entry leaves its field null, and the proxy reads _bg, _box and _name
 * directly.
 */
using UnityEngine;

/// <summary>
/// 开宝箱界面 (OpenBox): 宝箱和开出的物品, 每个物品位有自己的 ScriptViewSkin (FirstGoodsPreView)
/// </summary>
public class OpenBoxView : BaseScriptView
{
    public UISprite _bg;
    public UISprite _box;
    public UILabel _name;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;

    public OpenBoxView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _box = _viewSkin.GetSingleProperty("_box") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
