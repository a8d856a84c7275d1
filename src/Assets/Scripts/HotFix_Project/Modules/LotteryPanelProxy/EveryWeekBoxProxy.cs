/*
 * Runs a lottery box panel with a gold box paid in money and a crystal box paid in crystal. OnOpen
 * resets the flags, subscribes to money, award and box-list events and requests the box list;
 * ReceiveBox stores each box's id and open count and shows price and progress. A click goes
 * through only after the first light tick sets CanBtn, with no open pending, opens left and enough
 * currency; it sends OpenBox and blocks further opens. ReceiveAward then blocks exit, queues the
 * rewards and plays the open animation, and three seconds later SendMag shows the reward popup,
 * re-requests the list and unblocks input.
 */
using System;
using Protocol;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;

public class EveryWeekBoxProxy : BaseViewProxy
{
    private EveryWeekBoxView mEveryWeekBoxView;
    private EveryWeekBoxViewData mEveryWeekBoxViewData;

    /// <summary>
    /// 球动画
    /// </summary>
    private Animation BallAni;

    /// <summary>
    /// False from sending OpenBox until SendMag runs, so a second open request cannot go out while
    /// one is pending.
    /// </summary>
    private bool MasBackCanBtn;

    /// <summary>
    /// Box ids stay empty until ReceiveBox; the crystal click handler ignores clicks while its id
    /// is empty.
    /// </summary>
    private string GoldBoxID = string.Empty;

    private string CryBoxID = string.Empty;

    /// <summary>
    /// Open counts from the server; ReceiveBox treats gold as exhausted at 3 and crystal at 5.
    /// </summary>
    private int GlodBoxNum = 0;
    private int CryBoxNum = 0;

    /// <summary>
    /// False on each fresh open until the first UpDataLight tick about a second later; every click
    /// handler returns silently while it is false.
    /// </summary>
    private bool CanBtn = false;

    /// <summary>
    /// False between an award arriving and SendMag; in that window exit is ignored and box clicks
    /// show the busy tip.
    /// </summary>
    private bool CanExit;

    /// <summary>
    /// True only from OnInit to the first OnOpen, which then skips touching BallAni; BallAni is
    /// assigned later by the LoadEffect callback.
    /// </summary>
    private bool IsFirst;

    /// <summary>
    /// Set by ReceiveBox once a box has used all its opens; clicks then show a limit tip instead of
    /// checking currency.
    /// </summary>
    private bool IsNoGold = false;
    private bool IsNoCry = false;

    /// <summary>
    /// Reward entries handed to the popup in SendMag; cleared and refilled on each award.
    /// </summary>
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();

    /// <summary>
    /// 第一种位置
    /// </summary>
    Vector3 gold1Pos = new Vector3(110, 0, 0);

    /// <summary>
    /// 第二种位置
    /// </summary>
    Vector3 gold2Pos = new Vector3(0, 0, 0);

    public override void OnInit(GameObject obj)
    {
        mView = new EveryWeekBoxView(obj);
        mEveryWeekBoxView = mView as EveryWeekBoxView;

        //这里面是背景缩放
        float pre = UIManager.Instance.GetScalePre();
        // The background is sized to the screen times the UI scale factor, rounded up; at 1920
        // wide and a factor of 0.5 the width is 960. Local scale is reset to one so this size is
        // not scaled again.
        mEveryWeekBoxView._BG.height = Mathf.CeilToInt(Screen.height * pre);
        mEveryWeekBoxView._BG.width = Mathf.CeilToInt(Screen.width * pre);
        mEveryWeekBoxView._BG.transform.localScale = Vector3.one;

        mEveryWeekBoxViewData = new EveryWeekBoxViewData();
        // These handlers are unregistered in OnDestroy, not OnClose, so they stay registered
        // across close and reopen.
        mEveryWeekBoxViewData.RegistMessageHandler();

        UIEventListener.Get(mEveryWeekBoxView._goldBtn.gameObject).onClick += OnClickGoldBtn;
        UIEventListener.Get(mEveryWeekBoxView._CryBtn.gameObject).onClick += OnClickCryBtn;
        UIEventListener.Get(mEveryWeekBoxView._exit).onClick += OnClickExitBtn;

        mEveryWeekBoxView._addcry.SetActive(false);
        mEveryWeekBoxView._addmoney.SetActive(false);

        // The trailing parent transform and number come back in the callback as data[0] and
        // data[1]. The first load goes through LoadEffect, which also provides BallAni, with
        // offset -1; the other two go through LoadEffect1 with offset 1.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("100000029", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mEveryWeekBoxView._Effecbg.transform, -1);
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("100000030", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mEveryWeekBoxView._Ball.transform, 1);
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect14", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mEveryWeekBoxView._bg.transform, 1);

        // IsFirst makes the coming OnOpen skip BallAni, which the first load may not have assigned
        // yet.
        IsFirst = true;
        CanBtn = false;

        OnOpen();
    }

