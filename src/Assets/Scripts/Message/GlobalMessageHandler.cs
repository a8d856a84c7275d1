/*
 * Receives server messages after registering with CommunicationCenter, stores their contents in
 * static fields that the rest of the UI reads, and triggers UI reactions through EventManager
 * events, UIManager popups and live panel singletons. RegistMessageHandler must run first so that
 * HandleMessage is called with each incoming message and its id; HandleMessage switches on that id
 * and casts the message to the matching protocol type. Several cases only save a message into an
 * instance field and open a popup, so the real work happens later in a load callback that reads
 * that field back. The chat, team, mission, shop, activity and recharge data kept here accumulate
 * across messages until a later message replaces or clears them.
 */
using UnityEngine;
using System;
using Protocol;
using FrameBase;
using System.Collections.Generic;
using LitJson;
using System.Text;

/// <summary>
/// One handler serves many message ids; its static members are process-wide state, while its
/// instance fields (the invite, team update, invite reply, reward level, text builder and popup
/// list) carry data from HandleMessage to the popup callbacks invoked later.
/// </summary>
public class GlobalMessageHandler : IMessageHandler ,IUIData{
    /// <summary>
    /// Room id of the world chat, set when a GcChatRoomCreate for a CHAT_WORLD room arrives.
    /// </summary>
    public static string WordChatID;

    /// <summary>
    /// World chat history, capped at 50 entries by dropping the oldest when a new message arrives.
    /// </summary>
    public static List<GcChatMessageReceive> mData = new List<GcChatMessageReceive>();
    /// <summary>
    /// Room ids that have received a private message; each id is added once.
    /// </summary>
    public static List<string> SLChatNotices = new List<string>();
    /// <summary>
    /// Private chat history keyed by room id; a room's list is created on its first message and
    /// grows with no cap.
    /// </summary>
    public static Dictionary<string, List<GcChatMessageReceive>> SiLiaoDic = 
        new Dictionary<string, List<GcChatMessageReceive>>();
    /// <summary>
    /// Team chat history, capped at 50 entries like the world chat list.
    /// </summary>
    public static List<GcChatMessageReceive> Teamchats = new List<GcChatMessageReceive>();

    /// <summary>
    /// Comma-separated role ids of the current team members, rebuilt on every GcRoomTeamUpdate.
    /// </summary>
    public static string TeamRoleIDs = string.Empty;

    /// <summary>
    /// Most recent team invite; InitTeamNotice and NoticeTeamCallBack read it after the notice
    /// popup opens.
    /// </summary>
    private GcRoomInviteNotice _TeamInvite;
    /// <summary>
    /// Senders of private messages, kept unique by roleId.
    /// </summary>
    public static List<PsRoleInfo> roomList = new List<PsRoleInfo>();

    /// <summary>
    /// Most recent team update; InitMathingTeamInfo reads it when the matching panel finishes
    /// opening.
    /// </summary>
    private GcRoomTeamUpdate _TeamData;

    public static string TeamResultTimeStr = string.Empty;

    /// <summary>
    /// Most recent refused invite reply, read by InitRoomInviteAgree to choose its message.
    /// </summary>
    private GcRoomInviteAgree _RoomInviteAgree;

    /// <summary>
    /// Sign-in day count from the latest GcCheckData; IsCheckData records whether today is already
    /// signed.
    /// </summary>
    public static int CheckData;
    public static bool IsCheckData;

    /// <summary>
    /// Missions of group type 1, replaced wholesale by GcMissionList and patched in place by
    /// GcMissionUpdate.
    /// </summary>
    public static List<PsMission> mPsMissionList = new List<PsMission>();
    /// <summary>
    /// Missions of group type 2 keyed by mission id.
    /// </summary>
    public static Dictionary<string,PsMission> DicGrowUp = new Dictionary<string,PsMission>();
    /// <summary>
    /// Missions of group types 3 and 4 keyed by mission id; a GcMissionList adds or overwrites
    /// entries here without clearing the dictionary first.
    /// </summary>
    public static Dictionary<string,PsMission> DicActivity = new Dictionary<string,PsMission>();
    public static int DayActivityData = 0;
    public static int RewardActivityData = 0;

    /// <summary>
    /// Monthly card table; GcRechargeTableInfo swaps in the list from the message.
    /// </summary>
    public static List<PsMonthlyCard> MonthlyCardInfo = new List<PsMonthlyCard>();
    /// <summary>
    /// Recharge state from the last GcRechargeInfo; the generic GcRecharge branch appends recharge
    /// ids to it, so it must already be set by then.
    /// </summary>
    public static GcRechargeInfo ChargeInfoInit=null;

    /// <summary>
    /// True when the latest GcQuestionnaire carried non-empty content.
    /// </summary>
    public static bool HaveQues = false;

    public static string FaceID = string.Empty;

    /// <summary>
    /// Lottery count and timing fields from GcRoleRecords, copied as received.
    /// </summary>
    public static string LotterNum = string.Empty;

    public static long OneLotteryDataTime;

    public static long TenLotteryDataTime;

    public static int ItenWinNum = 0;

    public static int OpenBoxTime = 0;

    /// <summary>
    /// Personal purchase counts per goods id, replaced as a whole by each GcPersonalShopList.
    /// </summary>
    public static Dictionary<string, int> ShopGoodsDic = new Dictionary<string, int>();

    /// <summary>
    /// Global purchase counts per goods id; each GcGloablShopList updates or adds entries and never
    /// removes any.
    /// </summary>
    public static Dictionary<string, int> AllShopGoodsDic = new Dictionary<string, int>();

    /// <summary>
    /// Level held between a GcLevelReward and LoadPopGoodsShowOver while the goods popup is still
    /// loading.
    /// </summary>
    int LvReward = 0;

    /// <summary>
    /// Known activities, unique by activityId; new ones are appended, existing ones are never
    /// replaced or removed.
    /// </summary>
    public static List<PsActivity> ActivityList = new List<PsActivity>();

    /// <summary>
    /// Last battle report; cleared when leaving for the battle-over scene or after a repeat-login
    /// reset.
    /// </summary>
    public static GcBattleReply BattleReply = null;

    /// <summary>
    /// Shared text buffer for notice popups; the popup callbacks read it later, so a second message
    /// that rewrites it before a popup initialises changes that popup's text.
    /// </summary>
    StringBuilder tempBuilder = new StringBuilder();

    /// <summary>
    /// Login reward counters copied from GcLoginReward.
    /// </summary>
    public static int GetTimes = 0;
    public static int LoginTimes = 0;

