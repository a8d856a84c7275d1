/*
 * Collects the widgets of the player info screen from its view skin so a proxy can drive them.
 * These include the basic-info and my-info buttons with their labels and objects, background
 * panels, and profile fields such as head, name, sex, ID, sign and level. There are also a picture
 * strip, numbered item objects and two contact labels. The constructor only looks each one up by a
 * key equal to its field name; it attaches no handlers and sets no values. An as cast leaves a
 * field null when the skin entry is of another type, so a misnamed or retyped entry appears later
 * as a null widget rather than here.
 */
using DG.Tweening;
using Protocol;
using UnityEngine;


public class PlayerInfoNewView : BaseScriptView
{
    public GameObject _BasicInfoBtn;
    public GameObject _MyInfoBtn;
    public UILabel _BasicLab;
    public GameObject _BasicSpr;
    public UILabel _MyInfoLab;
    public GameObject _MyInfoSpr;
    public GameObject _ExitBtn;
    public GameObject _DressBG;
    public GameObject _MyInfoBG;
    public GameObject _BasicInfoBG;

    public UISprite _HeadFranSpr;
    public UISprite _HeadSpr;
    public GameObject _HeadBlack;
    public UILabel _NameLab;
    public UISprite _SexSpr;
    public UILabel _LocalLab;
    public UILabel _IDlab;
    /// <summary>
    /// _Sign is a UIInput, so unlike the UILabel fields beside it, its text can be edited on
    /// screen.
    /// </summary>
    public UIInput _Sign;
    public UILabel _FenSiLab;
    public UILabel _LevelLab;
    public UILabel _PopularLab;

    public GameObject _ChangeNameBtn;
    public GameObject _ChangeHeadBtn;

    public GameObject _ScrollViewFlowerSpr;
    public UILabel _ScrollViewFlowerLab;
    /// <summary>
    /// Tween components are fetched like other widgets so a proxy can play them; nothing here
    /// starts them.
    /// </summary>
    public TweenPosition _TweenPos;

    /// <summary>
    /// Five picture objects and five item objects, each numbered from 0; code that drives them by
    /// index must stay within 0 to 4.
    /// </summary>
    public GameObject _Picture0;
    public GameObject _Picture1;
    public GameObject _Picture2;
    public GameObject _Picture3;
    public GameObject _Picture4;
    public UIScrollView _PictureSV;
    public UITexture _bg;
    public TweenAlpha _tweenAlpha;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;

    public UILabel _WX;
    public UILabel _Phone;

    public PlayerInfoNewView(GameObject viewObj) : base(viewObj)
    {
        _BasicInfoBtn = _viewSkin.GetSingleProperty("_BasicInfoBtn") as GameObject;
        _MyInfoBtn = _viewSkin.GetSingleProperty("_MyInfoBtn") as GameObject;
        _BasicLab = _viewSkin.GetSingleProperty("_BasicLab") as UILabel;
        _BasicSpr = _viewSkin.GetSingleProperty("_BasicSpr") as GameObject;
        _MyInfoLab = _viewSkin.GetSingleProperty("_MyInfoLab") as UILabel;
        _MyInfoSpr = _viewSkin.GetSingleProperty("_MyInfoSpr") as GameObject;

        _ExitBtn = _viewSkin.GetSingleProperty("_ExitBtn") as GameObject;

        _DressBG = _viewSkin.GetSingleProperty("_DressBG") as GameObject;
        _MyInfoBG = _viewSkin.GetSingleProperty("_MyInfoBG") as GameObject;
        _BasicInfoBG = _viewSkin.GetSingleProperty("_BasicInfoBG") as GameObject;


        _HeadFranSpr = _viewSkin.GetSingleProperty("_HeadFranSpr") as UISprite;
        _HeadSpr = _viewSkin.GetSingleProperty("_HeadSpr") as UISprite;
        _HeadBlack = _viewSkin.GetSingleProperty("_HeadBlack") as GameObject;
        _NameLab = _viewSkin.GetSingleProperty("_NameLab") as UILabel;
        _SexSpr = _viewSkin.GetSingleProperty("_SexSpr") as UISprite;
        _LocalLab = _viewSkin.GetSingleProperty("_LocalLab") as UILabel;
        _IDlab = _viewSkin.GetSingleProperty("_IDlab") as UILabel;
        _Sign = _viewSkin.GetSingleProperty("_Sign") as UIInput;
        _FenSiLab = _viewSkin.GetSingleProperty("_FenSiLab") as UILabel;
        _LevelLab = _viewSkin.GetSingleProperty("_LevelLab") as UILabel;
        _PopularLab = _viewSkin.GetSingleProperty("_PopularLab") as UILabel;


        _ChangeNameBtn = _viewSkin.GetSingleProperty("_ChangeNameBtn") as GameObject;
        _ChangeHeadBtn = _viewSkin.GetSingleProperty("_ChangeHeadBtn") as GameObject;


        _ScrollViewFlowerSpr = _viewSkin.GetSingleProperty("_ScrollViewFlowerSpr") as GameObject;
        _ScrollViewFlowerLab = _viewSkin.GetSingleProperty("_ScrollViewFlowerLab") as UILabel;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;



        _Picture0 = _viewSkin.GetSingleProperty("_Picture0") as GameObject;
        _Picture1 = _viewSkin.GetSingleProperty("_Picture1") as GameObject;
        _Picture2 = _viewSkin.GetSingleProperty("_Picture2") as GameObject;
        _Picture3 = _viewSkin.GetSingleProperty("_Picture3") as GameObject;
        _Picture4 = _viewSkin.GetSingleProperty("_Picture4") as GameObject;
        _PictureSV = _viewSkin.GetSingleProperty("_PictureSV") as UIScrollView;

        _bg= _viewSkin.GetSingleProperty("_bg") as UITexture;
        _tweenAlpha = _viewSkin.GetSingleProperty("_tweenAlpha") as TweenAlpha;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;


        _WX = _viewSkin.GetSingleProperty("_WX") as UILabel;
        _Phone = _viewSkin.GetSingleProperty("_Phone") as UILabel;
        
  

       

    }
    /// <summary>
    /// Dispose only defers to BaseScriptView and clears none of the widget fields.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
