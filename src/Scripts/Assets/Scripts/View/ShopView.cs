/*
 * Binds the shop screen's widgets and relays shop-related network messages into game events.
 * ShopView fetches every widget once in its constructor by asking the inherited _viewSkin for a
 * named property and casting the result, so other code can use the public fields directly.
 * ShopViewData is a separate handler that subscribes to five message ids with CommunicationCenter
 * and re-dispatches each one through EventManager under its own game event. RegistMessageHandler
 * must run before those messages can arrive, and UnRegistMessageHandler with the same ids stops
 * them.
 */
using UnityEngine;
using FrameBase;
public class ShopView : BaseScriptView
{
    /// <summary>
    /// Every public field below is assigned once, in the constructor, and nowhere else in this
    /// class.
    /// </summary>
    public GameObject ExitShopBtn;
    public UIScrollView ScrollView;
    public UIGrid Grid;

    public UILabel DiamondLab;
    public GameObject AddDiamondBtn;

    public GameObject SkinBtn;
    public GameObject WingBtn;
    public GameObject SpeedBtn;
    public GameObject BulletBtn;
    public GameObject PendantBtn;
    public GameObject Body;

    public GameObject _SkinSpr;
    public GameObject _WingSpr;
    public GameObject _SpeedSpr;
    public GameObject _BulletSpr;
    public GameObject _PendantSpr;
    public GameObject _BodySpr;

    public UISprite _longbtn;
    public UILabel _longlabel;

    public UISprite _limitbtn;
    public UILabel _limitlab;

    public UISprite _myhave;
    public UISprite _bg;

    public UILabel _allCanSpNum;
    public GameObject _AddallCanSpNum;
    public UIPanel _exchange;

    public UITexture _Texture;

    public UILabel _name;

    public GameObject _skillbg;
    public UILabel _skillname;
    public GameObject _pressskill;

    public UISprite _skillTipbg;
    public UILabel _skillDes;

    /// <summary>
    /// Five rank sprites but only three rank labels and three lock/ok pairs, for ranks 1, 3 and 5;
    /// ranks 2 and 4 have only a sprite.
    /// </summary>
    public GameObject _RankBG;
    public UISprite _Rank1;
    public UISprite _Rank2;
    public UISprite _Rank3;
    public UISprite _Rank4;
    public UISprite _Rank5;
    public UILabel _Rank1Lab;
    public UILabel _Rank3Lab;
    public UILabel _Rank5Lab;

    /// <summary>
    /// Four line sprites, one fewer than the five rank sprites.
    /// </summary>
    public UISprite _Rank12Line;
    public UISprite _Rank23Line;
    public UISprite _Rank34Line;
    public UISprite _Rank45Line;

    public GameObject _DressBtn;
    public UILabel _DressLab;

    public UISprite _BuyBtn;
    public UILabel _BuyMidLab;
    public UISprite _BuySpr;
    public UILabel _BuySprLab;

    public GameObject _Rank5lock;
    public GameObject _Rank5ok;
    public GameObject _Rank3lock;
    public GameObject _Rank3ok;
    public GameObject _Rank1lock;
    public GameObject _Rank1ok;

    public UIPanel _PopPanel;

    public UITexture _ClosePopTweenPos;

    public GameObject _NoRank;
    public GameObject _UpBtn;

    public TweenPosition _ExitTween;
    public TweenAlpha _TexTween;
    public TweenPosition _ShopTween;
    public TweenPosition _ValueTween;
    public TweenAlpha _bgTween;

    public GameObject _addLove;
    public UILabel _loveLab;
    public UILabel _ObType3Lab;
    
