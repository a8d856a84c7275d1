/*
 * Shows a box's detail window with the box name and icon, the key it needs with a required/held
 * count, and its rare and normal reward lists, plus buttons to open or discard the box.
 * BoxInfoProxy binds BoxInfoView from the skin, sizes the background to the screen, registers
 * BoxInfoViewData for message 1706 and hands the two reward containers to child proxies.
 * OnInitData takes the box ID and fills every widget. Pressing open sends a request and blocks
 * further presses until message 1706 is relayed as Action_ReceiveAward, which closes this window
 * and opens the open-box window with the reward. Discard is offered only while the global open
 * count is below a limit read from settings on each open.
 */
using UnityEngine;
using FrameBase;
public class BoxInfoView : BaseScriptView
{
    /// <summary>
    /// Each widget field is bound in the constructor by skin property name; the `as` casts leave a
    /// field null when the entry is of another type.
    /// </summary>
    public GameObject _RareGoods;
    public GameObject _NormalGoods;
    public UILabel _boxname;
    public UISprite _boxspr;
    public GameObject _buybtn;
    public UILabel _buybtnlab;
    public UILabel _buyvalue;
    public UISprite _buyspr;
    public UILabel _keyname;
    public UISprite _keyspr;
    public UILabel _keynum;
    public TweenScale _tweenSca;
    public UISprite _bg;
    public GameObject _DeleBtn;

    public UILabel _LabRare;
    public UILabel _LabNor;
    public UILabel _LabUse;
    public UILabel _LabDele;

    public BoxInfoView(GameObject viewObj)
        : base(viewObj)
    {
        _RareGoods = _viewSkin.GetSingleProperty("_RareGoods") as GameObject;
        _NormalGoods = _viewSkin.GetSingleProperty("_NormalGoods") as GameObject;
        _boxname = _viewSkin.GetSingleProperty("_boxname") as UILabel;
        _boxspr = _viewSkin.GetSingleProperty("_boxspr") as UISprite;
        _buybtn = _viewSkin.GetSingleProperty("_buybtn") as GameObject;
        _buybtnlab = _viewSkin.GetSingleProperty("_buybtnlab") as UILabel;
        _buyvalue = _viewSkin.GetSingleProperty("_buyvalue") as UILabel;
        _buyspr = _viewSkin.GetSingleProperty("_buyspr") as UISprite;
        _keyname = _viewSkin.GetSingleProperty("_keyname") as UILabel;
        _keyspr = _viewSkin.GetSingleProperty("_keyspr") as UISprite;
        _keynum = _viewSkin.GetSingleProperty("_keynum") as UILabel;
        _tweenSca = _viewSkin.GetSingleProperty("_tweenSca") as TweenScale;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _DeleBtn = _viewSkin.GetSingleProperty("_DeleBtn") as GameObject;
        _LabRare = _viewSkin.GetSingleProperty("_LabRare") as UILabel;
        _LabNor = _viewSkin.GetSingleProperty("_LabNor") as UILabel;
        _LabUse = _viewSkin.GetSingleProperty("_LabUse") as UILabel;
        _LabDele = _viewSkin.GetSingleProperty("_LabDele") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// Relays only message 1706 to the event system as Action_ReceiveAward, passing the message object
/// unchanged. Every RegistMessageHandler call must be matched by UnRegistMessageHandler, which
/// BoxInfoProxy does in OnDestroy.
/// </summary>
public class BoxInfoViewData : IMessageHandler, IUIData
{
    public BoxInfoViewData()
    {

    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1706, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1706, this);
    }

    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case 1706:
                // BoxInfoProxy.ReceiveAward casts this payload to Protocol.GcBoxOpenReward.
                EventManager.Instance.DispachEvent(GameEventDefine.Action_ReceiveAward, message);
                break;
        }
    }
}

public class BoxInfoProxy : BaseViewProxy
{
    private BoxInfoView mBoxInfoView;
    private BoxInfoViewData mBoxInfoViewData;
    /// <summary>
    /// Empty until OnInitData runs, and every goods lookup in this class uses it.
    /// </summary>
    private string BoxID = string.Empty;
    /// <summary>
    /// A single object that ReceiveAward refills and LoadOpenBox hands to the open-box window.
    /// </summary>
    private OpenBoxInfo openboxInfo = new OpenBoxInfo();
    private RareGoodsProxy mRareGoods;
    private NormalGoodsProxy mNormalGoods;

