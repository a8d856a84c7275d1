/*
 * Drives the team chat window. It sends text and voice messages to the team, adds each sent
 * message to the shared team chat history, and shows one chat item per history entry in the view's
 * table. Items for the local player's messages come from the _Right pool or a right-side prefab,
 * and all others come from _Left or a left-side prefab. While the history holds fewer than 50
 * entries, new messages are appended as single items; after that, each new message rebuilds the
 * whole list. Each send starts a 2-second cooldown, and a Sort scheduled 0.1 s after each layout
 * change resets the scroll position.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using Protocol;

public class TeamChatProxy : BaseViewProxy
{
    TeamChatView mTeamChatView;
    /// <summary>
    /// Sender info for messages this client adds to the history itself; it is refreshed from
    /// PlayerInfoManager on each OnOpen.
    /// </summary>
    PsRoleInfo MyData = new PsRoleInfo();
    /// <summary>
    /// False from the moment a voice press starts recording until the upload callback runs. A
    /// release while it is still true skips StopRecording.
    /// </summary>
    bool CanVoice = true;
    /// <summary>
    /// Send cooldown flag. It is cleared after each sent message and set back by ChangeTimeSend 2
    /// seconds later; while it is false, both buttons only show the busy tip.
    /// </summary>
    bool TimeSend = true;

    /// <summary>
    /// This is the same list object as GlobalMessageHandler.Teamchats, so entries the send handlers
    /// add there are visible through it.
    /// </summary>
    List<GcChatMessageReceive> TeamDatas;
    /// <summary>
    /// Item proxies indexed by their position in the history. CreatInit and SingleSetData fill
    /// slots by history index, starting from 0.
    /// </summary>
    ChatPreProxy[] mChatPres = new ChatPreProxy[50];
    /// <summary>
    /// True while new messages can be appended as single items. Once the history reaches 50 entries
    /// it turns false, and SingleSetData falls back to a full rebuild.
    /// </summary>
    bool TeamChatNoFull = true;
    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new TeamChatView(obj);
        this.mTeamChatView = this.mView as TeamChatView;
        UIEventListener.Get(mTeamChatView._SendBtn).onClick = SendMas;
        UIEventListener.Get(mTeamChatView._VoiceBtn).onPress = OnPressWorldVoice;
        TeamDatas = GlobalMessageHandler.Teamchats;
        OnOpen();
    }

    /// <summary>
    /// 语音
    /// </summary>
    private void OnPressWorldVoice(GameObject obj, bool press)
    {
        if (TimeSend)
        {
            if (press)
            {
                //开始录音
                if (!mTeamChatView._voiceBG.gameObject.activeInHierarchy)
                {
                    mTeamChatView._voiceBG.gameObject.SetActive(true);
                }
                // Marks a recording as in progress so that the matching release stops it.
                CanVoice = false;
                SingletonExtendMono<GCVoiceManager>.Instance.StartRecording();
            }
            else
            {
                //录音  上传录音  发送到队伍聊天
                if (mTeamChatView._voiceBG.gameObject.activeInHierarchy)
                {
                    mTeamChatView._voiceBG.gameObject.SetActive(false);
                }
                // CanVoice still being true means this release has no recording of its own. For
                // example, the press came during the cooldown, but the cooldown ended before the
                // release.
                if (CanVoice)
                {
                    return;
                }
                // SendChatVoiceDownHandler is passed as the callback and receives the voice file
                // id.
                SingletonExtendMono<GCVoiceManager>.Instance.StopRecording(SendChatVoiceDownHandler, GCVoiceSendType.WorldChat, true);
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.TipsBusy);
        }
    }
    /// <summary>
    /// Sends the voice file id to the team with empty text, then records and shows the message the
    /// same way as a typed one.
    /// </summary>
    void SendChatVoiceDownHandler(string fileid)
    {
        Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM, string.Empty, GlobalMessageHandler.TeamRoleIDs, fileid, false);

        GcChatMessageReceive data = new GcChatMessageReceive();
        data.content = string.Empty;
        data.roomId = GlobalMessageHandler.TeamRoleIDs;
        data.voiceId = fileid;
        data.senderInfo = MyData;
        data.cardLevel = Singleton<PlayerInfoManager>.Instance.VipLv;
        //队伍消息处理
        if (GlobalMessageHandler.Teamchats.Count < 50)
        {
            GlobalMessageHandler.Teamchats.Add(data);
        }
        else
        {
            GlobalMessageHandler.Teamchats.RemoveAt(0);
            GlobalMessageHandler.Teamchats.Add(data);
        }
        // Runs after the append because SingleSetData stores the item at TeamDatas.Count - 1.
        SingleSetData(data);
        if (MatchingProxy.Instance != null && MatchingProxy.Instance.mView.IsOpen())
        {
            MatchingProxy.Instance.TeamMas(data);
        }

        // The 2-second cooldown starts only here, after the callback, not when the button is
        // released.
        CanVoice = true;
        TimeSend = false;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2f, ChangeTimeSend);
    }

    /// <summary>
    /// 本地文字聊天
    /// </summary>
    private void SendMas(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (TimeSend)
        {
            // Input must be non-empty and shorter than 25 characters, and TeamRoleIDs must be
            // non-empty, before anything is sent.
            if (this.mTeamChatView._chatinput.value == string.Empty || this.mTeamChatView._chatinput.value.Length >= 25)
            {
                TipsProxy.Instance.SetData("发送不能为空或最多发送25字");
            }
            else if (this.mTeamChatView._chatinput.value.Length > 25)
            {
                TipsProxy.Instance.SetData("最多发送25字");
            }
            else if (GlobalMessageHandler.TeamRoleIDs == string.Empty)
            {
                TipsProxy.Instance.SetData(TextData.TipsNOSendPersonLab);
            }
            else
            {
                // The cooldown starts as soon as a send is accepted.
                TimeSend = false;
                Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM, this.mTeamChatView._chatinput.value, GlobalMessageHandler.TeamRoleIDs, string.Empty, false);

                GcChatMessageReceive data = new GcChatMessageReceive();
                data.content = this.mTeamChatView._chatinput.value;
                data.roomId = GlobalMessageHandler.TeamRoleIDs;
                data.voiceId = string.Empty;
                data.senderInfo = MyData;
                data.cardLevel = Singleton<PlayerInfoManager>.Instance.VipLv;


                //队伍消息处理
                if (GlobalMessageHandler.Teamchats.Count < 50)
                {
                    GlobalMessageHandler.Teamchats.Add(data);
                }
                else
                {
                    GlobalMessageHandler.Teamchats.RemoveAt(0);
                    GlobalMessageHandler.Teamchats.Add(data);
                }
                SingleSetData(data);
                if (MatchingProxy.Instance != null && MatchingProxy.Instance.mView.IsOpen())
                {
                    MatchingProxy.Instance.TeamMas(data);
                }

                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2f, ChangeTimeSend);
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.TipsBusy);
        }
        // The input is cleared on every path, including rejected and busy ones.
        this.mTeamChatView._chatinput.value = string.Empty;
    }

    private void ChangeTimeSend()
    {
        // Unregisters itself before re-enabling sending.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ChangeTimeSend);
        TimeSend = true;
    }
    /// <summary>
    /// Rebuilds the whole list. ResettingPre first returns every item in the table to its pool.
    /// Each history entry then takes a pooled object from its side, or a newly instantiated prefab,
    /// and its new proxy goes into mChatPres at the same index. For example, with three entries
    /// (own, other, own) and an empty _Left pool, slots 0 and 2 reuse or create right-side items,
    /// and slot 1 creates a left-side item.
    /// </summary>
    private void CreatInit()
    {
        ResettingPre();
        int temp = TeamDatas.Count;
        for (int i = 0; i < temp; i++)
        {
            // A message counts as the local player's when its sender roleId matches
            // PlayerInfoManager's RoleId.
            if (TeamDatas[i].senderInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
            {
                if (mTeamChatView._Right.childCount > 0)
                {
                    Transform OldPre = mTeamChatView._Right.GetChild(0);
                    OldPre.SetParent(mTeamChatView._table.transform);
                    ChatPreProxy chatPre = new ChatPreProxy();
                    chatPre.OnInit(OldPre.gameObject);
                    chatPre.SetWordmData(TeamDatas[i]);
                    mChatPres[i] = chatPre;
                }
                else
                {
                    GameObject chatPre = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatWordRightPre), FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mTeamChatView._table.gameObject, chatPre);
                    ChatPreProxy Newchat = new ChatPreProxy();
                    Newchat.OnInit(chatPre);
                    Newchat.SetWordmData(TeamDatas[i]);
                    mChatPres[i] = Newchat;
                }
            }
            else
            {
                if (mTeamChatView._Left.childCount > 0)
                {
                    Transform OldPre = mTeamChatView._Left.GetChild(0);
                    OldPre.SetParent(mTeamChatView._table.transform);
                    ChatPreProxy chatPre = new ChatPreProxy();
                    chatPre.OnInit(OldPre.gameObject);
                    chatPre.SetWordmData(TeamDatas[i]);
                    mChatPres[i] = chatPre;
                }
                else
                {
                    GameObject chatPre = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatWordLeftPre), FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mTeamChatView._table.gameObject, chatPre);
                    ChatPreProxy Newchat = new ChatPreProxy();
                    Newchat.OnInit(chatPre);
                    Newchat.SetWordmData(TeamDatas[i]);
                    mChatPres[i] = Newchat;
                }
            }
        }
        // The view is switched off and on and the table is flagged for repositioning; Sort then
        // runs 0.1 s later to reset the scroll.
        mTeamChatView.gameObject.SetActive(false);
        mTeamChatView.gameObject.SetActive(true);
        mTeamChatView._table.repositionNow = true;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, Sort);
    }

    /// <summary>
    /// Empties the table back into the pools. Each pass reads child 0, because moving that child to
    /// _Right or _Left brings the next child to index 0. Items are told apart by their instance
    /// names.
    /// </summary>
    public void ResettingPre()
    {
        int temp = mTeamChatView._table.transform.childCount;
        for (int i = 0; i < temp; i++)
        {
            if (mTeamChatView._table.transform.GetChild(0).name == "ChatWordRightPre(Clone)")
            {
                Transform OldPre = mTeamChatView._table.transform.GetChild(0);
                OldPre.SetParent(mTeamChatView._Right);
                OldPre.localPosition = Vector3.one;
            }
            else if (mTeamChatView._table.transform.GetChild(0).name == "ChatWordLeftPre(Clone)")
            {
                Transform OldPre = mTeamChatView._table.transform.GetChild(0);
                OldPre.SetParent(mTeamChatView._Left);
                OldPre.localPosition = Vector3.one;
            }
        }
    }

    /// <summary>
    /// Removes its own timer, resets the scroll view, and sets the scrollbar to 0 and then 1, so
    /// the final assignment always differs from the value before it.
    /// </summary>
    private void Sort()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(Sort);
        mTeamChatView._ScrollView.ResetPosition();
        mTeamChatView._ScrollBar.value = 0f;
        mTeamChatView._ScrollBar.value = 1f;
    }


    /// <summary>
    /// Public entry point for a full rebuild from the current history.
    /// </summary>
    public void BeginSetData()
    {
        CreatInit();
    }

    /// <summary>
    /// Adds one item for a message the caller has already appended to TeamDatas, storing it at slot
    /// Count - 1. For example, after a fourth entry is added, Count is 4 and the item goes to slot
    /// 3.
    /// </summary>
    public void SingleSetData(GcChatMessageReceive data)
    {
        if (data == null)
        {
            return;
        }
        // The entry that brings Count to 50 is still appended but clears TeamChatNoFull. After
        // that, adding a message also drops the oldest entry and shifts every position, so each
        // message goes through CreatInit instead.
        if (TeamDatas.Count < 51 && TeamChatNoFull)
        {
            if (TeamDatas.Count == 50)
            {
                TeamChatNoFull = false;
            }
            if (data.senderInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
            {
                if (mTeamChatView._Right.childCount > 0)
                {
                    Transform OldPre = mTeamChatView._Right.GetChild(0);
                    OldPre.SetParent(mTeamChatView._table.transform);
                    ChatPreProxy chatPre = new ChatPreProxy();
                    chatPre.OnInit(OldPre.gameObject);
                    chatPre.SetWordmData(data);
                    mChatPres[TeamDatas.Count - 1] = chatPre;
                }
                else
                {
                    GameObject chatPre = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatWordRightPre), FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mTeamChatView._table.gameObject, chatPre);
                    ChatPreProxy Newchat = new ChatPreProxy();
                    Newchat.OnInit(chatPre);
                    Newchat.SetWordmData(data);
                    mChatPres[TeamDatas.Count - 1] = Newchat;
                }
            }
            else
            {
                if (mTeamChatView._Left.childCount > 0)
                {
                    Transform OldPre = mTeamChatView._Left.GetChild(0);
                    OldPre.SetParent(mTeamChatView._table.transform);
                    ChatPreProxy chatPre = new ChatPreProxy();
                    chatPre.OnInit(OldPre.gameObject);
                    chatPre.SetWordmData(data);
                    mChatPres[TeamDatas.Count - 1] = chatPre;
                }
                else
                {
                    GameObject chatPre = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatWordLeftPre), FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mTeamChatView._table.gameObject, chatPre);
                    ChatPreProxy Newchat = new ChatPreProxy();
                    Newchat.OnInit(chatPre);
                    Newchat.SetWordmData(data);
                    mChatPres[TeamDatas.Count - 1] = Newchat;
                }
            }
        }
        else
        {
            CreatInit();
            return;
        }
        mTeamChatView.gameObject.SetActive(false);
        mTeamChatView.gameObject.SetActive(true);
        mTeamChatView._table.repositionNow = true;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, Sort);

    }

    /// <summary>
    /// Re-derives TeamChatNoFull from the current history size, so a history that already holds 50
    /// entries sends every new message through a full rebuild. It also refreshes MyData and hides
    /// the notice panel.
    /// </summary>
    public override void OnOpen()
    {
        if (TeamDatas.Count < 50)
        {
            TeamChatNoFull = true;
        }
        else
        {
            TeamChatNoFull = false;
        }
        MyData.roleId = Singleton<PlayerInfoManager>.Instance.RoleId;
        MyData.name = Singleton<PlayerInfoManager>.Instance.Name;
        MyData.sex = Singleton<PlayerInfoManager>.Instance.Sex;
        mTeamChatView._Notice.SetActive(false);
        base.OnOpen();
    }

    /// <summary>
    /// Cancels any pending Sort and cooldown timers.
    /// </summary>
    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(Sort);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ChangeTimeSend);
        base.OnClose();
    }

    /// <summary>
    /// Destroys the item proxies in order, starting at index 0, and stops at the first empty slot.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        int temp = mChatPres.Length;
        for (int i = 0; i < temp; i++)
        {
            if (mChatPres[i] != null)
            {
                mChatPres[i].OnDestroy();
                mChatPres[i] = null;
            }
            else
            {
                break;
            }
        }
        mChatPres = null;
        base.OnDestroy();
        mTeamChatView = null;
    }
}
