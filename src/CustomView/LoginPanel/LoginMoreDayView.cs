/*
 * Defines the multi-day login reward panel's widgets and the handler for reward-claim replies.
 * LoginMoreDayView looks up each named widget from the skin when it is built. LoginMoreDayViewData
 * listens for message 1149 between RegistMessageHandler and UnRegistMessageHandler. On a
 * successful reply it adds one to the shared count GlobalMessageHandler.GetTimes. At a count of
 * exactly 5 it opens the all-card panel; otherwise it branches on LoginPrizeManager's show type
 * for that count.
 */
using UnityEngine;


public class LoginMoreDayView : BaseScriptView
{
    public UITexture _bg;
    public UISprite _bgs;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;
    public GameObject _item6;
    public GameObject _item7;
    public GameObject _Exit;
    public TweenAlpha _BGTween;
    public UISprite _GetBtn;
    public UILabel _GetBtnLab;
    public GameObject _DressShow;
    public UISprite _Des;
    public UIGrid _Grid;
    public GameObject _GoodItem0;
    public GameObject _GoodItem1;
    public GameObject _GoodItem2;
    public UITexture _SingleSpr;
    public UILabel _SingLab;
    public UIScrollView _BtnScroll;
    public TweenPosition _TweenPos;
    public GameObject _effectbg;
    public GameObject _wingbg;
    public GameObject _leftwing;
    public GameObject _rightwing;
    public GameObject _NoGetObj;
    /// <summary>
    /// Widgets are looked up by their field names; an entry of another type leaves the field null
    /// through the `as` cast.
    /// </summary>
    public LoginMoreDayView(GameObject viewObj) 
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgs = _viewSkin.GetSingleProperty("_bgs") as UISprite;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
        _item7 = _viewSkin.GetSingleProperty("_item7") as GameObject;
        _Exit = _viewSkin.GetSingleProperty("_Exit") as GameObject;
        _BGTween = _viewSkin.GetSingleProperty("_BGTween") as TweenAlpha;
        _GetBtn = _viewSkin.GetSingleProperty("_GetBtn") as UISprite;
        _GetBtnLab = _viewSkin.GetSingleProperty("_GetBtnLab") as UILabel;
        _DressShow = _viewSkin.GetSingleProperty("_DressShow") as GameObject;
        _Des = _viewSkin.GetSingleProperty("_Des") as UISprite;
        _Grid = _viewSkin.GetSingleProperty("_Grid") as UIGrid;
        _GoodItem0 = _viewSkin.GetSingleProperty("_GoodItem0") as GameObject;
        _GoodItem1 = _viewSkin.GetSingleProperty("_GoodItem1") as GameObject;
        _GoodItem2 = _viewSkin.GetSingleProperty("_GoodItem2") as GameObject;
        _SingleSpr = _viewSkin.GetSingleProperty("_SingleSpr") as UITexture;
        _SingLab = _viewSkin.GetSingleProperty("_SingLab") as UILabel;
        _BtnScroll = _viewSkin.GetSingleProperty("_BtnScroll") as UIScrollView;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
        _effectbg =  _viewSkin.GetSingleProperty("_effectbg") as GameObject;
        _wingbg = _viewSkin.GetSingleProperty("_wingbg") as GameObject;
        _leftwing = _viewSkin.GetSingleProperty("_leftwing") as GameObject;
        _rightwing = _viewSkin.GetSingleProperty("_rightwing") as GameObject;
        _NoGetObj = _viewSkin.GetSingleProperty("_NoGetObj") as GameObject;
	}
    public override void Dispose()
    {
        base.Dispose();
    }
}

public class LoginMoreDayViewData : IMessageHandler, IUIData
{
    /// <summary>
    /// Registering and unregistering use the same id and instance, so the two calls are meant to be
    /// made in pairs.
    /// </summary>
    public void RegistMessageHandler()
    {
		CommunicationCenter.Instance.RegistMessageHandler(1149, this);
	}
    public void UnRegistMessageHandler()
    {
		CommunicationCenter.Instance.UnRegistMessageHandler(1149, this);
	}
    /// <summary>
    /// Other ids are ignored; a 1149 payload of another type becomes null through the `as` cast
    /// before result is read.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
		if(id == 1149)
		{
			Protocol.GcLoginRewardGet mess = message as Protocol.GcLoginRewardGet;
			if(mess.result == 0)
			{
                // The increment comes before the checks, so the first successful reply is tested
                // with a count of 1.
                GlobalMessageHandler.GetTimes++;

                // Only a count of exactly 5 resets the buttons and opens the all-card panel;
                // counts of 6 or more go to the show-type branch.
                if (GlobalMessageHandler.GetTimes == 5)
                {
                    LoginMoreDayProxy.Instance.InitSetBtn();
                    FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<AllCardProxy>(UI_SkinID.UI_AllCard, FrameBase.UIAnchorType.Center, false, true, LoadUIOver);
                }
                else
                {
                    // Show type "1" sends request 1403 with no body, and type "2" has the proxy
                    // mark the claim as succeeded; any other type only logs.
                    if (FrameBase.Singleton<LoginPrizeManager>.Instance.GetShowType(GlobalMessageHandler.GetTimes) == "1")
                    {
                        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgBagDressList>(1403, false);
                    }
                    else if (FrameBase.Singleton<LoginPrizeManager>.Instance.GetShowType(GlobalMessageHandler.GetTimes) == "2")
                    {
                        LoginMoreDayProxy.Instance.SuccessGetAward();
                    }
                    Debug.Log("成功");
                }
			}
			else
			{
				// A nonzero result is only logged and leaves the count unchanged.
				Debug.LogError(mess.result);
			}
		}
    }

    /// <summary>
    /// Load callback for the all-card panel; it initialises the new proxy's data once the panel
    /// exists.
    /// </summary>
    void LoadUIOver(FrameBase.UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData();
    }
}
