/*
 * Looks up each widget of one player entry by name from the view skin; TuiJianPreProxy reads and
 * fills these fields.
 */
using UnityEngine;

public class TuiJianPreView : BaseScriptView
{
    public UISprite _IconFram = null;
    public UISprite _icon = null;
    public UISprite _OneSpr = null;
    public UILabel _OneLab = null;
    public UISprite _TwoSpr = null;
    public UILabel _TwoLab = null;
    public UISprite _SexSpr = null;
    public GameObject _black = null;
    public UISprite _vip = null;
    public TuiJianPreView(GameObject viewObj) : base(viewObj)
    {
        // Each lookup uses an as cast, so a name that is missing or bound to a different type
        // leaves its field null.
        _IconFram = _viewSkin.GetSingleProperty("_IconFram") as UISprite;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _OneSpr = _viewSkin.GetSingleProperty("_OneSpr") as UISprite;
        _OneLab = _viewSkin.GetSingleProperty("_OneLab") as UILabel;
        _TwoSpr = _viewSkin.GetSingleProperty("_TwoSpr") as UISprite;
        _TwoLab = _viewSkin.GetSingleProperty("_TwoLab") as UILabel;
        _SexSpr = _viewSkin.GetSingleProperty("_SexSpr") as UISprite;
        _black = _viewSkin.GetSingleProperty("_black") as GameObject;
        _vip = _viewSkin.GetSingleProperty("_vip") as UISprite;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