    public TweenPosition _TabTween;
    /// <summary>
    /// Adds nothing beyond the base cleanup; the widget fields are not cleared here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// The base constructor runs first, and every lookup below depends on _viewSkin being ready
    /// after it. Each key string matches its field name, so renaming a field in the skin means
    /// changing the key here too. Because every lookup uses an "as" cast, a missing property or one
    /// of the wrong type leaves the field null without an error; the failure only shows when the
    /// field is first used.
    /// </summary>
    public ShopView(GameObject viewObj) : base(viewObj)
    {
        ExitShopBtn = _viewSkin.GetSingleProperty("ExitShopBtn") as GameObject;
        ScrollView = _viewSkin.GetSingleProperty("ScrollView") as UIScrollView;
        Grid = _viewSkin.GetSingleProperty("Grid") as UIGrid;

        DiamondLab = _viewSkin.GetSingleProperty("DiamondLab") as UILabel;
        AddDiamondBtn = _viewSkin.GetSingleProperty("AddDiamondBtn") as GameObject;

        SkinBtn = _viewSkin.GetSingleProperty("SkinBtn") as GameObject;
        WingBtn = _viewSkin.GetSingleProperty("WingBtn") as GameObject;
        SpeedBtn = _viewSkin.GetSingleProperty("SpeedBtn") as GameObject;
        BulletBtn = _viewSkin.GetSingleProperty("BulletBtn") as GameObject;
        PendantBtn = _viewSkin.GetSingleProperty("PendantBtn") as GameObject;
        Body = _viewSkin.GetSingleProperty("Body") as GameObject;

        //收藏
        _myhave = _viewSkin.GetSingleProperty("_myhave") as UISprite;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;

        _AddallCanSpNum = _viewSkin.GetSingleProperty("_AddallCanSpNum") as GameObject;
        _exchange = _viewSkin.GetSingleProperty("_exchange") as UIPanel;
        _allCanSpNum = _viewSkin.GetSingleProperty("_allCanSpNum") as UILabel;

        _Texture = _viewSkin.GetSingleProperty("_Texture") as UITexture;

        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _skillbg = _viewSkin.GetSingleProperty("_skillbg") as GameObject;
        _skillname = _viewSkin.GetSingleProperty("_skillname") as UILabel;
        _pressskill = _viewSkin.GetSingleProperty("_pressskill") as GameObject;

        _skillTipbg = _viewSkin.GetSingleProperty("_skillTipbg") as UISprite;
        _skillDes = _viewSkin.GetSingleProperty("_skillDes") as UILabel;

        _RankBG = _viewSkin.GetSingleProperty("_RankBG") as GameObject;

        _Rank1 = _viewSkin.GetSingleProperty("_Rank1") as UISprite;
        _Rank2 = _viewSkin.GetSingleProperty("_Rank2") as UISprite;
        _Rank3 = _viewSkin.GetSingleProperty("_Rank3") as UISprite;
        _Rank4 = _viewSkin.GetSingleProperty("_Rank4") as UISprite;
        _Rank5 = _viewSkin.GetSingleProperty("_Rank5") as UISprite;

        _Rank1Lab = _viewSkin.GetSingleProperty("_Rank1Lab") as UILabel;
        _Rank3Lab = _viewSkin.GetSingleProperty("_Rank3Lab") as UILabel;
        _Rank5Lab = _viewSkin.GetSingleProperty("_Rank5Lab") as UILabel;

        _Rank12Line = _viewSkin.GetSingleProperty("_Rank12Line") as UISprite;
        _Rank23Line = _viewSkin.GetSingleProperty("_Rank23Line") as UISprite;
        _Rank34Line = _viewSkin.GetSingleProperty("_Rank34Line") as UISprite;
        _Rank45Line = _viewSkin.GetSingleProperty("_Rank45Line") as UISprite;
        
        _DressBtn = _viewSkin.GetSingleProperty("_DressBtn") as GameObject;
        _DressLab = _viewSkin.GetSingleProperty("_DressLab") as UILabel;

        _BuyBtn = _viewSkin.GetSingleProperty("_BuyBtn") as UISprite;
        _BuyMidLab = _viewSkin.GetSingleProperty("_BuyMidLab") as UILabel;

        _BuySpr = _viewSkin.GetSingleProperty("_BuySpr") as UISprite;
        _BuySprLab = _viewSkin.GetSingleProperty("_BuySprLab") as UILabel;

        _Rank5lock = _viewSkin.GetSingleProperty("_Rank5lock") as GameObject;
        _Rank5ok = _viewSkin.GetSingleProperty("_Rank5ok") as GameObject;
        _Rank3lock = _viewSkin.GetSingleProperty("_Rank3lock") as GameObject;
        _Rank3ok = _viewSkin.GetSingleProperty("_Rank3ok") as GameObject;
        _Rank1lock = _viewSkin.GetSingleProperty("_Rank1lock") as GameObject;
        _Rank1ok = _viewSkin.GetSingleProperty("_Rank1ok") as GameObject;
        _PopPanel = _viewSkin.GetSingleProperty("_PopPanel") as UIPanel;

        _ClosePopTweenPos = _viewSkin.GetSingleProperty("_ClosePopTweenPos") as UITexture;

        _NoRank = _viewSkin.GetSingleProperty("_NoRank") as GameObject;
        _UpBtn = _viewSkin.GetSingleProperty("_UpBtn") as GameObject;

        _ExitTween = _viewSkin.GetSingleProperty("_ExitTween") as TweenPosition;

        _TexTween = _viewSkin.GetSingleProperty("_TexTween") as TweenAlpha;
        _ShopTween = _viewSkin.GetSingleProperty("_ShopTween") as TweenPosition;
        _ValueTween = _viewSkin.GetSingleProperty("_ValueTween") as TweenPosition;
        _bgTween = _viewSkin.GetSingleProperty("_bgTween") as TweenAlpha;

        _addLove = _viewSkin.GetSingleProperty("_addLove") as GameObject;
        _loveLab = _viewSkin.GetSingleProperty("_loveLab") as UILabel;
        _ObType3Lab = _viewSkin.GetSingleProperty("_ObType3Lab") as UILabel;

        _SkinSpr = _viewSkin.GetSingleProperty("_SkinSpr") as GameObject;
        _WingSpr = _viewSkin.GetSingleProperty("_WingSpr") as GameObject;
        _SpeedSpr = _viewSkin.GetSingleProperty("_SpeedSpr") as GameObject;
        _BulletSpr = _viewSkin.GetSingleProperty("_BulletSpr") as GameObject;
        _PendantSpr = _viewSkin.GetSingleProperty("_PendantSpr") as GameObject;
        _BodySpr = _viewSkin.GetSingleProperty("_BodySpr") as GameObject;

        _longbtn = _viewSkin.GetSingleProperty("_longbtn") as UISprite;
        _longlabel = _viewSkin.GetSingleProperty("_longlabel") as UILabel;

        _limitbtn = _viewSkin.GetSingleProperty("_limitbtn") as UISprite;
        _limitlab = _viewSkin.GetSingleProperty("_limitlab") as UILabel;

        _TabTween = _viewSkin.GetSingleProperty("_TabTween") as TweenPosition;
    }
}
/// <summary>
/// Turns incoming messages into EventManager events, so shop screens listen for game events instead
/// of talking to CommunicationCenter directly.
/// </summary>
public class ShopViewData : IMessageHandler, IUIData
{
    public  ShopViewData()
    {

    }
    /// <summary>
    /// These five ids must match the list in UnRegistMessageHandler. An id added here but not there
    /// keeps this object registered after the shop is torn down.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1604, this);
        CommunicationCenter.Instance.RegistMessageHandler(1404, this);

