/*
 * Holds the widgets of the item popup. Each is fetched by name from _viewSkin in the constructor
 * and cast with as, so a lookup result of another type leaves that field null. GoodShowProxy reads
 * these fields to fill and position the popup.
 */
using UnityEngine;

public class GoodShowView : BaseScriptView {

    public UISprite _icon;
    public UISprite _runeRank;
    public UILabel _name;
    public UILabel _des;
    public Transform _this;
    public UIPanel _panel;
    public UILabel _Num;

    public GoodShowView(GameObject viewObj)
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _runeRank = _viewSkin.GetSingleProperty("_runeRank") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
        _this = _viewSkin.GetSingleProperty("_this") as Transform;
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _Num = _viewSkin.GetSingleProperty("_Num") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
