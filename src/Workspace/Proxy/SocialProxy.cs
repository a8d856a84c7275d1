/*
 * Runs a social panel with five tabs, each backed by a child proxy, plus an info panel for one
 * player. OnInit builds the view and its data, registers the data's message handler, sizes the
 * background and creates the child proxies. It then wires the tab buttons and publishes itself
 * through the static Instance and InstanceData before calling OnOpen. OnOpen clears the cached
 * following and fan lists, selects tab 0, subscribes to game events and starts a timer that polls
 * the online state of the visible list; OnClose undoes each of these. Tab clicks go through
 * SetBtn, then show cached lists or ask the server for them, and event callbacks repaint the tab
 * named by NowNtn.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

public class SocialProxy : BaseViewProxy
{
    public static SocialProxy Instance = null;
    public static SocialViewData InstanceData = null;
    private SocialView mSocialView = null;
    private SocialViewData mSocialViewData = null;
    private TuiJianProxy mTuiJianProxy = null;
    private GuanZhuProxy mGuanZhuProxy = null;
    private FenSiProxy mFenSiProxy = null;
    private BlackListProxy mBlackListProxy = null;
    private InviteProxy mInviteProxy = null;
    private SocialInfoProxy mSocialInfo = null;
    /// <summary>
    /// Three parallel arrays indexed by tab number 0 to 4; SetBtn walks them by BtnLab.Length, so
    /// all three must keep the same length and order.
    /// </summary>
    private UISprite[] BtnSpr = new UISprite[5];
    private UILabel[] BtnLab = new UILabel[5];
    private GameObject[] BtnGameobj = new GameObject[5];
    /// <summary>
    /// Index of the selected tab, -1 until the first SetBtn; each tab click returns early when its
    /// own index is already selected.
    /// </summary>
    private int NowNtn = -1;
    /// <summary>
    /// Set in OnInit so that the first OnOpen runs even if the view already counts as open; OnOpen
    /// clears it, so later OnOpen calls while the view is open return early.
    /// </summary>
    private bool IsOpenSwitch = false;
    /// <summary>
    /// Reused buffer of role ids, refilled on each timer tick before being sent.
    /// </summary>
    private List<string> RoleIDs = new List<string>();
    /// <summary>
    /// Both ids are cleared on close and on tab switches; the following tab keeps ClickGZID, the
    /// fans tab keeps ClickFSID, and the other tabs clear both.
    /// </summary>
    public string ClickGZID = string.Empty;
    public string ClickFSID = string.Empty;
    public override void OnInit(GameObject obj)
    {
        mView = new SocialView(obj);
        mSocialViewData = new SocialViewData();
        mSocialView = mView as SocialView;
        //注册ViewData消息处理模块
        mSocialViewData.RegistMessageHandler();
        //适配屏幕大小
        float scalepre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        // The background is sized to the screen times scalepre, rounded up; e.g. a 1920×1080
        // screen with scalepre 0.5 gives 960×540.
        mSocialView._bg.height = Mathf.CeilToInt(Screen.height * scalepre);
        mSocialView._bg.width = Mathf.CeilToInt(Screen.width * scalepre);
        mSocialView._bg.transform.localScale = Vector3.one;

        // Every child proxy is created here; the click handlers still recreate one if its field is
        // null.
        mTuiJianProxy = new TuiJianProxy();
        mTuiJianProxy.OnInit(mSocialView.TuiJian);
        mSocialInfo = new SocialInfoProxy();
        mSocialInfo.OnInit(mSocialView.Info);
        mGuanZhuProxy = new GuanZhuProxy();
        mGuanZhuProxy.OnInit(mSocialView.GuanZhu);
        mFenSiProxy = new FenSiProxy();
        mFenSiProxy.OnInit(mSocialView.FenSi);
        mBlackListProxy = new BlackListProxy();
        mBlackListProxy.OnInit(mSocialView.BlackList);
        mInviteProxy = new InviteProxy();
        mInviteProxy.OnInit(mSocialView.Invite);
        UIEventListener.Get(mSocialView.ExitBtn.gameObject).onClick += OnClickExitBtn;
        UIEventListener.Get(mSocialView.TuiJianBtn.gameObject).onClick += OnClickTuiJianBtn;
        UIEventListener.Get(mSocialView.GuanZhuBtn.gameObject).onClick += OnClickGuanZhuBtn;
        UIEventListener.Get(mSocialView.FenSiBtn.gameObject).onClick += OnClickFenSiBtn;
        UIEventListener.Get(mSocialView.BlackListBtn.gameObject).onClick += OnClickBlackListBtn;
        UIEventListener.Get(mSocialView.InviteBtn.gameObject).onClick += OnClickInviteBtn;

        //点击
        BtnSpr[0] = mSocialView.TuiJianBtn;
        BtnLab[0] = mSocialView.TuiJianLab;
        BtnGameobj[0] = mSocialView.TuiJian;
        BtnSpr[1] = mSocialView.GuanZhuBtn;
        BtnLab[1] = mSocialView.GuanZhuLab;
        BtnGameobj[1] = mSocialView.GuanZhu;
        BtnSpr[2] = mSocialView.FenSiBtn;
        BtnLab[2] = mSocialView.FenSiLab;
        BtnGameobj[2] = mSocialView.FenSi;
        BtnSpr[3] = mSocialView.BlackListBtn;
        BtnLab[3] = mSocialView.BlackLab;
        BtnGameobj[3] = mSocialView.BlackList;
        BtnSpr[4] = mSocialView.InviteBtn;
        BtnLab[4] = mSocialView.InviteLab;
        BtnGameobj[4] = mSocialView.Invite;

        // Static access works from here until OnDestroy sets Instance back to null.
        Instance = this;
        InstanceData = mSocialViewData;
        IsOpenSwitch = true;
        OnOpen();
    }
    //查看界面处于打开状态
    public void SetInfoClose()
    {
        mSocialInfo.OnClose();
    }
    //默认和切换状态
    private void SetBtn(int number)
    {
        // Any tab switch closes the player info panel first.
        mSocialInfo.OnClose();
        NowNtn = number;
        for (int i = 0; i < BtnLab.Length; i++)
        {
            if (i == number)
            {
                BtnSpr[i].spriteName = TextData.RankMineBtnDownSpr;
                BtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                BtnGameobj[i].SetActive(true);
				// Tab 0 also resets the recommendation proxy's button and type to -1 before
				// selecting its first button, so it starts from no selection each time.
				if (number == 0) {
					mTuiJianProxy.NowBtnNum = -1;
					mTuiJianProxy.NowType = -1;
					mTuiJianProxy.SetBtn (0);
				}
            }
            else
            {
                BtnSpr[i].spriteName = TextData.RankMineBtnUpSpr;
                BtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                BtnGameobj[i].SetActive(false);
            }
        }
    }
    private void OnClickTuiJianBtn(GameObject go) {
        if (NowNtn == 0) {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        ClickGZID = string.Empty;
        ClickFSID = string.Empty;
        SetBtn(0);
        // Requests the recommendation list with the filters currently chosen in the recommendation
        // proxy.
        Singleton<NetMessageSendManager>.Instance.GetTuiJianList(mTuiJianProxy.CitySatrGod(), mTuiJianProxy.AllGirlBoy());
    }
    private void OnClickGuanZhuBtn(GameObject go) {
        if (NowNtn == 1) {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        ClickFSID = string.Empty;
        if (mGuanZhuProxy == null)
        {
            mGuanZhuProxy = new GuanZhuProxy();
            mGuanZhuProxy.OnInit(mSocialView.GuanZhu);
        }
        // The tab is activated before the list is filled, so the following panel is visible when
        // it is drawn.
        SetBtn(1);
        // A non-empty cache is drawn directly. An empty cache, as after every OnOpen, triggers a
        // server request, and the reply comes back through the events subscribed in OnOpen.
        if (mSocialViewData.FriendsGz.Count > 0)
        {
            mGuanZhuProxy.SetFriendSatate(mSocialViewData.FriendsGz);
        }
        else
        {
            Singleton<NetMessageSendManager>.Instance.SendFriendFocusList(false, 0, 19);
        }
    }
    private void OnClickFenSiBtn(GameObject go) {
        if (NowNtn == 2) {
            return;
        }
        ClickGZID = string.Empty;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (mFenSiProxy == null)
        {
            mFenSiProxy = new FenSiProxy();
            mFenSiProxy.OnInit(mSocialView.FenSi);
        }
        SetBtn(2);
        // Same cache rule as the following tab, using the fans list and SendFriendsList.
        if (mSocialViewData.FriendsFs.Count > 0)
        {
            mFenSiProxy.SetFriendSatate(mSocialViewData.FriendsFs);
        }
        else
        {
            Singleton<NetMessageSendManager>.Instance.SendFriendsList(false, 0, 19);
        }
    }
    private void OnClickBlackListBtn(GameObject go) {
        if (NowNtn == 3) {
            return;
        }
        ClickGZID = string.Empty;
        ClickFSID = string.Empty;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (mBlackListProxy == null)
        {
            mBlackListProxy = new BlackListProxy();
            mBlackListProxy.OnInit(mSocialView.BlackList);
        }
        SetBtn(3);
        // The blacklist and invite tabs keep no cache here and reset their state on every visit.
        mBlackListProxy.OnInitState();
    }
    private void OnClickInviteBtn(GameObject go)
    {
        if (NowNtn == 4)
        {
            return;
        }
        ClickGZID = string.Empty;
        ClickFSID = string.Empty;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (mInviteProxy == null)
        {
            mInviteProxy = new InviteProxy();
            mInviteProxy.OnInit(mSocialView.Invite);
        }
        SetBtn(4);
        mInviteProxy.OnInitState();
    }
    private void OnClickExitBtn(GameObject go) {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SocialPanel);
    }
    /// <summary>
    /// 打开回调
    /// </summary>
    public override void OnOpen()
    {
        // Stops a second run while the panel is open; see IsOpenSwitch.
        if (mSocialView.IsOpen() && !IsOpenSwitch) {
            return;
        }
        IsOpenSwitch = false;
        // The caches are emptied so the following and fans tabs fetch fresh lists on their first
        // visit.
        mSocialViewData.FriendsGz.Clear();
        mSocialViewData.FriendsFs.Clear();
        mSocialViewData.MyAllState.Clear();
        SetBtn(0);
        // Each listener added here has a matching removal in OnClose; the two sets must stay in
        // step.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_AgainSortGz, AgainSortGz);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveFenSi, ReceiveFenSi);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveGuanZhuInfo, SetWrapFriendInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveUseState, ReceiveUseState);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveOneKeyGZ, ReceiveOneKeyGZ);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitGuanZhuInfo, TransmitGuanZhuInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitIniviteInfo, TransmitIniviteInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetFriendsSearch,GetFriendsSearch);
        mSocialView._bgtween.ResetToBeginning();
        mSocialView._bgtween.PlayForward();
        mSocialView.TweenPos.ResetToBeginning();
        mSocialView.TweenPos.PlayForward();
        // Registers the online-state poll with the time event manager using the value 5; OnClose
        // removes it.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5, SendMsgUpDataMyFriend);
        base.OnOpen();
    }
    private void SendMsgUpDataMyFriend()
    {
        // Only the following and fans tabs are polled, and on other tabs the tick does nothing; an
        // empty list still sends a request with no ids.
        if (NowNtn == 1)
        {
            if (RoleIDs.Count > 0)
            {
                RoleIDs.Clear();
            }
            // Copies the role ids in list order from InstanceData, which is the same object as
            // mSocialViewData.
            for (int j = InstanceData.FriendsGz.Count, i = 0; i < j; i++)
            {
                RoleIDs.Add(InstanceData.FriendsGz[i].roleId);
            }
			Singleton<NetMessageSendManager>.Instance.SendGetUserState(RoleIDs);
        }
        else if (NowNtn == 2)
        {
            if (RoleIDs.Count > 0)
            {
                RoleIDs.Clear();
            }
            for (int j = InstanceData.FriendsFs.Count, i = 0; i < j; i++)
            {
                RoleIDs.Add(InstanceData.FriendsFs[i].roleId);
            }
            Singleton<NetMessageSendManager>.Instance.SendGetUserState(RoleIDs);
        }
    }
    //刷新关注界面
    private void AgainSortGz(object obj) {
        mGuanZhuProxy.SetFriendSatate(mSocialViewData.FriendsGz);
    }
    //一键关注添加成功回调
    private void ReceiveOneKeyGZ(object obj)
    {
        TipsProxy.Instance.SetData(TextData.OneKeyGZ);
    }
    //传过来的具体粉丝信息，显示个人资料
    private void TransmitGuanZhuInfo(object obj) {
        GuanzhuPreSiliaoInfo info = (GuanzhuPreSiliaoInfo)(obj);
        // The info panel is told whether it was opened from the following tab (true) or from
        // anywhere else (false).
        if (NowNtn == 1)
        {
            mSocialInfo.SetData(info, true);
        }
        else {
            mSocialInfo.SetData(info, false);
        }
    }
    //查看找朋友玩家的信息 
    private void TransmitIniviteInfo(object obj)
    {
        Protocol.GcFriendSearch info = obj as Protocol.GcFriendSearch;
        mSocialInfo.SetData(info);
        //接受到的是单人
    }
    //刷新好友关注列表状态
    private void SetWrapFriendInfo(object obj) {
        mGuanZhuProxy.SetFriendSatate(mSocialViewData.FriendsGz);
    }
    //刷新好友在线状态
    private void ReceiveUseState(object obj) {
        // Only the tab on screen is repainted; the other list is redrawn when its tab is opened.
        if (NowNtn == 1)
        {
            mGuanZhuProxy.SetFriendSatate(mSocialViewData.FriendsGz);
        }
        else if (NowNtn == 2) {
            mFenSiProxy.SetFriendSatate(mSocialViewData.FriendsFs);
        }
    }
    private void ReceiveFenSi(object obj)
    {
        mFenSiProxy.SetFriendSatate(mSocialViewData.FriendsFs);
    }
    private void GetFriendsSearch(object obj)
    {
        Protocol.GcFriendSearch info = obj as Protocol.GcFriendSearch;
        // Only -1 (no such player) and 1 (found) are handled; any other code is ignored.
        if (info.errorCode == -1)
        {
            // "没有找到此玩家" 发错消息或者没有此玩家
            TipsProxy.Instance.SetData(TextData.NoPlayer);
        }
        else if (info.errorCode == 1)
        {
            // "发送消息成功了" 发送消息成功了 获得信息查看
            mInviteProxy.SetData(info);
            // The data is set before the invite proxy switches to its preview state.
            mInviteProxy.SetPreState();
        }
    }
    /// <summary>
    /// 关闭回调
    /// </summary>
    public override void OnClose()
    {
        ClickGZID = string.Empty;
        ClickFSID = string.Empty;
        // Mirrors OnOpen: removes the timer and every listener, then empties the caches.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendMsgUpDataMyFriend);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_AgainSortGz, AgainSortGz);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveFenSi, ReceiveFenSi);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveGuanZhuInfo, SetWrapFriendInfo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveUseState, ReceiveUseState);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveOneKeyGZ, ReceiveOneKeyGZ);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitGuanZhuInfo, TransmitGuanZhuInfo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitIniviteInfo, TransmitIniviteInfo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetFriendsSearch, GetFriendsSearch);
        mSocialViewData.FriendsGz.Clear();
        mSocialViewData.FriendsFs.Clear();
        mSocialViewData.MyAllState.Clear();
        base.OnClose();
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public override void OnDestroy()
    {
        // OnClose runs first, so the timer and listeners are removed before the tab proxies are
        // destroyed.
        OnClose();
        if (mGuanZhuProxy != null)
        {
            mGuanZhuProxy.OnDestroy();
        }
        if (mTuiJianProxy != null)
        {
            mTuiJianProxy.OnDestroy();
        }
        if (mFenSiProxy != null)
        {
            mFenSiProxy.OnDestroy();
        }
        if (mBlackListProxy != null)
        {
            mBlackListProxy.OnDestroy();
        }
        if (mInviteProxy != null)
        {
            mInviteProxy.OnDestroy();
        }
        // Unregisters the message handler that OnInit registered, before the references are
        // dropped.
        mSocialViewData.UnRegistMessageHandler();
        Instance = null;
        base.OnDestroy();
        mSocialView = null;
        mSocialViewData = null;
    }
}
