/*
 * Keeps the client's copy of the followed list (FriendsGz), the fan list (FriendsFs) and a merged
 * table of player online states, all fed by server messages routed through CommunicationCenter.
 * HandleMessage either forwards a message straight to EventManager or updates these lists and then
 * raises an event so the social screens can redraw. Each state message is merged into MyAllState
 * and copied onto both friend lists by SetState. SortState then reorders a list when SetState
 * reports, through the shared NeedSort flag, that its order may be stale. RegistMessageHandler and
 * UnRegistMessageHandler must be called in pairs over the same ids.
 */
using FrameBase;
using Protocol;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 这个是screen层同步过来的所有玩家的状态数据，是存放状态（离线，在线，忙碌）的数组，每当打开查看好友信息时，用这个数组同步更新
/// </summary>
public class SocialViewData : IMessageHandler, IUIData
{
    /// <summary>
    /// Merged userId-to-userStage records; entries are updated in place or appended and are not
    /// removed anywhere here, so the list grows with every state message.
    /// </summary>
    public List<PsUserStage> MyAllState = new List<PsUserStage>();
    /// <summary>
    /// Followed players; each GcFriendMyFocus batch is appended, and only the cancel-follow reply
    /// removes an entry.
    /// </summary>
    public List<PsFriendInfo> FriendsGz = new List<PsFriendInfo>();
    /// <summary>
    /// Fans; each GcFriendList batch is appended.
    /// </summary>
    public List<PsFriendInfo> FriendsFs = new List<PsFriendInfo>();
    /// <summary>
    /// Set by SocialInfoProxy just before it sends a cancel-follow request, so the GcFriendDelete
    /// reply can tell which FriendsGz entry to drop.
    /// </summary>
    public string CancelRoleID = string.Empty;
    /// <summary>
    /// Scratch slot used by SortState while moving one entry.
    /// </summary>
    private PsFriendInfo testfriend;
    /// <summary>
    /// Written by SetState and read right after it, so it reflects only the last list SetState
    /// processed without returning early.
    /// </summary>
    private bool NeedSort;
    public SocialViewData()
    {
    }

