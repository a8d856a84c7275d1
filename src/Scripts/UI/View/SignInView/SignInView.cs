/*
 * Holds references to a panel's widgets, looked up by name from the skin inherited from
 * BaseScriptView. The constructor fills every public field once, so a proxy can read them or
 * attach handlers directly. Nothing here reacts to input or changes state, and Dispose only defers
 * to the base class.
 */
using UnityEngine;

/// <summary>
/// All fields are public and set only in the constructor; this class never reassigns them.
/// </summary>
public class SignInView : BaseScriptView
{
    public GameObject _SignBtn;
    public GameObject _TastBtn;

    public UILabel _SignLab;
    public UILabel _DayHYDLab;
    public GameObject _Signspr;
    public GameObject _DauhydSpr;

    public GameObject _SignBG;

    public GameObject _TastBG;
    public GameObject _ExitBtn;

    public UISprite _OneSign7;
    public GameObject _OneSigned7;
    public UISprite _SevenSignspr1;
    public UISprite _SevenSignspr2;
    public UISprite _SevenSignFrame1;
    public UISprite _SevenSignFrame2;
    public UILabel _SevenSignLab1;
    public UILabel _SevenSignLab2;

    public GameObject _DayRed;
    public GameObject _HydRed;
    /// <summary>
    /// _bgTwwen and _bgtween are different components, a TweenPosition and a TweenAlpha, despite
    /// their near-identical names.
    /// </summary>
    public TweenPosition _bgTwwen;
    public UITexture _bg;
    public TweenAlpha _bgtween;

    public GameObject _BoxEffect;

    public GameObject _GrowUpBtn;
    public UILabel _GrowUpLab;
    public GameObject _GrowUpRed;
    public GameObject _GrowUpSpr;
    public GameObject _GrowBG;
    public UILabel _BGName;

    /// <summary>
    /// Six separate GameObjects fetched by the keys _item0 to _item5; they are not gathered into an
    /// array.
    /// </summary>
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;

    /// <summary>
    /// _viewSkin comes from BaseScriptView and is read only after base(viewObj) has run. Each key
    /// string is the field's own name, so the skin must expose entries under exactly these names.
    /// An entry of another type becomes null through the as cast instead of throwing.
    /// </summary>
    public SignInView(GameObject viewObj)
        : base(viewObj)
    {
        _SignBtn=_viewSkin.GetSingleProperty("_SignBtn") as GameObject ;
        _TastBtn = _viewSkin.GetSingleProperty("_TastBtn") as GameObject;

        _SignLab = _viewSkin.GetSingleProperty("_SignLab") as UILabel;
        _DayHYDLab = _viewSkin.GetSingleProperty("_DayHYDLab") as UILabel ;
        _Signspr = _viewSkin.GetSingleProperty("_Signspr") as GameObject ;
        _DauhydSpr = _viewSkin.GetSingleProperty("_DauhydSpr") as GameObject ;

        _SignBG = _viewSkin.GetSingleProperty("_SignBG") as GameObject;
        _TastBG = _viewSkin.GetSingleProperty("_TastBG") as GameObject;

        _ExitBtn = _viewSkin.GetSingleProperty("_ExitBtn") as GameObject;

        _OneSign7 = _viewSkin.GetSingleProperty("_OneSign7") as UISprite;
        _OneSigned7 = _viewSkin.GetSingleProperty("_OneSigned7") as GameObject;
        _SevenSignspr1 = _viewSkin.GetSingleProperty("_SevenSignspr1") as UISprite;
        _SevenSignspr2 = _viewSkin.GetSingleProperty("_SevenSignspr2") as UISprite;
        _SevenSignFrame1 = _viewSkin.GetSingleProperty("_SevenSignFrame1") as UISprite;
        _SevenSignFrame2 = _viewSkin.GetSingleProperty("_SevenSignFrame2") as UISprite;
        _SevenSignLab1 = _viewSkin.GetSingleProperty("_SevenSignLab1") as UILabel;
        _SevenSignLab2 = _viewSkin.GetSingleProperty("_SevenSignLab2") as UILabel;
        _DayRed = _viewSkin.GetSingleProperty("_DayRed") as GameObject;
        _HydRed = _viewSkin.GetSingleProperty("_HydRed") as GameObject;

        _bgTwwen = _viewSkin.GetSingleProperty("_bgTwwen") as TweenPosition;
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;

        _BoxEffect =_viewSkin.GetSingleProperty("_BoxEffect") as GameObject;

        _GrowUpBtn = _viewSkin.GetSingleProperty("_GrowUpBtn") as GameObject;
        _GrowUpLab = _viewSkin.GetSingleProperty("_GrowUpLab") as UILabel;
        _GrowUpRed = _viewSkin.GetSingleProperty("_GrowUpRed") as GameObject;
        _GrowUpSpr = _viewSkin.GetSingleProperty("_GrowUpSpr") as GameObject;
        _GrowBG = _viewSkin.GetSingleProperty("_GrowBG") as GameObject;
        _BGName = _viewSkin.GetSingleProperty("_BGName") as UILabel;

        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;

    }

    /// <summary>
    /// Adds nothing to the base cleanup; the field references are left as they are.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

}