    /// <summary>
    /// True while no open request is pending. OnOpen and ReceiveAward set it, and sending
    /// OpenBagBox clears it, so repeated presses cannot send duplicate requests.
    /// </summary>
    private bool MasBackCanBtn;
    /// <summary>
    /// Discard limit parsed from the "boxCancelTime" setting in OnOpen.
    /// </summary>
    private int BoxOpenMax;
    public BoxInfoProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new BoxInfoView(obj);
        mBoxInfoView = mView as BoxInfoView;

        // The background takes the click that closes the window, so it is sized to cover the
        // screen. For example, a 1080-pixel-high screen with a scale of 0.5 gives CeilToInt(540) =
        // 540. The local scale is reset so the size is not scaled a second time.
        float pre = UIManager.Instance.GetScalePre();
        mBoxInfoView._bg.height = Mathf.CeilToInt(Screen.height * pre);
        mBoxInfoView._bg.width = Mathf.CeilToInt(Screen.width * pre);
        mBoxInfoView._bg.transform.localScale = Vector3.one;

        mBoxInfoViewData = new BoxInfoViewData();
        // The handler is registered once here and released only in OnDestroy, so it outlives
        // open/close cycles. The event listener it feeds is tied to OnOpen/OnClose instead.
        mBoxInfoViewData.RegistMessageHandler();

        mRareGoods = new RareGoodsProxy();
        mRareGoods.OnInit(mBoxInfoView._RareGoods);

        mNormalGoods = new NormalGoodsProxy();
        mNormalGoods.OnInit(mBoxInfoView._NormalGoods);

