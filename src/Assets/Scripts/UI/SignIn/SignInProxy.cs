/*
 * Runs the sign-in window, which has three tabs: a daily check-in grid, a task list run by
 * QuesyProxy and a growth list run by GrowUpBGProxy. OnInit builds the view and wires the click
 * and press handlers. It starts async loads of three effect prefabs, creates six SignItemProxy
 * cells, fills the two seventh-day reward slots from CheckInManager, then calls OnOpen. OnOpen
 * rereads the sign state from GlobalMessageHandler, subscribes five event handlers, refreshes the
 * red dots and selects the first tab; OnClose removes those same handlers. Each reward event
 * refills PopDes with one shared entry and passes it to PayPopPanelProxy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protocol;
using FrameBase;
public class SignInProxy : BaseViewProxy
{
    /// <summary>
    /// Set at the end of OnInit and cleared in OnDestroy, so it is null before the window is built
    /// and after it is destroyed.
    /// </summary>
    public static SignInProxy Intance;
    private SignInView mSignInView;
    private SignInViewData mSignInViewData;
    /// <summary>
    /// Local copy of GlobalMessageHandler.CheckData, taken in OnInit and again on each OnOpen;
    /// Duibi and SetCheckIn read the global value directly instead.
    /// </summary>
    private int CheckData = 0;
    private bool isCheckData = false;
    /// <summary>
    /// Cells for indexes 0 to 5, filled by InitSignItem; the seventh day uses its own widgets
    /// instead of a cell. SetCheckIn calls SetBtn on every slot, so all six must be filled before
    /// it first runs, which OnInit does before calling OnOpen.
    /// </summary>
    SignItemProxy[] items = new SignItemProxy[6];
    private GrowUpBGProxy mGrowUpBGProxy;
    private QuesyProxy mQuesyProxy;
    /// <summary>
    /// Shared by both seventh-day icons, so a held press shows a single preview until the release.
    /// </summary>
    private bool FirPress = false;
    /// <summary>
    /// Assigned by LoadEffect2 only when its async load completes, so it can still be null, which
    /// is why SetEffectStatus checks it.
    /// </summary>
    public GameObject EffecOne;
    public GameObject EffecTwo;
    private GameObject effect;
    /// <summary>
    /// Goods id of the first seventh-day reward, passed to GoodShowProxy while its icon is pressed.
    /// </summary>
    private string Sevengood1 = string.Empty;
    private string Sevengood2 = string.Empty;
    public override void OnInit(GameObject obj)
    {
        mView = new SignInView(obj);
        mSignInView = mView as SignInView;
        mSignInViewData = new SignInViewData();
        mSignInViewData.RegistMessageHandler();
        // Stretches the background to the whole screen in UI units; for example, a 1080-pixel
        // screen height with a scale of 0.75 gives CeilToInt(810) = 810.
        float scale = UIManager.Instance.GetScalePre();
        mSignInView._bg.height = Mathf.CeilToInt(Screen.height *scale);
        mSignInView._bg.width = Mathf.CeilToInt(Screen.width *scale);
        mSignInView._bg.transform.localScale = Vector3.one;
        UIEventListener.Get(mSignInView._ExitBtn).onClick += OnClickExitBtn;
        UIEventListener.Get(mSignInView._SignBtn).onClick += OnClickSign;
        UIEventListener.Get(mSignInView._TastBtn).onClick += OnClickTast;
        UIEventListener.Get(mSignInView._GrowUpBtn).onClick += OnClickGrowBtn;
        UIEventListener.Get(mSignInView._OneSign7.gameObject).onClick += OnClickOneSign7;
        UIEventListener.Get(mSignInView._SevenSignspr1.gameObject).onPress += OnPressSeven1;
        UIEventListener.Get(mSignInView._SevenSignspr2.gameObject).onPress += OnPressSeven2;
        // The trailing arguments reach the callback as data[0] (the parent transform) and data[1]
        // (1, used as renderer offset). Frame1 goes to LoadEffect3, which stores EffecTwo, and
        // Frame2 goes to LoadEffect2, which stores EffecOne.
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect004", LoadType.Type_UnFightEffect, LoadEffect3, TextData.Asset_Prefab, mSignInView._SevenSignFrame1.gameObject.transform, 1);
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect004", LoadType.Type_UnFightEffect, LoadEffect2, TextData.Asset_Prefab, mSignInView._SevenSignFrame2.gameObject.transform, 1);
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect006", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mSignInView._BoxEffect.gameObject.transform, 1);
        CheckData = GlobalMessageHandler.CheckData;
        isCheckData = GlobalMessageHandler.IsCheckData;
        InitSignItem(mSignInView._item0, 0);
        InitSignItem(mSignInView._item1, 1);
        InitSignItem(mSignInView._item2, 2);
        InitSignItem(mSignInView._item3, 3);
        InitSignItem(mSignInView._item4, 4);
        InitSignItem(mSignInView._item5, 5);
        // Each entry returned for "7" is split on '|' into an id and a count. For example,
        // "1001|5" gives good1 "1001", and the label reads "<name> x 5". Fewer than two entries,
        // or an entry without '|', throws here.
        string good1 = CheckInManager.Instance.GetGoodByTwo("7")[0].Split('|')[0];
        string good2 = CheckInManager.Instance.GetGoodByTwo("7")[0].Split('|')[1];
        Sevengood1 = good1;
        ChectUpAltas.Intance.GetGoodTypeAltas(good1, mSignInView._SevenSignspr1);
        mSignInView._SevenSignLab1.text = GoodsDataManager.Instance.GetGoodsName(good1) + " x " + good2;
        mSignInView._SevenSignFrame1.spriteName = GetGrameQuality(good1);

        string good3 = CheckInManager.Instance.GetGoodByTwo("7")[1].Split('|')[0];
        string good4 = CheckInManager.Instance.GetGoodByTwo("7")[1].Split('|')[1];
        Sevengood2 = good3;
        ChectUpAltas.Intance.GetGoodTypeAltas(good3, mSignInView._SevenSignspr2);
        mSignInView._SevenSignLab2.text = GoodsDataManager.Instance.GetGoodsName(good3) + " x " + good4;
        mSignInView._SevenSignFrame2.spriteName = GetGrameQuality(good3);
        // isFirst is set before OnOpen so that the first open skips the IsOpen early return and
        // always plays the intro.
        Intance = this;
        isFirst = true;
        OnOpen();
    }
    /// <summary>
    /// Builds the cell's proxy on the given object, tells it its day index and stores it at that
    /// index of items.
    /// </summary>
    private void InitSignItem(GameObject go, int index)
    {
        SignItemProxy tmpPro = new SignItemProxy();
        tmpPro.OnInit(go);
        tmpPro.SetInitData(index);
        items[index] = tmpPro;
    }
    /// <summary>
    /// Only the first press while none is held opens the preview; any release clears FirPress and
    /// hides it.
    /// </summary>
    private void OnPressSeven1(GameObject go, bool press)
    {
        if (press && FirPress == false)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(Sevengood1);
        }
        if (press == false)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    private void OnPressSeven2(GameObject go, bool press)
    {
        if (press && FirPress == false)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(Sevengood2);
        }
        if (press == false)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    /// <summary>
    /// Parents the loaded prefab under data[0] at zero position and unit scale. It then adds a
    /// UIEffectQueue to each direct child (not to deeper ones), tied to that parent with
    /// rendererOffset data[1]. The instance is kept only in a local variable.
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform trans = data[0] as Transform;
        GameObject effect;
        effect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform tran = effect.transform;
        tran.SetParent(trans.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;
        int count = tran.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform _transform = tran.GetChild(i);
            UIEffectQueue queue = _transform.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = trans.gameObject;
            int number = (int)data[1];
            queue.rendererOffset = number;
        }
    }
    /// <summary>
    /// Shows or hides whichever of the two seventh-day effects have finished loading.
    /// </summary>
    public void SetEffectStatus(bool sta)
    {
        if (EffecOne != null) EffecOne.SetActive(sta);
        if (EffecTwo != null) EffecTwo.SetActive(sta);
    }
    /// <summary>
    /// Same setup as LoadEffect, but keeps the instance in EffecOne so SetEffectStatus can toggle
    /// it.
    /// </summary>
    private void LoadEffect2(UnityEngine.Object obj, params object[] data)
    {
        Transform trans = data[0] as Transform;
        EffecOne = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform tran = EffecOne.transform;
        tran.SetParent(trans.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;
        int count = tran.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform _transform = tran.GetChild(i);
            UIEffectQueue queue = _transform.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = trans.gameObject;
            int number = (int)data[1];
            queue.rendererOffset = number;
        }
    }

    /// <summary>
    /// Same setup as LoadEffect, but keeps the instance in EffecTwo.
    /// </summary>
    private void LoadEffect3(UnityEngine.Object obj, params object[] data)
    {
        Transform trans = data[0] as Transform;
        EffecTwo = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform tran = EffecTwo.transform;
        tran.SetParent(trans.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;
        int count = tran.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform _transform = tran.GetChild(i);
            UIEffectQueue queue = _transform.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = trans.gameObject;
            int number = (int)data[1];
            queue.rendererOffset = number;
        }
    }

    /// <summary>
    /// Same setup as LoadEffect, but keeps the instance in the effect field.
    /// </summary>
    private void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        Transform trans = data[0] as Transform;
        effect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform tran = effect.transform;
        tran.SetParent(trans.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;
        int count = tran.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform _transform = tran.GetChild(i);
            UIEffectQueue queue = _transform.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = trans.gameObject;
            int number = (int)data[1];
            queue.rendererOffset = number;
        }
    }


    /// <summary>
    /// If today is already signed, this shows a tip and returns without sound. Otherwise it plays
    /// the click and sends the check-in request only when Num equals the current CheckData. For
    /// example, with CheckData 6, Duibi(6) sends, while any other Num does nothing. The reward
    /// comes back through receiveSignRwa.
    /// </summary>
    public void Duibi(int Num)
    {
        if (GlobalMessageHandler.IsCheckData)
        {
            TipsProxy.Instance.SetData("今日已签到");
            return;
        }
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        if (GlobalMessageHandler.CheckData == Num)
        {
            NetMessageSendManager.Instance.SendNullMessage<CgCheckIn>(1852, false);
        }
    }
    /// <summary>
    /// Passes day index 6, the same value for which SetCheckIn shows this button.
    /// </summary>
    private void OnClickOneSign7(GameObject go)
    {
        Duibi(6);
    }
    private void OnClickExitBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        UIManager.Instance.CloseUI(UI_SkinID.UI_SignIn);
    }
    /// <summary>
    /// Currently shown tab, where -1 means none. SetBtn returns when the same tab is picked again,
    /// so a repeat click does not reopen the sub-proxy; OnOpen sets -1 to force a refresh.
    /// </summary>
    int NowBtn = -1;
    /// <summary>
    /// 1 selects the sign tab, 2 the task tab and 3 the growth tab; any other number only updates
    /// NowBtn. The task and growth proxies are created on first selection, and OnOpen is called
    /// each time they are shown.
    /// </summary>
    private void SetBtn(int number)
    {
        if (NowBtn == number) return;
        NowBtn = number;
        if (number == 1)
        {
            mSignInView._BGName.text = TextData.SignIn;
            mSignInView._SignLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mSignInView._DayHYDLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoInfoBtnCor);
            mSignInView._GrowUpLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoDreesBtnCor);
            mSignInView._SignBG.SetActive(true);
            mSignInView._TastBG.SetActive(false);
            mSignInView._GrowBG.SetActive(false);
            mSignInView._Signspr.SetActive(true);
            mSignInView._DauhydSpr.SetActive(false);
            mSignInView._GrowUpSpr.SetActive(false);
            SetCheckIn();
        }
        else if (number == 2)
        {
            if (mQuesyProxy == null)
            {
                mQuesyProxy = new QuesyProxy();
                mQuesyProxy.OnInit(mSignInView._TastBG);
            }
            mSignInView._SignLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoBasicBtnCor);
            mSignInView._DayHYDLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mSignInView._GrowUpLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoDreesBtnCor);
            mSignInView._SignBG.SetActive(false);
            mSignInView._TastBG.SetActive(true);
            mSignInView._GrowBG.SetActive(false);
            mSignInView._Signspr.SetActive(false);
            mSignInView._DauhydSpr.SetActive(true);
            mSignInView._GrowUpSpr.SetActive(false);
            mSignInView._BGName.text = TextData.SignInHYD;
            mQuesyProxy.OnOpen();
        }
        else if (number == 3)
        {
            if (mGrowUpBGProxy == null)
            {
                mGrowUpBGProxy = new GrowUpBGProxy();
                mGrowUpBGProxy.OnInit(mSignInView._GrowBG);
            }
            mSignInView._BGName.text = TextData.SignInGrowUp;
            mSignInView._SignLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoBasicBtnCor);
            mSignInView._DayHYDLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoInfoBtnCor);
            mSignInView._GrowUpLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mSignInView._SignBG.SetActive(false);
            mSignInView._TastBG.SetActive(false);
            mSignInView._GrowBG.SetActive(true);
            mSignInView._Signspr.SetActive(false);
            mSignInView._DauhydSpr.SetActive(false);
            mSignInView._GrowUpSpr.SetActive(true);
            mGrowUpBGProxy.OnOpen();
        }
    }

    private void OnClickSign(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        SetBtn(1);
    }
    private void OnClickTast(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        SetBtn(2);
    }
    private void OnClickGrowBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        SetBtn(3);
    }

    /// <summary>
    /// Reused list: each reward handler clears it and adds the single shared GetPopGoods0 entry
    /// before calling SetSure.
    /// </summary>
    private List<Protocol.GetPayGoods> PopDes = new List<GetPayGoods>();
    private bool isFirst = false;
    /// <summary>
    /// The state reads, listener registrations and red-dot refreshes run on every call. Only then
    /// does the code decide whether to play the intro.
    /// </summary>
    public override void OnOpen()
    {

        CheckData = GlobalMessageHandler.CheckData;
        isCheckData = GlobalMessageHandler.IsCheckData;
        SetCheckIn();
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ReceiveActivityBox, ReceiveActivityBox);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_receiveSignRwa, receiveSignRwa);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ReceiveDayHyd, ReceiveHyd);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_Action_TransmitMissionID, TransmitMissionID);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_UpdateMissSatae, UpdateMissSatae);
        SetHydRed();
        SetGrowRed();
        SetDayRed();
        if (isFirst)
        {
            isFirst = false;
        }
        else
        {
            // After the first open, an already open view returns here, so the tweens and tab reset
            // are not replayed.
            if (mSignInView.IsOpen()) return;
        }
        mSignInView._SignBG.SetActive(true);
        mSignInView._TastBG.SetActive(false);
        // Both background tweens restart from their first frame.
        mSignInView._bgTwwen.ResetToBeginning();
        mSignInView._bgTwwen.PlayForward();
        mSignInView._bgtween.ResetToBeginning();
        mSignInView._bgtween.PlayForward();
        // Resetting NowBtn keeps SetBtn(1) from being skipped when the sign tab was the last one
        // shown.
        NowBtn = -1;
        SetBtn(1);
        base.OnOpen();
    }
    /// <summary>
    /// The dot is shown while today's check-in is not done.
    /// </summary>
    public void SetDayRed()
    {
        isCheckData = GlobalMessageHandler.IsCheckData;
        if (isCheckData == false)
        {
            mSignInView._DayRed.SetActive(true);
        }
        else
        {
            mSignInView._DayRed.SetActive(false);
        }
    }
    /// <summary>
    /// Shown if any growth mission has status COMPLETED; an empty dictionary hides it.
    /// </summary>
    public void SetGrowRed()
    {
        bool isRed = false;
        foreach (Protocol.PsMission vo in GlobalMessageHandler.DicGrowUp.Values)
        {
            if (vo.status == (int)MissionStatus.COMPLETED)
            {
                isRed = true;
                break;
            }
        }
        if (isRed)
        {
            mSignInView._GrowUpRed.SetActive(true);
        }
        else
        {
            mSignInView._GrowUpRed.SetActive(false);
        }
    }
    bool SignIsRed = false;
    /// <summary>
    /// Red if any task has status COMPLETED, or if today's activity points reach what
    /// LivenessManager gives for the next box at RewardActivityData. For example, 60 points against
    /// a need of 50 turns it on.
    /// </summary>
    public void SetHydRed()
    {
        SignIsRed = false;
        for (int i = 0; i < GlobalMessageHandler.mPsMissionList.Count; i++)
        {
            if (GlobalMessageHandler.mPsMissionList[i].status == (int)MissionStatus.COMPLETED)
            {
                SignIsRed = true;
                break;
            }
        }
        if (GlobalMessageHandler.DayActivityData >= LivenessManager.Instance.GetOpneBoxNeed(GlobalMessageHandler.RewardActivityData))
        {
            SignIsRed = true;
        }
        if (SignIsRed)
        {
            mSignInView._HydRed.SetActive(true);
        }
        else
        {
            mSignInView._HydRed.SetActive(false);
        }
    }
    /// <summary>
    /// Runs only while the task tab is not shown. It starts from the last SignIsRed value without
    /// clearing it, so a dot set by SetHydRed's box check stays on.
    /// </summary>
    private void UpdateMissSatae(object obj)
    {
        if (NowBtn != 2)
        {
            for (int i = 0; i < GlobalMessageHandler.mPsMissionList.Count; i++)
            {
                if (GlobalMessageHandler.mPsMissionList[i].status == (int)MissionStatus.COMPLETED)
                {
                    SignIsRed = true;
                    break;
                }
            }
            if (SignIsRed)
            {
                mSignInView._HydRed.SetActive(true);
            }
            else
            {
                mSignInView._HydRed.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Kept so that ReceiveHyd can re-sort the mission whose reward was just claimed.
    /// </summary>
    string ClickMissionId;

    /// <summary>
    /// Takes the mission id as text from the event and requests that mission's daily-activity
    /// reward.
    /// </summary>
    private void TransmitMissionID(object obj)
    {
        ClickMissionId = obj.ToString();
        NetMessageSendManager.Instance.DayActivityGetReward(ClickMissionId);
    }
    /// <summary>
    /// Shows the box rewards. It then stores the new rewardActivity count so that SetHydRed checks
    /// against the next box threshold.
    /// </summary>
    private void ReceiveActivityBox(object obj)
    {
        GcActivityReward message = obj as GcActivityReward;
        if (PopDes != null)
        {
            PopDes.Clear();
        }
        PayPopPanelProxy.Instance.GetPopGoods0.Type =(int)PopEnType.Reward;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = message.rewards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(PopDes);
        GlobalMessageHandler.RewardActivityData = message.rewardActivity;
        if (mQuesyProxy != null) mQuesyProxy.InitBox();
        SetHydRed();
        mQuesyProxy.CanBtn = true;
    }
    /// <summary>
    /// Refreshes the seventh-day button and all six cells from the global sign state, then shows
    /// the check-in rewards.
    /// </summary>
    private void receiveSignRwa(object obj)
    {
        GcCheckIn message = obj as GcCheckIn;
        SetCheckIn();
        if (PopDes != null)
        {
            PopDes.Clear();
        }
        PayPopPanelProxy.Instance.GetPopGoods0.Type = (int)PopEnType.Reward;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = message.rewards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(PopDes);
    }
    /// <summary>
    /// Shows the mission rewards, stores the new daily-activity total, re-sorts the claimed mission
    /// in the task list and refreshes the task dot.
    /// </summary>
    private void ReceiveHyd(object obj)
    {
        GcMissionReward message = obj as GcMissionReward;
        if (PopDes != null)
        {
            PopDes.Clear();
        }
        PayPopPanelProxy.Instance.GetPopGoods0.Type = (int)PopEnType.Reward;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = message.rewards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(PopDes);
        GlobalMessageHandler.DayActivityData = message.dailyActivity;
        if (mQuesyProxy != null && ClickMissionId != null)
            mQuesyProxy.AginSort(ClickMissionId);
        SetHydRed();
    }
    /// <summary>
    /// For type 5 this window closes before the other UI opens; for other types the other UI opens
    /// on top of it.
    /// </summary>
    public void SetOtherUI(int uitype)
    {
        if (uitype == 5)
        {
            UIManager.Instance.CloseUI(UI_SkinID.UI_SignIn);
        }
        CommonUtil.OpenOtherUI(uitype);
    }
    /// <summary>
    /// Removes its own timed event before closing so that it does not fire again.
    /// </summary>
    private void closeUI()
    {
        TimeEventManger.Instance.RemoveTimeEvent(closeUI);
        UIManager.Instance.CloseUI(UI_SkinID.UI_SignIn);
    }
    /// <summary>
    /// A CheckData above 7 is only logged, and the refresh goes on. The seventh-day sign button
    /// shows only when CheckData is 6 and today is unsigned; _OneSigned7 is hidden in every branch.
    /// Each cell then refreshes its own button.
    /// </summary>
    private void SetCheckIn()
    {
        if (GlobalMessageHandler.CheckData > 7)
        {
            Debug.LogError("签到天数"+ GlobalMessageHandler.CheckData);
        }
        if (GlobalMessageHandler.CheckData == 6)
        {
            if (GlobalMessageHandler.IsCheckData == false)
            {
                mSignInView._OneSign7.gameObject.SetActive(true);
                mSignInView._OneSigned7.gameObject.SetActive(false);

            }
            else
            {
                mSignInView._OneSign7.gameObject.SetActive(false);
                mSignInView._OneSigned7.gameObject.SetActive(false);
            }
        }
        else
        {
            mSignInView._OneSigned7.gameObject.SetActive(false);
            mSignInView._OneSign7.gameObject.SetActive(false);
        }
        var items_length = items.Length;
        for (int i = 0; i < items_length; i++)
        {
            items[i].SetBtn();
        }
    }
    /// <summary>
    /// Quality 3, 4 and 5 map to their own frames. Quality 1, 2 and any other value all give
    /// GetAwardFrameSpr2.
    /// </summary>
    private string GetGrameQuality(string id)
    {
        if (GoodsDataManager.Instance.GetGoodsQuality(id) == 1)
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (GoodsDataManager.Instance.GetGoodsQuality(id) == 2)
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (GoodsDataManager.Instance.GetGoodsQuality(id) == 3)
        {
            return TextData.GetAwardFrameSpr3;
        }
        else if (GoodsDataManager.Instance.GetGoodsQuality(id) == 4)
        {
            return TextData.GetAwardFrameSpr4;
        }
        else if (GoodsDataManager.Instance.GetGoodsQuality(id) == 5)
        {
            return TextData.GetAwardFrameSpr5;
        }
        return TextData.GetAwardFrameSpr2;
    }
    /// <summary>
    /// Removes the timed close and all five listeners that OnOpen adds.
    /// </summary>
    public override void OnClose()
    {
        TimeEventManger.Instance.RemoveTimeEvent(closeUI);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMissSatae, UpdateMissSatae);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_Action_TransmitMissionID, TransmitMissionID);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveActivityBox, ReceiveActivityBox);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_receiveSignRwa, receiveSignRwa);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveDayHyd, ReceiveHyd);
        base.OnClose();
    }
    /// <summary>
    /// Calls OnClose first to drop the listeners and clears Intance. It then destroys whichever
    /// sub-proxies were created and unregisters the data handler, and only after base.OnDestroy
    /// does it null the view and data references.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        Intance = null;
        if (mGrowUpBGProxy != null)
        {
            mGrowUpBGProxy.OnDestroy();
        }
        if (mQuesyProxy != null)
        {
            mQuesyProxy.OnDestroy();
        }
        mSignInViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mSignInView = null;
        mSignInViewData = null;
    }
}
