/*
 * Drives the chat window: it sizes the backdrop, switches among the world, private, guild and team
 * tabs, and renders world chat rows from the message list shared with GlobalMessageHandler. World
 * rows are recycled through two hidden containers: Right holds the player's own messages and Left
 * holds everyone else's. OnOpen and CreatInit take rows from these pools, and OnClose and
 * ResettingPre put every row back. New world messages arrive through an event and are appended one
 * at a time until 50 rows exist; after that, each arrival recycles and rebuilds the whole table.
 * Text and voice sends share one cooldown flag, and the private and team tabs are handled by their
 * own sub-proxies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrameBase;
using UnityEngine;
using Protocol;
using Object = UnityEngine.Object;

public class ChatProxy : BaseViewProxy
{
    //聊天信息预制体数组
    private ChatPreProxy[] mChatPres = new ChatPreProxy[50];

    /// <summary>
    /// World chat room id, copied once in OnInit and passed with every world send, text or voice.
    /// </summary>
    private string wordchatid;

    private ChatView mChatView;

    private ChatViewData mChatViewData;

    /// <summary>
    /// Send cooldown gate, cleared when a text or voice message goes out and restored by
    /// ChangeTimeSend when the time event of 10 fires. While it is false, text sends and recording
    /// are refused with the busy tip.
    /// </summary>
    private bool TimeSend = true;

    private SiLaioPanelProxy mSiliaopanelProxy;

    private TeamChatProxy mTeamChatProxy;

    /// <summary>
    /// False only while a recording started by OnPressWorldVoice is pending. On release it tells
    /// whether StopRecording still has to be called.
    /// </summary>
    private bool CanVoice = true;

    GcChatMessageReceive Mydata = new GcChatMessageReceive();

    PsRoleInfo myinfo = new PsRoleInfo();

    /// <summary>
    /// While true, an incoming world message is appended as one extra row. Once false, the next
    /// message rebuilds the whole table instead.
    /// </summary>
    bool OneFirst = true;

    /// <summary>
    /// The same list object as GlobalMessageHandler.mData, not a copy, so its count follows
    /// whatever that list holds when it is read.
    /// </summary>
    List<GcChatMessageReceive> mData;

    private bool isFirst;

    private MyData PreData;

    private Vector3 pos;

    List<string> FriendID = new List<string>();

    /// <summary>
    /// Opens on the tab given by d.type: 1 world, 2 private, 3 guild, 4 team. For type 2 it hides
    /// the private red dot and opens the conversation for friendInfo, falling back to roleInfo when
    /// friendInfo is null. For type 4 it loads the team chat data.
    /// </summary>
    public override void OnInitData(object obj)
    {
        SiLiaoInfoMsg d=(SiLiaoInfoMsg)obj;
        SetBtn(d.type);
        if (d.type ==2)
        {
            mChatView._SilChatRed.SetActive(false);
            if (d.friendInfo!=null)
            {
                mSiliaopanelProxy.SetSiLiaoOne(d.friendInfo);
            }else if (d.roleInfo!=null)
            {
                mSiliaopanelProxy.SetSiLiaoOne(d.roleInfo);
            }
        }else if (d.type == 4)
        {
            SetBtn(4);
            mTeamChatProxy.BeginSetData();
        }
        
    } 

    /// <summary>
    /// Does the same tab switch and private-conversation choice as OnInitData, but for a window
    /// that is already set up. It neither hides the red dot nor loads team data.
    /// </summary>
    public void SetSiliaoMsg(object obj)
    {
        SiLiaoInfoMsg d = (SiLiaoInfoMsg)obj;
        SetBtn(d.type);
        if (d.type == 2)
        {
            if (d.friendInfo != null)
            {
                mSiliaopanelProxy.SetSiLiaoOne(d.friendInfo);
            }
            else if (d.roleInfo != null)
            {
                mSiliaopanelProxy.SetSiLiaoOne(d.roleInfo);
            }
        }
    }

    public override void OnInit(GameObject obj)
    {
        mView = new ChatView(obj);
        mChatViewData = new ChatViewData();
        mChatView = mView as ChatView;

       
        // Registers ChatViewData's network handlers; OnDestroy unregisters them.
        mChatViewData.RegistMessageHandler();

        // Stretches the backdrop and the notice box to the screen size times the UI scale factor,
        // rounded up. For example, a 1920x1080 screen with factor 0.5 gives 960x540.
        float Pre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mChatView._bg.height = Mathf.CeilToInt(UnityEngine.Screen.height * Pre);
        mChatView._bg.width = Mathf.CeilToInt(UnityEngine.Screen.width * Pre);
        mChatView._bg.transform.localScale = Vector3.one;
        mChatView._bg.transform.localPosition = Vector3.zero;

       mChatView.NoticeBox.height = Mathf.CeilToInt(UnityEngine.Screen.height * Pre);
        mChatView.NoticeBox.width = Mathf.CeilToInt(UnityEngine.Screen.width * Pre);
        mChatView.NoticeBox.transform.localScale = Vector3.one;
        mChatView.NoticeBox.transform.localPosition = Vector3.zero;

        // The world room id and the shared list must be cached before OnOpen below, because
        // CreatInit reads mData.
        wordchatid = GlobalMessageHandler.WordChatID;
        mData = GlobalMessageHandler.mData;

        UIEventListener.Get(mChatView.ExitChatBtn).onClick += OnClickExitChatBtn;
        UIEventListener.Get(mChatView.SendBtn).onClick += OnClickSendBtn;
        UIEventListener.Get(mChatView.NoticeBox.gameObject).onClick += OnClickNoticeBox;
        UIEventListener.Get(mChatView.WordBtn.gameObject).onClick += OnClickWordBtn;
        UIEventListener.Get(mChatView.SiLiaoBtn.gameObject).onClick += OnClickSiLiaoBtn;
        UIEventListener.Get(mChatView.GongHuiBtn.gameObject).onClick += OnClickGongHuiBtn;
        UIEventListener.Get(mChatView.TeamBtn.gameObject).onClick += OnClcikTeanBtn;
        UIEventListener.Get(mChatView.WorldVoice).onPress+= OnPressWorldVoice;

        // The private and team tabs get their own proxies, each built on its panel object;
        // OnDestroy destroys both.
        mSiliaopanelProxy = new SiLaioPanelProxy();
        mSiliaopanelProxy.OnInit(mChatView.SiLiaoBG);

        mTeamChatProxy = new TeamChatProxy();
        mTeamChatProxy.OnInit(mChatView.TeamBG);

        // With isFirst set, this first OnOpen runs its body without consulting the view's open
        // state.
        isFirst = true;
        OnOpen();
    }

    /// <summary>
    /// Hold-to-talk for world chat. Pressing during the cooldown only shows the busy tip.
    /// Otherwise, pressing shows the voice backdrop, clears CanVoice and starts recording;
    /// releasing hides the backdrop and, only if CanVoice is still false, stops recording with
    /// SendChatVoiceDownHandler as the callback.
    /// </summary>
    private void OnPressWorldVoice(GameObject obj, bool press)
    {
        if (TimeSend)
        {
            if (press)
            {
                if (!mChatView._voiceBG.gameObject.activeInHierarchy)
                {
                    mChatView._voiceBG.gameObject.SetActive(true);
                }
                CanVoice = false;
                SingletonExtendMono<GCVoiceManager>.Instance.StartRecording();
            }
            else
            {
                if (mChatView._voiceBG.gameObject.activeInHierarchy)
                {
                    mChatView._voiceBG.gameObject.SetActive(false);
                }

                // CanVoice is true here when no recording from this press is pending, so there is
                // nothing to stop.
                if (CanVoice)
                {
                    return;
                }

                SingletonExtendMono<GCVoiceManager>.Instance.StopRecording(SendChatVoiceDownHandler, GCVoiceSendType.WorldChat, true);
            }
        }
        else
        {
            if (press)
            {
                TipsProxy.Instance.SetData(TextData.TipsBusy);
            }
        }
    }

    /// <summary>
    /// Receives the recorded voice file id and sends a world message with empty text and that id.
    /// It then marks voice as free again and starts the same cooldown as a text send.
    /// </summary>
    private void SendChatVoiceDownHandler(string fileid)
    {
        Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_WORLD, string.Empty, wordchatid, fileid, false);
        CanVoice = true;
        TimeSend = false;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(10, ChangeTimeSend, 0);
    }

    /// <summary>
    /// Text send. An empty input shows one tip and more than 30 characters shows another: 30
    /// characters are accepted, 31 are rejected. Otherwise the message goes out and the cooldown
    /// starts.
    /// </summary>
    void OnClickSendBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        if (TimeSend)
        {
            //判断时间
            if (mChatView.SendInput.value == string.Empty)
            { TipsProxy.Instance.SetData(TextData.TipsNoLab); }
            else if (mChatView.SendInput.value.Length > 30)
            {
                TipsProxy.Instance.SetData(TextData.TipsCanLab);
            }
            else
            {
                // The gate is cleared before sending, so a second click before the time event
                // fires gets the busy tip.
                TimeSend = false;
                Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_WORLD, mChatView.SendInput.value, wordchatid, string.Empty, false);
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(10, ChangeTimeSend, 0);
            }
        }
        else
        { 
            TipsProxy.Instance.SetData(TextData.TipsBusy); 
            }


        // Runs on every path, so rejected or refused text is discarded as well.
        mChatView.SendInput.value = string.Empty;


    }

    /// <summary>
    /// Removes its own time event before reopening the send gate.
    /// </summary>
    void ChangeTimeSend()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ChangeTimeSend);
        TimeSend = true;
    }

    void OnClickExitChatBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        // Closes the chat window, then broadcasts the private notice event with no payload.
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Chat);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSlNotice, null);
    }

    void OnClickWordBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        SetBtn(1);

        // The world and guild tab clicks re-evaluate the private red dot after switching; the
        // private tab click hides it instead.
        JudgeSLred();

    }

    void OnClickSiLiaoBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        SetBtn(2);
        mChatView._SilChatRed.SetActive(false);

       // Asks listeners of this event to build the private conversation list.
       Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CreatSiliaoInfo, null);

    }

    void OnClickGongHuiBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        SetBtn(3);

        JudgeSLred();
    }

    private void OnClcikTeanBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        SetBtn(4);

        // Team chat rows are reloaded every time the team tab is chosen.
        mTeamChatProxy.BeginSetData();
    }

    /// <summary>
    /// Hides the notice box and removes its own time event; OnClose also cancels this event.
    /// </summary>
    void CloseUIByTime()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseUIByTime);
        mChatView.NoticeBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// Handles the world chat event. While OneFirst is set and the list holds fewer than 51
    /// messages, message d gets one row in slot mData.Count - 1, taken from the Right or Left pool
    /// or newly instantiated. Otherwise every row is pooled and the table is rebuilt from mData.
    /// Example: at 50 messages the row goes to slot 49 and OneFirst turns false, so the following
    /// event rebuilds.
    /// </summary>
    private void UpDataWordData(object obj)
    {

        GcChatMessageReceive d = obj as GcChatMessageReceive;
        if (d != null)
        {
            if (mData.Count < 51 && OneFirst)
            {
              

                // A count of 50 makes this the last append; later events go through the rebuild
                // branch.
                if (mData.Count == 50)
                {
                    OneFirst = false;
                }

                // The sender's role id picks the side: the player's own messages use the
                // right-hand prefab and pool, and all others use the left.
                if (d.senderInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
                {
                    //判断当前界面是否存在聊天窗口
                    if (mChatView.Right.childCount > 0)
                    {
                        //把预制体放到正在查看的皮窗口上
                       Transform obr = mChatView.Right.GetChild(0);
                        // Reparenting the pooled row under WordTable puts it back into the visible
                        // layout.
                        obr.SetParent(mChatView.WordTable.transform);
                        ChatPreProxy cp = new ChatPreProxy();
                        cp.OnInit(obr.gameObject);
                        cp.SetWordmData(d);
                        mChatPres[mData.Count-1] = cp;
                    }
                    else
                    {
                        //没有预制体创建预制体
                        GameObject goe = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatWordRightPre), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mChatView.WordTable.gameObject, goe);
                        ChatPreProxy cp = new ChatPreProxy();
                        cp.OnInit(goe);
                        cp.SetWordmData(d);
                        mChatPres[mData.Count-1] = cp;

                    }
                }
                else
                {
                    
                    //判断当前界面是否存在聊天窗口
                    if (mChatView.Left.childCount > 0)
                    {
                        //把预制体放到正在查看的皮窗口上
                        Transform obr = mChatView.Left.GetChild(0);
                        obr.SetParent(mChatView.WordTable.transform);
                        ChatPreProxy cp = new ChatPreProxy();
                        cp.OnInit(obr.gameObject);
                        cp.SetWordmData(d);
                        mChatPres[mData.Count-1] = cp;
                    }
                    else
                    {
                        //没有预制体创建预制体
                        GameObject goe = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatWordLeftPre), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mChatView.WordTable.gameObject, goe);
                        ChatPreProxy cp = new ChatPreProxy();
                        cp.OnInit(goe);
                        cp.SetWordmData(d);
                        mChatPres[mData.Count-1] = cp;
                    }



                }

            }
            else
            {
                // CreatInit already repositions the table and schedules Sort, so the return skips
                // doing it twice below.
                ResettingPre();
                CreatInit();
                return;
            }
        }
    
        // Asks the table to lay out its rows again, then schedules Sort 0.1 later to reset the
        // scroll.
        mChatView.WordTable.repositionNow = true;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, Sort);

    }

    /// <summary>
    /// Removes its own time event, resets the scroll view, then drives the scrollbar to 1. Setting
    /// 0 first makes the final assignment a change even when the bar already read 1.
    /// </summary>
    private void Sort()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(Sort);
        mChatView.WordScrollView.ResetPosition();
        mChatView.WordScrollBar.value = 0;
        mChatView.WordScrollBar.value = 1;
    }

    void OnClickNoticeBox(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }

    /// <summary>
    /// Tab switch. The chosen button gets the Down sprite and the Initwhite label colour, the other
    /// three get the Up sprite and RankBtnUpCor, and only the matching panel stays active (1
    /// WordBG, 2 SiLiaoBG, 3 GongHuiBG, 4 TeamBG). Any other number changes nothing.
    /// </summary>
    void SetBtn(int number)
    {
        if (number == 1)
        {

            mChatView.WordBtn.spriteName = TextData.RankMineBtnDownSpr;
            mChatView.WordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mChatView.SiLiaoBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.SiLiaoBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.GongHuiBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.GongHuiBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.TeamBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.TeamBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.TeamBG.SetActive(false);
            mChatView.WordBG.SetActive(true);
            mChatView.SiLiaoBG.SetActive(false);
            mChatView.GongHuiBG.SetActive(false);

        }
        else if (number == 2)
        {
            mChatView.WordBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.WordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.SiLiaoBtn.spriteName = TextData.RankMineBtnDownSpr;
            mChatView.SiLiaoBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mChatView.GongHuiBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.GongHuiBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.TeamBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.TeamBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.TeamBG.SetActive(false);
            mChatView.WordBG.SetActive(false);
            mChatView.SiLiaoBG.SetActive(true);
            mChatView.GongHuiBG.SetActive(false);
        }
        else if (number == 3)
        {
            mChatView.WordBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.WordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.SiLiaoBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.SiLiaoBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.GongHuiBtn.spriteName = TextData.RankMineBtnDownSpr;
            mChatView.GongHuiBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mChatView.TeamBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.TeamBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.TeamBG.SetActive(false);
            mChatView.WordBG.SetActive(false);
            mChatView.SiLiaoBG.SetActive(false);
            mChatView.GongHuiBG.SetActive(true);
        }
        else if (number == 4)
        {
            mChatView.WordBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.WordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.SiLiaoBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.SiLiaoBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.GongHuiBtn.spriteName = TextData.RankMineBtnUpSpr;
            mChatView.GongHuiBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mChatView.TeamBtn.spriteName = TextData.RankMineBtnDownSpr;
            mChatView.TeamBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mChatView.TeamBG.SetActive(true);
            mChatView.WordBG.SetActive(false);
            mChatView.SiLiaoBG.SetActive(false);
            mChatView.GongHuiBG.SetActive(false);
        }
    }

    /// <summary>
    /// Returns world rows to the pools. Each pass reads child 0, because reparenting a row out of
    /// WordTable shifts the next row into index 0. Rows are matched by instance name, so only
    /// clones of the two chat prefabs are moved.
    /// </summary>
    void ResettingPre()
    {
        int Childnumber = mChatView.WordTable.transform.childCount;

        for (int i = 0; i < Childnumber; i++)
        {
            if (mChatView.WordTable.transform.GetChild(0).name == "ChatWordRightPre(Clone)")
            {
                Transform PreT = mChatView.WordTable.transform.GetChild(0);
                PreT.SetParent(mChatView.Right);
                PreT.localPosition = Vector3.one;
            }
            else if (mChatView.WordTable.transform.GetChild(0).name == "ChatWordLeftPre(Clone)")
            {
                Transform PreT = mChatView.WordTable.transform.GetChild(0);
                PreT.SetParent(mChatView.Left);
                PreT.localPosition = Vector3.one;
            }

        }
    }

    /// <summary>
    /// Builds a row for every message in mData in order, putting row i in slot i. Each row reuses
    /// an object from the Right or Left pool by sender and creates a prefab only when that pool is
    /// empty. It expects the table's rows to be pooled already: UpDataWordData calls ResettingPre
    /// just before, and OnClose pools rows ahead of the next OnOpen.
    /// </summary>
    void CreatInit()
    {
        int number = mData.Count;

        for (int i = 0; i < number; i++)
        {
            if (mData[i].senderInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
            {
                //判断当前界面是否存在聊天窗口
                if (mChatView.Right.childCount > 0)
                {
                    //把预制体放到正在查看的皮窗口上
                    Transform obr = mChatView.Right.GetChild(0);
                    obr.SetParent(mChatView.WordTable.transform);
                    ChatPreProxy cp = new ChatPreProxy();
                    cp.OnInit(obr.gameObject);
                    cp.SetWordmData(mData[i]);
                    mChatPres[i] = cp;
                }
                else
                {
                    //没有预制体创建预制体
                    GameObject goe = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatWordRightPre), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mChatView.WordTable.gameObject, goe);
                    ChatPreProxy cp = new ChatPreProxy();
                    cp.OnInit(goe);
                    cp.SetWordmData(mData[i]);
                    mChatPres[i] = cp;

                }
            }
            else
            {

                //判断当前界面是否存在聊天窗口
                if (mChatView.Left.childCount > 0)
                {
                    //把预制体放到正在查看的皮窗口上
                    Transform obr = mChatView.Left.GetChild(0);
                    obr.SetParent(mChatView.WordTable.transform);
                    ChatPreProxy cp = new ChatPreProxy();
                    cp.OnInit(obr.gameObject);
                    cp.SetWordmData(mData[i]);
                    mChatPres[i] = cp;
                }
                else
                {
                    //没有预制体创建预制体
                    GameObject goe = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatWordLeftPre), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mChatView.WordTable.gameObject, goe);
                    ChatPreProxy cp = new ChatPreProxy();
                    cp.OnInit(goe);
                    cp.SetWordmData(mData[i]);
                    mChatPres[i] = cp;
                }
            }
        }

        // Uses the same reposition and delayed Sort as a single append.
        mChatView.WordTable.repositionNow = true;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, Sort);
    }

    //判断私聊是否要显示红点
    void JudgeSLred(object ob=null)
    {
        if (GlobalMessageHandler.SLChatNotices==null||GlobalMessageHandler.SLChatNotices.Count==0)
        {
            mChatView._SilChatRed.SetActive(false);
        }
        else
        {
            mChatView._SilChatRed.SetActive(true);
        }

    }

    /// <summary>
    /// After the first call, returns early when the view reports itself open. Otherwise it replays
    /// both open tweens, shows the notice box, refreshes the red dot and sets OneFirst from the
    /// list size (below 50 allows appends). It then rebuilds all world rows and subscribes to the
    /// world, team and notice events, which OnClose unsubscribes.
    /// </summary>
    public override void OnOpen()
    {


        if (isFirst)
        {
            isFirst = false;
        }
        else if (mChatView.IsOpen())
            return;

        myinfo.roleId = Singleton<PlayerInfoManager>.Instance.RoleId;
        
        mChatView.TweenPos.ResetToBeginning();
        mChatView.TweenPos.PlayForward();
        mChatView._bgtween.ResetToBeginning();
        mChatView._bgtween.PlayForward();
        mChatView.NoticeBox.gameObject.SetActive(true);
        JudgeSLred();

        if (mData.Count >= 50)
        {
            OneFirst = false;
        }
        else
        {
            OneFirst = true;
        }
        CreatInit();
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_WordChat2, UpDataWordData);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TeamMas, TeamMas);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitSlNotice, JudgeSLred);
        base.OnOpen();
    }

    /// <summary>
    /// Each team message event is forwarded as one entry to the team proxy.
    /// </summary>
    private void TeamMas(object obj)
    {
        GcChatMessageReceive TeamData = obj as GcChatMessageReceive;
        mTeamChatProxy.SingleSetData(TeamData);
    }

    /// <summary>
    /// Pools the world and team rows for reuse on the next open and cancels any pending
    /// CloseUIByTime and Sort events. It also removes the three listeners added by OnOpen, but
    /// leaves the send cooldown event running.
    /// </summary>
    public override void OnClose()
    {

        if (mData.Count < 50)
        {
            OneFirst = true;
        }
        else
        {
            OneFirst = false;
        }

        ResettingPre();
        mTeamChatProxy.ResettingPre();

        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseUIByTime);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(Sort);
       
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_WordChat2, UpDataWordData);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TeamMas, TeamMas);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitSlNotice, JudgeSLred);
        
        base.OnClose();
    }

    /// <summary>
    /// Runs OnClose first so rows are pooled and listeners removed, then destroys the sub-proxies
    /// and the tracked row proxies.
    /// </summary>
    public override void OnDestroy()
    {

        OnClose();
        mSiliaopanelProxy.OnDestroy();
        mTeamChatProxy.OnDestroy();

        int number = mChatPres.Length;
        // The loop stops at the first empty slot, so only rows filled contiguously from slot 0 are
        // destroyed.
        for (int i = 0; i < number; i++)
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
        // Undoes the handler registration from OnInit before the references are dropped.
        mChatViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mChatView = null;
        mChatViewData = null;
    }
}
