/*
 * Drives a panel for two purchasable cards, the month card keyed "11" and the long card keyed "12"
 * in MonthlyCardManager. It shows buy, claim or already-claimed states, starts platform payments
 * and sends daily claim requests. OnInit builds the view, loads decorative effects asynchronously
 * into fixed anchors, wires click handlers and then calls OnOpen, which replays the entrance
 * tweens, subscribes to claim results and refreshes state. Button state is derived from
 * GlobalMessageHandler.ChargeInfoInit each time SetInitBtn runs, and several effect objects it
 * toggles are assigned only when their load callbacks fire. A claim click locks CanBtn and records
 * the card id, and ReceiveRechargeGet unlocks it and uses that id to choose the popup text.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using System.Text;
using Protocol;
using Object = UnityEngine.Object;

public class AllCardProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit before OnOpen runs and cleared in OnDestroy, so it is null before
    /// initialisation and after destruction.
    /// </summary>
    public static AllCardProxy Instance;
    /// <summary>
    /// Assigned by InitLoadEffect and started hidden; ChectMonthTime shows it and UpDataTime hides
    /// it, both checking for null in case the load has not finished.
    /// </summary>
    GameObject MonthEffect;

    AllCardView mAllCardView;

    AllCardViewData mAllCardViewData;

    GcRechargeInfo mChargeInfoInit;
    /// <summary>
    /// Effect instances that SetInitBtn toggles to mark a claimable card; they stay null until
    /// their load callbacks run.
    /// </summary>
    GameObject MonthBigEffect;
    GameObject MonthSmallEffect;
    GameObject LongEffect;
    /// <summary>
    /// True only between OnInit and the first OnOpen; that first OnOpen skips SetInitBtn, leaving
    /// the first button refresh to LoadEffectLong once LongEffect exists.
    /// </summary>
    bool isFirst;
    /// <summary>
    /// Cleared when a claim request is sent and set again by ReceiveRechargeGet or the next OnOpen,
    /// so a second claim click in between only shows the busy tip.
    /// </summary>
    public bool CanBtn = true;
    BoxCollider2D bgBox;
    /// <summary>
    /// Set by OnInitData and consumed by ChectMonthTime when the entrance tween ends; OnOpen resets
    /// it, so OnInitData has to run after OnOpen for the day-count animation to play.
    /// </summary>
    bool GetThreeDat = false;
    /// <summary>
    /// 11 or 12 while a claim is pending and 0 otherwise; ReceiveRechargeGet picks the popup text
    /// by it.
    /// </summary>
    int GetDatCardID = 0;

	/// <summary>
	/// Ends by calling OnOpen, so everything OnOpen touches (bgBox, the tweens, Instance, isFirst)
	/// is set before that call. The effect loads are asynchronous and their callbacks may run after
	/// OnOpen.
	/// </summary>
	public override void OnInit (UnityEngine.GameObject obj)
	{
        mView = new AllCardView(obj);
        mAllCardView = mView as AllCardView;
        mAllCardViewData = new AllCardViewData();
        mAllCardViewData.RegistMessageHandler();
        // Sizes the background in UI units as screen size times the scale ratio, rounded up; a
        // 1920-pixel width with a ratio of 0.5 gives 960.
        float screePre = UIManager.Instance.GetScalePre();
        mAllCardView._bg.height = System.Convert.ToInt32(Mathf.CeilToInt(UnityEngine.Screen.height*screePre));
        mAllCardView._bg.width = System.Convert.ToInt32(Mathf.CeilToInt(UnityEngine.Screen.width*screePre));
        mAllCardView._bg.transform.localScale = Vector3.one;

        bgBox = mAllCardView._bg.gameObject.GetComponent<BoxCollider2D>();

        // Each load passes an anchor transform and then a render offset, which the callback reads
        // as data[0] and data[1].
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect082", LoadType.Type_UnFightEffect,InitLoadEffect,TextData.Asset_Prefab, mAllCardView._MonthDayLab.transform, 1);

        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect,LoadEffectInit,TextData.Asset_Prefab, mAllCardView._LongNoGet.transform, 1);
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect,LoadEffectInit,TextData.Asset_Prefab, mAllCardView._MonthNoGet.transform, 1);


        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect,LoadEffectMonth,TextData.Asset_Prefab, mAllCardView._MonthPayBtn.transform, 1);

        // This load passes two anchors, so LoadEffect reads the month and long parents from
        // data[0] and data[1] and the render offset from data[2].
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect029", LoadType.Type_UnFightEffect,LoadEffect,TextData.Asset_Prefab, mAllCardView._MonthEffectBG.transform, mAllCardView._LongEffectBG.transform, 2);

        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect,LoadEffectMonthBig,TextData.Asset_Prefab, mAllCardView._MonthMidBtn.transform, 1);

        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect,LoadEffectMonthSmall,TextData.Asset_Prefab, mAllCardView._MonthRenewGet.transform, 1);

        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect,LoadEffectLong,TextData.Asset_Prefab, mAllCardView._MidBtn.transform, 1);

        ResourceManager.Instance.NewLoadResourcesAsync("100000003", LoadType.Type_UnFightEffect,LoadInitEffect,TextData.Asset_Prefab, mAllCardView._MM, 1);

        ResourceManager.Instance.NewLoadResourcesAsync("100000003", LoadType.Type_UnFightEffect,LoadInitEffect,TextData.Asset_Prefab, mAllCardView._LL, 1);


        // Award icons and counts come from card data and not from the charge state, so they are
        // filled once here rather than on every open.
        SetInitGoods();

        // Clicking the background closes the panel; OnOpen disables its collider until the
        // entrance tween finishes.
        UIEventListener.Get(mAllCardView._bg.gameObject).onClick += OnClcikExitBtn;
        // The first-time buy button and the renew pay button both start the same month-card
        // payment.
        UIEventListener.Get(mAllCardView._MonthNoGet).onClick += OnClickPayMonth;
        UIEventListener.Get(mAllCardView._MonthPayBtn).onClick += OnClickPayMonth;
        // The claim buttons of both month layouts send the same card 11 claim.
        UIEventListener.Get(mAllCardView._MonthRenewGet.gameObject).onClick += onClickGetMonth;
        UIEventListener.Get(mAllCardView._MonthMidBtn.gameObject).onClick += onClickGetMonth;


        UIEventListener.Get(mAllCardView._LongNoGet).onClick += OnClickPayLong;
        UIEventListener.Get(mAllCardView._MidBtn.gameObject).onClick += OnClickGetLong;


        mChargeInfoInit = GlobalMessageHandler.ChargeInfoInit;

        Instance = this;
        isFirst = true;

        // Registered once; each time the entrance tween ends, ChectMonthTime refreshes the day
        // label.
        mAllCardView._TweenPos.AddOnFinished(ChectMonthTime);

        OnOpen();
	}

    /// <summary>
    /// With GetThreeDat set, the label shows MonthDayRenew minus 3, the effect is shown and
    /// UpDataTime is scheduled one second later to show the full count; 30 remaining days shows 27,
    /// then 30. Otherwise the count is written directly, which is -1 when there is no month card.
    /// </summary>
    private void ChectMonthTime()
    {
        if (GetThreeDat)
        {
            GetThreeDat = false;
            mAllCardView._MonthDayLab.text = (MonthDayRenew - 3)+"";
            if (MonthEffect != null)
            {
                MonthEffect.SetActive(true);
            }
            TimeEventManger.Instance.AddTimeEvent(1.0f,UpDataTime);
        }
        else
        {
            Debug.Log("??");
            mAllCardView._MonthDayLab.text = MonthDayRenew+"";
        }
    }

    /// <summary>
    /// Removes itself after running so the one-second event fires once per animation.
    /// </summary>
    private void UpDataTime()
    {
        mAllCardView._MonthDayLab.text = MonthDayRenew+"";
        if (MonthEffect != null)
        {
            MonthEffect.SetActive(false);
        }
        TimeEventManger.Instance.RemoveTimeEvent(UpDataTime);
    }

    /// <summary>
    /// Pre-sets the label to three fewer days and arms GetThreeDat so ChectMonthTime can animate up
    /// to the real value. It relies on MonthDayRenew already computed in OnOpen; below 3 the label
    /// is left as is and an error is logged, but the flag is still set.
    /// </summary>
    public override void OnInitData (object obj)
    {
        if (MonthDayRenew >= 3)
        {
            mAllCardView._MonthDayLab.text = (MonthDayRenew-3)+"";
        }
        else
        {
            Debug.LogError(MonthDayRenew+"月卡天数");
        }
        GetThreeDat = true;
    }

    /// <summary>
    /// Instantiates the prefab under the anchor in data[0], resets its local position and scale,
    /// then scales each direct child and attaches a UIEffectQueue tied to the anchor with the
    /// offset from data[1]. No reference is kept, so it shows and hides with the pay button it is
    /// parented to.
    /// </summary>
    void LoadEffectMonth(Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject GetEffectObj = Object.Instantiate(obj) as GameObject;
        Transform T = GetEffectObj.transform;
        T.SetParent(parent.transform);
        T.localPosition = CommonUtil.V3Zero;
        T.localScale = CommonUtil.V3One;
        // childCount is read once; the loop only changes children and never reparents them, so the
        // indexes stay valid.
        int childc = T.childCount;
        for (int i = 0; i < childc; i++)
        {
            Transform child = T.GetChild(i);
            child.localScale = new Vector3(5.5f,10f,9f);
            UIEffectQueue q = child.gameObject.AddComponent<UIEffectQueue>();
            q.basewidget = parent.gameObject;
            int renderOffset = (int)data[1];
            q.rendererOffset = renderOffset;
        }
    }

    /// <summary>
    /// Same setup as LoadEffectMonth, but the instance is kept in LongEffect and SetInitBtn is then
    /// called, performing the first button refresh that the first OnOpen skipped; SetInitBtn
    /// toggles LongEffect when the long card is owned.
    /// </summary>
    void LoadEffectLong(Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject GetEffectObj = Object.Instantiate(obj) as GameObject;
        LongEffect = GetEffectObj;
        Transform T = GetEffectObj.transform;
        T.SetParent(parent.transform);
        T.localPosition = CommonUtil.V3Zero;
        T.localScale = CommonUtil.V3One;
        int childc = T.childCount;
        for (int i = 0; i < childc; i++)
        {
            Transform child = T.GetChild(i);
            child.localScale = new Vector3(8f,10f,9f);
            UIEffectQueue q = child.gameObject.AddComponent<UIEffectQueue>();
            q.basewidget = parent.gameObject;
            int renderOffset = (int)data[1];
            q.rendererOffset = renderOffset;
        }
        SetInitBtn();
    }
    /// <summary>
    /// Kept in MonthSmallEffect, which SetInitBtn toggles when seven or fewer month days remain.
    /// </summary>
    void LoadEffectMonthSmall(Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject GetEffectObj = Object.Instantiate(obj) as GameObject;
        MonthSmallEffect = GetEffectObj;
        Transform T = GetEffectObj.transform;
        T.SetParent(parent.transform);
        T.localPosition = CommonUtil.V3Zero;
        T.localScale = CommonUtil.V3One;
        int childc = T.childCount;
        for (int i = 0; i < childc; i++)
        {
            Transform child = T.GetChild(i);
            child.localScale = new Vector3(5.5f,10f,9f);
            UIEffectQueue q = child.gameObject.AddComponent<UIEffectQueue>();
            q.basewidget = parent.gameObject;
            int renderOffset = (int)data[1];
            q.rendererOffset = renderOffset;
        }
    }
    /// <summary>
    /// Kept in MonthBigEffect, which SetInitBtn toggles when more than seven month days remain.
    /// </summary>
    void LoadEffectMonthBig(Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject GetEffectObj = Object.Instantiate(obj) as GameObject;
        MonthBigEffect = GetEffectObj;
        Transform T = GetEffectObj.transform;
        T.SetParent(parent.transform);
        T.localPosition = CommonUtil.V3Zero;
        T.localScale = CommonUtil.V3One;
        int childc = T.childCount;
        for (int i = 0; i < childc; i++)
        {
            Transform child = T.GetChild(i);
            child.localScale = new Vector3(8f,10f,9f);
            UIEffectQueue q = child.gameObject.AddComponent<UIEffectQueue>();
            q.basewidget = parent.gameObject;
            int renderOffset = (int)data[1];
            q.rendererOffset = renderOffset;
        }
    }

    /// <summary>
    /// Keeps the prefab's own child scales and starts the instance hidden; only the day-count
    /// animation shows it briefly.
    /// </summary>
    void InitLoadEffect(Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject GetEffectObj = Object.Instantiate(obj) as GameObject;
        MonthEffect = GetEffectObj;
        Transform T = GetEffectObj.transform;
        T.SetParent(parent.transform);
        T.localPosition = CommonUtil.V3Zero;
        T.localScale = CommonUtil.V3One;
        int childc = T.childCount;
        for (int i = 0; i < childc; i++)
        {
            Transform child = T.GetChild(i);
            UIEffectQueue q = child.gameObject.AddComponent<UIEffectQueue>();
            q.basewidget = parent.gameObject;
            int renderOffset = (int)data[1];
            q.rendererOffset = renderOffset;
        }

        MonthEffect.SetActive(false);
    }

    /// <summary>
    /// Used for both buy buttons; instances are not stored and follow their button's active state.
    /// </summary>
    void LoadEffectInit(Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;

        GameObject GetEffectObj = Object.Instantiate(obj) as GameObject;

        Transform T = GetEffectObj.transform;

        T.SetParent(parent.transform);
        T.localPosition = CommonUtil.V3Zero;
        T.localScale = CommonUtil.V3One;

        int childc = T.childCount;

        for (int i = 0; i < childc; i++)
        {
            Transform child = T.GetChild(i);
            child.localScale = new Vector3(8f,10f,9f);
            UIEffectQueue q = child.gameObject.AddComponent<UIEffectQueue>();
            q.basewidget = parent.gameObject;
            int renderOffset = (int)data[1];
            q.rendererOffset = renderOffset;
        }
    }

    /// <summary>
    /// Places the prefab under the _MM or _LL anchor with unchanged child scales and keeps no
    /// reference.
    /// </summary>
    void LoadInitEffect(Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;

        GameObject GetEffectObj = Object.Instantiate(obj) as GameObject;

        Transform T = GetEffectObj.transform;

        T.SetParent(parent.transform);
        T.localPosition = CommonUtil.V3Zero;
        T.localScale = CommonUtil.V3One;

        int childc = T.childCount;

        for (int i = 0; i < childc; i++)
        {
            Transform child = T.GetChild(i);
            UIEffectQueue q = child.gameObject.AddComponent<UIEffectQueue>();
            q.basewidget = parent.gameObject;
            int renderOffset = (int)data[1];
            q.rendererOffset = renderOffset;
        }
    }

    /// <summary>
    /// Splits one prefab between two anchors: its first child goes under the month anchor and its
    /// second under the long anchor, while the instantiated root stays where Instantiate put it.
    /// </summary>
    void LoadEffect(Object obj, params object[] data)
    {
        Transform Mparent = data[0] as Transform;
        Transform Lparent = data[1] as Transform;
        GameObject GetEffectObj = Object.Instantiate(obj) as GameObject;
        Transform T = GetEffectObj.transform;
        int childc = T.childCount;
        for (int i = 0; i < childc; i++)
        {
            // Children beyond the second are left under the root.
            if (i == 0)
            {
                Transform child = T.GetChild(0);
                child.SetParent(Mparent);
                child.localPosition = CommonUtil.V3Zero;
                child.localScale = CommonUtil.V3One;
                for (int j = 0; j < child.childCount; j++)
                {
                    Transform cchild = child.GetChild(j);
                    UIEffectQueue q = cchild.gameObject.AddComponent<UIEffectQueue>();
                    q.basewidget = Mparent.gameObject;
                    int renderOffset = (int)data[2];
                    q.rendererOffset = renderOffset;
                }
            }
            else if (i == 1)
            {
                // Moving the first child out of T shifts the former second child to index 0, so
                // this branch also reads GetChild(0), while the loop still runs to the count taken
                // before any move.
                Transform child = T.GetChild(0);
                child.SetParent(Lparent);
                child.localPosition = CommonUtil.V3Zero;
                child.localScale = CommonUtil.V3One;
                for (int j = 0; j < child.childCount; j++)
                {
                    Transform cchild = child.GetChild(j);
                    UIEffectQueue q = cchild.gameObject.AddComponent<UIEffectQueue>();
                    q.basewidget = Lparent.gameObject;
                    int renderOffset = (int)data[2];
                    q.rendererOffset = renderOffset;
                }
            }
        }
    }

    /// <summary>
    /// Shared by both pay buttons; each click overwrites every field it uses.
    /// </summary>
    PayData _PayData;
    /// <summary>
    /// Builds the card 11 payment from MonthlyCardManager: name and description both use the second
    /// '|'-separated part of immediateReward, and price is rmb cast to int, the same value
    /// SetInitBtn divides by 100 for its label. Diamonds, server, role, name, level and VIP are
    /// passed along to AndroidPlatform.Pay.
    /// </summary>
    void OnClickPayMonth(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        if (_PayData == null)
        {
            _PayData = new PayData();
        }
        mData = MonthlyCardManager.Instance.GetMonthlyCard("11");
        _PayData.productid = mData.id;
        // Split('|')[1] needs at least two parts in immediateReward; with fewer the index throws.
        _PayData.productDes = _PayData.productname = "充值" + mData.immediateReward.Split('|')[1] + "点券 +月卡特权";
        _PayData.price = (int)mData.rmb;
        AndroidPlatform._intance.Pay(_PayData,(int)PlayerInfoManager.Instance.Diamond,GameConfig.serverID,"官方服务器",PlayerInfoManager.Instance.RoleId,PlayerInfoManager.Instance.Name,PlayerInfoManager.Instance.Level,PlayerInfoManager.Instance.Vip);
    }

    /// <summary>
    /// The card last looked up by a pay click.
    /// </summary>
    MonthlyCard mData;

    /// <summary>
    /// Sends a card 11 claim only when monthGetFlg is 0; any other value shows the
    /// come-back-tomorrow tip. CanBtn is cleared and GetDatCardID recorded so ReceiveRechargeGet
    /// can unlock and choose the popup.
    /// </summary>
    void onClickGetMonth(GameObject go)
    {
        if (CanBtn)
        {
            if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 0)
            {
                CanBtn = false;
                FrameBase.NetMessageSendManager.Instance.SendChagreCard(11);
                GetDatCardID = 11;
            }
            else
            {
                TipsProxy.Instance.SetData("请明日再来领取");
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }
    /// <summary>
    /// Same flow as OnClickPayMonth for card 12.
    /// </summary>
    void OnClickPayLong(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        if (_PayData == null)
        {
            _PayData = new PayData();
        }
        mData = MonthlyCardManager.Instance.GetMonthlyCard("12");
        _PayData.productid = mData.id;
        _PayData.productDes = _PayData.productname = "充值" + mData.immediateReward.Split('|')[1] + "点券 +尊享至尊特权";
        _PayData.price = (int)mData.rmb;
        AndroidPlatform._intance.Pay(_PayData,(int)PlayerInfoManager.Instance.Diamond,GameConfig.serverID,"官方服务器",PlayerInfoManager.Instance.RoleId,PlayerInfoManager.Instance.Name,PlayerInfoManager.Instance.Level,PlayerInfoManager.Instance.Vip);
    }

    /// <summary>
    /// Same guard as onClickGetMonth, but checks longGetFlg and claims card 12.
    /// </summary>
    void OnClickGetLong(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        if (CanBtn)
        {
            if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 0)
            {
                CanBtn = false;
                FrameBase.NetMessageSendManager.Instance.SendChagreCard(12);
                GetDatCardID = 12;
            }
            else
            {
                TipsProxy.Instance.SetData("请明日再来领取");
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }

    }

    void OnClcikExitBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.UIManager.Instance.CloseUI(UI_SkinID.UI_AllCard);
    }

    /// <summary>
    /// Re-enables the background collider after the entrance tween so close-on-click cannot fire
    /// mid-animation.
    /// </summary>
    void OpenBox()
    {
        bgBox.enabled = true;
    }


    /// <summary>
    /// Resets per-visit state (collider off, no pending claim, no day animation, CanBtn true),
    /// restarts both entrance tweens from the start and subscribes to claim results. The final
    /// SetInitMonthDay refreshes MonthDayRenew even on the first open, before OnInitData and
    /// ChectMonthTime read it.
    /// </summary>
    public override void OnOpen()
    {
        bgBox.enabled = false;
        // Added on every open, alongside the ChectMonthTime handler registered once in OnInit.
        mAllCardView._TweenPos.AddOnFinished(OpenBox);
        GetThreeDat = false;
        GetDatCardID = 0;
        mAllCardView._bgTween.ResetToBeginning();
        mAllCardView._bgTween.PlayForward();
        mAllCardView._TweenPos.ResetToBeginning();
        mAllCardView._TweenPos.PlayForward();
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ReceiveRechargeGet,ReceiveRechargeGet);
        CanBtn = true;
        if (isFirst)
        {
            isFirst = false;
        }
        else
        {
            SetInitBtn();
        }
        SetInitMonthDay();
        base.OnOpen();
    }

    /// <summary>
    /// Unlocks CanBtn whether or not the claim succeeded. On success it refreshes the buttons from
    /// the current charge info, then reuses the shared GetPopGoods0 entry with Type 2 and the
    /// card's day text as the single item given to SetSure. With GetDatCardID 0, as after OnOpen or
    /// OnClose reset it, only the no-handle tip is shown.
    /// </summary>
    private void ReceiveRechargeGet(object obj)
    {
        GcRechargeGet temp = obj as GcRechargeGet;
        CanBtn = true;
        if (temp.errorCode != 0)
        {
            TipsProxy.Instance.SetData(TextData.ReceiveRechargeError);
        }
        else
        {
            SetInitBtn();
            if (GetDatCardID == 11)
            {
                if (PopDes != null)
                {
                    PopDes.Clear();
                }
                PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                PayPopPanelProxy.Instance.GetPopGoods0.des = MonthlyCardManager.Instance.GetDaystring("11");
                PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                PayPopPanelProxy.Instance.SetSure(PopDes);
            }
            else if (GetDatCardID == 12)
            {
                if (PopDes != null)
                {
                    PopDes.Clear();
                }
                PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                PayPopPanelProxy.Instance.GetPopGoods0.des = MonthlyCardManager.Instance.GetDaystring("12");
                PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                PayPopPanelProxy.Instance.SetSure(PopDes);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.NoHandle);
            }
        }
    }

    /// <summary>
    /// Cleared before each popup and given one entry, so SetSure always receives exactly one item.
    /// </summary>
    List<GetPayGoods> PopDes = new List<GetPayGoods>();
    /// <summary>
    /// 设置按钮
    /// </summary>
    public void SetInitBtn(bool SetDay = false)
    {
        // Hides all four containers first; each branch below turns on only its own.
        mAllCardView._MonthNoGet.SetActive(false);
        mAllCardView._LongNoGet.SetActive(false);

        mAllCardView._MonthGetBG.SetActive(false);
        mAllCardView._LongGetBG.SetActive(false);

        // Without charge info both cards show their buy button priced at rmb divided by 100, so
        // 3000 shows "￥ 30", and the method returns before any flag is read.
        if (GlobalMessageHandler.ChargeInfoInit == null)
        {
            mAllCardView._MonthNoGet.SetActive(true);
            mAllCardView._MonthNoGetLab.text = "￥ "+(MonthlyCardManager.Instance.GetRmb("11") / 100f)+"购买";

            mAllCardView._LongNoGet.SetActive(true);
            mAllCardView._LongNoGetLab.text = "￥ " + (MonthlyCardManager.Instance.GetRmb("12") / 100f) + "购买";
            return;
        }


        // monthEndTime 0 means no month card; otherwise the remaining day count picks the layout.
        if (GlobalMessageHandler.ChargeInfoInit.monthEndTime == 0)
        {
            mAllCardView._MonthNoGet.SetActive(true);
            mAllCardView._MonthNoGetLab.text = "￥ " + (MonthlyCardManager.Instance.GetRmb("11") / 100f) + "购买";
        }
        else
        {
            mAllCardView._MonthGetBG.SetActive(true);

            SetInitMonthDay();

            // SetDay writes the full count at once; callers in this class pass nothing, so the
            // label keeps what the day animation set.
            if (SetDay)
            {
                mAllCardView._MonthDayLab.text = MonthDayRenew + "";
            }

            // More than seven days shows only the middle claim button; seven or fewer shows the
            // renew claim button plus the pay button. 8 days gives the middle layout and 7 the
            // renew layout.
            if (MonthDayRenew > 7)
            {
                mAllCardView._MonthRenewGet.gameObject.SetActive(false);
                mAllCardView._MonthPayBtn.SetActive(false);
                mAllCardView._MonthMidBtn.gameObject.SetActive(true);
                // Flag 0 is the claimable style with red dot and effect, 1 the claimed style; any
                // other value leaves the previous styling.
                if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 0)
                {
                    MonthBigEffect.SetActive(true);
                    mAllCardView._MonthMidBtn.spriteName = "sc_anniu1";
                    mAllCardView._MonthMidLab.text = "领  取";
                    mAllCardView._MonthRed.SetActive(true);
                    mAllCardView._MonthMidLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
                }
                else if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 1)
                {
                    MonthBigEffect.SetActive(false);
                    mAllCardView._MonthRed.SetActive(false);
                    mAllCardView._MonthMidBtn.spriteName = "sc_anniu3";
                    mAllCardView._MonthMidLab.text = "已领取";
                    mAllCardView._MonthMidLab.color = ColorConvertTool.Intance.HexToColor("905612FF");
                }
            }
            else
            {
                mAllCardView._MonthRenewGet.gameObject.SetActive(true);
                mAllCardView._MonthPayBtn.SetActive(true);
                mAllCardView._MonthMidBtn.gameObject.SetActive(false);
                if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 0)
                {
                    MonthSmallEffect.SetActive(true);
                    mAllCardView._MonthRenewGet.spriteName = "sc_anniu1";
                    mAllCardView._RedewMonthRed.SetActive(true);
                    mAllCardView._MonthRenewGetLab.text = "领 取";
                    mAllCardView._MonthRenewGetLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
                }
                else if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 1)
                {
                    MonthSmallEffect.SetActive(false);
                    mAllCardView._RedewMonthRed.SetActive(false);
                    mAllCardView._MonthRenewGet.spriteName = "sc_anniu3";
                    mAllCardView._MonthRenewGetLab.text = "已领取";
                    mAllCardView._MonthRenewGetLab.color = ColorConvertTool.Intance.HexToColor("905612FF");
                }
            }
        }
        // The long card counts as owned whenever longBeginTime is non-zero; no remaining days are
        // computed for it.
        if (GlobalMessageHandler.ChargeInfoInit.longBeginTime == 0)
        {
            mAllCardView._LongNoGet.SetActive(true);
            mAllCardView._LongNoGetLab.text = "￥ "+(MonthlyCardManager.Instance.GetRmb("12") / 100f) + "购买";
        }
        else
        {
            mAllCardView._LongGetBG.SetActive(true);
            if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 0)
            {
                LongEffect.SetActive(true);
                mAllCardView._MidBtn.spriteName = "sc_anniu1";
                mAllCardView._MidBtnLab.text = "领  取";
                mAllCardView._longRed.SetActive(true);
                mAllCardView._MidBtnLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
            }
            else if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 1)
            {
                LongEffect.SetActive(false);
                mAllCardView._longRed.SetActive(false);
                mAllCardView._MidBtn.spriteName = "sc_anniu3";
                mAllCardView._MidBtnLab.text = "已领取";
                mAllCardView._MidBtnLab.color = ColorConvertTool.Intance.HexToColor("905612FF");
            }
        }
    }

    /// <summary>
    /// Shared buffer for GetTime, emptied at the start of each call.
    /// </summary>
    StringBuilder mStringBuilder = new StringBuilder();

    /// <summary>
    /// Treats dt as milliseconds since 1970 in local time: appending "0000" multiplies by 10,000 to
    /// get 100-nanosecond ticks, so "1000" becomes 10,000,000 ticks, one second. A non-numeric dt
    /// makes long.Parse throw. The result lists month, day, hour and minute with TextData units.
    /// </summary>
    string GetTime(string dt)
    {
        string datestr = dt;
        System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
        long lTime = long.Parse(datestr + "0000");
        System.TimeSpan toNow = new System.TimeSpan(lTime);
        System.DateTime dt1 = startTime.Add(toNow);
        string datestr1 = dt1.ToLongTimeString().ToString();

        string[] datelist1 = datestr1.Split(':');

        mStringBuilder.Remove(0, mStringBuilder.Length);
        // For a PM time the hour part gets 12 added, so "3:05:00 PM" gives 15 and minute "05",
        // while 12 PM keeps 12; otherwise dt1.Hour is used. Minutes always come from the split
        // string.
        if (dt1.ToString().Contains("PM") && datelist1[0] != "12")
        {
            mStringBuilder.Append(dt1.Month);
            mStringBuilder.Append(TextData.Month);
            mStringBuilder.Append(dt1.Day);
            mStringBuilder.Append(TextData.Day);
            mStringBuilder.Append(System.Convert.ToInt32(datelist1[0]) + 12);
            mStringBuilder.Append(TextData.Hour);
            mStringBuilder.Append(datelist1[1]);
            mStringBuilder.Append(TextData.Minute);
        }
        else
        {
            mStringBuilder.Append(dt1.Month);
            mStringBuilder.Append(TextData.Month);
            mStringBuilder.Append(dt1.Day);
            mStringBuilder.Append(TextData.Day);
            mStringBuilder.Append(dt1.Hour);
            mStringBuilder.Append(TextData.Hour);
            mStringBuilder.Append(datelist1[1]);
            mStringBuilder.Append(TextData.Minute);
        }

        return mStringBuilder.ToString();
    }


    /// <summary>
    /// One day in milliseconds, 86,400,000, which fits in int.
    /// </summary>
    int DayTime = 24*60*60*1000;

    /// <summary>
    /// -1 when there is no charge info or no month card; otherwise the remaining days computed by
    /// SetInitMonthDay.
    /// </summary>
    long MonthDayRenew = -1;

    /// <summary>
    /// Integer division rounds toward zero and the +1 counts a started day as whole: with 2.5 days
    /// left, 216,000,000 / 86,400,000 = 2, plus 1 gives 3. An end time passed by less than a day
    /// still divides to 0 and gives 1.
    /// </summary>
    void SetInitMonthDay()
    {
        if (GlobalMessageHandler.ChargeInfoInit == null)
        {
            MonthDayRenew = -1;
            return;
        }
        if (GlobalMessageHandler.ChargeInfoInit.monthEndTime == 0)
        {
            MonthDayRenew = -1;
            return;
        }
        MonthDayRenew = (GlobalMessageHandler.ChargeInfoInit.monthEndTime - GameManager.mNowTime) / DayTime + 1;
    }

    /// <summary>
    /// 设置奖励
    /// </summary>
    void SetInitGoods()
    {
        // Each card should have one daily award in id|count form: the id picks the icon through
        // GoodsDataManager and the count appears as "x count" on both widget pairs. Any other
        // entry count only logs an error and leaves the widgets unchanged.
        int monthLength = MonthlyCardManager.Instance.GetDayAward("11").Length ;
        if (monthLength == 1)
        {
            string[] strs = MonthlyCardManager.Instance.GetDayAward("11")[0].Split('|');
            mAllCardView._MonthSpr.spriteName = mAllCardView._MonthSpr1.spriteName= GoodsDataManager.Instance.GetGoodsIcon(strs[0]);
            mAllCardView._MonthLab.text = mAllCardView._MonthLab1.text = "x "+strs[1];
        }
        else
        {
            Debug.LogError("说好的月卡只有一个呢?--"+monthLength);
        }

        int longLength = MonthlyCardManager.Instance.GetDayAward("12").Length;
        if (longLength == 1)
        {
            string[] strs = MonthlyCardManager.Instance.GetDayAward("12")[0].Split('|');
            mAllCardView._LongSpr.spriteName = mAllCardView._LongSpr1.spriteName= GoodsDataManager.Instance.GetGoodsIcon(strs[0]);
            mAllCardView._LongLab.text =mAllCardView._LongLab1.text= "x " + strs[1];
        }
        else
        {
            Debug.LogError("说好的至尊卡只有一个呢?--"+longLength);
        }
    }

    /// <summary>
    /// Maps a privilege kind to text: "1" and "2" take the second '|'-part of card 12's privilege
    /// entry at num, wrap it in brackets and append a TextData suffix; "3" returns fixed text and
    /// anything else an empty string.
    /// </summary>
    string SetVipText(int num, string vipstr)
    {
        if (vipstr == "1")
        {
            return "["+MonthlyCardManager.Instance.Getprivilege("12")[num].Split('|')[1]+"]"+TextData.VipNameChangeColor;
        }
        else if (vipstr == "2")
        {
            return "["+MonthlyCardManager.Instance.Getprivilege("12")[num].Split('|')[1]+"]"+TextData.VipChatChangeColor;
        }
        else if (vipstr == "3")
        {
            return TextData.GuanZhuRenShuShangXian;
        }
        return string.Empty;
    }

    /// <summary>
    /// Drops the pending UpDataTime event in case the panel closes within the one-second window,
    /// removes the claim-result listener that OnOpen added, and clears GetDatCardID so no claim is
    /// left pending.
    /// </summary>
    public override void OnClose ()
	{
        GetDatCardID = 0;
        TimeEventManger.Instance.RemoveTimeEvent(UpDataTime);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveRechargeGet,ReceiveRechargeGet);
        base.OnClose();
	}
	
	/// <summary>
	/// Runs OnClose first so the timer and listener are gone before the data handlers are
	/// unregistered and the references cleared.
	/// </summary>
	public override void OnDestroy ()
	{
	    OnClose();
        mAllCardViewData.UnRegistMessageHandler();
		base.OnDestroy ();
        Instance = null;
        mAllCardView = null;
        mAllCardViewData = null;
	}


}
