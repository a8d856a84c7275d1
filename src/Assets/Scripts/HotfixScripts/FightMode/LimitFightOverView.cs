/*
 * Holds the ranking screen's widgets, looked up by name from the view skin and cast with as, so a
 * missing or mismatched entry gives null. _EffectSpr, _tweenSca and _text are filled for ITEM
 * rooms, while _eatresult, _rank, _EatDes, _NumberTen and _EffectEat are filled for PUBG rooms.
 * LimitFightOverProxy switches between the two panels and reveals _Lab2, _text and _Tips after a
 * delay.
 */
using UnityEngine;

public class LimitFightOverView : BaseScriptView
{
    public UISprite _bg;
    public TweenScale _tweenSca;    
    public UILabel _Lab2;
    public UILabel _text;
    public UILabel _Tips;
    public GameObject _EffectSpr;
    public GameObject _eatresult;
    public UISprite _EatDes;
    public UILabel _rank;
    public GameObject _NumberTen;
    public GameObject _EffectEat;
    public LimitFightOverView(GameObject viewObj) : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _tweenSca = _viewSkin.GetSingleProperty("_tweenSca") as TweenScale;
        _Lab2 = _viewSkin.GetSingleProperty("_Lab2") as UILabel;
        _text = _viewSkin.GetSingleProperty("_text") as UILabel;
        _Tips = _viewSkin.GetSingleProperty("_Tips") as UILabel;
        _EffectSpr = _viewSkin.GetSingleProperty("_EffectSpr") as GameObject;
        _eatresult = _viewSkin.GetSingleProperty("_eatresult") as GameObject;
        _EatDes = _viewSkin.GetSingleProperty("_EatDes") as UISprite;
        _rank = _viewSkin.GetSingleProperty("_rank") as UILabel;
        _NumberTen = _viewSkin.GetSingleProperty("_NumberTen") as GameObject;
        _EffectEat = _viewSkin.GetSingleProperty("_EffectEat") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
