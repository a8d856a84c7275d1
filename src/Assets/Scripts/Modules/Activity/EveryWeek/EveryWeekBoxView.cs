/*
 * A view that holds references to the weekly box screen's widgets: its constructor fetches each
 * one from the skin by name and casts it to the expected NGUI or Unity type. Because the cast uses
 * "as", a widget whose stored type differs from the field's type leaves that field null instead of
 * throwing. The fields are public so that code driving this screen can bind events and tweens to
 * them directly. Dispose adds nothing beyond the base class and does not clear these references.
 */
using UnityEngine;

public class EveryWeekBoxView : BaseScriptView
{

    public TweenPosition _OpenBoxTweenPos;          //开启宝箱动画
    public UISprite _Light1;                        //光效
    public UISprite _Light2;
    public UISprite _Light3;
    public UISprite _goldBtn;                       //金币宝箱
    public UILabel _glodLab;
    public GameObject _goldSpr;
    public GameObject _goldLocal;
    public UISprite _CryBtn;                        //水晶宝箱
    public UILabel _CryLab;
    public GameObject _CrySpr;
    public GameObject _CryLocal;

    public UILabel _glodNum;
    public UILabel _cryNum;
    public TweenPosition _bg;          //背景板动画
    
    public GameObject _Effecbg;
    public GameObject _Light;
    public GameObject _exit;
    public UITexture _BG; //背景图；
    public TweenAlpha _BGTween;
    public UILabel _moneylab;
    public GameObject _addmoney;
    public UILabel _crylab;
    public GameObject _addcry;
    public GameObject _Ball;

    public EveryWeekBoxView(GameObject viewObj) : base(viewObj)
    {
         // Each lookup key is a literal string equal to the field name, so renaming a field does
         // not rename its key; keys such as "_glodLab" and "_glodNum" must stay spelled exactly as
         // the skin stores them.
         _OpenBoxTweenPos = _viewSkin.GetSingleProperty("_OpenBoxTweenPos") as TweenPosition;
         _Light1 = _viewSkin.GetSingleProperty("_Light1") as UISprite;
         _Light2 = _viewSkin.GetSingleProperty("_Light2") as UISprite;
         _Light3 = _viewSkin.GetSingleProperty("_Light3") as UISprite;
         _goldBtn = _viewSkin.GetSingleProperty("_goldBtn") as UISprite;
         _glodLab = _viewSkin.GetSingleProperty("_glodLab") as UILabel;
         _goldSpr = _viewSkin.GetSingleProperty("_goldSpr") as GameObject;
         _goldLocal = _viewSkin.GetSingleProperty("_goldLocal") as GameObject;
         _CryBtn = _viewSkin.GetSingleProperty("_CryBtn") as UISprite;
         _CryLab = _viewSkin.GetSingleProperty("_CryLab") as UILabel;
         _CrySpr = _viewSkin.GetSingleProperty("_CrySpr") as GameObject;
         _CryLocal = _viewSkin.GetSingleProperty("_CryLocal") as GameObject;
         _glodNum = _viewSkin.GetSingleProperty("_glodNum") as UILabel;
         _cryNum = _viewSkin.GetSingleProperty("_cryNum") as UILabel;
         _bg = _viewSkin.GetSingleProperty("_bg") as TweenPosition;
        
         _Effecbg = _viewSkin.GetSingleProperty("_Effecbg") as GameObject;
         _Light = _viewSkin.GetSingleProperty("_Light") as GameObject;
         _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;


         _BG = _viewSkin.GetSingleProperty("_BG") as UITexture;
         _BGTween = _viewSkin.GetSingleProperty("_BGTween") as TweenAlpha;
         _moneylab = _viewSkin.GetSingleProperty("_moneylab") as UILabel;
         _addmoney = _viewSkin.GetSingleProperty("_addmoney") as GameObject;
         _crylab = _viewSkin.GetSingleProperty("_crylab") as UILabel;
         _addcry = _viewSkin.GetSingleProperty("_addcry") as GameObject;
         _Ball = _viewSkin.GetSingleProperty("_Ball") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
