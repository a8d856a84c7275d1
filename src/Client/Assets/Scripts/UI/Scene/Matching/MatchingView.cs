/*
 * MatchingViewData turns room, team, invite, chat and friend-state network messages into
 * EventManager events, and MatchingProxy reacts to those events to drive the team matching screen.
 * A server message reaches HandleMessage, which fires an event such as Action_MatchingMember, and
 * the proxy handler for that event (UpdateMember, StartMatching, CancelMatching, ChangeNet and
 * others) updates five member slots, two team-chat previews, the matching timer panel, or the
 * hand-off to the fight server. OnOpen adds the event listeners and registers the message
 * handlers, and OnClose removes them and clears shared state: MyAllState, the shared Teamchats
 * list and GlobalMessageHandler.TeamRoleIDs. OnInit publishes the static Instance and
 * InstanceData, and OnDestroy clears them.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;
public class MatchingViewData : IMessageHandler, IUIData
{
    /// <summary>
    /// Keyed by userId and merged in place by FRIEND_STAGE_NTF, so it grows across notifications.
    /// MatchingProxy.OnClose empties it through the static InstanceData.
    /// </summary>
    public List<PsUserStage> MyAllState = new List<PsUserStage>();         // 所有用户的状态 -- 用于  ChangeFriendState ()用

    /// <summary>
    /// Kept after HandleMessage returns so that InitRoomInvite can build its notice from the same
    /// status.
    /// </summary>
    private GcRoomInvite _RoomInvite;

    /// <summary>
    /// Called from MatchingProxy.OnOpen. Every code registered here must be unregistered in
    /// UnRegistMessageHandler, or this instance keeps receiving it after the screen closes.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.ROOM_TEAM_MEMBER_CHANGE_REP, this);// 队伍成员变化通知
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.ROOM_INVITE_RESULT_NTF, this);
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.FOLLOW_NOTIFICATION_REP, this); // 好友状态 上下线通知
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.ROOM_TEAM_MEMBER_REMOVE_REP, this); // 队伍传送 
        CommunicationCenter.Instance.RegistMessageHandler(1020, this);
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.ROOM_MATCH_REP, this);  // 匹配
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.ROOM_CAHAT_MESSAGE_REP, this);  // 聊天
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.ROOM_MATCH_SUCCESS_REP, this);  // 匹配成功
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.FRIEND_STAGE_NTF, this);  // 好友状态
        CommunicationCenter.Instance.RegistMessageHandler(Protocol.MsgCode.ROOM_CHALLENGE_ROOM_INFO_REP, this);  // 匹配成功
    }

    /// <summary>
    /// Called from MatchingProxy.OnClose, and again from OnDestroy after its own OnClose call.
    /// </summary>
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.ROOM_TEAM_MEMBER_CHANGE_REP, this);// 队伍成员变化通知
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.ROOM_INVITE_RESULT_NTF, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.FOLLOW_NOTIFICATION_REP, this); // 好友状态 上下线通知
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.ROOM_TEAM_MEMBER_REMOVE_REP, this); // 队伍传送 
        CommunicationCenter.Instance.UnRegistMessageHandler(1020, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.ROOM_MATCH_REP, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.ROOM_CAHAT_MESSAGE_REP, this);  // 聊天
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.ROOM_MATCH_SUCCESS_REP, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.FRIEND_STAGE_NTF, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(Protocol.MsgCode.ROOM_CHALLENGE_ROOM_INFO_REP, this);
    }

    /// <summary>
    /// Selects a branch by message id. Most branches forward the message object unchanged as the
    /// event payload, so each listener casts it to the type it expects. The MatchingProxy listeners
    /// exist only between its OnOpen and OnClose.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        if (id == MsgCode.ROOM_CHALLENGE_ROOM_INFO_REP)
        {
            // ChangeNet in MatchingProxy casts this payload to GcRoomMatchSuccessChangeServer to
            // read the fight server address.
            EventManager.Instance.DispachEvent(GameEventDefine.Action_ChangeNet, message);
        }
        else if (id == Protocol.MsgCode.ROOM_MATCH_REP)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_StartMatching, message);   // 发送开始匹配
        }
        else if (id == Protocol.MsgCode.ROOM_MATCH_SUCCESS_REP)
        {
            // A match success goes through the same Action_CancelMatching path as a cancel, which
            // hides the ready panel. The payload is null because CancelMatching ignores its
            // argument.
            EventManager.Instance.DispachEvent(GameEventDefine.Action_CancelMatching, null);
        }
        else if (id == MsgCode.ROOM_CAHAT_MESSAGE_REP)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_UpdateMatchingFriend, message);
        }
        else if (id == Protocol.MsgCode.FRIEND_STAGE_NTF)
        {
            // Merges the incoming states into MyAllState by userId: a known user gets its stage
            // overwritten, and an unknown user is appended. Example: stored [A:1, B:2], incoming
            // [B:3, C:1], result [A:1, B:3, C:1]. myCount is read before the loop, so appended
            // entries are never searched, and a new id listed twice in one message is appended
            // twice.
            GcUserState temp = message as GcUserState;
            int tempstateCount = temp.userStageList.Count;  //发送过来的所有人的状态
            int myCount = MyAllState.Count;
            for (int i = 0; i < tempstateCount; i++)
            {
                bool isOut = false;
                for (int j = 0; j < myCount; j++)
                {
                    if (MyAllState[j].userId == temp.userStageList[i].userId)
                    {
                        isOut = true;
                        MyAllState[j].userStage = temp.userStageList[i].userStage;     // 更新状态
                        break;
                    }
                }
                if (!isOut)
                {
                    MyAllState.Add(temp.userStageList[i]);
                }
            }
            // No payload is sent; the merged result lives in MyAllState.
            EventManager.Instance.DispachEvent(GameEventDefine.Action_ReceiveUseState, null);   // 接受状态通知
        }
        else if (id == Protocol.MsgCode.ROOM_TEAM_MEMBER_CHANGE_REP)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_MatchingMember, message);             // 更新 队伍 
        }
        else if (id == Protocol.MsgCode.ROOM_TEAM_MEMBER_REMOVE_REP)
        {
            GcRoomTeamMemberRemove msg = message as GcRoomTeamMemberRemove;
            Debug.Log("收到退出");
            // Only errorCode 1 leads to a removal. Any other code is just logged.
            if (msg.errorCode == 1)
            {
                // In MatchingProxy, RemovePlayer closes the screen only when memberId is the local
                // role.
                EventManager.Instance.DispachEvent(GameEventDefine.Action_RemovePlayer, msg.memberId);//如果不是自己
            }
        }
        else if (id == Protocol.MsgCode.ROOM_INVITE_RESULT_NTF)
        {
            _RoomInvite = message as GcRoomInvite;
            // Status 0 shows no tip. Each other status is mapped to tip text, and an unmapped one
            // shows the number itself: status 7 gives "7新的返回错误码".
            if (_RoomInvite.status == 0)
            {
                return;
            }
            else
            {
                string msg = string.Empty;
                switch (_RoomInvite.status)
                {
                    case 1://1表示玩家不在线
                        msg = "好友不在线！";
                        break;
                    case 2://2表示玩家不在游戏中
                        msg = "好友正在游戏中！";
                        break;
                    case 3://3玩家已在队伍中
                        msg = "好友已有队伍！";
                        break;
                    case 4://4表示队伍满了
                        msg = "队伍已满！";
                        break;
                    case -1:///< 不在线
                        msg = "不在线";
                        break;
                    case -4:///< 用户等级不满足
                        msg = "对方等级不足";
                        break;
                    case -5:///< 对方开启屏蔽邀请
                        msg = "对方设置邀请权限";
                        break;
                    default:
                        msg = _RoomInvite.status + "新的返回错误码";
                        break;
                }
                TipsProxy.Instance.SetData(msg);
            }
        }
        else if (id == MsgCode.FOLLOW_NOTIFICATION_REP)
        {
            // 好友状态 上下线通知
        }
    }
    /// <summary>
    /// Load callback for a NoInviteNoticeProxy popup. It reads the status stored by the last
    /// ROOM_INVITE_RESULT_NTF. Statuses without a case, such as 0 or -4, pass an empty string to
    /// InitNotice.
    /// </summary>
    private void InitRoomInvite(UIInfo data)
    {
        NoInviteNoticeProxy proxy = data.m_ViewBaseProxy as NoInviteNoticeProxy;
        string msg = string.Empty;
        switch (_RoomInvite.status)
        {
            case 1://1表示玩家不在线
                msg = "好友不在线！";
                break;
            case 2://2表示玩家不在游戏中
                msg = "好友正在游戏中！";
                break;
            case 3://3玩家已在队伍中
                msg = "好友已有队伍！";
                break;
            case 4://4表示队伍满了
                msg = "队伍已满！";
                break;
            case -1:
                msg = "不在线";
                break;
            case -5:
                msg = "邀请失败！对方开启了屏蔽邀请";
                break;
        }
        proxy.InitNotice(msg);
    }
}
public class MatchingProxy : BaseViewProxy
{
    /// <summary>
    /// Both statics are set at the end of OnInit and reset to null in OnDestroy. OnClose uses
    /// InstanceData to clear the stored friend states.
    /// </summary>
    public static MatchingProxy Instance;
    public static MatchingViewData InstanceData;

    private MatchingView mMatchingView;
    private MatchingViewData mMatchingViewData;
    /// <summary>
    /// Holds the five slots in display order. OnOpen may reorder nu0–nu4 in it by room type, and
    /// UpdateMember fills the slots in this order.
    /// </summary>
    private MathchItemProxy[] mItems;
    private MatchingFriendProxy mMatchingFriendProxy;

    /// <summary>
    /// Set to true only when the leader receives StartMatching, which stops OnClickMathcing from
    /// sending a second request. UpdateMember (for the leader) and CancelMatching set it back to
    /// false.
    /// </summary>
    private bool mMatching = false;

    private MathchItemProxy nu0;
    private MathchItemProxy nu1;
    private MathchItemProxy nu2;
    private MathchItemProxy nu3;
    private MathchItemProxy nu4;

    private SiLiaoInfoMsg SiLiaomsg = new SiLiaoInfoMsg();
    /// <summary>
    /// Refers to the same list object as GlobalMessageHandler.Teamchats, so the Clear in OnClose
    /// empties the global cache too.
    /// </summary>
    List<Protocol.GcChatMessageReceive> Teamchats;      // 队伍聊天缓存

    private TeamChatPreProxy[] mTeampres;

    private UIPanel StartPanel;

    /// <summary>
    /// Limits the friend-list request to the first OnOpen after each OnClose.
    /// </summary>
    private bool isSendNes = true;

    public bool isShow = false;

    /// <summary>
    /// Lets the first OnOpen, called from OnInit, skip the IsOpen early return.
    /// </summary>
    private bool isFirst = true;
    /// <summary>
    /// Builds every part OnOpen relies on (StartPanel, mItems, mTeampres, mMatchingFriendProxy)
    /// before calling OnOpen, so that call must stay last.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new MatchingView(obj);
        mMatchingView = mView as MatchingView;
        mMatchingViewData = new MatchingViewData();

        float ParentScale = UIManager.Instance.GetScalePre();
        // Stretches the background to the screen size times the UI scale, rounded up. Example: a
        // 1920x1080 screen at scale 0.5 gives 960x540.
        mMatchingView._bg.height = Mathf.CeilToInt(Screen.height * ParentScale);
        mMatchingView._bg.width = Mathf.CeilToInt(Screen.width * ParentScale);
        mMatchingView._bg.transform.localScale = Vector3.one;

        UIEventListener.Get(mMatchingView._back).onClick = OnClickBack;
        UIEventListener.Get(mMatchingView._matchingBtn).onClick = OnClickMathcing;

        // Both team controls open the same team chat popup.
        UIEventListener.Get(mMatchingView._teambgbtn).onClick += OnClickTeamBtn;
        UIEventListener.Get(mMatchingView._teamchatbtn).onClick += OnClickTeamBtn;

        UIEventListener.Get(mMatchingView._ExitRuning).onClick += OnClickExitRuning;
        Teamchats = GlobalMessageHandler.Teamchats;
        mTeampres = new TeamChatPreProxy[2];
        InitTeamPres(mMatchingView._TeamPre0, 0);
        InitTeamPres(mMatchingView._TeamPre1, 1);
        mItems = new MathchItemProxy[5];
        nu0 = new MathchItemProxy();
        nu0.OnInit(mMatchingView._item0);
        mItems[0] = nu0;

        nu1 = new MathchItemProxy();
        nu1.OnInit(mMatchingView._item1);
        mItems[1] = nu1;

        nu2 = new MathchItemProxy();
        nu2.OnInit(mMatchingView._item2);
        mItems[2] = nu2;

        nu3 = new MathchItemProxy();
        nu3.OnInit(mMatchingView._item3);
        mItems[3] = nu3;

        nu4 = new MathchItemProxy();
        nu4.OnInit(mMatchingView._item4);
        mItems[4] = nu4;

        mMatchingFriendProxy = new MatchingFriendProxy();
        mMatchingFriendProxy.OnInit(mMatchingView._matchFriendPanel);

        InitEffect();

        InstanceData = mMatchingViewData;
        Instance = this;

        isFirst = true;
        StartPanel = mMatchingView._matchingReadyPanel.GetComponent<UIPanel>();

        

        OnOpen();
    }

    void InitTeamPres(GameObject obj, int index)
    {
        TeamChatPreProxy temp = new TeamChatPreProxy();
        temp.OnInit(obj);
        mTeampres[index] = temp;
    }

    #region 特效
    private EffectControl mMatchingRuningEffect;
    /// <summary>
    /// Builds the matching effect once and keeps it hidden until PlayEffect. The root gets renderer
    /// offset 1 and its first child gets offset 2. GetChild(0) requires the loaded prefab to have
    /// at least one child.
    /// </summary>
    void InitEffect()
    {
        //初始化人物
        GameObject effectunit = ResourceManager.Instance.LoadResourcesAndInstantiate("100000007", LoadType.Type_UnFightEffect, TextData.Asset_Prefab);
        mMatchingRuningEffect = effectunit.AddComponent<EffectControl>();
        mMatchingRuningEffect.Name = "100000007";
        mMatchingRuningEffect.transform.localPosition = CommonUtil.V3Zero;
        mMatchingRuningEffect.transform.localScale = CommonUtil.V3One;
        UIEffectQueue uItemRenderQueue =
            mMatchingRuningEffect.gameObject.AddComponent<UIEffectQueue>();
        uItemRenderQueue.rendererOffset = 1;
        GameObject GroundEffct = mMatchingRuningEffect.gameObject.transform.GetChild(0).gameObject;
        uItemRenderQueue = GroundEffct.AddComponent<UIEffectQueue>();
        uItemRenderQueue.rendererOffset = 2;
        mMatchingRuningEffect.gameObject.SetActive(false);
    }

    void StartLoadScene()
    {
        GameSceneManager.Instance.EnterScene<FightScene>("BattleMap");
    }

    void PlayEffect()
    {
        // Passes StartLoadScene as the OnPlay callback, which enters the BattleMap fight scene.
        mMatchingRuningEffect.OnPlay(StartLoadScene);
    }
    #endregion
    void InitItem(GameObject obj, int index)
    {
    }

    /// <summary>
    /// Also called by RemovePlayer with null when the server removes the local player. It closes
    /// this UI, returns to MainScene if the current scene is FinalScene, then tells the server that
    /// the local role leaves the team.
    /// </summary>
    void OnClickBack(GameObject obj)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        UIManager.Instance.CloseUI(UI_SkinID.UI_Matching);
        if (GameSceneManager.Instance.GetCurScene().SceneName.Equals("FinalScene"))
        {
            GameSceneManager.Instance.EnterScene<MainScene>("MainScene");
        }
        NetMessageSendManager.Instance.TeamMemberRemove(PlayerInfoManager.Instance.RoleId);              // 主动离开
    }
    void OnClickshop(GameObject go)
    {
        UIManager.Instance.ShowUI<ShopProxy>(UI_SkinID.UI_Shop, UIAnchorType.Center, false, true);
    }
    void OnClickExitRuning(GameObject obj)
    {
        // Sends an empty CgMatchCancel request. The panel is hidden only when a later event
        // reaches CancelMatching or UpdateMember.
        NetMessageSendManager.Instance.SendNullMessage<CgMatchCancel>(MsgCode.ROOM_MATCH_CANCEl_REQ, false);
    }

    #region 队伍聊天
    void OnClickTeamBtn(GameObject obj)
    {
        // Marks the shared SiLiaomsg as a team chat. InitBtnspr hands that same object to the
        // popup once it loads.
        SiLiaomsg.type = EM_Menus_ChatMsgType.Team;
        UIManager.Instance.ShowPopUI<ChatProxy>(UI_SkinID.UI_Chat, InitBtnspr);
    }

    void InitBtnspr(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(SiLiaomsg);
    }
    #endregion

    void OnClickMathcing(GameObject obj)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        // Only the leader who is not already matching sends the request. mTeamInfo must have been
        // set by UpdateMember first.
        if (mTeamInfo.leaderId.Equals(PlayerInfoManager.Instance.RoleId) && !mMatching)      // 本身为队长，还未匹配
        {
            NetMessageSendManager.Instance.SendMatching(FightSceneBase._FightType);
            BackstageLoading.Instance.ReLoadMatchBuild();
        }
    }

    void RemovePlayer(object data)
    {
        string roleId = data as string;
        if (roleId.Equals(PlayerInfoManager.Instance.RoleId))
        {
            OnClickBack(null);
        }
    }

    void ShotOffPlayer(object data)
    {
        NetMessageSendManager.Instance.TeamMemberRemove(data as string);
    }
    /// <summary>
    /// Holds the match-success payload from InitMatchInfo until MatciRunProxyLoadOver passes it to
    /// the loaded popup.
    /// </summary>
    GcRoomMatchSuccess Data;
    void MatciRunProxyLoadOver(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(Data);
        UIManager.Instance.CloseUI(UI_SkinID.UI_Matching);
    }

    /// <summary>
    /// Stops the timer and hides the ready panel before opening the run popup. The popup's load
    /// callback then closes this screen.
    /// </summary>
    void InitMatchInfo(object data)
    {
        Data = (data as GcRoomMatchSuccess);
        TimeEventManger.Instance.RemoveTimeEvent(UpDatamatchingReadyTime);
        mMatchingView._matchingReadyPanel.SetActive(false);
        UIManager.Instance.ShowPopUI<MatchingRunningViewProxy>(UI_SkinID.UI_MatchRun, MatciRunProxyLoadOver);
    }
    /// <summary>
    /// Null until the first Action_MatchingMember event reaches UpdateMember.
    /// </summary>
    public PsTeamInfo mTeamInfo;                        // 本身所在队伍信息

    public void UpdateMember(object data)
    {
        Debug.Log("更新队伍");
        PsTeamInfo Info = data as PsTeamInfo;
        // A visible ready panel means matching was running, so any team change cancels it. The old
        // mTeamInfo must be compared before it is replaced below. The same member count means the
        // leader cancelled; a different count means a member left. Example: old 3, new 2 gives the
        // member-left tip.
        if (mMatchingView._matchingReadyPanel.activeInHierarchy)
        {
            TimeEventManger.Instance.RemoveTimeEvent(UpDatamatchingReadyTime);               // 计时器复位
            mMatchingView._matchingReadyPanel.gameObject.SetActive(false);                  // 关闭匹配倒计时
            if (Info.members.Count == mTeamInfo.members.Count)
            {
                TipsProxy.Instance.SetData("队长取消匹配");        // 队长不同意
            }
            else
            {
                TipsProxy.Instance.SetData("有队员离开,取消匹配");        // 有队员离开
            }
        }
        mTeamInfo = Info;
        int tempCount = mTeamInfo.members.Count;
        int count = mItems.Length;

        PsTeamMemberInfo member = null;
        string myRoleId = PlayerInfoManager.Instance.RoleId;
        // Fills slots with members in list order, using SetLeader for the leader's role id, and
        // empties the remaining slots. Example: 2 members and 5 slots fill slots 0 and 1 and null
        // slots 2–4. Members beyond the fifth are not shown.
        for (int i = 0; i < count; i++)
        {
            if (tempCount > i)
            {
                member = mTeamInfo.members[i];
                if (member.roleId.Equals(mTeamInfo.leaderId))
                {
                    mItems[i].SetLeader(member);
                }
                else
                {
                    mItems[i].SetMember(member);
                }
            }
            else
            {
                mItems[i].SetNull();
            }
        }
        // Only the leader sees the match button, and a team update resets the leader's matching
        // flag.
        if (myRoleId.Equals(mTeamInfo.leaderId))    // 判断 队伍的 队长id == 玩家的Id 然后显示匹配按钮
        {
            mMatchingView._matchingBtn.gameObject.SetActive(true);
            mMatching = false;
        }
        else
        {
            mMatchingView._matchingBtn.gameObject.SetActive(false);
        }
    }

    void InviteFriend(object obj)
    {
        // Sends an invite only if the role id is not already in the team; otherwise it shows the
        // already-in-team tip.
        bool isOut = false;
        string tempRoleId = obj.ToString();
        for (int i = 0, count = mTeamInfo.members.Count; i < count; i++)
        {
            if (tempRoleId == mTeamInfo.members[i].roleId)
            {
                isOut = true;
                break;
            }
        }
        if (!isOut)                     // 不存在就发送邀请
        {
            NetMessageSendManager.Instance.SendInvite(obj as string);
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Team_HaveThisOne);  // 已经在队伍里面
        }
    }

    // 队员取消匹配
    void CancelMatching(object obj)
    {
        // Hides the ready panel for every member. Only the leader's mMatching flag is cleared,
        // since only the leader sets it.
        UnityEngine.Debug.Log("取消匹配?");
        mMatchingView._matchingReadyPanel.SetActive(false);

        string myRoleId = PlayerInfoManager.Instance.RoleId;
        if (myRoleId.Equals(mTeamInfo.leaderId))    // 判断 队伍的 队长id == 玩家的Id 然后显示匹配按钮
        {
            mMatching = false;
        }
    }

    // 开始匹配
    void StartMatching(object obj)
    {
        // The leader is marked as matching. The panel is then shown with the clock at 00:00,
        // TimeSeconds reset, and UpDatamatchingReadyTime registered with the timer manager.
        string myRoleId = PlayerInfoManager.Instance.RoleId;
        if (myRoleId.Equals(mTeamInfo.leaderId))    // 判断 队伍的 队长id == 玩家的Id 然后显示匹配按钮

        {
            mMatching = true;
            mMatchingView._ExitRuning.SetActive(true);
        }
        else
        {
            mMatchingView._ExitRuning.SetActive(false);
        }
        // The exit button starts hidden; UpDatamatchingReadyTime shows it to the leader when
        // TimeSeconds reaches 6.
        mMatchingView._ExitRuning.SetActive(false);
        mMatchingView._matchingReadyPanel.SetActive(true);
        mMatchingView._matchingReadyLabel.text = "00:00";
        TimeSeconds = 0;
        TimeEventManger.Instance.AddTimeEvent(1, UpDatamatchingReadyTime);
    }

    /// <summary>
    /// Adds one to TimeSeconds and formats it as mm:ss up to 09:59. Examples: 9 gives "00:09" and
    /// 75 gives "01:15". At 600 or more it logs an error and returns an empty label.
    /// </summary>
    string AddUpDataTime()
    {
        TimeSeconds++;
        if (TimeSeconds < 60)
        {
            if (TimeSeconds < 10)
            {
                return "00:0" + TimeSeconds;
            }
            return "00:" + TimeSeconds;
        }
        else if (TimeSeconds < 600)
        {
            int minute = TimeSeconds / 60;
            if (TimeSeconds % 60 < 10)
            {
                return "0" + minute + ":0" + TimeSeconds % 60;
            }
            return "0" + minute + ":" + TimeSeconds % 60;
        }
        Debug.LogError("匹配时间超过10分钟?");
        return string.Empty;
    }
    int TimeSeconds;
    /// <summary>
    /// Captured from FightSceneBase._FightType in OnOpen and used to choose the slot layout.
    /// </summary>
    Protocol.PsRoomType RoomType;
    /// <summary>
    /// 显示匹配计时
    /// </summary>
    void UpDatamatchingReadyTime()
    {
        // Guards the label, because the timer can still tick after the view fields are gone.
        if (mMatchingView != null && mMatchingView._matchingReadyLabel != null)
        {
            mMatchingView._matchingReadyLabel.text = AddUpDataTime();     // 显示已匹配时间
        }
        // The exit button appears only on the tick where the count is exactly 6, and only for the
        // leader.
        if (TimeSeconds == 6)
        {
            if (PlayerInfoManager.Instance.RoleId.Equals(mTeamInfo.leaderId))
            {
                mMatchingView._ExitRuning.SetActive(true);
            }
            else
            {
                mMatchingView._ExitRuning.SetActive(false);
            }
        }
    }
    public override void OnOpen()
    {
        // After the first open, an already open view returns here. This keeps listeners and
        // message handlers from being added twice.
        if (isFirst)
        {
            isFirst = false;
        }
        else
        {
            if (mMatchingView.IsOpen())
            {
                return;
            }
        }
        mMatchingView._matchingReadyPanel.SetActive(false);
        // Keeps the ready panel two depth levels above the scroll view's panel so it draws over
        // the list.
        StartPanel.depth = mMatchingView._Scrollview.panel.depth + 2;
        isShow = true;
        RoomType = FightSceneBase._FightType;
        mMatchingFriendProxy.OnOpen();
        // Each listener added here is removed in OnClose. Keep the two lists matched.
        EventManager.Instance.AddEventListener(GameEventDefine.Action_MatchingMember, UpdateMember);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_InviteFriend, InviteFriend);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_StartMatching, StartMatching);       // 开始匹配  
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ShotOffPlayer, ShotOffPlayer);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_RemovePlayer, RemovePlayer);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_CancelMatching, CancelMatching);       // 取消匹配
        EventManager.Instance.AddEventListener(GameEventDefine.Action_TeamMas, TeamMas);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ChangeNet, ChangeNet);
        mTeampres[0].OnClose();
        mTeampres[1].OnClose();
        if (isSendNes)
        {
            isSendNes = false;
            NetMessageSendManager.Instance.SendFriendFocusList(true, 0, 19);//刷新好友列表
        }
        mMatchingView._TweenPos.ResetToBeginning();
        mMatchingView._TweenPos.PlayForward();
        mMatchingView._bgtween.ResetToBeginning();
        mMatchingView._bgtween.PlayForward();
        mMatchingViewData.RegistMessageHandler();
        // In FIGHT rooms, slots 2 and 3 swap to nu3 and nu2, and only the first three entries are
        // opened, so members 0–2 land in nu0, nu1 and nu3. In MATCH rooms all five open in natural
        // order. Any other type keeps the previous order and visibility.
        if (RoomType == PsRoomType.FIGHT)
        {
            mItems[0] = nu0;
            mItems[1] = nu1;
            mItems[2] = nu3;
            mItems[3] = nu2;
            mItems[4] = nu4;
            mItems[0].OnOpen();
            mItems[1].OnOpen();
            mItems[2].OnOpen();
            mItems[3].OnClose();
            mItems[4].OnClose();
        }
        else if (FightSceneBase._FightType == PsRoomType.MATCH)
        {
            mItems[0] = nu0;
            mItems[1] = nu1;
            mItems[2] = nu2;
            mItems[3] = nu3;
            mItems[4] = nu4;
            mItems[0].OnOpen();
            mItems[1].OnOpen();
            mItems[2].OnOpen();
            mItems[3].OnOpen();
            mItems[4].OnOpen();
        }
        InitMas();
        base.OnOpen();
    }

    /// <summary>
    /// Shows the last one or two cached team messages. Example: with 5 cached, indices 3 and 4 fill
    /// the two previews; with 1, only the first preview opens.
    /// </summary>
    void InitMas()
    {
        if (Teamchats == null || Teamchats.Count == 0)
        { return; }
        if (Teamchats.Count < 2)
        {
            mTeampres[0].OnOpen();
            mTeampres[0].SetData(Teamchats[0]);
            mTeampres[1].OnClose();
        }
        else if (Teamchats.Count == 2)
        {
            mTeampres[0].OnOpen();
            mTeampres[0].SetData(Teamchats[0]);
            mTeampres[1].OnOpen();
            mTeampres[1].SetData(Teamchats[1]);
        }
        else
        {
            mTeampres[0].OnOpen();
            mTeampres[1].OnOpen();
            mTeampres[0].SetData(Teamchats[Teamchats.Count - 2]);
            mTeampres[1].SetData(Teamchats[Teamchats.Count - 1]);
        }
    }

    /// <summary>
    /// With fewer than two cached messages the new one goes into the first preview. With exactly
    /// two it goes into the second. With more, the previews show the last two cached entries.
    /// </summary>
    public void TeamMas(object obj)
    {
        GcChatMessageReceive temp = obj as GcChatMessageReceive;
        if (Teamchats.Count < 2)
        {
            mTeampres[0].OnOpen();
            mTeampres[0].SetData(temp);
            mTeampres[1].OnClose();
        }
        else if (Teamchats.Count == 2)
        {
            mTeampres[1].OnOpen();
            mTeampres[1].SetData(temp);
        }
        else
        {
            mTeampres[0].SetData(Teamchats[Teamchats.Count - 2]);
            mTeampres[1].SetData(Teamchats[Teamchats.Count - 1]);
        }
    }

    private void ChangeNet(object obj)
    {
        // Stores the fight server IP and port in GameConfig for the next connection, vibrates if
        // the player allows it, then opens the match-running view.
        GcRoomMatchSuccessChangeServer msg = obj as GcRoomMatchSuccessChangeServer;
        GameConfig.fightServerIp = msg.serverIp;
        GameConfig.fightPort = msg.serverPort;
        if (PlayerInfoManager.Instance.CanShake)
        {
            AndroidPlatform._intance.Vibrate();
        }
        UIManager.Instance.ShowUI<MatchingRunningViewProxy>(UI_SkinID.UI_MatchRun, UIAnchorType.Center, false, true);
    }

    /// <summary>
    /// Undoes OnOpen. It also clears the state shared with other classes: the friend states, the
    /// friend proxy data, the Teamchats list shared with GlobalMessageHandler, and TeamRoleIDs.
    /// isSendNes is reset so the next open refreshes the friend list.
    /// </summary>
    public override void OnClose()
    {
        isSendNes = true;
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_MatchingMember, UpdateMember);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ShotOffPlayer, ShotOffPlayer);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_RemovePlayer, RemovePlayer);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_InviteFriend, InviteFriend);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_StartMatching, StartMatching);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_CancelMatching, CancelMatching);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ChangeNet, ChangeNet);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_TeamMas, TeamMas);
        isShow = false;
        InstanceData.MyAllState.Clear();
        mMatchingFriendProxy.mData.Clear();
        mMatchingFriendProxy.OnClose();
        mMatchingViewData.UnRegistMessageHandler();
        TimeEventManger.Instance.RemoveTimeEvent(UpDatamatchingReadyTime);              // 倒计时
        Teamchats.Clear();
        GlobalMessageHandler.TeamRoleIDs = string.Empty;
        base.OnClose();
    }
    /// <summary>
    /// Runs OnClose first so listeners and the timer are removed, then destroys the slots and
    /// friend proxy and nulls the statics.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mMatchingViewData.UnRegistMessageHandler();
        for (int i = 0, count = mItems.Length; i < count; i++)
        {
            mItems[i].OnDestroy();
            mItems[i] = null;
        }
        mItems = null;
        mMatchingFriendProxy.OnDestroy();
        base.OnDestroy();
        Instance = null;
        InstanceData = null;
        mMatchingView = null;
        mMatchingViewData = null;
    }
}
