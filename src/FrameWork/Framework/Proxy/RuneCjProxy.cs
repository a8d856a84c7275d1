/*
 * Drives the rune lottery panel. It offers a single draw and a ten draw, each of which can be
 * free, paid with a bag ticket item or paid with a currency. OnInit builds the view, wires the
 * buttons and caches the costs and rune lists, then calls OnOpen. OnOpen subscribes to the
 * draw-result and diamond events and starts the countdown and rune-icon timers on TimeEventManger.
 * A click sends SendRoleLuckyDraw and closes the MasBackCanBtn gate. The gate reopens when
 * LuckyDraw handles the server result, refreshes the labels through CJdES and hands the sorted
 * drops to PopGetRuneProxy. OnClose removes every timer and listener that OnOpen and the
 * countdowns add.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;
using System;
using System.Xml.Serialization;
using LitJson;

public class RuneCjProxy : BaseViewProxy
{
    /// <summary>
    /// Static handle to the live proxy, set near the end of OnInit and cleared in OnDestroy.
    /// </summary>
    public static RuneCjProxy Instance;
    private RuneCjView mRuneCjView;
    private RuneCjViewData mRuneCjViewData;

    /// <summary>
    /// Currency amount for one single draw, read from LotteryManager under key "1"; TenValue holds
    /// the ten-draw amount under key "2".
    /// </summary>
    private int OneValue;
    private int TenValue;

    /// <summary>
    /// Bag item id used as a single-draw ticket: a positive count from GetGoodsByBag lets the click
    /// send draw type "1" with a second argument of 1, and the cost icon switches to this item.
    /// </summary>
    private string OneCurrencyID = "205001";
    private string TenCurrencyID = "205002";
    /// <summary>
    /// Currency code from LotteryManager ("1" to "4"); it selects the balance checked on click and
    /// the icon chosen by ByCurrendToSpr.
    /// </summary>
    private string OneCurren;
    private string TenCurren;

    /// <summary>
    /// Copies of GlobalMessageHandler's next-free times in milliseconds. The countdowns compare
    /// against these copies, so they only move when OnOpen or LuckyDraw copies them again.
    /// </summary>
    private long OneTime;
    private long TenTime;

    private bool isFirstOpen = true;


    /// <summary>
    /// Per-draw-type counters parsed from GlobalMessageHandler.LotterNum JSON, keyed by "SINGLE" or
    /// "TEN" and then by "DIAMOND".
    /// </summary>
    Dictionary<string, Dictionary<string, int>> LotterNum = new Dictionary<string, Dictionary<string, int>>();

    /// <summary>
    /// True after a countdown tick ran while time remained; false once that countdown reached free.
    /// CJdES re-registers the tick only when the flag is false.
    /// </summary>
    private bool IsUpDataOne = true;
    private bool IsUpDataTen = true;

    /// <summary>
    /// Rune lists for sub types 1, 2 and 3, which UpDataRune picks from at random. Each list must
    /// be non-empty, because Random.Range(0, 0) returns 0 and indexing an empty list throws.
    /// </summary>
    List<Goods> Type1;
    List<Goods> Type2;
    List<Goods> Type3;

    int Type1Count;
    int Type2Count;
    int Type3Count;

    /// <summary>
    /// Request gate. Each click that sends a draw sets it false, and LuckyDraw sets it true again
    /// when the result arrives; while it is false a click only shows a busy tip.
    /// </summary>
    private bool MasBackCanBtn;

    /// <summary>
    /// Diamond-draw counts read from LotterNum. They keep their previous values when the JSON
    /// string is empty.
    /// </summary>
    int Singlen;
    int Ten;

    long NowTime;

    /// <summary>
    /// Drops from the latest draw, extra drops first, then sorted by SortGoods. The list is cleared
    /// at the start of each LuckyDraw and passed to PopGetRuneProxy.SetData.
    /// </summary>
    List<PsSimpleGoods> goods = new List<PsSimpleGoods>();


    int Type1Index = 0;
    int Type2Index = 0;
    int Type3Index = 0;
    Goods runegoods;

    public RuneCjProxy()
        : base()
    {

    }

    /// <summary>
    /// The order matters: the view and fields must all exist before the final OnOpen call, because
    /// OnOpen reads the view, the bag and the cached costs right away.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new RuneCjView(obj);
        mRuneCjView = (mView as RuneCjView);

        mRuneCjViewData = new RuneCjViewData();
        mRuneCjViewData.RegistMessageHandler();

        // Sizes the background to the screen in UI units, using the UIManager scale factor
        // multiplied by the screen pixels and rounded up.
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mRuneCjView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mRuneCjView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mRuneCjView._bg.transform.localScale = Vector3.one;
        UIEventListener.Get(mRuneCjView._addrmb).onClick += OnClickRMB;
        UIEventListener.Get(mRuneCjView._OneBtn).onClick += OnClickOneBtn;
        UIEventListener.Get(mRuneCjView._TenBtn).onClick += OnClickTenBtn;
        UIEventListener.Get(mRuneCjView._Exit).onClick += OnClickExit;

        OneCurren = Singleton<LotteryManager>.Instance.GetCurrent("1");
        TenCurren = Singleton<LotteryManager>.Instance.GetCurrent("2");

        OneValue = Singleton<LotteryManager>.Instance.GetValue("1");
        TenValue = Singleton<LotteryManager>.Instance.GetValue("2");

        // Caches the counts as well so UpDataRune can pass them straight to Random.Range, whose
        // integer upper bound is exclusive.
        Type1 = Singleton<GoodsDataManager>.Instance.GetRuneBySubType(1);
        Type2 = Singleton<GoodsDataManager>.Instance.GetRuneBySubType(2);
        Type3 = Singleton<GoodsDataManager>.Instance.GetRuneBySubType(3);
        Type1Count = Type1.Count;
        Type2Count = Type2.Count;
        Type3Count = Type3.Count;

        isFirstOpen = true;

        // Runs the guide check once the panel's slide-in tween has finished, so the cost label's
        // visibility is already settled.
        mRuneCjView._TweenPos.AddOnFinished(CheckGuide);

        // LoadEffect receives the parent transform followed by -1 and 1: the first child of the
        // effect gets offset -1 and every other child gets 1. The two LoadEffect1 calls give all
        // children offset 1.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect031", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mRuneCjView._EffectZiSpr.transform, -1, 1);
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect032", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mRuneCjView._EffectRedSpr.transform, 1);
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect033", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mRuneCjView._EffectGreenSpr.transform, 1);


        Instance = this;

        // Hides the two add-good objects each time the panel is initialised.
        mRuneCjView._addonegood.SetActive(false);
        mRuneCjView._addtengood.SetActive(false);

        OnOpen();
    }

    /// <summary>
    /// Load callback: instantiates the effect under the parent in data[0], resets its local
    /// position and scale, and attaches a UIEffectQueue to each direct child. Each queue is bound
    /// to the parent widget and uses the offset in data[1].
    /// </summary>
    void LoadEffect1(UnityEngine.Object obj, params System.Object[] data)
    {
        Transform pare = data[0] as Transform;
        GameObject effObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform effTransform = effObj.transform;
        effTransform.SetParent(pare.transform);
        effTransform.localPosition = CommonUtil.V3Zero;
        effTransform.localScale = CommonUtil.V3One;
        int childCount = effTransform.childCount;
        Transform effTrans;
        UIEffectQueue uif;
        int offset = (int)data[1];
        for (int i = 0; i < childCount; i++)
        {
            effTrans = effTransform.GetChild(i);
            uif = effTrans.gameObject.AddComponent<UIEffectQueue>();
            uif.basewidget = pare.gameObject;
            uif.rendererOffset = offset;
        }
    }

    /// <summary>
    /// Same as LoadEffect1, except that child 0 takes the offset in data[1] and all later children
    /// take data[2]. Callers must therefore pass three data values.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params System.Object[] data)
    {
        Transform pare = data[0] as Transform;
        GameObject effObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform effTransform = effObj.transform;
        effTransform.SetParent(pare.transform);
        effTransform.localPosition = CommonUtil.V3Zero;
        effTransform.localScale = CommonUtil.V3One;
        int childCount = effTransform.childCount;
        Transform effTrans;
        UIEffectQueue uif;
        int offset = (int)data[1];
        int offset1 = (int)data[2];
        for (int i = 0; i < childCount; i++)
        {
            if (i == 0)
            {
                effTrans = effTransform.GetChild(i);
                uif = effTrans.gameObject.AddComponent<UIEffectQueue>();
                uif.basewidget = pare.gameObject;
                uif.rendererOffset = offset;
            }
            else if (i != 0)
            {
                effTrans = effTransform.GetChild(i);
                uif = effTrans.gameObject.AddComponent<UIEffectQueue>();
                uif.basewidget = pare.gameObject;
                uif.rendererOffset = offset1;
            }
        }
    }

    /// <summary>
    /// 添加充值
    /// </summary>
    /// <param name="go"></param>
    void OnClickRMB(GameObject go)
    {
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true);
    }
    /// <summary>
    /// Maps currency codes "1" to "4" to their icon sprite names; any other code gives an empty
    /// sprite name.
    /// </summary>
    string ByCurrendToSpr(string id)
    {
        if (id == "1")
        {
            return TextData.GetMoney;
        }
        else if (id == "2")
        {
            return TextData.GetDiamond;
        }
        else if (id == "3")
        {
            return TextData.GetCry;
        }
        else if (id == "4")
        {
            return TextData.GetRune;
        }
        return string.Empty;
    }

    /// <summary>
    /// 单抽
    /// </summary>
    void OnClickOneBtn()
    {
        // Draw decision order: free if the free time has passed, otherwise a bag ticket, otherwise
        // the configured currency. The second SendRoleLuckyDraw argument is 1 only for the ticket
        // path. A currency code outside "1" to "3" sends nothing and leaves the gate open.
        if (MasBackCanBtn)
        {

            NowTime = GetTimeStamp(DateTime.Now);
            if (NowTime > GlobalMessageHandler.OneLotteryDataTime)
            {
                Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 0);
                MasBackCanBtn = false;
            }
            else if (GetGoodsByBag(OneCurrencyID) > 0)
            {
                Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 1);
                MasBackCanBtn = false;
            }
            else if (OneCurren == "1")
            {
                if (Singleton<PlayerInfoManager>.Instance.Money >= OneValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoMoney);
                }
            }
            else if (OneCurren == "2")
            {

                if (Singleton<PlayerInfoManager>.Instance.Diamond >= OneValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    // A short diamond balance opens a confirm popup whose confirm action opens the
                    // pay panel, instead of showing a plain tip.
                    PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.NoRMB + ",是否购买点券", OpenPay, null);
                }
            }
            else if (OneCurren == "3")
            {
                if (Singleton<PlayerInfoManager>.Instance.Crystal >= OneValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoResoures);
                }
            }
        }
        else
        {
            //请求数据中
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }
    /// <summary>
    /// Button-bound overload of the single draw. It plays the click sound and then runs the same
    /// decision chain as the parameterless overload.
    /// </summary>
    void OnClickOneBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (MasBackCanBtn)
        {

            NowTime = GetTimeStamp(DateTime.Now);
            if (NowTime > GlobalMessageHandler.OneLotteryDataTime)
            {
                Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 0);
                MasBackCanBtn = false;
            }
            else if (GetGoodsByBag(OneCurrencyID) > 0)
            {
                Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 1);
                MasBackCanBtn = false;
            }
            else if (OneCurren == "1")
            {
                if (Singleton<PlayerInfoManager>.Instance.Money >= OneValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoMoney);
                }
            }
            else if (OneCurren == "2")
            {

                if (Singleton<PlayerInfoManager>.Instance.Diamond >= OneValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.NoRMB + ",是否购买点券", OpenPay, null);
                }
            }
            else if (OneCurren == "3")
            {
                if (Singleton<PlayerInfoManager>.Instance.Crystal >= OneValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("1", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoResoures);
                }
            }
        }
        else
        {
            //请求数据中
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }

    void OpenPay()
    {
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true);
    }


    /// <summary>
    /// 十连
    /// </summary>
    void OnClickTenBtn()
    {
        // Ten-draw counterpart of the single draw. It uses TenLotteryDataTime, TenCurrencyID,
        // TenCurren and TenValue and sends draw type "2".
        Debug.Log("jinru__1");
        if (MasBackCanBtn)
        {
            Debug.Log("jinru__2");
            NowTime = GetTimeStamp(DateTime.Now);
            if (NowTime > GlobalMessageHandler.TenLotteryDataTime)
            {
                Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 0);
                MasBackCanBtn = false;
            }
            else if (GetGoodsByBag(TenCurrencyID) > 0)
            {
                Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 1);
                MasBackCanBtn = false;
            }
            else if (TenCurren == "1")
            {
                if (Singleton<PlayerInfoManager>.Instance.Money >= TenValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoMoney);
                }
            }
            else if (TenCurren == "2")
            {
                if (Singleton<PlayerInfoManager>.Instance.Diamond >= TenValue)
                {
                    Debug.Log("jinru__3");
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.NoRMB + ",是否购买点券", OpenPay, null);
                }
            }
            else if (TenCurren == "3")
            {
                if (Singleton<PlayerInfoManager>.Instance.Crystal >= TenValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    // The crystal shortfall tip here is a literal string, while the single draw
                    // uses TextData.NoResoures.
                    TipsProxy.Instance.SetData("水晶不足");
                }
            }
        }
        else
        {
            //请求数据中
            TipsProxy.Instance.SetData(TextData.Busy);
        }


    }
    /// <summary>
    /// Button-bound ten-draw overload. It matches the parameterless one apart from the click sound
    /// and the debug logs.
    /// </summary>
    void OnClickTenBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (MasBackCanBtn)
        {
            NowTime = GetTimeStamp(DateTime.Now);
            if (NowTime > GlobalMessageHandler.TenLotteryDataTime)
            {
                Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 0);
                MasBackCanBtn = false;
            }
            else if (GetGoodsByBag(TenCurrencyID) > 0)
            {
                Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 1);
                MasBackCanBtn = false;
            }
            else if (TenCurren == "1")
            {
                if (Singleton<PlayerInfoManager>.Instance.Money >= TenValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoMoney);
                }
            }
            else if (TenCurren == "2")
            {
                if (Singleton<PlayerInfoManager>.Instance.Diamond >= TenValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.NoRMB + ",是否购买点券", OpenPay, null);
                }
            }
            else if (TenCurren == "3")
            {
                if (Singleton<PlayerInfoManager>.Instance.Crystal >= TenValue)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleLuckyDraw("2", 0);
                    MasBackCanBtn = false;
                }
                else
                {
                    TipsProxy.Instance.SetData("水晶不足");
                }
            }
        }
        else
        {
            //请求数据中
            TipsProxy.Instance.SetData(TextData.Busy);
        }


    }

    /// <summary>
    /// The default null argument lets this be called directly as well as from the click listener.
    /// </summary>
    void OnClickExit(GameObject go = null)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_LuckyCJ);
    }

    /// <summary>
    /// Refreshes the draw counters and both cost displays. A draw is free when now is past its
    /// GlobalMessageHandler time: the countdown is removed, the flag is cleared and the free text
    /// is shown. Otherwise the cost is shown, as one ticket when the bag holds any, else the
    /// currency amount.
    /// </summary>
    void CJdES()
    {
        if (GlobalMessageHandler.LotterNum != string.Empty)
        {
            // Throws if the JSON lacks the nested "DIAMOND" key under a present "SINGLE" or "TEN"
            // entry; a missing outer key only falls back to 0.
            LotterNum = JsonMapper.ToObject<Dictionary<string, Dictionary<string, int>>>(GlobalMessageHandler.LotterNum);

            if (LotterNum.ContainsKey("SINGLE"))
            {
                Singlen = LotterNum["SINGLE"]["DIAMOND"];
            }
            else
            {
                Singlen = 0;
            }

            if (LotterNum.ContainsKey("TEN"))
            {
                Ten = LotterNum["TEN"]["DIAMOND"];
            }
            else
            {
                Ten = 0;
            }
        }
        mRuneCjView._onegoodLab.text = GetGoodsByBag(OneCurrencyID) + string.Empty;
        mRuneCjView._tengoodlab.text = GetGoodsByBag(TenCurrencyID) + string.Empty;

        NowTime = GetTimeStamp(DateTime.Now);
        if (NowTime > GlobalMessageHandler.OneLotteryDataTime)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataOneLotteryTime);
            IsUpDataOne = false;
            mRuneCjView._onespr.gameObject.SetActive(false);
            mRuneCjView._oneMid.gameObject.SetActive(true);
            mRuneCjView._oneTimeSpr.gameObject.SetActive(false);

            mRuneCjView._oneMid.text = TextData.Free;
        }
        else
        {
            // Re-registers the one-second countdown only when no tick has kept it alive. This
            // covers a draw that became non-free again after a result.
            if (!IsUpDataOne)
            {
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpdataOneLotteryTime,0,false,false);
            }

            mRuneCjView._onespr.gameObject.SetActive(true);
            mRuneCjView._oneMid.gameObject.SetActive(false);
            mRuneCjView._oneTimeSpr.gameObject.SetActive(true);

            if (GetGoodsByBag(OneCurrencyID) > 0)
            {
                mRuneCjView._onespr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(OneCurrencyID);
                mRuneCjView._onelab.text = "1";
                // Shifts the icon x position to -45 when it shows a ticket and to -15 when it
                // shows a currency.
                mRuneCjView._onespr.transform.localPosition = new Vector3(-45, 7.5f, 0);
            }
            else
            {
                mRuneCjView._onespr.spriteName = ByCurrendToSpr(OneCurren);
                mRuneCjView._onelab.text = OneValue + string.Empty;
                mRuneCjView._onespr.transform.localPosition = new Vector3(-15, 7.5f, 0);
            }
        }

        if (NowTime > GlobalMessageHandler.TenLotteryDataTime)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataTenLotteryTime);
            IsUpDataTen = false;
            mRuneCjView._tenspr.gameObject.SetActive(false);
            mRuneCjView._tenMid.gameObject.SetActive(true);
            mRuneCjView._tenTimeSpr.gameObject.SetActive(false);

            mRuneCjView._tenMid.text = TextData.Free;
        }
        else
        {
            if (!IsUpDataTen)
            {
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpdataTenLotteryTime,0,false,false);
            }
            mRuneCjView._tenspr.gameObject.SetActive(true);
            mRuneCjView._tenMid.gameObject.SetActive(false);
            mRuneCjView._tenTimeSpr.gameObject.SetActive(true);


            if (GetGoodsByBag(TenCurrencyID) > 0)
            {
                mRuneCjView._tenspr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(TenCurrencyID);
                mRuneCjView._tenlab.text = "1";
                mRuneCjView._tenspr.transform.localPosition = new Vector3(-45, 7.5f, 0);
            }
            else
            {
                mRuneCjView._tenspr.spriteName = ByCurrendToSpr(TenCurren);
                mRuneCjView._tenlab.text = TenValue + string.Empty;
                mRuneCjView._tenspr.transform.localPosition = new Vector3(-15, 7.5f, 0);
            }
        }
        // LotteryManager turns each stored diamond count into the number of draws left before a
        // guaranteed crit, which GetLabDes then writes into the description label.
        GetLabDes(Singleton<LotteryManager>.Instance.GetctrlNum("2", Ten), mRuneCjView._TenDes);
        GetLabDes(Singleton<LotteryManager>.Instance.GetctrlNum("1", Singlen), mRuneCjView._OneDes);
    }

    /// <summary>
    /// Advances the OpenCJRune guide only at step 2 and only while the single-draw cost label is
    /// inactive in the hierarchy. Whenever a guide proxy exists and that check fails, the guide is
    /// ended.
    /// </summary>
    private void CheckGuide()
    {
        if (GuideProxy.Instance != null)
        {
            if (GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 2) && !mRuneCjView._onelab.gameObject.activeInHierarchy)
            {
                GuideProxy.Instance.NextStep();
            }
            else
            {
                GuideProxy.Instance.SetGuideOver();
            }
        }
    }

    /// <summary>
    /// Returns the count of the first entry in GlobalBagManager.BagOther whose goodsId matches, or
    /// 0 when no entry matches.
    /// </summary>
    int GetGoodsByBag(string id)
    {
        int len = GlobalBagManager.BagOther.Count;
        for (int i = 0; i < len; i++)
        {
            if (GlobalBagManager.BagOther[i].goodsId == id)
            {
                return GlobalBagManager.BagOther[i].goodsCount;
            }
        }
        return 0;
    }

    /// <summary>
    /// Value 0 shows the "guaranteed crit this draw" text; values 1 to 7 show the number in NGUI
    /// colour markup ([FEE000FF] … [-]). Any other value leaves the label's current text unchanged.
    /// </summary>
    void GetLabDes(int CJvalue, UILabel text)
    {
        if (CJvalue == 0)
        {
            text.text = "本次必暴击";
        }
        else if (CJvalue == 1)
        {
            text.text = "[FEE000FF]1[-]次后必暴击";
        }
        else if (CJvalue == 2)
        {
            text.text = "[FEE000FF]2[-]次后必暴击";
        }
        else if (CJvalue == 3)
        {
            text.text = "[FEE000FF]3[-]次后必暴击";
        }
        else if (CJvalue == 4)
        {
            text.text = "[FEE000FF]4[-]次后必暴击";
        }
        else if (CJvalue == 5)
        {
            text.text = "[FEE000FF]5[-]次后必暴击";
        }
        else if (CJvalue == 6)
        {
            text.text = "[FEE000FF]6[-]次后必暴击";
        }
        else if (CJvalue == 7)
        {
            text.text = "[FEE000FF]7[-]次后必暴击";
        }
    }

    /// <summary>
    /// Resets the gate and shows the cost icons and countdown sprites before the time checks;
    /// UpDataTime and CJdES then hide whichever of them a free draw replaces.
    /// </summary>
    public override void OnOpen()
    {
        MasBackCanBtn = true;
        mRuneCjView._onespr.gameObject.SetActive(true);
        mRuneCjView._oneTimeSpr.SetActive(true);
        mRuneCjView._oneMid.gameObject.SetActive(false);
        mRuneCjView._tenspr.gameObject.SetActive(true);
        mRuneCjView._tenTimeSpr.SetActive(true);
        mRuneCjView._tenMid.gameObject.SetActive(false);
        mRuneCjView._bgTween.ResetToBeginning();
        mRuneCjView._bgTween.PlayForward();

        mRuneCjView._TweenPos.ResetToBeginning();
        mRuneCjView._TweenPos.PlayForward();
        mRuneCjView._onegoodLab.text = GetGoodsByBag(OneCurrencyID) + string.Empty;
        mRuneCjView._tengoodlab.text = GetGoodsByBag(TenCurrencyID) + string.Empty;
        mRuneCjView._rmb.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;
        // These listeners are removed in OnClose, so each OnOpen must be paired with an OnClose.
        Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_LuckyDraw, LuckyDraw);
        Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);

        ///抽取倒计时

        OneTime = GlobalMessageHandler.OneLotteryDataTime;
        TenTime = GlobalMessageHandler.TenLotteryDataTime;

        isFirstOpen = false;
        // UpDataTime must run after OneTime and TenTime are copied, because it compares now
        // against those copies.
        UpDataTime();
        // Starts the rune-icon shuffle. LuckyDraw stops it while the result popup is up, and
        // ClosePopCJ starts it again.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2, UpDataRune,0,false,false);
        CJdES();
        base.OnOpen();
    }

    /// <summary>
    /// Shows one randomly chosen rune icon from each sub type. Type 1 goes to the purple sprite,
    /// type 2 to the green sprite and type 3 to the red sprite.
    /// </summary>
    void UpDataRune()
    {

        Type1Index = UnityEngine.Random.Range(0, Type1Count);
        Type2Index = UnityEngine.Random.Range(0, Type2Count);
        Type3Index = UnityEngine.Random.Range(0, Type3Count);
       
        runegoods = Type1[Type1Index];
        mRuneCjView._ziSpr.spriteName = runegoods.Icon;

        runegoods = Type2[Type2Index];
        mRuneCjView._greenSpr.spriteName = runegoods.Icon;

        runegoods = Type3[Type3Index];
        mRuneCjView._redSpr.spriteName = runegoods.Icon;

    }
    /// <summary>
    /// Maps ranks 1 to 5 to the grade sprites with exact float comparison; any other rank leaves
    /// the sprite unchanged.
    /// </summary>
    void SetRnakSpr(float rank, UISprite spr)
    {
        if (rank == 1)
        {
            spr.spriteName = TextData.RuneGrade1;
        }
        else if (rank == 2)
        {
            spr.spriteName = TextData.RuneGrade2;
        }
        else if (rank == 3)
        {
            spr.spriteName = TextData.RuneGrade3;
        }
        else if (rank == 4)
        {
            spr.spriteName = TextData.RuneGrade4;
        }
        else if (rank == 5)
        {
            spr.spriteName = TextData.RuneGrade5;
        }
    }

    /// <summary>
    /// Starts a one-second countdown for each draw whose free time is still ahead and writes the
    /// first label straight away. A draw whose time has passed has its countdown removed and shows
    /// the free text.
    /// </summary>
    void UpDataTime()
    {

        NowTime = GetTimeStamp(DateTime.Now);
        if (NowTime < OneTime)
        {
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpdataOneLotteryTime,0,false,false);
            SetOneDataTime((int)(OneTime - NowTime) / 1000, true);

        }
        else
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataOneLotteryTime);
            IsUpDataOne = false;
            mRuneCjView._onespr.gameObject.SetActive(false);
            mRuneCjView._oneTimeSpr.SetActive(false);
            Debug.Log("时间到了免费");
            mRuneCjView._oneMid.gameObject.SetActive(true);
            mRuneCjView._oneMid.text = TextData.Free;
        }

        if (NowTime < TenTime)
        {
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpdataTenLotteryTime,0,false,false);
            SetOneDataTime((int)(TenTime - NowTime) / 1000, false);
        }
        else
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataTenLotteryTime);
            IsUpDataTen = false;
            mRuneCjView._tenspr.gameObject.SetActive(false);
            mRuneCjView._tenTimeSpr.SetActive(false);
            mRuneCjView._tenMid.gameObject.SetActive(true);

            mRuneCjView._tenMid.text = TextData.Free;
        }
    }

    /// <summary>
    /// Converts a DateTime to milliseconds since 1970-01-01 08:00. The subtraction works on tick
    /// values and ignores DateTime.Kind, so DateTime.Now gives local time measured from an 08:00
    /// origin.
    /// </summary>
    private long GetTimeStamp(DateTime dt)
    {
        DateTime timeStampStartTime = new DateTime(1970, 1, 1, 8, 0, 0);
        // For example, a DateTime exactly one second after that origin gives 1000.
        long Timestamp = Convert.ToInt64((dt - timeStampStartTime).TotalMilliseconds);

        return Timestamp;
    }

    /// <summary>
    /// One-second countdown tick for the single draw. It marks the countdown as running and stops
    /// itself once now reaches OneTime, switching the display to free.
    /// </summary>
    void UpdataOneLotteryTime()
    {

        NowTime = GetTimeStamp(DateTime.Now);
        IsUpDataOne = true;
        if (NowTime < OneTime)
        {
            SetOneDataTime((int)(OneTime - NowTime) / 1000, true);
        }
        else
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataOneLotteryTime);
            mRuneCjView._onespr.gameObject.SetActive(false);
            mRuneCjView._oneTimeSpr.SetActive(false);
            Debug.Log("时间到了免费");
            mRuneCjView._oneMid.gameObject.SetActive(true);
            mRuneCjView._oneMid.text = TextData.Free;
            IsUpDataOne = false;
        }
    }

    /// <summary>
    /// Ten-draw countdown tick; it mirrors UpdataOneLotteryTime but uses TenTime and the ten-draw
    /// widgets.
    /// </summary>
    void UpdataTenLotteryTime()
    {
        IsUpDataTen = true;
        NowTime = GetTimeStamp(DateTime.Now);
        if (NowTime < TenTime)
        {
            SetOneDataTime((int)(TenTime - NowTime) / 1000, false);
        }
        else
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataTenLotteryTime);
            mRuneCjView._tenspr.gameObject.SetActive(false);
            mRuneCjView._tenTimeSpr.SetActive(false);
            mRuneCjView._tenMid.gameObject.SetActive(true);

            mRuneCjView._tenMid.text = TextData.Free;
            IsUpDataTen = false;
        }
    }

    /// <summary>
    /// 设置倒计时
    /// </summary>
    /// <param name="timenum"></param>
    /// <param name="IsOne"></param>
    void SetOneDataTime(int timenum, bool IsOne)
    {
        // Splits seconds into hours, minutes and seconds. For example, 3725 gives hour 1, minute 2
        // and second 5, shown as "01:02:05" followed by the free-after suffix.
        var hour = timenum / 3600;
        // The millisecond difference from the caller is cast to int before the division by 1000,
        // so timenum is whole seconds with the remainder dropped.
        var mi = (timenum - hour * 3600) / 60;
        var sc = timenum - hour * 3600 - mi * 60;

        if (IsOne)
        {
            mRuneCjView._oneTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, mi, sc) + "后免费";

        }
        else
        {
            mRuneCjView._tenTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, mi, sc) + "后免费";
        }
    }

    /// <summary>
    /// 对抽出来的符文排序
    /// </summary>
    void SortGoods()
    {
        // If the first drop is level 3 or higher, it is removed and reinserted at a random index
        // from min(2, count) up to the end. For example, with 10 drops, 9 remain after removal and
        // the drop lands at index 2 to 8; with 2 drops it is appended as last.
        System.Random ran = new System.Random();
        if (Singleton<GoodsDataManager>.Instance.GetGoodItemLv(goods[0].metaId) >= 3)
        {
            PsSimpleGoods psG = goods[0];
            goods.RemoveAt(0);
            goods.Insert(ran.Next(Math.Min(2, goods.Count), goods.Count), psG);
        }

        // Repeats while a level-3-or-higher drop is still first and any drop below level 3 exists,
        // so the first shown drop tends to be a low-level one. Callers must pass a non-empty list,
        // because goods[0] is read directly.
        if (Singleton<GoodsDataManager>.Instance.GetGoodItemLv(goods[0].metaId) >= 3 && HasLowLevelGoods())
        {
            SortGoods();
        }
    }

    /// <summary>
    /// True as soon as any drop's item level is below 3.
    /// </summary>
    private bool HasLowLevelGoods()
    {
        for (int i = 0; i < goods.Count; i++)
        {
            if (Singleton<GoodsDataManager>.Instance.GetGoodItemLv(goods[i].metaId) < 3)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Handles the draw result event. It copies the new free times, refreshes the panel, collects
    /// the drops and shows them in PopGetRuneProxy. More than one drop is treated as a ten draw
    /// with the ten-draw repeat callback; otherwise it is a single draw.
    /// </summary>
    void LuckyDraw(object obj)
    {
        GcLotteryDraw data = obj as GcLotteryDraw;
        goods.Clear();
        // The times must be copied before CJdES and the countdown ticks use OneTime and TenTime
        // again.
        OneTime = GlobalMessageHandler.OneLotteryDataTime;
        TenTime = GlobalMessageHandler.TenLotteryDataTime;
        CJdES();
        // Both branches produce the same order, extra drops followed by normal drops.
        if (data.extraDrops.Count > 0)
        {
            for (int i = 0; i < data.extraDrops.Count; i++)
            {
                goods.Add(data.extraDrops[i]);
            }
            for (int j = 0; j < data.normDrops.Count; j++)
            {
                goods.Add(data.normDrops[j]);
            }
        }
        else
        {
            for (int i = 0; i < data.normDrops.Count; i++)
            {
                goods.Add(data.normDrops[i]);
            }
        }
        if (goods.Count > 1)
        {
            SortGoods();

            // When the popup does not exist yet, its data is set in the load callback after
            // ShowPopUI finishes. Until then the goods list must not be cleared.
            if (PopGetRuneProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGetRuneProxy>(UI_SkinID.UI_PopGetRune,LoadOver);
            }
            else
            {
                PopGetRuneProxy.Instance.SetData(goods, false, OnClickTenBtn);
            }
        }
        else
        {
            if (PopGetRuneProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGetRuneProxy>(UI_SkinID.UI_PopGetRune,LoadOverOne); 
            }
            else
            {
                PopGetRuneProxy.Instance.SetData(goods, true, OnClickOneBtn);
            }
        }
        // Reopens the click gate and pauses the rune-icon shuffle until ClosePopCJ restarts it.
        MasBackCanBtn = true;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataRune);




    }
    /// <summary>
    /// Popup load callbacks that hand over the current drops once PopGetRuneProxy exists. LoadOver
    /// marks a ten draw and LoadOverOne a single draw.
    /// </summary>
    void LoadOver(FrameBase.UIInfo info)
    {
        PopGetRuneProxy.Instance.SetData(goods, false, OnClickTenBtn);
    }
    void LoadOverOne(FrameBase.UIInfo info)
    {
        PopGetRuneProxy.Instance.SetData(goods, true, OnClickOneBtn);
    }
    /// <summary>
    /// Public hook that restarts the rune-icon shuffle paused by LuckyDraw.
    /// </summary>
    public void ClosePopCJ()
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2, UpDataRune,0,false,false);
    }
    /// <summary>
    /// Diamond-change listener that keeps the balance label current while the panel is open.
    /// </summary>
    void UpdateMoneyDiamond(object obj)
    {
        mRuneCjView._rmb.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;
    }
    /// <summary>
    /// Removes all three timers and both event listeners added by OnOpen and the countdowns, then
    /// calls the base close.
    /// </summary>
    public override void OnClose()
    {
        isFirstOpen = true;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataRune);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataOneLotteryTime);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataTenLotteryTime);
        Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_LuckyDraw, LuckyDraw);
        Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        base.OnClose();
    }

    /// <summary>
    /// Runs OnClose first so the timers and listeners are released. It then unregisters the
    /// view-data handler and clears the references, including the static Instance.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mRuneCjViewData.UnRegistMessageHandler();
        base.OnDestroy();

        mRuneCjView = null;
        mRuneCjViewData = null;
        RuneCjProxy.Instance = null;
    }
}
