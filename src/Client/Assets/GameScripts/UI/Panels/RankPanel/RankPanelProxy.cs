/*
 * Drives a leaderboard panel. The player picks a category tab, a sub-tab for battle wins, and a
 * day or all-time period. SetOne restyles the tabs and then either shows a cached board or asks
 * the server for it through SendRankList. Server replies arrive as Action_RankList events in
 * RankTakeInMas, which files the rows and the player's own entry under whichever board mRankData
 * names at that moment and hands them to the RankSvProxy scroll list. Thirteen list caches and
 * thirteen self-rank records, one pair per board, last while the panel is open; OnClose empties
 * them, so reopening requests everything again. OnInit must run first: it builds the view, wires
 * the click handlers and calls OnOpen, which subscribes to the event before the first request goes
 * out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol;

/// <summary>
/// The view and scroll proxy are created in OnInit, so every member that touches mRankPanelView or
/// mransv needs OnInit to have run first.
/// </summary>
public class RankPanelProxy : FrameBase.BaseViewProxy {

    /// <summary>
    /// Scroll-list proxy bound to the view's scroll area in OnInit. SetData fills its rows and
    /// SetSelftData fills the player's own entry. CloseAllPre is called on it before each real
    /// board switch.
    /// </summary>
    RankSvProxy mransv;
    RankPanelView mRankPanelView = null;
    /// <summary>
    /// Created in OnInit, where its message handlers are registered; they are unregistered only in
    /// OnDestroy.
    /// </summary>
    RankPanelViewData mRankPanelViewData;
    /// <summary>
    /// Per-board caches of received rows. Now lists are filled by RANK_DAY requests and History
    /// lists by RANK_ALL requests. An empty list is what makes SetOne send a request instead of
    /// drawing from the cache.
    /// </summary>
    List<PsRoleRankInfo> mDWNowRank;
    List<PsRoleRankInfo> mDWHistoryRank;
    List<PsRoleRankInfo> mJSPWNowRank;
    List<PsRoleRankInfo> mJSPWHistoryRank;
    List<PsRoleRankInfo> mJSDZNowRank;
    List<PsRoleRankInfo> mJSDZHistoryRank;
    List<PsRoleRankInfo> mJSXSNowRank;
    List<PsRoleRankInfo> mJSXSHistoryRank;
    List<PsRoleRankInfo> mlENGTHNowRank;
    List<PsRoleRankInfo> mlENGTHHistoryRank;
    List<PsRoleRankInfo> mPOPULARYNowRank;
    List<PsRoleRankInfo> mPOPULARYHistoryRank;
    /// <summary>
    /// The rune board has only an all-time list and no Now counterpart.
    /// </summary>
    List<PsRoleRankInfo> mRUNEHistoryRank;
    /// <summary>
    /// Board currently shown. RankTakeInMas reads it to decide which cache and self record a reply
    /// belongs to.
    /// </summary>
    RankData mRankData;
    /// <summary>
    /// Per-board copy of the player's own entry (selfInfo) and position (rank) from the latest
    /// reply. SetOne replays it through SetSelftData when a cached board is shown again.
    /// </summary>
    MySlefRank MyDataDWNowRank;
    MySlefRank MyDataDWHistoryRank;
    MySlefRank MyDataJSPWNowRank;
    MySlefRank MyDataJSPWHistoryRank;
    MySlefRank MyDataJSDZNowRank;
    MySlefRank MyDataJSDZHistoryRank;
    MySlefRank MyDataJSXSNowRank;
    MySlefRank MyDataJSXSHistoryRank;
    MySlefRank MyDatalENGTHNowRank;
    MySlefRank MyDatalENGTHHistoryRank;
    MySlefRank MyDataPOPULARYNowRank;
    MySlefRank MyDataPOPULARYHistoryRank;
    MySlefRank MyDataRUNEHistoryRank;
    /// <summary>
    /// True only between OnInit and the first OnOpen, so that first OnOpen passes its already-open
    /// guard.
    /// </summary>
    bool IsOpenSwitch;
    /// <summary>
    /// Requested selection: category 1 to 5, battle-wins sub-tab 0 to 3 (0 outside category 2), and
    /// period 1 for day or 2 for all-time. Click handlers set these and pass them to SetOne.
    /// </summary>
    int CurrentMineBtn;
    int CurrentBtn;
    int CurrentSysBtn;

    /// <summary>
    /// Last selection SetOne actually applied; a call with the same three values returns at once.
    /// OnOpen zeroes them so its own SetOne call is never skipped.
    /// </summary>
    int ConstCurrentMineBtn;
    int ConstCurrentBtn;
    int ConstCurrentSysBtn;

    public RankPanelProxy() : base() {

    }

    public override void OnInit(GameObject obj)
    {
        // The base view field is set first and then cast, so mRankPanelView is the same object the
        // base class holds.
        base.mView = new RankPanelView(obj);
        mRankPanelView = base.mView as RankPanelView;
        mRankPanelViewData = new RankPanelViewData();
        mRankPanelViewData.RegistMessageHandler();
        // Sizes the backdrop to cover the screen at the UI manager's scale. CeilToInt rounds up,
        // so a fractional product never comes out short; for example, a 1080-pixel-high screen at
        // scale 1.5 gives a height of 1620.
        var scale = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre();
        mRankPanelView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mRankPanelView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        // Scale is reset to one so the computed width and height are not scaled a second time.
        mRankPanelView._bg.transform.localScale = Vector3.one;
        mRankData = RankData.DWNOW;
        // Leaves mRankData at NONE until the SetOne reached through OnOpen picks a real board. A
        // reply arriving while it is NONE matches no case in RankTakeInMas.
        mRankData = RankData.NONE;


        mransv = new RankSvProxy();
        // The scroll proxy must exist before OnOpen below, because SetOne calls mransv.CloseAllPre
        // straight away.
        mransv.OnInit(mRankPanelView._scroll.gameObject);
        // Set before OnOpen so its guard lets the first opening through.
        IsOpenSwitch = true;
        // Lists start empty, so SetOne's Count checks request every board the first time it is
        // shown.
        mDWNowRank = new List<PsRoleRankInfo>();
        mDWHistoryRank = new List<PsRoleRankInfo>();
        mJSPWNowRank = new List<PsRoleRankInfo>();
        mJSPWHistoryRank = new List<PsRoleRankInfo>();
        mJSDZNowRank = new List<PsRoleRankInfo>();
        mJSDZHistoryRank = new List<PsRoleRankInfo>();
        mJSXSNowRank = new List<PsRoleRankInfo>();
        mJSXSHistoryRank = new List<PsRoleRankInfo>();
        mlENGTHNowRank = new List<PsRoleRankInfo>();
        mlENGTHHistoryRank = new List<PsRoleRankInfo>();
        mPOPULARYNowRank = new List<PsRoleRankInfo>();
        mPOPULARYHistoryRank = new List<PsRoleRankInfo>();
        mRUNEHistoryRank = new List<PsRoleRankInfo>();
        // Each self record starts at its default. A null selfInfo on the all-time ladder record
        // forces that board to be requested again.
        MyDataDWNowRank = default(MySlefRank);
        MyDataDWHistoryRank = default(MySlefRank);
        MyDataJSPWNowRank = default(MySlefRank);
        MyDataJSPWHistoryRank = default(MySlefRank);
        MyDataJSDZNowRank = default(MySlefRank);
        MyDataJSDZHistoryRank = default(MySlefRank);
        MyDataJSXSNowRank = default(MySlefRank);
        MyDataJSXSHistoryRank = default(MySlefRank);
        MyDatalENGTHNowRank = default(MySlefRank);
        MyDatalENGTHHistoryRank = default(MySlefRank);
        MyDataPOPULARYNowRank = default(MySlefRank);
        MyDataPOPULARYHistoryRank = default(MySlefRank);
        MyDataRUNEHistoryRank = default(MySlefRank);
        // Each button forwards to a handler that updates the Current* selection and calls SetOne.
        // NowBtn and HistoryBtn share one handler pair across all categories.
        UIEventListener.Get(mRankPanelView.ScoreBtn.gameObject).onClick += OnClickScoreBtn;
        UIEventListener.Get(mRankPanelView.KillBtn.gameObject).onClick += OnClickKillBtn;
        UIEventListener.Get(mRankPanelView.LengthBtn.gameObject).onClick += OnClickLengthBtn;
        UIEventListener.Get(mRankPanelView.PopolarBtn.gameObject).onClick += OnClickPopolarBtn;
        UIEventListener.Get(mRankPanelView.PWBtnSpr.gameObject).onClick += OnClickPWbtn;
        UIEventListener.Get(mRankPanelView.DZbtnSpr.gameObject).onClick += OnClickDZbtn;
        UIEventListener.Get(mRankPanelView.XSbtnSpr.gameObject).onClick += OnClickXSbtn;
        UIEventListener.Get(mRankPanelView._exitBtn).onClick += OnClickExitBtn;
        UIEventListener.Get(mRankPanelView.NowBtn.gameObject).onClick += OnCLickNowBtn;
        UIEventListener.Get(mRankPanelView.HistoryBtn.gameObject).onClick += OnClickHistoryBtn;
        UIEventListener.Get(mRankPanelView.RuneBtn.gameObject).onClick += OnClickRuneBtn;
        // OnInit ends by opening the panel, so the default board is requested as soon as the view
        // is built.
        OnOpen();
    }

    /// <summary>
    /// Instantiates the prefab obj under the transform passed as data[0] and resets its local
    /// position and scale. It then gives each direct child a UIEffectQueue tied to that parent
    /// widget. Grandchildren get no component.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        var windowsParent = data[0] as Transform; //获取缩放的Widgt父类

        GameObject gameobj = GameObject.Instantiate(obj) as GameObject;
        var tran = gameobj.transform;
        // SetParent without a worldPositionStays argument keeps the world transform, which is why
        // local position and scale are reset right after.
        tran.SetParent(windowsParent.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;
        var count = tran.childCount;
        Transform childTransform;
        UIEffectQueue uivq;
        // data[1] must be a boxed int, because the unboxing cast fails for any other boxed type
        // such as long or float.
        var num = (int)data[1];
        for (int i = 0; i < count; i++)
        {
            childTransform = tran.GetChild(i);
            uivq = childTransform.gameObject.AddComponent<UIEffectQueue>();
            uivq.basewidget = windowsParent.gameObject;
            uivq.rendererOffset = num;
        }
    }


    /// <summary>
    /// Applies a selection. index is the category (1 Score, 2 Kill, 3 Length, 4 Popolar, 5 Rune),
    /// mindex is the battle-wins sub-tab (1 to 3, ignored elsewhere) and nindex is the period (1
    /// day, 2 all-time). It restyles the tabs, then either replays the chosen board's cache and
    /// self record into mransv or, when the cache is empty, sends a SendRankList request whose
    /// reply later reaches RankTakeInMas. Category 5 always uses the all-time rune board whatever
    /// nindex is.
    /// </summary>
    void SetOne(int index, int mindex = 0, int nindex = 0)
    {
        // Skips everything, including the scroll reset at the end, when all three values match the
        // last applied ones. For example, clicking Now while already on 1/0/1 does nothing beyond
        // the click sound.
        if ((ConstCurrentMineBtn == index) && (mindex == ConstCurrentBtn) && (nindex == ConstCurrentSysBtn))
            return;
        // Runs on every real switch, before either cached rows are replayed or a request is sent.
        mransv.CloseAllPre();
        // The selection is recorded before any branch, so even an unmatched index or nindex is
        // remembered and an identical repeat call is skipped.
        ConstCurrentSysBtn = nindex;
        ConstCurrentMineBtn = index;
        ConstCurrentBtn = mindex;
        // Period tab styling: the selected tab is drawn larger (320 by 80 against 300 by 75), with
        // the pressed sprite, a 45-point label and white text. An nindex other than 1 or 2 leaves
        // both tabs as they were.
        if (nindex == 1)
        {
            mRankPanelView.NowBtn.width = 320;
            mRankPanelView.NowBtn.height = 80;
            mRankPanelView.NowBtn.spriteName = TextData.PlayerinfoBtnDownSpr;
            mRankPanelView.NowLab.fontSize = 45;
            mRankPanelView.NowLab.color = ColorConvertTool.Intance.HexToColor( TextData.Initwhite);

            mRankPanelView.HistoryBtn.width = 300;
            mRankPanelView.HistoryBtn.height = 75;
            mRankPanelView.HistoryBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mRankPanelView.HistoryLab.fontSize = 40;
            mRankPanelView.HistoryLab.color = ColorConvertTool.Intance.HexToColor( TextData.PlayerinfoNumberBtnCor);

        }
        else if (nindex == 2)
        {
            mRankPanelView.NowBtn.width = 300;
            mRankPanelView.NowBtn.height = 75;
            mRankPanelView.NowBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mRankPanelView.NowLab.fontSize = 40;
            mRankPanelView.NowLab.color = ColorConvertTool.Intance.HexToColor( TextData.PlayerinfoNumberBtnCor);

            mRankPanelView.HistoryBtn.width = 320;
            mRankPanelView.HistoryBtn.height = 80;
            mRankPanelView.HistoryBtn.spriteName = TextData.PlayerinfoBtnDownSpr;
            mRankPanelView.HistoryLab.fontSize = 45;
            mRankPanelView.HistoryLab.color = ColorConvertTool.Intance.HexToColor( TextData.Initwhite);

        }

        // Every category branch follows one pattern. Only the chosen category's highlight object
        // is active. Its button gets the pressed sprite and a white label, while the others get
        // the raised sprite and the RankBtnUpCor colour. KillSeclet is active only for category 2.
        if (index == 1)
        {
            mRankPanelView.ScoreBtnSpr.SetActive(true);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(false);
            mRankPanelView.PopularBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnDownSpr;
            mRankPanelView.ScoreLab.color =  ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.KillSeclet.SetActive(false);
            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.PopolarBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.PopolarLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.NowBtn.gameObject.SetActive(true);
            mRankPanelView.HistoryBtn.gameObject.SetActive(true);
            // The period tab captions and the description label change per category, so the same
            // two tabs read differently for each board.
            mRankPanelView.NowLab.text = TextData.RankDWNowLab;
            mRankPanelView.HistoryLab.text = TextData.RankDWHistoryLab;
            mRankPanelView._DataLab.text = TextData.RankDWData;
            if (nindex == 1)
            {
                mRankData = RankData.DWNOW;
                // An empty cache triggers a day-ladder request. Otherwise the cached rows and
                // saved self entry are shown with no network traffic.
                if (mDWNowRank == null || mDWNowRank.Count == 0)
                    FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_DAY, PsRankType.RANK_LADDER, 0, 0, 19);
                else
                {
                    // Passes true as the third argument, as KeepData does when a board receives
                    // its first reply.
                    mransv.SetData(mDWNowRank, mRankData, true);
                    mransv.SetSelftData(MyDataDWNowRank.selfInfo, MyDataDWNowRank.rank, mRankData);
                }
            }
            else if (nindex == 2)
            {
                mRankData = RankData.DWHISTORY;
                // Unlike the other boards, the all-time ladder is also requested again when its
                // self entry is missing. Any partial cache is cleared first, so KeepData treats
                // the reply as a first page instead of appending it after old rows.
                if (mDWHistoryRank == null || mDWHistoryRank.Count == 0 || MyDataDWHistoryRank.selfInfo == null)
                {
                    if (mDWHistoryRank != null)
                        mDWHistoryRank.Clear();
                    FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_ALL, PsRankType.RANK_LADDER, 0, 0, 19);
                }
                else
                {
                    mransv.SetData(mDWHistoryRank, mRankData, true);
                    mransv.SetSelftData(MyDataDWHistoryRank.selfInfo, MyDataDWHistoryRank.rank, mRankData);
                }
            }
            else
            {
                // Reached only for a period other than 1 or 2; nothing is shown or requested,
                // though the styling above has already been applied.
                Debug.LogError("没有每日/历史");
            }
        }
        else if (index == 2)
        {
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(true);
            mRankPanelView.LengthBtnSpr.SetActive(false);
            mRankPanelView.PopularBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color =  ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRankPanelView.KillSeclet.SetActive(true);
            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.PopolarBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.PopolarLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.NowBtn.gameObject.SetActive(true);
            mRankPanelView.HistoryBtn.gameObject.SetActive(true);
            mRankPanelView.NowLab.text = TextData.RankJSPWNowLab;
            mRankPanelView.HistoryLab.text = TextData.RankJSPWHistoryLab;
            mRankPanelView._DataLab.text = TextData.RankJSDataLab;
            // Sub-tab 1 requests RANK_BATTLE55_WIN, 2 requests RANK_BATTLE33_WIN and 3 requests
            // RANK_LIMITED_WIN. Each repeats the ladder pattern with its own cache pair and
            // restyles the three sub-tab buttons. Any other mindex reaches no branch, so only the
            // category styling applies.
            if (mindex == 1)
            {
                mRankPanelView.PWBtnSpr.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.PWBtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                mRankPanelView.DZbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.DZbtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.XSbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.XSbtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                if (nindex == 1)
                {
                    mRankData = RankData.JSPWNOW;
                    if (mJSPWNowRank == null || mJSPWNowRank.Count == 0)
                        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_DAY, PsRankType.RANK_BATTLE55_WIN, 0, 0, 19);
                    else
                    {
                        mransv.SetData(mJSPWNowRank, mRankData, true);
                        mransv.SetSelftData(MyDataJSPWNowRank.selfInfo, MyDataJSPWNowRank.rank, mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    mRankData = RankData.JSPWHISTORY;
                    if (mJSPWHistoryRank == null || mJSPWHistoryRank.Count == 0)
                        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_ALL, PsRankType.RANK_BATTLE55_WIN, 0, 0, 19);
                    else
                    {
                        mransv.SetData(mJSPWHistoryRank, mRankData, true);
                        mransv.SetSelftData(MyDataJSPWHistoryRank.selfInfo, MyDataJSPWHistoryRank.rank, mRankData);
                    }
                }
                else
                {
                    Debug.LogError("没有每日/历史");
                }
            }
            else if (mindex == 2)
            {
                mRankPanelView.PWBtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.PWBtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.DZbtnSpr.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.DZbtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                mRankPanelView.XSbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.XSbtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                if (nindex == 1)
                {
                    mRankData = RankData.JSDZNOW;
                    if (mJSDZNowRank == null || mJSDZNowRank.Count == 0)
                        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_DAY, PsRankType.RANK_BATTLE33_WIN, 0, 0, 19);
                    else
                    {
                        mransv.SetData(mJSDZNowRank, mRankData, true);
                        mransv.SetSelftData(MyDataJSDZNowRank.selfInfo, MyDataJSDZNowRank.rank, mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    mRankData = RankData.JSDZHISTORY;
                    if (mJSDZHistoryRank == null || mJSDZHistoryRank.Count == 0)
                        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_ALL, PsRankType.RANK_BATTLE33_WIN, 0, 0, 19);
                    else
                    {
                        mransv.SetData(mJSDZHistoryRank, mRankData, true);
                        mransv.SetSelftData(MyDataJSDZHistoryRank.selfInfo, MyDataJSDZHistoryRank.rank, mRankData);
                    }
                }
                else
                {
                    Debug.LogError("没有每日/历史");
                }                    
            }
            else if (mindex == 3)
            {
                mRankPanelView.PWBtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.PWBtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.DZbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.DZbtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.XSbtnSpr.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.XSbtnLab.color =  ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                if (nindex == 1)
                {
                    mRankData = RankData.JSXSNOW;
                    if (mJSXSNowRank == null || mJSXSNowRank.Count == 0)
                        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_DAY, PsRankType.RANK_LIMITED_WIN, 0, 0, 19);
                    else
                    {
                        mransv.SetData(mJSXSNowRank, mRankData, true);
                        mransv.SetSelftData(MyDataJSXSNowRank.selfInfo, MyDataJSXSNowRank.rank, mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    mRankData = RankData.JSXSHISTORY;
                    if (mJSXSHistoryRank == null || mJSXSHistoryRank.Count == 0)
                        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_ALL, PsRankType.RANK_LIMITED_WIN, 0, 0, 19);
                    else
                    {
                        mransv.SetData(mJSXSHistoryRank, mRankData, true);
                        mransv.SetSelftData(MyDataJSXSHistoryRank.selfInfo, MyDataJSXSHistoryRank.rank, mRankData);
                    }
                }
                else
                {
                    Debug.LogError("没有每日/历史");
                }

            }

        }
        else if (index == 3)
        {
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(true);
            mRankPanelView.PopularBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.KillSeclet.SetActive(false);
            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnDownSpr;
            mRankPanelView.LengthLab.color =  ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRankPanelView.PopolarBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.PopolarLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.NowBtn.gameObject.SetActive(true);
            mRankPanelView.HistoryBtn.gameObject.SetActive(true);
            mRankPanelView.NowLab.text = TextData.RankLengthNowLab;
            mRankPanelView.HistoryLab.text = TextData.RankLengthHistoryLab;
            mRankPanelView._DataLab.text = TextData.RankLengthDataLab;
           
            // Both length boards use RANK_LIMITED_LENGTH and differ only by group, RANK_DAY or
            // RANK_ALL.
            if (nindex == 1)
            {
                mRankData = RankData.lENGTHNOW;
                if (mlENGTHNowRank == null || mlENGTHNowRank.Count == 0)
                    FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_DAY, PsRankType.RANK_LIMITED_LENGTH, 0, 0, 19);
                else
                {
                    mransv.SetData(mlENGTHNowRank, mRankData, true);
                    mransv.SetSelftData(MyDatalENGTHNowRank.selfInfo, MyDatalENGTHNowRank.rank, mRankData);
                }
            }
            else if (nindex == 2)
            {
                mRankData = RankData.lENGTHHISTORY;
                if (mlENGTHHistoryRank == null || mlENGTHHistoryRank.Count == 0)
                    FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_ALL, PsRankType.RANK_LIMITED_LENGTH, 0, 0, 19);
                else
                {
                    mransv.SetData(mlENGTHHistoryRank, mRankData, true);
                    mransv.SetSelftData(MyDatalENGTHHistoryRank.selfInfo, MyDatalENGTHHistoryRank.rank, mRankData);
                }
            }
            else
            {
                Debug.LogError("没有每日/历史");
            }
        }
        else if (index == 4)
        {
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(false);
            mRankPanelView.PopularBtnSpr.SetActive(true);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.KillSeclet.SetActive(false);
            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.PopolarBtn.spriteName = TextData.RankMineBtnDownSpr;
            mRankPanelView.PopolarLab.color =  ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.NowBtn.gameObject.SetActive(true);
            mRankPanelView.HistoryBtn.gameObject.SetActive(true);
            mRankPanelView.NowLab.text = TextData.RankPopularNowLab;
            mRankPanelView.HistoryLab.text = TextData.RankPopularHistoryLab;
            mRankPanelView._DataLab.text = TextData.RankPopularDataLab;
            // Both popularity boards use RANK_FLOWER and differ only by group.
            if (nindex == 1)
            {
                mRankData = RankData.POPULARYNOW;
                if (mPOPULARYNowRank == null || mPOPULARYNowRank.Count == 0)
                    FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_DAY, PsRankType.RANK_FLOWER, 0, 0, 19);
                else
                {
                    mransv.SetData(mPOPULARYNowRank, mRankData, true);
                    mransv.SetSelftData(MyDataPOPULARYNowRank.selfInfo, MyDataPOPULARYNowRank.rank, mRankData);
                }
            }
            else if (nindex == 2)
            {
                mRankData = RankData.POPULARYHISTORY;
                if (mPOPULARYHistoryRank == null || mPOPULARYHistoryRank.Count == 0)
                    FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_ALL, PsRankType.RANK_FLOWER, 0, 0, 19);
                else
                {
                    mransv.SetData(mPOPULARYHistoryRank, mRankData, true);
                    mransv.SetSelftData(MyDataPOPULARYHistoryRank.selfInfo, MyDataPOPULARYHistoryRank.rank, mRankData);
                }
            }
            else
            {
                Debug.LogError("没有每日/历史");
            }
        }
        else if (index == 5)
        {
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(false);
            mRankPanelView.PopularBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(true);
            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.KillSeclet.SetActive(false);
            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.PopolarBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.PopolarLab.color =  ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnDownSpr;
            mRankPanelView.RuneLab.color =  ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRankPanelView.NowBtn.gameObject.SetActive(true);
            // The rune board has no day view, so the History tab is hidden and the Now tab carries
            // the all-time caption.
            mRankPanelView.HistoryBtn.gameObject.SetActive(false);
            mRankPanelView.NowLab.text = TextData.RankRuneHisTory;
            mRankPanelView._DataLab.text = TextData.RankRuneDes; ;
            {
                mRankData = RankData.RUNEHISTORY;
                if (mRUNEHistoryRank == null || mRUNEHistoryRank.Count == 0)
                    FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_ALL, PsRankType.RANK_RUNE_LEVEL, 0, 0, 19);
                else
                {
                    mransv.SetData(mRUNEHistoryRank, mRankData, true);
                    mransv.SetSelftData(MyDataRUNEHistoryRank.selfInfo, MyDataRUNEHistoryRank.rank, mRankData);
                }
            }
        }
        // After any real switch the table is re-laid out and the scroll view is reset to its
        // start, so a newly shown board opens at its first rows.
        mRankPanelView.Table.repositionNow = true;
        mRankPanelView._scroll.ResetPosition();
    }

    //点击当前按键
    void OnCLickNowBtn(GameObject go)
    {
        // The sound plays before SetOne, so it is heard even when SetOne skips a repeated
        // selection.
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Only the period changes; the category and sub-tab are kept.
        CurrentSysBtn = 1;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }

    //点击历史按键
    void OnClickHistoryBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        CurrentSysBtn = 2;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }

    //点击退出
    void OnClickExitBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Closing goes through the UI manager by the panel's skin id.
        FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI(UI_SkinID.UI_RankList);
    }

    //点击积分按键
    void OnClickScoreBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The sub-tab is zeroed because it only matters for category 2. The current period is
        // kept, so switching category stays on day or all-time as before.
        CurrentMineBtn = 1;
        CurrentBtn = 0;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }

    //点击击杀按键
    void OnClickKillBtn(GameObject go)
    {
        // Clicking the battle-wins category while it is already selected returns before the sound,
        // keeping the chosen sub-tab. Otherwise the category opens on sub-tab 1.
        if (CurrentMineBtn == 2)
            return;
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        CurrentMineBtn = 2;
        CurrentBtn = 1;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }

    //点击长度按键
    void OnClickLengthBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        CurrentMineBtn = 3;
        CurrentBtn = 0;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }

    //点击人气按键
    void OnClickPopolarBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        CurrentMineBtn = 4;
        CurrentBtn = 0;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }

    //点击符文
    void OnClickRuneBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        CurrentMineBtn = 5;
        CurrentBtn = 0;
        // The period is forced to 1 because the rune board has no History tab. Leaving Rune for
        // another category therefore lands on the day view.
        CurrentSysBtn = 1;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }

    //点击5v5胜场排行
    void OnClickPWbtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Sub-tab handlers also set category 2, so the selection stays consistent whichever
        // category was recorded before.
        CurrentMineBtn = 2;
        CurrentBtn = 1;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }

    //点击3v3胜场排行
    void OnClickDZbtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        CurrentMineBtn = 2;
        CurrentBtn = 2;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }


    //点击限时胜场排行
    void OnClickXSbtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        CurrentMineBtn = 2;
        CurrentBtn = 3;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
    }


    /// <summary>
    /// 打开界面
    /// </summary>
    public override void OnOpen()
    {
        // Returns when the view is already open, except on the first call from OnInit, while
        // IsOpenSwitch is still true.
        if (mRankPanelView.IsOpen() && !IsOpenSwitch)
            return;
        IsOpenSwitch = false;
        // Subscribes before SetOne below, so the reply to the default board's request has a
        // handler. OnClose removes the listener again.
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_RankList, RankTakeInMas);
        // Zeroing the applied selection means SetOne cannot skip, so every opening starts on
        // category 1 with the day period.
        ConstCurrentMineBtn = 0;
        ConstCurrentBtn = 0;
        ConstCurrentSysBtn = 0;
        CurrentBtn = 0;
        CurrentMineBtn = 1;
        CurrentSysBtn = 1;
        SetOne(CurrentMineBtn, CurrentBtn, CurrentSysBtn);
        // Both tweens restart from their beginning on every opening.
        mRankPanelView._bgtween.ResetToBeginning();
        mRankPanelView._bgtween.PlayForward();
        mRankPanelView._TweenPos.ResetToBeginning();
        mRankPanelView._TweenPos.PlayForward();
        base.OnOpen();
    }

    /// <summary>
    /// Appends a reply's rows to a board cache and pushes the whole cache to the scroll list. The
    /// clear flag is true only when the cache was empty before the append. For example, an empty
    /// cache receiving 20 rows passes true with 20 rows; a second reply of 20 passes false with 40.
    /// mrepeatdata must not be null, which RankTakeInMas checks before calling.
    /// </summary>
    void KeepData(List<PsRoleRankInfo> mrepeatdata, List<PsRoleRankInfo> mlistdata)
    {
        var IsClearList = false;
        // The source count is read once, before the loop adds anything.
        var mcount = mrepeatdata.Count;
        if (mlistdata.Count == 0)
            IsClearList = true;
        for (int i = 0; i < mcount; i++)
            mlistdata.Add(mrepeatdata[i]);
        mransv.SetData(mlistdata, mRankData, IsClearList);
    }

    /// <summary>
    /// Handles Action_RankList events, with the payload cast to GcRankGet. A null member list is
    /// logged and ignored. An empty list updates no cache; when selfRank is negative it only calls
    /// the parameterless SetSelftData.
    /// </summary>
    void RankTakeInMas(System.Object obj)
    {
        var rankdata = (obj as GcRankGet);
        if (rankdata.members == null)
        {
            GameDebug.Log("没有数据");
            return;
        }
        if (rankdata.members.Count == 0)
        {
            GameDebug.Log("数据0");
            if (rankdata.selfRank < 0)
                mransv.SetSelftData();
            return;
        }
        // Routing reads no board field from the reply. The rows are filed under mRankData as it
        // stands when the reply arrives, and NONE matches no case, so such a reply is dropped.
        switch (mRankData)
        {
            case RankData.DWNOW:
                // Each case saves the self info and rank into the board's record, shows them, then
                // appends the rows through KeepData. Saving the record is what lets SetOne replay
                // it from the cache later.
                MyDataDWNowRank.selfInfo = rankdata.selfInfo;
                MyDataDWNowRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataDWNowRank.selfInfo, MyDataDWNowRank.rank, mRankData);
                KeepData(rankdata.members, mDWNowRank);
                break;
            case RankData.DWHISTORY:
                MyDataDWHistoryRank.selfInfo = rankdata.selfInfo;
                MyDataDWHistoryRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataDWHistoryRank.selfInfo, MyDataDWHistoryRank.rank, mRankData);
                KeepData(rankdata.members, mDWHistoryRank);
                break;
            case RankData.JSPWNOW:
                MyDataJSPWNowRank.selfInfo = rankdata.selfInfo;
                MyDataJSPWNowRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataJSPWNowRank.selfInfo, MyDataJSPWNowRank.rank, mRankData);
                KeepData(rankdata.members, mJSPWNowRank);
                break;

            case RankData.JSPWHISTORY:
                MyDataJSPWHistoryRank.selfInfo = rankdata.selfInfo;
                MyDataJSPWHistoryRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataJSPWHistoryRank.selfInfo, MyDataJSPWHistoryRank.rank, mRankData);
                KeepData(rankdata.members, mJSPWHistoryRank);
                break;

            case RankData.JSDZNOW:
                MyDataJSDZNowRank.selfInfo = rankdata.selfInfo;
                MyDataJSDZNowRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataJSDZNowRank.selfInfo, MyDataJSDZNowRank.rank, mRankData);
                KeepData(rankdata.members, mJSDZNowRank);
                break;

            case RankData.JSDZHISTORY:
                MyDataJSDZHistoryRank.selfInfo = rankdata.selfInfo;
                MyDataJSDZHistoryRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataJSDZHistoryRank.selfInfo, MyDataJSDZHistoryRank.rank, mRankData);
                KeepData(rankdata.members, mJSDZHistoryRank);
                break;

            case RankData.JSXSNOW:
                MyDataJSXSNowRank.selfInfo = rankdata.selfInfo;
                MyDataJSXSNowRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataJSXSNowRank.selfInfo, MyDataJSXSNowRank.rank, mRankData);
                KeepData(rankdata.members, mJSXSNowRank);
                break;

            case RankData.JSXSHISTORY:
                MyDataJSXSHistoryRank.selfInfo = rankdata.selfInfo;
                MyDataJSXSHistoryRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataJSXSHistoryRank.selfInfo, MyDataJSXSHistoryRank.rank, mRankData);
                KeepData(rankdata.members, mJSXSHistoryRank);
                break;

            case RankData.lENGTHNOW:
                MyDatalENGTHNowRank.selfInfo = rankdata.selfInfo;
                MyDatalENGTHNowRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDatalENGTHNowRank.selfInfo, MyDatalENGTHNowRank.rank, mRankData);
                KeepData(rankdata.members, mlENGTHNowRank);
                break;

            case RankData.lENGTHHISTORY:
                MyDatalENGTHHistoryRank.selfInfo = rankdata.selfInfo;
                MyDatalENGTHHistoryRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDatalENGTHHistoryRank.selfInfo, MyDatalENGTHHistoryRank.rank, mRankData);
                KeepData(rankdata.members, mlENGTHHistoryRank);
                break;
            case RankData.POPULARYNOW:
                MyDataPOPULARYNowRank.selfInfo = rankdata.selfInfo;
                MyDataPOPULARYNowRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataPOPULARYNowRank.selfInfo, MyDataPOPULARYNowRank.rank, mRankData);
                KeepData(rankdata.members, mPOPULARYNowRank);
                break;
            case RankData.POPULARYHISTORY:
                MyDataPOPULARYHistoryRank.selfInfo = rankdata.selfInfo;
                MyDataPOPULARYHistoryRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataPOPULARYHistoryRank.selfInfo, MyDataPOPULARYHistoryRank.rank, mRankData);
                KeepData(rankdata.members, mPOPULARYHistoryRank);
                break;

             case RankData.RUNEHISTORY:
                MyDataRUNEHistoryRank.selfInfo = rankdata.selfInfo;
                MyDataRUNEHistoryRank.rank = rankdata.selfRank;
                mransv.SetSelftData(MyDataRUNEHistoryRank.selfInfo, MyDataRUNEHistoryRank.rank, mRankData);
                KeepData(rankdata.members, mRUNEHistoryRank);
                break;
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void OnClose()
    {
        // Emptying every cache and nulling every selfInfo makes each board request again on the
        // next opening. The saved rank numbers stay, but a board is only replayed from its cache
        // after a fresh reply has overwritten them.
        mDWNowRank.Clear();
        mDWHistoryRank.Clear();
        mJSPWNowRank.Clear();
        mJSPWHistoryRank.Clear();
        mJSDZNowRank.Clear();
        mJSDZHistoryRank.Clear();
        mJSXSNowRank.Clear();
        mJSXSHistoryRank.Clear();
        mlENGTHNowRank.Clear();
        mlENGTHHistoryRank.Clear();
        mPOPULARYNowRank.Clear();
        mPOPULARYHistoryRank.Clear();
        mRUNEHistoryRank.Clear();
        MyDataDWNowRank.selfInfo = null;
        MyDataDWHistoryRank.selfInfo = null;
        MyDataJSPWNowRank.selfInfo = null;
        MyDataJSPWHistoryRank.selfInfo = null;
        MyDataJSDZNowRank.selfInfo = null;
        MyDataJSDZHistoryRank.selfInfo = null;
        MyDataJSXSNowRank.selfInfo = null;
        MyDataJSXSHistoryRank.selfInfo = null;
        MyDatalENGTHNowRank.selfInfo = null;
        MyDatalENGTHHistoryRank.selfInfo = null;
        MyDataPOPULARYNowRank.selfInfo = null;
        MyDataPOPULARYHistoryRank.selfInfo = null;
        MyDataRUNEHistoryRank.selfInfo = null;

        // Removes the subscription added in OnOpen, so replies arriving while closed no longer
        // reach RankTakeInMas.
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RankList, RankTakeInMas);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // OnClose runs first, so the caches are cleared and the event listener removed before the
        // view data and scroll proxy are torn down.
        this.OnClose();
        this.mRankPanelViewData.UnRegistMessageHandler();
        mransv.OnDestroy();

        base.OnDestroy();
        // The view reference is dropped last, after base.OnDestroy has run.
        mRankPanelView = null;
    }
}