    /// <summary>
    /// Reused list of reward lines for the pay popup; each use clears it and refills it with the
    /// panel's shared GetPopGoods0 and GetPopGoods1 objects.
    /// </summary>
    List<GetPayGoods> PopDes = new List<GetPayGoods>(); 
    


    #region IMessageHandler implementation

    /// <summary>
    /// Routes every listed message id to this object's HandleMessage; an id missing here never
    /// reaches its case in the switch.
    /// </summary>
    public void RegistMessageHandler ()
    {
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcSyncTime, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRoomInviteNotice, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRoomTeamUpdate, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GotNotice, this); 
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRoomInviteAgree, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRoleRecords, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.ChatMessageReceivep, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcChatRoomCreate, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRoleCurrencyUpdate, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcCheckData, this);
       
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcMissionList, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcMissionUpdate,this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.NoviceBoot, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRechargeTableInfo, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRechargeInfo, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRecharge, this);
       

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcQuestionnaire, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.HeartBeat, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcFaceId, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcGloablShopList, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcPersonalShopList, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.EndBattle, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.SetSwitchResp, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcBattleReply, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcLevelReward, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRepeatLoginReset, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.UpdateEmail, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRoleShare, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcCode, this);


        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcActivityList, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcLoginReward, this);

        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcEmailNum, this);
    }

    /// <summary>
    /// Removes the registrations made in RegistMessageHandler, one id at a time.
    /// </summary>
    public void UnRegistMessageHandler ()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcSyncTime, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRoomInviteNotice, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRoomTeamUpdate, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GotNotice, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRoomInviteAgree,null);  
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRoleRecords, null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.ChatMessageReceivep, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcChatRoomCreate, null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRoleCurrencyUpdate, this);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcCheckData, null);
       
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcMissionList, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcMissionUpdate, null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcFaceId,null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.NoviceBoot,null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRechargeTableInfo, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRechargeInfo, null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRecharge, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcQuestionnaire, null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcGloablShopList, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcPersonalShopList, null);
      
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.HeartBeat, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcLevelReward, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.UpdateEmail, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRoleShare, null);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcCode,null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.EndBattle,this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.SetSwitchResp, null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcBattleReply, this);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRepeatLoginReset, null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcActivityList, null);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcLoginReward, this);

        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcEmailNum, null);
    }

    /// <summary>
    /// Dispatches on the message id and casts msg to that id's protocol type; the direct casts
    /// throw InvalidCastException on a mismatched type, while the `as` casts yield null.
    /// </summary>
    public void HandleMessage (object msg, int id)
    {
        switch(id)
        {
            // Stores the login reward counters with no UI refresh.
            case (int)MsgIdDefine.GcLoginReward:
                GcLoginReward gcLoginReward = (GcLoginReward)msg;
                GetTimes = gcLoginReward.getTimes;
                LoginTimes = gcLoginReward.loginTimes;
                break;
            //升级    打开升级奖励
            case (int)MsgIdDefine.GcLevelReward:
                // A positive level opens the goods popup for that reward level; zero or less skips
                // the popup and requests the reward straight away.
                GcLevelReward mGcLevelReward = (GcLevelReward)msg;
                if(mGcLevelReward.level >0)
                {
                    // LivChange stays true only while the reward level is below the player's
                    // current level; for example, with Level 10, a reward for level 8 leaves it
                    // true, while a reward for level 10 clears it.
                    PlayerInfoManager.Instance.LivChange = true;
                    if(mGcLevelReward.level >= PlayerInfoManager.Instance.Level)
                    {
                        PlayerInfoManager.Instance.LivChange = false;
                    }
                    // When the popup is not created yet, the level is parked in LvReward because
                    // the box can only be filled once the popup has loaded.
                    if(PopGoodsShowProxy.Instance == null)
                    {
                        LvReward = mGcLevelReward.level;
                        UIManager.Instance.ShowPopUI<PopGoodsShowProxy>(UI_SkinID.UI_PopGoodsShow,LoadPopGoodsShowOver);
                    }
                    else
                    {
                        PopGoodsShowProxy.Instance.SetBoxShow(mGcLevelReward.level,MenuViewProxy.Instance.SendLiveReward);
                    }
                }
                else
                {
                    PlayerInfoManager.Instance.LivChange = false;
                    MenuViewProxy.Instance.SendLiveReward();
                }
                break;
            //判断邮箱红点
            case (int)MsgIdDefine.UpdateEmail:
                // Each mail notice raises the unread count by one; the menu re-checks its mail
                // marker only while it exists.
                PlayerInfoManager.Instance.NewMailNum++;
                if(MenuViewProxy.Instance != null)
                {
                    MenuViewProxy.Instance.JudgeEmailNum();
                }
                break;
            //分享数据刷新
            case (int)MsgIdDefine.GcRoleShare:
                // The share counters arrive as a wider type and are narrowed to int with a cast.
                GcRoleShare gcRoleShare = (GcRoleShare)msg;
                PlayerInfoManager.Instance.Lovetoday = (int)gcRoleShare.today;
                PlayerInfoManager.Instance.Lovetotal = (int)gcRoleShare.totle;
                if(SharePanelProxy.Instance != null)
                    {
                        SharePanelProxy.Instance.SetValue();
                    }
                break;
            //获取分享码（领取奖励）
            case (int)MsgIdDefine.GcCode:
                GcCode gcCode = (GcCode)msg;
                UnityEngine.Debug.Log("GcCode接收到"+ gcCode.result + "  "+ gcCode.goods.Count);
                // Result 1 means the code was redeemed: the share panel is closed and the goods
                // are shown in the pay popup as a type 3 entry; 0 and -1 show tips, and other
                // values are only logged.
                switch(gcCode.result)
                {
                    case 1:
                     if(SharePanelProxy.Instance.mView.IsOpen())
                        {
                            UIManager.Instance.CloseUI(UI_SkinID.UI_SharePanel);
                        }
                        // PopDes is emptied before reuse so earlier reward lines do not appear
                        // again.
                        if(PopDes != null)
                        {
                            PopDes.Clear();
                        }
                        PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
                        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = gcCode.goods;
                        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                        PayPopPanelProxy.Instance.SetSure(PopDes);
                        break;
                    case 0:
                        TipsProxy.Instance.SetData("没有连上兑换服务器");
                        break;
                    case -1:
                        TipsProxy.Instance.SetData("验证码已失效或已使用");
                        break;
                    default:
                        UnityEngine.Debug.LogError("错误码"+gcCode.result);
                        break;
                }
                break;
            
            //邮箱数量
            case (int)MsgIdDefine.GcEmailNum:
                GcEmailNum gcEmailNum = (GcEmailNum)msg;
                // Unlike UpdateEmail, this overwrites the unread count with the server value and
                // passes the whole message along with the event.
                PlayerInfoManager.Instance.NewMailNum = gcEmailNum.num;
                EventManager.Instance.DispachEvent(GameEventDefine.Action_GetNewMailNum,gcEmailNum);
                break;
            //活动列表
            case (int)MsgIdDefine.GcActivityList:
                GcActivityList gcActivityList = (GcActivityList)msg;
                // On the first list the activities are copied as they come; later lists only
                // append ids not already known.
                if(ActivityList.Count < 1)
                {
                    int count = gcActivityList.activity.Count;
                    for(int i = 0; i < count ; i++)
                    {
                        ActivityList.Add(gcActivityList.activity[i]);
                    }
                }
                else
                {
                    int count = gcActivityList.activity.Count;
                    // count2 is taken before the loop, so activities appended during this pass are
                    // not compared against later entries of the same message.
                    int count2 = ActivityList.Count;
                    for(int i = 0; i < count; i++)
                    {
                        // Despite its name, this flag turns true when the id is already present,
                        // and that skips the append.
                        bool CanAdd = false;
                        for(int j = 0; j < count2; j++)
                        {
                            if(ActivityList[j].activityId == gcActivityList.activity[i].activityId)
                            {
                                CanAdd = true;
                                break;
                            }
                        }
                        if(!CanAdd)
                        {
                            ActivityList.Add(gcActivityList.activity[i]);
                            // The menu's activity display and red marker refresh only when the
                            // activity panel exists but is closed and the menu exists.
                            if(ActivityPanelProxy.Instance!= null &&!ActivityPanelProxy.Instance.mActivityPanelView.IsOpen() && MenuViewProxy.Instance != null)
                            {
                                MenuViewProxy.Instance.SetActivity();
                                MenuViewProxy.Instance.JudgeActivityRed();
                            }
                        }
                    }
                }
                 break;

            //全局的列表
            case (int)MsgIdDefine.GcGloablShopList:
                GcGloablShopList gcGlobalShopList = (GcGloablShopList)msg;
                // The loop bound i is read once from the list count, while j walks the entries;
                // each tableId is updated or added with its global count.
                for(int i = gcGlobalShopList.psGloablShopInfo.Count,j = 0; j < i; j++)
                {
                    if(AllShopGoodsDic.ContainsKey(gcGlobalShopList.psGloablShopInfo[j].tableId))
                    {
                        AllShopGoodsDic[gcGlobalShopList.psGloablShopInfo[j].tableId] = gcGlobalShopList.psGloablShopInfo[j].gloablNum;
                    }
                    else
                    {
                        AllShopGoodsDic.Add(gcGlobalShopList.psGloablShopInfo[j].tableId,gcGlobalShopList.psGloablShopInfo[j].gloablNum);
                    }
                }
                EventManager.Instance.DispachEvent(GameEventDefine.Action_ReceiveGlobData,null);
                break;
            //个人列表
            case (int)MsgIdDefine.GcPersonalShopList:
                GcPersonalShopList gcPersonalShopList = (GcPersonalShopList)msg;
                //注意不是全局的个人
                ShopGoodsDic = JsonMapper.ToObject<Dictionary<string,int>>(gcPersonalShopList.buyoldlist);
                EventManager.Instance.DispachEvent(GameEventDefine.Action_ShopDic,null);
                break;
             //单抽商城剩余次数
            case (int)MsgIdDefine.GcRoleRecords:
                GcRoleRecords gcRoleRecords = (GcRoleRecords)msg;
                // Copies the lottery, rename and box timing counters into the static fields and
                // PlayerInfoManager.
                LotterNum = gcRoleRecords.lotteryNum;
                PlayerInfoManager.Instance.Changename = gcRoleRecords.changeNameNum;
                OneLotteryDataTime = gcRoleRecords.oneLotteryDataTime;
                TenLotteryDataTime = gcRoleRecords.tenLotteryDataTime;
                ItenWinNum = gcRoleRecords.itemWinNum;
                OpenBoxTime = gcRoleRecords.boxCancelTime;
                break;
            case (int)MsgIdDefine.GcFaceId:
                GcFaceId gcFaceId = (GcFaceId)msg;
                FaceID = gcFaceId.facelist;
                break;
            case (int)MsgIdDefine.GcSyncTime:
                GcSyncTime response = (GcSyncTime)msg;
                // Clearing the elapsed counter together with storing the server time makes later
                // time reads start from this sync point.
                GameManager.mStartToNewTime = 0f;
                GameManager.mNowTime = response.now;
                
                break;
            //    战报
            case (int)MsgIdDefine.GcBattleReply:
                // The report is stored first so the menu can read it in BattlePeply; when the menu
                // UI is not loaded the report just waits in BattleReply.
                BattleReply = (GcBattleReply)msg;
                UIInfo menuUI = UIManager.Instance.GetUI(UI_SkinID.UI_Menu);
                if(menuUI != null)
                {
                    MenuViewProxy menuViewProxy = menuUI.m_ViewBaseProxy as MenuViewProxy;
                    menuViewProxy.BattlePeply();
                }
                break;
            //功能开关
            case (int)MsgIdDefine.SetSwitchResp:
                GcRoleSettingInfo gcrolesettinginfo = (GcRoleSettingInfo)msg;
                // Each switch entry sets the FRIEND, CHAT or TEAM flag by its type; other types
                // are ignored.
                for(int j = 0; j < gcrolesettinginfo.switches.Count; j++)
                {
                    if(gcrolesettinginfo.switches[j].type == PsSwitchType.FRIEND)
                    {
                        PlayerInfoManager.Instance.SetGameFriends = gcrolesettinginfo.switches[j].status;
                    }
                    else if(gcrolesettinginfo.switches[j].type == PsSwitchType.CHAT)
                    {
                        PlayerInfoManager.Instance.SetChat = gcrolesettinginfo.switches[j].status;
                    }
                    else if(gcrolesettinginfo.switches[j].type == PsSwitchType.TEAM)
                    {
                        PlayerInfoManager.Instance.SetTeam = gcrolesettinginfo.switches[j].status;
                    }
                }
                break;
            case (int)MsgIdDefine.GcRoomInviteNotice:


                // Invites are dropped outside MainScene and while the matching panel is shown with
                // a team of more than one member.
                if(!GameSceneManager.Instance.GetCurScene().SceneName.Equals("MainScene"))
                    return;
                if(MatchingProxy.Instance != null && MatchingProxy.Instance.isShow && MatchingProxy.Instance.mTeamInfo.members.Count > 1)
                    return;

                // The buffer is emptied, then filled with the inviter name between a color tag and
                // its closing tag, followed by the invite text; InitTeamNotice reads it once the
                // notice loads.
                tempBuilder.Remove(0,tempBuilder.Length);
                _TeamInvite = msg as GcRoomInviteNotice;


                tempBuilder.Append("[1665D1FF]");
                tempBuilder.Append(_TeamInvite.inviterInfo.name);
                tempBuilder.Append("[-]");
                tempBuilder.Append(TextData.Invite_To_Join);

                UIManager.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice,InitTeamNotice);
                break;
            case (int)MsgIdDefine.GcRepeatLoginReset:
                // The same shared buffer carries the repeat-login text to InitRepeate.
                tempBuilder.Remove(0,tempBuilder.Length);
                tempBuilder.Append(TextData.Account_Offsite_Login);
                UIManager.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice,InitRepeate);
                break;
            case (int)MsgIdDefine.GcRoomInviteAgree:
                GcRoomInviteAgree gcroomInviteAgree = (GcRoomInviteAgree)msg;
                // Status 1 closes the open invite notice; any other status stores the reply and
                // opens a refusal notice that InitRoomInviteAgree fills in.
                if(gcroomInviteAgree.status == 1)
                {
                    UIManager.Instance.CloseUI(UI_SkinID.UI_Notice);
                }
                else
                {
                    _RoomInviteAgree = gcroomInviteAgree;
                    UIManager.Instance.ShowPopUI<NoInviteNoticeProxy>(UI_SkinID.UI_NoInviteNotice,InitRoomInviteAgree);
                }
                break;
            case (int)MsgIdDefine.GcRoomTeamUpdate:
                UnityEngine.Debug.Log("11");
                _TeamData = msg as GcRoomTeamUpdate;
                // TeamRoleIDs is rebuilt before the scene check, so it stays current even outside
                // MainScene; members "a", "b", "c" give "a,b,c".
                int memberCount = _TeamData.teamInfo.members.Count;
                TeamRoleIDs = string.Empty;
                for(int i = 0; i < memberCount; i++)
                {
                    if(TeamRoleIDs == string.Empty)
                    TeamRoleIDs = _TeamData.teamInfo.members[i].roleId;
                    else
                        TeamRoleIDs += "," +  _TeamData.teamInfo.members[i].roleId;
                }
                // UI routing only happens in MainScene: the chicken mode panel gets a
                // cancel-matching event, an open matching panel gets the member event, and
                // otherwise the matching panel is opened and seeded in InitMathingTeamInfo.
                if( ! GameSceneManager.Instance.GetCurScene().SceneName.Equals("MainScene"))
                    return;
                if(UIManager.Instance.GetCurUISkinID() == UI_SkinID.UI_EatChicken)
                {
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_CancelMatchingEat);
                }
                else if(UIManager.Instance.GetCurUISkinID() != UI_SkinID.UI_Matching)
                {      
                    if(UIManager.Instance.CheckUIOpenBySkinID(UI_SkinID.UI_Matching))
                    {
                        EventManager.Instance.DispachEvent(GameEventDefine.Action_MatchingMember,_TeamData.teamInfo);
                    }
                    else
                    {
                        // Any other current UI is closed first; from the menu, its animation is
                        // reversed instead before the matching panel opens.
                        if(UIManager.Instance.GetCurUISkinID() != UI_SkinID.UI_Menu)
                        {
                            UIManager.Instance.CloseCurUI();
                            UIManager.Instance.ShowUI<MatchingProxy>(UI_SkinID.UI_Matching, UIAnchorType.Center, false, true,InitMathingTeamInfo);
                        }
                        else if(UIManager.Instance.GetCurUISkinID() == UI_SkinID.UI_Menu)
                        {
                             MenuViewProxy.Instance.AniPlayReverse();
                             UIManager.Instance.ShowUI<MatchingProxy>(UI_SkinID.UI_Matching, UIAnchorType.Center, false, true,InitMathingTeamInfo);
                        }
                    }
                    
                }
                else if(UIManager.Instance.GetCurUISkinID() == UI_SkinID.UI_Matching)
                {
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_MatchingMember,_TeamData.teamInfo);
                }
                break;

            case (int)MsgIdDefine.GotNotice:
                GcNoticeInfo noticeInfo = msg as GcNoticeInfo;
                // Buff notices map to Action_NoticeThree, fight notices to Action_NoticeTwo, and
                // activity, common and system notices to Action_NoticeOne; other types raise no
                // event.
                if(noticeInfo.type == Protocol.PsNoticeType.NOTICE_BUFF)
                {
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_NoticeThree,noticeInfo);
                }
                else if(noticeInfo.type == Protocol.PsNoticeType.NOTICE_FIGHT)
                {
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_NoticeTwo,noticeInfo);
                }
                else if(noticeInfo.type == Protocol.PsNoticeType.NOTICE_ACTIVITY || noticeInfo.type == Protocol.PsNoticeType.NOTICE_COMMON || noticeInfo.type == Protocol.PsNoticeType.NOTICE_SYSTEM)
                {
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_NoticeOne,noticeInfo);
                }
                break;
            case (int)MsgIdDefine.ChatMessageReceivep:
                GcChatMessageReceive receive1 = msg as GcChatMessageReceive;
                //接收到的聊天信息
                //*世界消息*
                if(receive1.type == Protocol.PsChatRoomType.CHAT_WORLD)
                {
                    // With 50 entries already stored, index 0 is removed before the append, so the
                    // count stays 50.
                    if(mData.Count < 50)
                    {
                        mData.Add(receive1);
                    }
                    else
                    {
                        mData.RemoveAt(0);
                        mData.Add(receive1);
                    }
                    //刷新聊天信息
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_WordChat,receive1);


                }
                //*私聊直接显示在聊天界面
                else if(receive1.type == Protocol.PsChatRoomType.CHAT_PERSONAL)
                {
                    // A private message records its room as having unread notices, appends to that
                    // room's history and adds the sender to roomList unless that roleId is already
                    // there.
                    if(!SLChatNotices.Contains(receive1.roomId))
                    {
                        SLChatNotices.Add(receive1.roomId);
                    }

                    if(!SiLiaoDic.ContainsKey(receive1.roomId))
                    {
                        List<GcChatMessageReceive> gc = new List<GcChatMessageReceive>();
                        gc.Add(receive1);
                        SiLiaoDic.Add(receive1.roomId,gc);
                    }
                    else
                    {
                        SiLiaoDic[receive1.roomId].Add(receive1);
                    }
                    int count2 = roomList.Count;
                    // Despite its name, the flag turns true when the sender is already listed, and
                    // that blocks the append.
                    bool CanAdd = false;
                    for(int i = 0; i < count2; i++)
                    {
                        if(roomList[i].roleId == receive1.senderInfo.roleId)
                        {
                            CanAdd = true;
                            break;
                        }
                    }
                    if(!CanAdd)
                    {
                        roomList.Add(receive1.senderInfo);
                    }
                    // Both the private-notice event and the general chat event fire, so the chat
                    // view refreshes as it does for world messages.
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmitSlNotice);

                    EventManager.Instance.DispachEvent(GameEventDefine.Action_WordChat,receive1);
                }
                //*组队消息*
                else if(receive1.type == Protocol.PsChatRoomType.CHAT_TEAM)
                {
                    if(Teamchats.Count < 50)
                    {
                        Teamchats.Add(receive1);
                    }
                    else
                    {
                        Teamchats.RemoveAt(0);
                        Teamchats.Add(receive1);
                    }

                    EventManager.Instance.DispachEvent(GameEventDefine.Action_TeamMas,receive1);
                }
                else if(receive1.type == Protocol.PsChatRoomType.CHAT_TEAM_BATTLE)
                {
                    // The first character of a team battle message selects the sound: "5" and "6"
                    // map to named clips and other values are used as the clip name; from the
                    // third character on the text is the notice, so content needs at least two
                    // characters.
                    string str = receive1.content.Substring(0,1);
                    if(str.Equals("5"))
                    {
                        AudioManager.Instance.PlayAudio("JiHe");
                        // For content "5xHello", str becomes "Hello"; for content of exactly two
                        // characters, str is empty, so the notice event is skipped while
                        // Action_JiHe still fires with an empty string.
                        str = receive1.content.Substring(2);
                        if(str.Length > 0)
                        {
                            EventManager.Instance.DispachEvent(GameEventDefine.Action_NoticeThree2,str);
                        }
                        EventManager.Instance.DispachEvent(GameEventDefine.Action_JiHe,str);
                    }
                    else if(str.Equals("6"))
                    {
                        AudioManager.Instance.PlayAudio("HelpSelfCrystal");
                        str = receive1.content.Substring(2);
                        if(str.Length > 0)
                        {
                            EventManager.Instance.DispachEvent(GameEventDefine.Action_NoticeThree2,str);
                        }
                        EventManager.Instance.DispachEvent(GameEventDefine.Action_HelpSelfCrystal,str);
                    }
                    else
                    {
                        AudioManager.Instance.PlayAudio(str);
                        str = receive1.content.Substring(2);
                        if(str.Length > 0)
                        {
                            EventManager.Instance.DispachEvent(GameEventDefine.Action_NoticeThree2,str);
                        }
                    }
                }
                break;

            case (int)MsgIdDefine.GcChatRoomCreate:
                GcChatRoomCreate gcChatRoomCreate = msg as GcChatRoomCreate;
                // Only world rooms are recorded; other room types are ignored.
                if(gcChatRoomCreate.room.type == Protocol.PsChatRoomType.CHAT_WORLD)
                {
                    WordChatID = gcChatRoomCreate.room.id;
                }
                break;
            //战报结束
            case (int)MsgIdDefine.EndBattle:
                // The notice is shown only while the fight is not flagged over;
                // InitBattleOverNotice checks the flag again because the popup opens later.
                if(! SceneData.Instance.GetFightOver())
                {
                    CamerManager.Instance.SceneEffectManager.SetEnd();
                    UIManager.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice,InitBattleOverNotice);
                }
                break;
            //更新货币
            case (int)MsgIdDefine.GcRoleCurrencyUpdate:
                GcRoleCurrencyUpdate gcRoleCurrencyUpdate = (GcRoleCurrencyUpdate)msg;
                // Every currency value is replaced from the message, and the event carries the
                // whole message to listeners.
                PlayerInfoManager.Instance.Money = gcRoleCurrencyUpdate.gold;
                PlayerInfoManager.Instance.Diamond = gcRoleCurrencyUpdate.diamond;
                PlayerInfoManager.Instance.Crystal = gcRoleCurrencyUpdate.crystal;
                //符石
                PlayerInfoManager.Instance.Essence = gcRoleCurrencyUpdate.rune;
                PlayerInfoManager.Instance.Love = gcRoleCurrencyUpdate.love;
                EventManager.Instance.DispachEvent(GameEventDefine.Action_UpdateMoneyDiamond,msg);
                break;
            //签到
            case (int)MsgIdDefine.GcCheckData:
                // The sign-in panel refreshes its day marker only while its singleton exists.
                GcCheckData gcCheckData = msg as GcCheckData;
                CheckData = gcCheckData.dayNum;
                IsCheckData = gcCheckData.hasChecked;
                //判断签到按钮
                if(SignInProxy.Intance != null)
                {
                    SignInProxy.Intance.SetDayRed();
                }
                break;

            //任务
            case (int)MsgIdDefine.GcMissionList:
                GcMissionList gcMissionList = msg as GcMissionList;
                // A message of another type comes through as null here and leaves all mission data
                // untouched.
                if(gcMissionList == null)
                    return;
                DayActivityData = gcMissionList.dailyActivity;
                RewardActivityData = gcMissionList.rewardActivity;
                // The type 1 list and the type 2 dictionary are cleared before refilling, so they
                // end up holding exactly what this message lists.
                if(mPsMissionList != null)
                {
                    mPsMissionList.Clear();
                }
                if(DicGrowUp != null)
                {
                    DicGrowUp.Clear();
                }
                for(int i = gcMissionList.missions.Count,j = 0; j <i; j++)
                {
                    // The group type comes from MissionManager by mission id: 1 goes to the list,
                    // 2 to DicGrowUp, 3 and 4 to DicActivity, and any other value is logged as an
                    // error.
                    if(MissionManager.Instance.GetGroupTypeByID(gcMissionList.missions[j].missionId) == 1)
                    {
                        mPsMissionList.Add(gcMissionList.missions[j]);
                    }
                    else if(MissionManager.Instance.GetGroupTypeByID(gcMissionList.missions[j].missionId) == 2)
                    {
                        if(DicGrowUp.ContainsKey(gcMissionList.missions[j].missionId))
                        {
                            DicGrowUp[gcMissionList.missions[j].missionId] = gcMissionList.missions[j];
                        }
                        else
                        {
                            DicGrowUp.Add(gcMissionList.missions[j].missionId,gcMissionList.missions[j]);
                        }
                    }
                    
                    else if(MissionManager.Instance.GetGroupTypeByID(gcMissionList.missions[j].missionId) == 3 ||
                        MissionManager.Instance.GetGroupTypeByID(gcMissionList.missions[j].missionId) == 4)
                    {

                        if(DicActivity.ContainsKey(gcMissionList.missions[j].missionId))
                        {
                            DicActivity[gcMissionList.missions[j].missionId] = gcMissionList.missions[j];
                        }
                        else
                        {
                            DicActivity.Add(gcMissionList.missions[j].missionId,gcMissionList.missions[j]);
                        }
                        // The activity background event fires per type 3 or 4 mission while the
                        // activity panel is open, so it can fire several times in one message.
                        if(ActivityPanelProxy.Instance != null)
                        {
                            if(ActivityPanelProxy.Instance.mView.IsOpen())
                            {
                                EventManager.Instance.DispachEvent(GameEventDefine.Action_UpDataActivityBG);
                            }
                        }
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("没有这个类型" + MissionManager.Instance.GetGroupTypeByID(gcMissionList.missions[j].missionId) + "/" +gcMissionList.missions[j].missionId);
                    }
                }
                
                break;
            case (int)MsgIdDefine.GcMissionUpdate:
                GcMissionUpdate gcMissionUpdate = msg as GcMissionUpdate;

                // The flags collect which groups changed so that each refresh event fires once
                // after the loop instead of per mission.
                bool ChangeDaily = false;
                bool ChangeMonthlyS = false;
                bool ChangeActivity = false;
                for(int j = 0; j < gcMissionUpdate.upMissions.Count;j++)
                {
                    if(MissionManager.Instance.GetGroupTypeByID(gcMissionUpdate.upMissions[j].missionId) == 1)
                    {
                        ChangeDaily = true;
                        // A type 1 update replaces an existing entry in place; a mission not
                        // already in the list is not added.
                        for(int i = 0; i < mPsMissionList.Count; i++)
                        {
                            if(mPsMissionList[i].missionId == gcMissionUpdate.upMissions[j].missionId)
                            {
                                mPsMissionList[i] = gcMissionUpdate.upMissions[j];
                                break;
                            }
                        }
                    }
                    else if(MissionManager.Instance.GetGroupTypeByID(gcMissionUpdate.upMissions[j].missionId) == 2)
                    {
                        ChangeMonthlyS = true;
                        if(DicGrowUp.ContainsKey(gcMissionUpdate.upMissions[j].missionId))
                        {
                            DicGrowUp[gcMissionUpdate.upMissions[j].missionId] = gcMissionUpdate.upMissions[j];
                        }
                        else
                        {
                            DicGrowUp.Add(gcMissionUpdate.upMissions[j].missionId,gcMissionUpdate.upMissions[j]);
                        }
                    }

                    else if(MissionManager.Instance.GetGroupTypeByID(gcMissionUpdate.upMissions[j].missionId) == 3 ||
                        MissionManager.Instance.GetGroupTypeByID(gcMissionUpdate.upMissions[j].missionId) == 4)
                    {
                        ChangeActivity = true;
                        // While the activity panel exists but is closed, the menu's activity
                        // display and red marker are refreshed at once.
                        if(ActivityPanelProxy.Instance != null)
                        {
                            if(!ActivityPanelProxy.Instance.mActivityPanelView.IsOpen())
                            {
                                if(MenuViewProxy.Instance != null)
                                {
                                    MenuViewProxy.Instance.SetActivity();
                                    MenuViewProxy.Instance.JudgeActivityRed();
                                }
                            }
                        }
                        // Type 2, 3 and 4 updates are upserts: an existing id is overwritten and a
                        // new id is added.
                        if(DicActivity.ContainsKey(gcMissionUpdate.upMissions[j].missionId))
                        {
                            DicActivity[gcMissionUpdate.upMissions[j].missionId] = gcMissionUpdate.upMissions[j];
                        }
                        else
                        {
                            DicActivity.Add(gcMissionUpdate.upMissions[j].missionId,gcMissionUpdate.upMissions[j]);
                        }
                    }
                }
                // With two type 1 updates and one type 3 update, Action_UpdateMissSatae and
                // Action_UpDataActivityBG each fire once and Action_UpDataGrowUp does not fire.
                if(ChangeDaily)
                {
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_UpdateMissSatae);
                }
                if(ChangeMonthlyS)
                {
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_UpDataGrowUp);
                }
                if(ChangeActivity)
                {
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_UpDataActivityBG);
                }
                break;
            //角色信息
            case (int)MsgIdDefine.RoleInfo:
                GcRoleInfo gcRoleInfo = (GcRoleInfo)msg;
                //进新手界面
                if(gcRoleInfo.roleInfo.level == 1 && gcRoleInfo.roleInfo.exp == 0 && PlayerInfoManager.Instance.IsNew)
                {
                    UIManager.Instance.ShowUI<ChangeNameProxy>(UI_SkinID.UI_ChangeName,UIAnchorType.Center,false,false);
                }
                else if(! GuideDefine.CheckGuideIsDone(GuideType.TimeLimitGuide))
                {
                    // A time sync request is sent before the guide opens; when GameConfig.isUpdate
                    // is set, asset bundles are cleared and reloaded once and the flag is reset.
                    NetMessageSendManager.Instance.SendNullMessage<CgSyncTime>((int)MsgIdDefine.SyncTime);
                    //开始新手
                    if(GameConfig.isUpdate == true)
                    {
                        ResourceManager.Instance.ForceClearAllAssetBundle();
                        ResourceManager.Instance.InitManifest();
                        ResourceManager.Instance.LoadGameNeedResources();
                        ResourceManager.Instance.InitShader();
                        GameConfig.isUpdate = false;
                    }
                    GuideDefine.OpenGuide(GuideType.TimeLimitGuide);
                    if(PlayerInfoManager.Instance.IsNew)
                    {
                        PlayerInfoManager.Instance.IsNew = false;
                    }
                }
                else
                {
                    if(PlayerInfoManager.Instance.IsNew)
                    {
                        PlayerInfoManager.Instance.IsNew = false;
                    }
                    GameSceneManager.Instance.EnterScene<MainScene>("MainScene");
                }
                // After one RoleInfo message is handled, this handler asks CommunicationCenter to
                // drop its RoleInfo registration.
                CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.RoleInfo,this);
                break;
            //开始新手
            case (int)MsgIdDefine.NoviceBoot:
                // Guide progress is stored first because the guide checks below read it.
                GuideDefine.SetGuideData(((GcNoviceBoot)msg).content);
                if(PlayerInfoManager.Instance.IsNew)
                {
                    // A new player gets the opening animation prefab, parented to the center
                    // anchor with zero position and unit scale, and driven by its own proxy.
                    GameObject animObj = UnityEngine.Object.Instantiate(ResourceManager.Instance.LoadRes("Prefabs/UI/OpenAnim")) as GameObject;
                    animObj.transform.parent = UIManager.Instance.GetUIAnchor(UIAnchorType.Center).transform;
                    animObj.transform.localPosition = CommonUtil.V3Zero;
                    animObj.transform.localScale = CommonUtil.V3One;
                    OpenAnimPanelProxy animView = new OpenAnimPanelProxy();
                    animView.OnInit(animObj);
                }
                else if(! GuideDefine.CheckGuideIsDone(GuideType.TimeLimitGuide))
                {
                    
                    NetMessageSendManager.Instance.SendNullMessage<CgSyncTime>((int)MsgIdDefine.SyncTime);
                    
                    GuideDefine.OpenGuide(GuideType.TimeLimitGuide);
                }
                else
                {
                    GameSceneManager.Instance.EnterScene<MainScene>("MainScene");
                }
                break;
            //支付配置表
            case (int)MsgIdDefine.GcRechargeTableInfo:
                // The old list is cleared and then replaced by the list from the message.
                GcRechargeTableInfo gcRechargeTableInfo = (GcRechargeTableInfo)msg;
                if(MonthlyCardInfo != null)
                {
                    MonthlyCardInfo.Clear();
                }
                MonthlyCardInfo = gcRechargeTableInfo.monthlyCards;
                break;
            //支付信息
            case (int)MsgIdDefine.GcRechargeInfo:
                GcRechargeInfo gcRechargeInfo = (GcRechargeInfo)msg;
                ChargeInfoInit = gcRechargeInfo;
                //设置Vip等级
                if(gcRechargeInfo.longBeginTime > 0)
                {
                    PlayerInfoManager.Instance.VipLv = 2;
                }
                else if(gcRechargeInfo.monthEndTime >0)
                {
                    PlayerInfoManager.Instance.VipLv = 1;
                }
                else
                {
                    PlayerInfoManager.Instance.VipLv = 0;
                }
                break;
            case (int)MsgIdDefine.GcRecharge:
                GcRecharge gcrecharge = (GcRecharge)msg;
                if(gcrecharge != null)
                {
                    if(MenuViewProxy.Instance != null)
                    {
                        // Every recharge reply refreshes the menu's card marker before its error
                        // code is checked.
                        MenuViewProxy.Instance.SetCareRed();
                    }
                    UnityEngine.Debug.Log(gcrecharge.errorCode);
                    // Codes 11 and 12 re-enable the card panel buttons (with true for 11 and false
                    // for 12) and show the text MonthlyCardManager maps to that code as a type 2
                    // entry.
                    if(gcrecharge.errorCode == 11)
                    {
                        if(AllCardProxy.Instance != null)
                        {
                            AllCardProxy.Instance.CanBtn = true;
                            AllCardProxy.Instance.SetInitBtn(true);
                        }
                        if(PopDes != null)
                        {
                            PopDes.Clear();
                        }
                        PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                        PayPopPanelProxy.Instance.GetPopGoods0.des = MonthlyCardManager.Instance.GetImmediastring("11");
                        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                        PayPopPanelProxy.Instance.SetSure(PopDes);
                    }
                    else if(gcrecharge.errorCode == 12)
                    {
                        if(AllCardProxy.Instance != null)
                        {
                            AllCardProxy.Instance.CanBtn = true;
                            AllCardProxy.Instance.SetInitBtn(false);
                        }

                        if(PopDes != null)
                        {
                            PopDes.Clear();
                        }
                        PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                        PayPopPanelProxy.Instance.GetPopGoods0.des = MonthlyCardManager.Instance.GetImmediastring("12");
                        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                        PayPopPanelProxy.Instance.SetSure(PopDes);
                    }

                    else
                    {
                       
                        UnityEngine.Debug.Log(gcrecharge.errorCode+"充值信息");
                        // Any other code is treated as a recharge id: the popup lists its diamonds
                        // and, when positive, one extra amount.
                        bool IsHaveCharge = false;

                        if(PopDes != null)
                        {
                            PopDes.Clear();
                        }
                        //首充
                        if(PayPanelProxy.Instance != null)
                        {
                            if(PayPanelProxy.Instance.NowChargeInfo.Contains(gcrecharge.errorCode))
                            {
                                IsHaveCharge = false;
                            }
                            else
                            {
                                IsHaveCharge = true;
                            }
                        }
                        // With IsHaveCharge false the extra line uses GetExtra and the more-get
                        // tip; with it true the extra line uses GetFirstExtra and the
                        // first-recharge tip.
                        if(!IsHaveCharge)
                        {
                            PayPopPanelProxy.Instance.GetPopGoods0.Type = 1;
                            PayPopPanelProxy.Instance.GetPopGoods0.des = TextData.ChongZhiTips;
                            PayPopPanelProxy.Instance.GetPopGoods0.Num = ChargeManager.Instance.GetDiamond(gcrecharge.errorCode.ToString())+string.Empty;
                            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                            if(ChargeManager.Instance.GetExtra(gcrecharge.errorCode.ToString()) > 0)
                            {
                                PayPopPanelProxy.Instance.GetPopGoods1.Type = 1;
                                PayPopPanelProxy.Instance.GetPopGoods1.des = TextData.ChongZhiMoreGetTips;
                                PayPopPanelProxy.Instance.GetPopGoods1.Num = ChargeManager.Instance.GetExtra(gcrecharge.errorCode.ToString())+string.Empty;
                                PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods1);
                            }
                            PayPopPanelProxy.Instance.SetSure(PopDes);
                        }
                        else
                        {
                        PayPopPanelProxy.Instance.GetPopGoods0.Type = 1;
                        PayPopPanelProxy.Instance.GetPopGoods0.des = TextData.ChongZhiTips;
                        PayPopPanelProxy.Instance.GetPopGoods0.Num = ChargeManager.Instance.GetDiamond(gcrecharge.errorCode.ToString())+string.Empty;
                        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                        if(ChargeManager.Instance.GetFirstExtra(gcrecharge.errorCode.ToString()) > 0)
                        {
                            PayPopPanelProxy.Instance.GetPopGoods1.Type = 1;
                            PayPopPanelProxy.Instance.GetPopGoods1.des = TextData.ChongZhiFirstTips;
                            PayPopPanelProxy.Instance.GetPopGoods1.Num = ChargeManager.Instance.GetFirstExtra(gcrecharge.errorCode.ToString())+string.Empty;
                            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods1);
                        }
                        PayPopPanelProxy.Instance.SetSure(PopDes);
                        }

                        // The id is recorded in ChargeInfoInit once, and the pay panel, if
                        // present, rebuilds its items from that record.
                        if(!ChargeInfoInit.rechargeId.Contains(gcrecharge.errorCode))
                        {
                            ChargeInfoInit.rechargeId.Add(gcrecharge.errorCode);
                        }
                        if(PayPanelProxy.Instance != null)
                        {
                            PayPanelProxy.Instance.SetSVItem();
                        }
                    }
                }
                break;
            //问卷调查
            case (int)MsgIdDefine.GcQuestionnaire:
                GcQuestionnaire gcQuestionnaire = (GcQuestionnaire)msg;
                // A null message or empty content clears HaveQues; any other content sets it.
                if(gcQuestionnaire == null || gcQuestionnaire.content == string.Empty)
                {
                    HaveQues = false;
                }
                else if(gcQuestionnaire.content != string.Empty)
                {
                    HaveQues = true;
                }
                break;
            //心跳
            case (int)MsgIdDefine.HeartBeat:
                // Each heartbeat reply is reported back to CommunicationCenter.
                CommunicationCenter.Instance.UpdateHeartMsg();
                break;
        }
    }

    /// <summary>
    /// Load callback of the goods popup opened for a level reward; it passes the parked LvReward
    /// and the menu's reward request as the confirm action.
    /// </summary>
    void LoadPopGoodsShowOver(UIInfo info)
    {
        PopGoodsShowProxy.Instance.SetBoxShow(LvReward,MenuViewProxy.Instance.SendLiveReward);
    }

    /// <summary>
    /// Seeds the newly opened matching panel with the members from the stored team update.
    /// </summary>
    void InitMathingTeamInfo(UIInfo info)
    {
        EventManager.Instance.DispachEvent(GameEventDefine.Action_MatchingMember,_TeamData.teamInfo);
    }

    /// <summary>
    /// Fills the invite notice with the text built in tempBuilder and the stored invite's teamId,
    /// which later comes back to NoticeTeamCallBack as its argument.
    /// </summary>
    private void InitTeamNotice(UIInfo ui)
    {
        NoticeProxy noticeProxy = ui.m_ViewBaseProxy as NoticeProxy;
        noticeProxy.InitNotice(TextData.Team_Invite,tempBuilder.ToString(),NoticeTeamCallBack,TextData.Agree,TextData.Refuse,_TeamInvite.teamId);
    }

    /// <summary>
    /// When the fight was flagged over while the popup loaded, the notice closes at once instead of
    /// showing.
    /// </summary>
    private void InitBattleOverNotice(UIInfo ui)
    {
        NoticeProxy noticeProxy = ui.m_ViewBaseProxy as NoticeProxy;
        if(SceneData.Instance.GetFightOver())
        {
            UIManager.Instance.CloseUI(UI_SkinID.UI_Notice);
            return;
        }
        noticeProxy.InitNoticeOne(TextData.Notice,TextData.BattleOver,NoticeBattleOverCallBack,TextData.Back);
    }

    /// <summary>
    /// Leaving for the battle-over scene drops the scene data handlers and the stored battle report
    /// first.
    /// </summary>
    void NoticeBattleOverCallBack(object obj)
    {
        SceneData.Instance.UnRegistMessageHandler();
        BattleReply = null;
        GameSceneManager.Instance.EnterScene<BattleOverScene>("PreloadScene");
    }

    /// <summary>
    /// Enters TimeLimitScene when the UI it is given to finishes loading.
    /// </summary>
    void LoadOverUI(UIInfo info)
    {
        GameSceneManager.Instance.EnterScene<TimeLimitScene>("TimeLimitScene");
    }

    /// <summary>
    /// Plays the button sound and closes the PopNot popup.
    /// </summary>
    void ClosePopNot()
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        PopNotProxy.Instance.OnClose();
    }

    /// <summary>
    /// Status -1 maps to the team-full text and -2 to the team-over text; other statuses leave the
    /// message empty.
    /// </summary>
    private void InitRoomInviteAgree(UIInfo ui)
    {
        NoInviteNoticeProxy noticeProxy = ui.m_ViewBaseProxy as NoInviteNoticeProxy;
        string message =string.Empty;
        switch(_RoomInviteAgree.status)
        {
            case -1:
                message = TextData.Team_Full;
                break;
            case -2:
                message = TextData.Team_Over;
                break;
        }
        noticeProxy.InitNotice(message);
    }

    /// <summary>
    /// Shows the repeat-login text from tempBuilder with confirm and cancel buttons.
    /// </summary>
    private void InitRepeate(UIInfo ui)
    {
        NoticeProxy noticeProxy = ui.m_ViewBaseProxy as NoticeProxy;
        noticeProxy.InitNotice(TextData.Notice,tempBuilder.ToString(),NoticeRepeateCallBack,TextData.Confirm,"取消");
    }

    /// <summary>
    /// 断开重连回调
    /// </summary>
    /// <param name="obj"></param>
    private void NoticeRepeateCallBack(object obj)
    {
        // Clears the battle report, resets scene effects and closes every connection before going
        // back to the login scene through the preload scene.
        BattleReply = null;
        //战斗特效归位
        CamerManager.Instance.SceneEffectManager.Init();
        CommunicationCenter.Instance.CloseAllConnection();
        GameSceneManager.Instance.EnterScene<LoginScene>("PreloadScene");
    }
    /// <summary>
    /// 组队邀请的回调
    /// </summary>
    /// <param name="obj"></param>
    private void NoticeTeamCallBack(object obj)
    {
        // When the player is shown alone on the matching panel, they are removed from that team
        // before joining the inviter's team.
        if(MatchingProxy.Instance != null && MatchingProxy.Instance.isShow && MatchingProxy.Instance.mTeamInfo.members.Count == 1)
        {
            NetMessageSendManager.Instance.TeamMemberRemove(PlayerInfoManager.Instance.RoleId);
        }
        // Room type 5 sets the fight type to MATCH and 4 to FIGHT; other room types keep the
        // current fight type.
        if(_TeamInvite.roomType == 5)
        {
            FightSceneBase._FightType = PsRoomType.MATCH;
        }
        else if(_TeamInvite.roomType == 4)
        {
            FightSceneBase._FightType = PsRoomType.FIGHT;
        }
        UnityEngine.Debug.Log("接受");
        // obj is the teamId given to InitNotice, so the agree request names the inviting team.
        NetMessageSendManager.Instance.SendAgreeInvite(obj as string);
    }

    #endregion
}