        UIEventListener.Get(mBoxInfoView._buybtn).onClick += OnClickBuy;
        UIEventListener.Get(mBoxInfoView._bg.gameObject).onClick += OnClickBG;
        UIEventListener.Get(mBoxInfoView._DeleBtn).onClick += OnClickDeleBtn;
        // When the opening scale tween ends, OpenOver advances the guide if it is at step 8 of the
        // OpenBox guide.
        mBoxInfoView._tweenSca.AddOnFinished(OpenOver);
        OnOpen();
    }

    void OpenOver()
    {
        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 8))
        {
            GuideProxy.Instance.NextStep();
        }
    }

    public override void OnInitData(object obj)
    {
        // The ID is taken from ToString, so obj must not be null.
        BoxID = obj.ToString();
        SetData();
    }

    /// <summary>
    /// 获取钥匙的数量
    /// </summary>
    /// <param name="BoxID"></param>
    /// <returns></returns>
    private int GetBagBoxKeyNum(string BoxID)
    {
        // Param0 of a box is read as [key ID, required count]. The method returns the count of the
        // first BagOther entry whose goodsId equals the key ID. It returns 0 when the box has no
        // Param0 or the key is not in the bag.
        int Count = GlobalBagManager.BagOther.Count;

        if (GoodsDataManager.Instance.GetGoodParam0(BoxID) == null)
        {
            return 0;
        }
        string Key = GoodsDataManager.Instance.GetGoodParam0(BoxID)[0];
        for (int i = 0; i < Count; i++)
        {
            if (GlobalBagManager.BagOther[i].goodsId == Key)
            {
                return GlobalBagManager.BagOther[i].goodsCount;
            }
        }
        return 0;
    }

    private void SetData()
    {
        mBoxInfoView._boxname.text = GoodsDataManager.Instance.GetGoodsName(BoxID);
        mBoxInfoView._boxspr.spriteName = GoodsDataManager.Instance.GetGoodsIcon(BoxID);

        // A box without Param0 needs no key, so the usage label is hidden.
        if (GoodsDataManager.Instance.GetGoodParam0(BoxID) == null)
        {
            mBoxInfoView._LabUse.gameObject.SetActive(false);
        }
        else
        {
            mBoxInfoView._LabUse.gameObject.SetActive(true);
            mBoxInfoView._keyname.text = GoodsDataManager.Instance.GetGoodsName(GoodsDataManager.Instance.GetGoodParam0(BoxID)[0]);
            mBoxInfoView._keyspr.spriteName = GoodsDataManager.Instance.GetGoodsIcon(GoodsDataManager.Instance.GetGoodParam0(BoxID)[0]);
            // The label reads required/held; for example, a required count of "2" with 5 keys in
            // the bag shows "2/5".
            mBoxInfoView._keynum.text = GoodsDataManager.Instance.GetGoodParam0(BoxID)[1] + "/" + GetBagBoxKeyNum(BoxID);
        }

        //参数2 是 稀有物品列表
        //参数3 是 普通物品列表
        string[] Param2 = GoodsDataManager.Instance.GetGoodParam2(BoxID);
        string[] Param3 = GoodsDataManager.Instance.GetGoodParam3(BoxID);

        // Param2 and Param3 go to the rare and normal list proxies unchanged.
        mRareGoods.SetData(Param2);
        mNormalGoods.SetData(Param3);



    }


    private void OnClickBuy(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        if (MasBackCanBtn)
        {
            // The box opens when it needs no key or the held count reaches the requirement. For
            // example, with 3 required and 2 held, this window closes and the no-key popup is
            // shown. int.Parse throws if Param0[1] is not an integer.
            if (GoodsDataManager.Instance.GetGoodParam0(BoxID) == null || GetBagBoxKeyNum(BoxID) >= int.Parse(GoodsDataManager.Instance.GetGoodParam0(BoxID)[1]))
            {
                NetMessageSendManager.Instance.OpenBagBox(BoxID);
                // Presses are blocked until ReceiveAward re-enables them.
                MasBackCanBtn = false;
            }
            else
            {
                UIManager.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
                UIManager.Instance.ShowUI<PopKeyProxy>(UI_SkinID.UI_PopNoKey, UIAnchorType.Center, false, true, null);
            }
        }
        else
        {
            // A press while a request is pending only shows the busy tip.
            TipsProxy.Instance.SetData(TextData.Busy);
        }
        
    }
    /// <summary>
    /// 丢弃
    /// </summary>
    /// <param name="go"></param>
    private void OnClickDeleBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        // Discarding is allowed while OpenBoxTime is below BoxOpenMax. Every "_" in the dialog
        // text is replaced with the box name and the remaining count; for example, a limit of 5
        // with 3 opens gives 2.
        if (GlobalMessageHandler.OpenBoxTime < BoxOpenMax)
        {
            PopNotProxy.Instance.SetDataThreeLab(TextData.DeleBoxOne.Replace("_", GoodsDataManager.Instance.GetGoodsName(BoxID)),
                TextData.DeleBoxTwo.Replace("_", (BoxOpenMax - GlobalMessageHandler.OpenBoxTime) + string.Empty),
                TextData.DeleBoxThree, "取消", "确定", SendDeleBox, null);
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.DeleBoxNo);
        }
    }
    private void SendDeleBox()
    {
        // Sends the discard and closes at once without waiting for a reply.
        NetMessageSendManager.Instance.SendDeleBox(BoxID);
        UIManager.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
    }

    private void OnClickBG(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        UIManager.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
    }

    public override void OnOpen()
    {
        MasBackCanBtn = true;
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        mBoxInfoView._tweenSca.ResetToBeginning();
        mBoxInfoView._tweenSca.PlayForward();
        // Re-read on every open; int.Parse throws if the setting is missing or not an integer.
        BoxOpenMax = int.Parse(SettingManager.Instance.GetValueByKey("boxCancelTime"));
        base.OnOpen();
    }

    /// <summary>
    /// If the payload is not a GcBoxOpenReward, reward is stored as null. Re-enables the button,
    /// then swaps this window for the open-box window, whose load callback receives openboxInfo.
    /// </summary>
    private void ReceiveAward(object obj)
    {
        Protocol.GcBoxOpenReward _gcBoxOpenReward = obj as Protocol.GcBoxOpenReward;
        openboxInfo.boxid = BoxID;
        openboxInfo.reward = _gcBoxOpenReward;
        MasBackCanBtn = true;
        UIManager.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
        UIManager.Instance.ShowUI<OpenBoxProxy>(UI_SkinID.UI_OpenBox, UIAnchorType.Center, false, true, LoadOpenBox);
    }

    private void LoadOpenBox(UIInfo info)
    {
        // Passes the filled openboxInfo into the newly shown window's proxy.
        info.m_ViewBaseProxy.OnInitData(openboxInfo);
    }

    public override void OnClose()
    {
        // Removing the listener here stops a closed window from reacting to later reward events.
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Runs OnClose first to drop the event listener, then tears down the child proxies, then
        // releases the 1706 handler before base teardown.
        OnClose();
        mRareGoods.OnDestroy();
        mNormalGoods.OnDestroy();
        mBoxInfoViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mBoxInfoView = null;
        mBoxInfoViewData = null;
    }
}