    /// <summary>
    /// Instantiates the ball effect, keeps its Animation as BallAni and disables it so it stays
    /// still until BeginAni.
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform _par = data[0] as Transform;
        GameObject go = GameObject.Instantiate(obj) as GameObject;
        Transform mTrans = go.transform;
        BallAni = mTrans.gameObject.GetComponent<Animation>();
        BallAni.enabled = false;
        mTrans.SetParent(_par.transform);
        // Fixed placement and scale for this effect under its parent.
        mTrans.localPosition = new Vector3(-1731, -54, 0);
        mTrans.localScale = new Vector3(52, 52, 52);
        int count = mTrans.childCount;
        Transform child;
        UIEffectQueue efQueue;
        int index = (int)data[1];
        // Only direct children get a UIEffectQueue, each tied to the parent widget with the passed
        // rendererOffset; deeper descendants are not touched.
        for (int i = 0; i < count; i++)
        {
            child = mTrans.GetChild(i);
            efQueue = child.gameObject.AddComponent<UIEffectQueue>();
            efQueue.basewidget = _par.gameObject;
            efQueue.rendererOffset = index;
        }
    }

    /// <summary>
    /// Same setup as LoadEffect but at the parent's origin with unit scale and without taking an
    /// Animation.
    /// </summary>
    private void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        Transform _par = data[0] as Transform;
        GameObject go = GameObject.Instantiate(obj) as GameObject;
        Transform mTrans = go.transform;
        mTrans.SetParent(_par.transform);
        mTrans.localPosition = CommonUtil.V3Zero;
        mTrans.localScale = CommonUtil.V3One;
        int count = mTrans.childCount;
        Transform child;
        UIEffectQueue efQueue;
        int index = (int)data[1];
        for (int i = 0; i < count; i++)
        {
            child = mTrans.GetChild(i);
            efQueue = child.gameObject.AddComponent<UIEffectQueue>();
            efQueue.basewidget = _par.gameObject;
            efQueue.rendererOffset = index;
        }
    }

    private void OnClickGoldBtn(GameObject go)
    {
        // Clicks before the first light tick are dropped without sound or tip.
        if (!CanBtn)
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        // Checks in order: a pending open or reward sequence gives Busy; otherwise an exhausted
        // box gives the limit tip even if money would suffice, and only then is money compared
        // with the price. With Money 500, a price of "300" sends OpenBox and "800" shows NoMoney.
        if (CanExit && MasBackCanBtn)
        {
            // The price string from BoxManager is parsed only when opens remain, since the &&
            // stops at IsNoGold.
            if (!IsNoGold && (Singleton<PlayerInfoManager>.Instance.Money >= (int.Parse(Singleton<BoxManager>.Instance.GetValue(GoldBoxID)))))
            {
                Singleton<NetMessageSendManager>.Instance.OpenBox(GoldBoxID);
                MasBackCanBtn = false;
            }
            else if (IsNoGold)
            {
                TipsProxy.Instance.SetData(TextData.EveryDayTips);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.NoMoney);
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }

    private void OnClickExitBtn(GameObject go)
    {
        if (!CanBtn)
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // While CanExit is false the exit click is ignored without a tip.
        if (CanExit)
        {
            UIManager.Instance.CloseUI(UI_SkinID.UI_EveryWeekBox);
        }
    }

    private void OnClickCryBtn(GameObject go)
    {
        // Also drops clicks before ReceiveBox has supplied a crystal box id.
        if(!CanBtn || CryBoxID == string.Empty)
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Same order of checks as the gold handler, with Crystal as the currency and its own limit
        // tip.
        if (CanExit && MasBackCanBtn)
        {
            if (!IsNoCry && (Singleton<PlayerInfoManager>.Instance.Crystal >= (int.Parse(Singleton<BoxManager>.Instance.GetValue(CryBoxID)))))
            {
                Singleton<NetMessageSendManager>.Instance.OpenBox(CryBoxID);
                MasBackCanBtn = false;
            }
            else if (IsNoCry)
            {
                TipsProxy.Instance.SetData(TextData.EveryWeekTips);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.NoResoures);
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }

    /// <summary>
    /// 抽奖消息发送
    /// </summary>
    private void SendMag()
    {
        // Puts all three lights back to the lit sprite, as BeginAni does.
        mEveryWeekBoxView._Light1.spriteName = TextData.EveryWeekDownLight;
        mEveryWeekBoxView._Light2.spriteName = TextData.EveryWeekDownLight;
        mEveryWeekBoxView._Light3.spriteName = TextData.EveryWeekDownLight;
        // Removing itself makes the 3-second event fire once.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendMag);
        PayPopPanelProxy.Instance.SetSure(PopDes);
        // Re-requesting the list refreshes open counts and prices after the purchase.
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgLotteryBoxList>(1703);
        // Input is unblocked only after the popup has been given the rewards.
        MasBackCanBtn = true;
        CanExit = true;
    }

    /// <summary>
    /// 开启动画
    /// </summary>
    private void BeginAni()
    {
        mEveryWeekBoxView._OpenBoxTweenPos.ResetToBeginning();
        mEveryWeekBoxView._OpenBoxTweenPos.PlayForward();
        // BallAni is enabled between a deactivate and reactivate; OnOpen uses the same pair with
        // enabled set false to stop it.
        BallAni.gameObject.SetActive(false);
        BallAni.enabled = true;
        BallAni.gameObject.SetActive(true);

        mEveryWeekBoxView._Light1.spriteName = TextData.EveryWeekDownLight;
        mEveryWeekBoxView._Light2.spriteName = TextData.EveryWeekDownLight;
        mEveryWeekBoxView._Light3.spriteName = TextData.EveryWeekDownLight;

        // After 0.25 s ResetToBeginOpenBox rewinds the open-box tween.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, ResetToBeginOpenBox, 0, false);
    }

    /// <summary>
    /// The first tick enables clicks. From the all-lit state set by BeginAni and SendMag, tick one
    /// dims light 1, tick two dims light 2, tick three dims light 3 and relights light 1, after
    /// which one lit light circulates 1, 2, 3. If no light has the lit sprite nothing changes.
    /// </summary>
    private void UpDataLight()
    {
        if (!CanBtn)
        {
            CanBtn = true;
        }
        if (mEveryWeekBoxView._Light1.spriteName == TextData.EveryWeekDownLight)
        {
            mEveryWeekBoxView._Light1.spriteName = TextData.EveryWeekDown;
            mEveryWeekBoxView._Light2.spriteName = TextData.EveryWeekDownLight;
        }
        else if (mEveryWeekBoxView._Light2.spriteName == TextData.EveryWeekDownLight)
        {
            mEveryWeekBoxView._Light2.spriteName = TextData.EveryWeekDown;
            mEveryWeekBoxView._Light3.spriteName = TextData.EveryWeekDownLight;
        }
        else if (mEveryWeekBoxView._Light3.spriteName == TextData.EveryWeekDownLight)
        {
            mEveryWeekBoxView._Light3.spriteName = TextData.EveryWeekDown;
            mEveryWeekBoxView._Light1.spriteName = TextData.EveryWeekDownLight;
        }
    }

    private void ResetToBeginOpenBox()
    {
        // Removing itself makes the 0.25-second event fire once.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ResetToBeginOpenBox);
        mEveryWeekBoxView._OpenBoxTweenPos.ResetToBeginning();
    }

    public override void OnOpen()
    {
        // Reset on each open so a stale box id or pending-open flag from the previous session does
        // not carry over.
        MasBackCanBtn = true;
        GoldBoxID = string.Empty;
        CryBoxID = string.Empty;
        GlodBoxNum = 0;
        CryBoxNum = 0;
        CanExit = true;
        mEveryWeekBoxView._OpenBoxTweenPos.ResetToBeginning();
        mEveryWeekBoxView._bg.ResetToBeginning();
        mEveryWeekBoxView._bg.PlayForward();
        mEveryWeekBoxView._BGTween.ResetToBeginning();
        mEveryWeekBoxView._BGTween.PlayForward();
        // On a reopen BallAni is stopped by disabling it between a deactivate and reactivate; the
        // first open skips this.
        if (!IsFirst)
        {
            BallAni.gameObject.SetActive(false);
            BallAni.enabled = false;
            BallAni.gameObject.SetActive(true);
        }
        if (IsFirst)
        {
            IsFirst = false;
        }
        else
        {
            BallAni.gameObject.SetActive(false);
            BallAni.enabled = false;
            BallAni.gameObject.SetActive(true);
            // If the view is already open, returns before CanBtn is cleared and before the
            // listeners, list request and light timer are added again, so none is duplicated;
            // base.OnOpen is skipped too.
            if (mEveryWeekBoxView.IsOpen())
            {
                return;
            }
        }
        CanBtn = false;
        // Each listener added here is removed in OnClose.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond1);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveBox, ReceiveBox);
        // Requests the box list as a CgLotteryBoxList with id 1703; the GcLotteryBoxList reply
        // reaches ReceiveBox.
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgLotteryBoxList>(1703);

        // Balances are formatted by ShowNumText and refreshed by UpdateMoneyDiamond1 on later
        // money events.
        mEveryWeekBoxView._moneylab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Money);
        mEveryWeekBoxView._crylab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Crystal);
        // This one-second light timer is also what enables CanBtn on its first tick.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, UpDataLight, 0, false);
        base.OnOpen();
    }

    private void UpdateMoneyDiamond1(System.Object obj)
    {
        mEveryWeekBoxView._moneylab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Money);
        mEveryWeekBoxView._crylab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Crystal);
    }

    private void ReceiveAward(System.Object obj)
    {
        GcBoxOpenReward msg = obj as GcBoxOpenReward;
        // Blocks exit and further box clicks until SendMag runs.
        CanExit = false;
        if (PopDes != null)
        {
            PopDes.Clear();
        }
        // Reuses the popup's shared GetPopGoods0 entry, with Type 3 and the reward list, as the
        // only item in PopDes.
        PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = msg.rewards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        // The animation starts at once, while the popup waits three seconds for SendMag.
        BeginAni();
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(3f, SendMag, 0, false);
    }

    private void ReceiveBox(System.Object obj)
    {
        GcLotteryBoxList msg = obj as GcLotteryBoxList;
        GoldBoxID = msg.goldBox.boxId;
        CryBoxID = msg.crystalBox.boxId;
        GlodBoxNum = msg.goldBox.openNum;
        CryBoxNum = msg.crystalBox.openNum;
        // Gold counts 0 to 2 leave opens, showing e.g. "2/3" after the progress text plus the
        // price; 3 or more hides price and sprite, moves the group to gold2Pos and shows the
        // finished text.
        if (GlodBoxNum <= 2)
        {
            IsNoGold = false;
            mEveryWeekBoxView._glodNum.text = TextData.DayProgress + "  " + GlodBoxNum + "/3";
            mEveryWeekBoxView._glodLab.text = Singleton<BoxManager>.Instance.GetValue(GoldBoxID);
            mEveryWeekBoxView._goldSpr.SetActive(true);
            mEveryWeekBoxView._glodLab.gameObject.SetActive(true);
            mEveryWeekBoxView._goldLocal.transform.localPosition = gold1Pos;
            mEveryWeekBoxView._goldBtn.spriteName = TextData.EveryBoxHaveNum;
        }
        else
        {
            IsNoGold = true;
            mEveryWeekBoxView._goldSpr.SetActive(false);
            mEveryWeekBoxView._glodLab.gameObject.SetActive(false);
            mEveryWeekBoxView._goldLocal.transform.localPosition = gold2Pos;
            mEveryWeekBoxView._goldBtn.spriteName = TextData.EveryBoxNoNum;
            mEveryWeekBoxView._glodNum.text = TextData.DayFinish;
        }
        // Crystal allows five opens: counts up to 4 show "n/5" and the price, 5 or more mark it
        // exhausted; the crystal group uses the same two positions as gold.
        if (CryBoxNum <= 4)
        {
            IsNoCry = false;
            mEveryWeekBoxView._cryNum.text = TextData.WeekProgress + "  " + CryBoxNum + "/5";
            mEveryWeekBoxView._CryLab.text = Singleton<BoxManager>.Instance.GetValue(CryBoxID);
            mEveryWeekBoxView._CrySpr.SetActive(true);
            mEveryWeekBoxView._CryLab.gameObject.SetActive(true);
            mEveryWeekBoxView._CryBtn.spriteName = TextData.EveryBoxHaveNum;
            mEveryWeekBoxView._CryLocal.transform.localPosition = gold1Pos;
        }
        else
        {
            IsNoCry = true;
            mEveryWeekBoxView._cryNum.text = TextData.WeekFinish;
            mEveryWeekBoxView._CrySpr.SetActive(false);
            mEveryWeekBoxView._CryLab.gameObject.SetActive(false);
            mEveryWeekBoxView._CryBtn.spriteName = TextData.EveryBoxNoNum;
            mEveryWeekBoxView._CryLocal.transform.localPosition = gold2Pos;
        }
    }

    public override void OnClose()
    {
        // CanBtn is cleared so a reopen waits for the first light tick again; IsFirst is cleared
        // so later opens reset BallAni.
        IsFirst = false;
        CanBtn = false;
        // Removes every timer and listener added by OnOpen, BeginAni and ReceiveAward; closing
        // mid-reward cancels SendMag, and OnOpen resets the flags it would have restored.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendMag);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataLight);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveBox, ReceiveBox);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ResetToBeginOpenBox);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond1);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Reuses OnClose for timers and listeners, then unregisters the view data handlers
        // registered in OnInit before the base teardown.
        OnClose();
        mEveryWeekBoxViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mEveryWeekBoxView = null;
        mEveryWeekBoxViewData = null;
    }
}
