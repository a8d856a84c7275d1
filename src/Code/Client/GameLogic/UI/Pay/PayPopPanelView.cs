/*
 * Holds the pay popup's widget references, each looked up once by name from the skin in the
 * constructor; Dispose adds nothing to the base class.
 */
using UnityEngine;

public class PayPopPanelView : BaseScriptView 
{
    /// <summary>
    /// Root object that the popup scales between zero and one.
    /// </summary>
    public GameObject _this;
    public UILabel _Btn1lab;
    public GameObject _Btn1;
    public UILabel _Btn2lab;
    public GameObject _Btn2;
    public UILabel _Btn3lab;
    public GameObject _Btn3;
    public UIGrid _grid;
    /// <summary>
    /// The five slot objects, wrapped by PayPopPanelProxy into goods slots 0 to 4.
    /// </summary>
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    /// <summary>
    /// Holding parent for hidden slots while they are out of the grid.
    /// </summary>
    public Transform _NullParent;
    public UISprite _bg;
    /// <summary>
    /// Inner panel whose depth is set one above the root's panel on each open.
    /// </summary>
    public UIPanel _panel;
    /// <summary>
    /// Parent transform for the spawned popup effect.
    /// </summary>
    public GameObject _effect;
    public GameObject _dressDes;
    public PayPopPanelView(GameObject viewObj)
        : base(viewObj)
    {
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _Btn1lab = _viewSkin.GetSingleProperty("_Btn1lab") as UILabel;
        _Btn1 = _viewSkin.GetSingleProperty("_Btn1") as GameObject;
        _Btn2lab = _viewSkin.GetSingleProperty("_Btn2lab") as UILabel;
        _Btn2 = _viewSkin.GetSingleProperty("_Btn2") as GameObject;
        _Btn3lab = _viewSkin.GetSingleProperty("_Btn3lab") as UILabel;
        _Btn3 = _viewSkin.GetSingleProperty("_Btn3") as GameObject;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _NullParent = _viewSkin.GetSingleProperty("_NullParent") as Transform;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _effect = _viewSkin.GetSingleProperty("_effect") as GameObject;
        _dressDes = _viewSkin.GetSingleProperty("_dressDes") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }

}
