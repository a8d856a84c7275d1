/*
 * SignItemView holds the widgets of one sign-in cell. Its constructor looks up ten named entries
 * in the skin with GetSingleProperty and casts each one with as. An entry of another type, or a
 * null one, leaves that field null. Dispose only defers to the base class.
 */
using UnityEngine;
using FrameBase;
public class SignItemView : BaseScriptView
{
    public UIPanel _panel;
    public UISprite _TopSpr;
    public GameObject _Sign;
    public UISprite _Good;
    public UILabel _GoodName;
    public UILabel _dayLab;
    public UISprite _bg;
    public GameObject _effect;
    public GameObject _today;
    public GameObject _shad;
    public SignItemView(GameObject viewObj)
        : base(viewObj)
    {
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _TopSpr = _viewSkin.GetSingleProperty("_TopSpr") as UISprite;
        _Sign = _viewSkin.GetSingleProperty("_Sign") as GameObject;
        _Good = _viewSkin.GetSingleProperty("_Good") as UISprite;
        _GoodName = _viewSkin.GetSingleProperty("_GoodName") as UILabel;
        _dayLab = _viewSkin.GetSingleProperty("_dayLab") as UILabel;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _effect = _viewSkin.GetSingleProperty("_effect") as GameObject;
        _today = _viewSkin.GetSingleProperty("_today") as GameObject;
        _shad = _viewSkin.GetSingleProperty("_shad") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