    /// <summary>
    /// Subscribes this object to the eight ids switched on in HandleMessage; this list must stay in
    /// step with UnRegistMessageHandler.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(0x627, this);
        CommunicationCenter.Instance.RegistMessageHandler(0x632, this);
        CommunicationCenter.Instance.RegistMessageHandler(0x61A, this);
        CommunicationCenter.Instance.RegistMessageHandler(0x62E, this);
        CommunicationCenter.Instance.RegistMessageHandler(0x622, this);
        CommunicationCenter.Instance.RegistMessageHandler(0x427, this);
        CommunicationCenter.Instance.RegistMessageHandler(0x61C, this);
        CommunicationCenter.Instance.RegistMessageHandler(0x62C, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(0x627, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(0x632, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(0x61A, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(0x62E, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(0x622, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(0x427, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(0x61C, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(0x62C, this);
    }

    /// <summary>
    /// Called by CommunicationCenter with the message id; each case casts message to the type it
    /// expects.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case 0x62C:
                Debug.Log(message);
                break;
            case 0x627:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_GetFriendsSearch, message);
                break;
            case 0x632://服务器推荐列表返回
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveTuiJianList, message);
                break;
            case 0x61A://一键关注返回
                // Only errorCode 1 raises the event; any other code is dropped without notice.
                GcFriendAdd addmsg = message as GcFriendAdd;
                if(addmsg.errorCode==1)
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveOneKeyGZ, null);
                break;
            case 0x62E://关注好友列表返回
                GcFriendMyFocus focusmsg = message as GcFriendMyFocus;
                // An empty batch returns before the event, so listeners get no notification.
                if (focusmsg.focuses.Count == 0)
                    return;
                int count = focusmsg.focuses.Count;
                for(int i=0;i<count;++i)
                {
                    FriendsGz.Add(focusmsg.focuses[i]);
                }
                // Applies known states to the whole list, earlier entries included, and sorts only
                // when SetState asked for it.
                SetState(FriendsGz);
                if(NeedSort)
                {
                    SortState(FriendsGz);
                }
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveGuanZhuInfo, null);
                break;
            case 0x622://好友列表返回
                GcFriendList friendmsg = message as GcFriendList;
                int fscount = friendmsg.friends.Count;
                if (fscount == 0)
                    return;
                for (int i = 0; i < fscount; ++i)
                {
                    FriendsFs.Add(friendmsg.friends[i]);
                }
                SetState(FriendsFs);
                if (NeedSort)
                {
                    SortState(FriendsFs);
                }
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveFenSi, null);
                break;
            case 0x61C://取关
                GcFriendDelete deletemsg = message as GcFriendDelete;
                UnityEngine.Debug.Log(deletemsg.errorCode + "取关返回协议");
                // Only on errorCode 1 is the first entry whose roleId equals CancelRoleID removed;
                // the loop then stops, so just one entry goes even if the id appears twice.
                if(deletemsg.errorCode==1)
                {
                    for (int i = 0; i < FriendsGz.Count; ++i)
                    {
                        if(FriendsGz[i].roleId==CancelRoleID)
                        {
                            FriendsGz.RemoveAt(i);
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_AgainSortGz, null);
                            break;
                        }
                    }
                }
                break;
            case 0x427://除了搜索过来的，从服务器拿到的一次的玩家状态数据，丢到总状态数组中
                      //这个状态数组需要同步好友数据和返回给客户端的，然后会马上刷新
                GcUserState statemsg = message as GcUserState;
                // Upsert by userId: a matching entry gets the new userStage, otherwise the record
                // is appended. mystatecount is read once, so records appended in this loop are not
                // matched by later records of the same message.
                int allstatecount = statemsg.userStageList.Count;
                int mystatecount = MyAllState.Count;
                for (int j = 0; j < allstatecount; j++)
                {
                    bool isfinish = false;
                    for (int i = 0; i < mystatecount; i++)
                    {
                        if (MyAllState[i].userId == statemsg.userStageList[j].userId)
                        {
                            isfinish = true;
                            MyAllState[i].userStage = statemsg.userStageList[j].userStage;
                            break;
                        }
                    }
                    if (isfinish)
                        continue;
                    MyAllState.Add(statemsg.userStageList[j]);
                }
                // SetState on FriendsFs overwrites NeedSort, so gzSorted keeps the fact that
                // FriendsGz was reordered; the event fires if either list may have been sorted.
                bool gzSorted = false;
                if(FriendsGz.Count>0)
                {
                    SetState(FriendsGz);
                    if (NeedSort)
                    {
                        SortState(FriendsGz);
                        gzSorted = true;
                    }
                }
                if (FriendsFs.Count > 0)
                {
                    SetState(FriendsFs);
                    if (NeedSort)
                    {
                        SortState(FriendsFs);
                    }
                }
                if (NeedSort || gzSorted)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveUseState, null);
                }
            
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Pulls entries to index 0 in two passes: first each STATE_FIGHTING entry, then each
    /// STATE_ONLINE entry, so online ends ahead of fighting and the rest keep their relative order
    /// behind. Moving index i to 0 shifts the earlier items right, so the next item stays at i+1
    /// and none is skipped. Moved entries come out reversed: [offline A, fighting B, online C,
    /// fighting D] becomes [B,A,C,D], then [D,B,A,C], then [C,D,B,A].
    /// </summary>
    void SortState(List<PsFriendInfo> mData)
    {
        int count = mData.Count;
        for (int i = 0; i < count; i++)
        {
            if (mData[i].state == PsStateType.STATE_FIGHTING)
            {
                testfriend = mData[i];
                mData.RemoveAt(i);
                mData.Insert(0, testfriend);
            }
        }
        for (int i = 0; i < count; i++)
        {
            if (mData[i].state == PsStateType.STATE_ONLINE)
            {
                testfriend = mData[i];
                mData.RemoveAt(i);
                mData.Insert(0, testfriend);
            }
        }
    }

    /// <summary>
    /// Copies states from MyAllState onto friends with a matching roleId and sets NeedSort when any
    /// state changes. Returns without touching NeedSort if either list is empty.
    /// </summary>
    void SetState(List<PsFriendInfo> Mdata)
    {
        if (Mdata.Count == 0)
            return;
        int count = MyAllState.Count;
        if (count==0)
            return;
        NeedSort = false;
        int friendcount = Mdata.Count;
        for (int j = 0; j < count; j++)
        {
            for (int i = 0; i < friendcount; i++)
            {
                if (Mdata[i].roleId == MyAllState[j].userId)
                {
                    // Only userStage -1, -2 and 1 are mapped; any other value leaves the friend's
                    // state as it was.
                    if(MyAllState[j].userStage==-1)//在线
                    {
                        if (Mdata[i].state != PsStateType.STATE_ONLINE)
                        {
                            Mdata[i].state = PsStateType.STATE_ONLINE;
                            NeedSort = true;
                        }
                        Mdata[i].state = PsStateType.STATE_ONLINE;
                    }
                    else if(MyAllState[j].userStage==-2)//不在线
                    {
                        if (Mdata[i].state != PsStateType.STATE_OFFLINE)
                        {
                            Mdata[i].state = PsStateType.STATE_OFFLINE;
                            NeedSort = true;
                        }
                    }
                    else if(MyAllState[j].userStage==1)
                    {
                        if (Mdata[i].state != PsStateType.STATE_FIGHTING)
                        {
                            Mdata[i].state = PsStateType.STATE_FIGHTING;
                            NeedSort = true;
                        }
                        Mdata[i].state = PsStateType.STATE_FIGHTING;
                    }
                    // Stops at the first friend with this roleId, so a duplicated roleId has only
                    // its first copy updated.
                    break;
                }
            }
        }
        // Even with no change the order may be stale: numon counts online friends, and if any of
        // the first numon entries is not online a sort is requested. Example: states [offline,
        // online] give numon 1, index 0 is offline, so NeedSort becomes true. Fighting order is
        // not checked.
        if(!NeedSort)
        {
            int numon = 0;
            for (int i = 0; i < friendcount; i++)
            {
                if (Mdata[i].state == PsStateType.STATE_ONLINE)
                {
                    numon++;
                }
            }
            for (int i = 0; i < numon; i++)
            {
                if(Mdata[i].state!=PsStateType.STATE_ONLINE)
                {
                    NeedSort = true;
                    break;
                }
            }
        }
    }
}
