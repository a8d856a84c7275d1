/*
 * Holds the shop popup's widgets. The constructor looks each one up by name from _viewSkin and
 * casts it with `as`, so a missing or wrongly typed entry leaves that field null. The background
 * comes in two forms, a UISprite and a UITexture, under separate names.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class PopShopView : BaseScriptView
{
    public UISprite _bg;
    public UITexture _bg2;

    public GameObject _TwoSureBtn;
 
    public GameObject _TwoCDBtn;

    public GameObject _OneSureBtn;

    public UILabel _name;
    public UITexture _texture;

    public UILabel _Des;

    /// <summary>
    /// A UIPanel fetched from the skin under "_this", not a reference to this view object.
    /// </summary>
    public UIPanel _this;

    public GameObject _killBG;
    public UILabel _KillName;
    public GameObject _KillTip;
    public UILabel _killDes;

    public GameObject _KillBtnTips;

    public PopShopView(GameObject viewObj) : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bg2 = _viewSkin.GetSingleProperty("_bg2") as UITexture;
        _TwoSureBtn = _viewSkin.GetSingleProperty("_TwoSureBtn") as GameObject;
        _TwoCDBtn = _viewSkin.GetSingleProperty("_TwoCDBtn") as GameObject;
        _OneSureBtn = _viewSkin.GetSingleProperty("_OneSureBtn") as GameObject;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _texture = _viewSkin.GetSingleProperty("_texture") as UITexture;
        _Des = _viewSkin.GetSingleProperty("_Des") as UILabel;
        _this = _viewSkin.GetSingleProperty("_this") as UIPanel;

        _killBG = _viewSkin.GetSingleProperty("_killBG") as GameObject;
        _KillName = _viewSkin.GetSingleProperty("_KillName") as UILabel;
        _KillTip = _viewSkin.GetSingleProperty("_KillTip") as GameObject;
        _killDes = _viewSkin.GetSingleProperty("_killDes") as UILabel;

        _KillBtnTips = _viewSkin.GetSingleProperty("_KillBtnTips") as GameObject;
    }



    /// <summary>
    /// Adds nothing to disposal beyond the base class.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