        CommunicationCenter.Instance.RegistMessageHandler(1606, this);
        CommunicationCenter.Instance.RegistMessageHandler(1608, this);
        CommunicationCenter.Instance.RegistMessageHandler(1610, this);
    }
    /// <summary>
    /// Mirrors RegistMessageHandler id for id; call it when the data object is no longer needed so
    /// that no further messages reach HandleMessage.
    /// </summary>
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1604, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1404, this);

        CommunicationCenter.Instance.UnRegistMessageHandler(1606, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1608, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1610, this);
    }
    /// <summary>
    /// Chooses the event by message id. Any id outside the five registered ones falls through every
    /// branch and is silently ignored.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        if (id == 1604)
        {
            // The "as" cast gives null if the payload is not a GcDressBuy, and that null is still
            // dispatched, so Action_GetBuyShop listeners must handle a null argument.
            Protocol.GcDressBuy protocol = message as Protocol.GcDressBuy;
            EventManager.Instance.DispachEvent(GameEventDefine.Action_GetBuyShop, protocol);
        } 
        else if (id == 1404)
        {
            // The payload is dropped here: listeners get only the signal, with null as the
            // argument.
            EventManager.Instance.DispachEvent(GameEventDefine.Action_ShopBag, null);
        }
        else if (id == 1606)
        {
            // From here on, the raw message object is passed through uncast, so each listener must
            // cast it to the type it expects.
            EventManager.Instance.DispachEvent(GameEventDefine.Action_DressUse, message);
        }
        else if (id == 1608)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_DressUpLevel, message);
        }
        else if (id == 1610)
        {
            // Same pass-through as the two branches above; id 1610 maps to
            // Action_ItemUniversalChip.
            EventManager.Instance.DispachEvent(GameEventDefine.Action_ItemUniversalChip, message);
        }
    }
}
