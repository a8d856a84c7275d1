using System;
using System.Collections.Generic;
using System.Linq;
using FrameBase;
using UnityEngine;
using Protocol;


public class SiLaioPanelProxy : BaseViewProxy
{
    public static SiLaioPanelProxy Instance;
    private SiLaioPanelView mSiLaioPanelView;
    private SiLaioPanelViewData mSiLaioPanelViewData;

    private Dictionary<string, List<GcChatMessageReceive>> SiLiaoDic = new Dictionary<string, List<GcChatMessageReceive>>();
    private List<string> SLChatNotices = new List<string>();
    private float ScrollviewY = 0;
    private float ScrollviewOffetY = 0;
    private string roomID = null;
    private PsRoleInfo RoleInfo;
    private PsFriendInfo FriendInfo;
    private List<PsRoleInfo> roomidList = new List<PsRoleInfo>();
    private bool TimeSend  = true;
    private bool CanVoice = true;
    private PsRoleInfo myinfo = new PsRoleInfo();
    private List<SiliaoPreProxy> ChatpresBag = new List<SiliaoPreProxy>();

    public override void OnInit(GameObject obj)
    {
        mView = new SiLaioPanelView(obj);

        mSiLaioPanelView = mView as SiLaioPanelView;
        mSiLaioPanelViewData = new SiLaioPanelViewData();

        mSiLaioPanelViewData.RegistMessageHandler();
        UIEventListener.Get(mSiLaioPanelView._sendBtn.gameObject).onClick += OnClickSendBtn;
        UIEventListener.Get(mSiLaioPanelView._box).onClick += OnClickBox;
        ScrollviewY = mSiLaioPanelView._scrollViewContent.transform.localPosition.y;

        ScrollviewOffetY = mSiLaioPanelView._scrollViewContent.gameObject.GetComponent<UIPanel>().clipOffset.y;

        UIEventListener.Get(mSiLaioPanelView._VoiceBtn).onPress += OnPressWorldVoice;

        Instance = this;

        mSiLaioPanelView._box.SetActive(false);

        OnOpen();
    }

    private void OnPressWorldVoice(GameObject obj, bool press)
    {
        if (TimeSend)
        {
            if (press)
            {
                if (!mSiLaioPanelView._voiceBG.activeInHierarchy)
                {
                    mSiLaioPanelView._voiceBG.SetActive(true);
                }
                CanVoice = false;
                SingletonExtendMono<GCVoiceManager>.Instance.StartRecording();
            }
            else
            {
                if (mSiLaioPanelView._voiceBG.activeInHierarchy)
                {
                    mSiLaioPanelView._voiceBG.SetActive(false);
                }

                if (CanVoice)
                {
                    return;
                }

                SingletonExtendMono<GCVoiceManager>.Instance.StopRecording(SendChatVoiceDownHandler, GCVoiceSendType.WorldChat, true);

            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.TipsBusy);
        }

    }

    private void SendChatVoiceDownHandler(string fileid)
    {
        Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_PERSONAL, string.Empty, roomID, fileid, false);
        GcChatMessageReceive content = new GcChatMessageReceive();
        content.content = string.Empty;
        content.roomId = roomID;
        content.voiceId = fileid;
        content.senderInfo = myinfo;
        content.cardLevel = Singleton<PlayerInfoManager>.Instance.VipLv;
        SiLiaoDic[roomID].Add(content);
        TransmitSiLiaoContent(content);
        CanVoice = true;
        TimeSend = false;

        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5, ChangeTimeSend, 0, false, false);
    }

    private void OnClickSendBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        if (TimeSend)
        {
            if (mSiLaioPanelView._input.value != string.Empty && mSiLaioPanelView._input.value.Length <= 25)
            {
                if (roomID == null || mSiLaioPanelView._gridList.transform.childCount <= 0)
                {
                    mSiLaioPanelView._input.value = string.Empty;
                    TipsProxy.Instance.SetData(TextData.TipsNOSendPersonLab);
                    return;
                }
                TimeSend = false;
                Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_PERSONAL, mSiLaioPanelView._input.value, roomID, string.Empty, false);
                GcChatMessageReceive content = new GcChatMessageReceive();
                content.content = mSiLaioPanelView._input.value;
                content.roomId = roomID;
                content.voiceId = string.Empty;
                content.senderInfo = myinfo;
                content.cardLevel = Singleton<PlayerInfoManager>.Instance.VipLv;
                mSiLaioPanelView._input.value = string.Empty;
                SiLiaoDic[roomID].Add(content);
                TransmitSiLiaoContent(content);
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5, ChangeTimeSend, 0, false, false);
            }
            else
            {
                TipsProxy.Instance.SetData("发送不能为空或最多发送25字");
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }

    private void ChangeTimeSend()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ChangeTimeSend, false);
        TimeSend = true;
    }

    private void ResetSiLiaoPre()
    {
        for (int i = mSiLaioPanelView._gridList.transform.childCount, j = 0; j < i; j++)
        {
            GameObject item = mSiLaioPanelView._gridList.transform.GetChild(0).gameObject;
            mSiLaioPanelView._gridList.transform.GetChild(0).gameObject.transform.SetParent(mSiLaioPanelView._ChatPreContainer.transform);
            item.SetActive(false);
            item.transform.localPosition = Vector3.zero;
        }

        for (int i = mSiLaioPanelView._gridContent.transform.childCount, j = 0; j < i; j++)
        {
            if ((mSiLaioPanelView._gridContent.transform.GetChild(0) as Transform).name.Equals("SiLiaoChatPreRight(Clone)"))
            {
                GameObject item1 = mSiLaioPanelView._gridContent.transform.GetChild(0).gameObject;
                mSiLaioPanelView._gridContent.transform.GetChild(0).gameObject.transform.SetParent(mSiLaioPanelView._RightContainer.transform);
                item1.transform.localPosition = Vector3.zero;
                item1.SetActive(false);
            }
            else if ((mSiLaioPanelView._gridContent.transform.GetChild(0) as Transform).name.Equals("SiLiaoChatPreLift(Clone)"))
            {
                GameObject item2 = mSiLaioPanelView._gridContent.transform.GetChild(0).gameObject;
                mSiLaioPanelView._gridContent.transform.GetChild(0).gameObject.transform.SetParent(mSiLaioPanelView._LeftContainer.transform);
                item2.transform.localPosition = Vector3.zero;
                item2.SetActive(false);
            }
        }
    }

    //单独聊天对象
    public void SetSiLiaoOne(PsFriendInfo psroleinfo)
    {
        ResetSiLiaoPre();

        FriendInfo = psroleinfo;
        roomID = psroleinfo.roleId;

        if (!SiLiaoDic.ContainsKey(psroleinfo.roleId))
        {
            List<GcChatMessageReceive> list = new List<GcChatMessageReceive>();
            SiLiaoDic.Add(psroleinfo.roleId, list);
        }
        int i = roomidList.Count;
        bool haveRoomid = false;
        for (int j = 0; j < i; j++)
        {
            if (roomidList[j].roleId == psroleinfo.roleId)
            {
                haveRoomid = true;
                break;
            }
        }

        if (!haveRoomid)
        {
            PsRoleInfo roleinfo = new PsRoleInfo();
            roleinfo.roleId = psroleinfo.roleId;
            roleinfo.area = psroleinfo.area;
            roleinfo.face = psroleinfo.face;
            roleinfo.name = psroleinfo.name;
            roleinfo.score = (int)psroleinfo.score;
            roleinfo.signature = psroleinfo.signature;
            roleinfo.userId = psroleinfo.userId;
            roleinfo.sex = psroleinfo.sex;
            roomidList.Add(roleinfo);
        }

        FriendInfoUpdateData();
    }

    //单独聊天对象
    public void SetSiLiaoOne(PsRoleInfo psroleinfo)
    {
        ResetSiLiaoPre();
        
        RoleInfo = psroleinfo;
        roomID = psroleinfo.roleId;

        if (!SiLiaoDic.ContainsKey(psroleinfo.roleId))
        {
            List<GcChatMessageReceive> list = new List<GcChatMessageReceive>();
            SiLiaoDic.Add(psroleinfo.roleId, list);
        }
        int i = roomidList.Count;
        bool haveRoomid = false;
        for (int j = 0; j < i; j++)
        {
            if (roomidList[j].roleId == psroleinfo.roleId)
            {
                haveRoomid = true;
                break;
            }
        }

        if (!haveRoomid)
        {
            roomidList.Add(psroleinfo);
        }

        RoleInfoUpdateData();
    }

    //判断有没有预制体
    private void HaveRoomIDCreat()
    {
        int count = SiLiaoDic[roomID].Count;
        if (count < 1)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            if (SiLiaoDic[roomID][i].senderInfo.roleId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
            {
                if (mSiLaioPanelView._RightContainer.transform.childCount > 0)
                {
                    GameObject item = mSiLaioPanelView._RightContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._RightContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                    item.SetActive(true);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][i]);
                }
                else
                {
                    GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreRight), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][i]);
                }
            }
            else
            {
                if (mSiLaioPanelView._LeftContainer.transform.childCount > 0)
                {
                    GameObject item = mSiLaioPanelView._LeftContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._LeftContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                    item.SetActive(true);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][i]);
                }
                else
                {
                    GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreLift), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][i]);
                }
            }
        }
    }

    private void CreatGridFriend(SiliaoPreProxy chatpre1, string id)
    {
        int m = roomidList.Count;
        for (int k = 0; k < m; k++)
        {
            if (roomidList[k].roleId == id)
            {
                chatpre1.SetData(roomidList[k],id);
                break;
            }
        }
        ChatpresBag.Add(chatpre1);
    }

    private void GridFriend()
    {
        foreach (string key in SiLiaoDic.Keys)
        {
            if (key != roomID)
            {
                {//预制体1
                    if (mSiLaioPanelView._ChatPreContainer.transform.childCount > 0)
                    {
                        GameObject item1 = mSiLaioPanelView._ChatPreContainer.transform.GetChild(0).gameObject;
                        (mSiLaioPanelView._ChatPreContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridList.transform);
                        item1.SetActive(true);
                        SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                        chatpre1.OnInit(item1);
                        CreatGridFriend(chatpre1, key);
                    }
                    else
                    {
                        GameObject item1 = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item1);
                        SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                        chatpre1.OnInit(item1);
                        CreatGridFriend(chatpre1, key);
                    }
                }//预制体1
            }
        }

        if (GlobalMessageHandler.SLChatNotices.Contains(roomID))
        {
            GlobalMessageHandler.SLChatNotices.Remove(roomID);
        }
        SetRedData(roomID);
    }

    //单独聊天对象
    private void FriendInfoUpdateData()
    {
        if (ChatpresBag != null)
        {
            for (int i = ChatpresBag.Count, j = 0; j < i; j++)
            {
                ChatpresBag[j].OnDestroy();
                ChatpresBag[j] = null;
            }
            ChatpresBag.Clear();
        }

        {//预制体1
            if (mSiLaioPanelView._ChatPreContainer.transform.childCount > 0)
            {
                GameObject item1 = mSiLaioPanelView._ChatPreContainer.transform.GetChild(0).gameObject;
                (mSiLaioPanelView._ChatPreContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridList.transform);
                item1.SetActive(true);
                SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                chatpre1.OnInit(item1);
                chatpre1.SetData(FriendInfo,roomID);
                ChatpresBag.Add(chatpre1);
                //判断有没有聊天界面
                HaveRoomIDCreat();
            }
            else
            {
                GameObject item1 = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item1);
                SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                chatpre1.OnInit(item1);
                chatpre1.SetData(FriendInfo,roomID);
                ChatpresBag.Add(chatpre1);
                //判断有没有聊天界面
                HaveRoomIDCreat();
            }
        }//预制体1

        GridFriend();

        mSiLaioPanelView._scrollViewList.ResetPosition();
        mSiLaioPanelView._gridList.repositionNow = true;
        mSiLaioPanelView._gridContent.repositionNow = true;

        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataScrollBar, 0, false, false);

    }

    //搜索聊天对象-------聊天对象
    private void RoleInfoUpdateData()
    {
        if (ChatpresBag != null)
        {
            for (int i = ChatpresBag.Count, j = 0; j < i; j++)
            {
                ChatpresBag[j].OnDestroy();
                ChatpresBag[j] = null;
            }
            ChatpresBag.Clear();
        }

        {//预制体1
            if (mSiLaioPanelView._ChatPreContainer.transform.childCount > 0)
            {
                GameObject item1 = mSiLaioPanelView._ChatPreContainer.transform.GetChild(0).gameObject;
                (mSiLaioPanelView._ChatPreContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridList.transform);
                item1.SetActive(true);
                SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                chatpre1.OnInit(item1);
                chatpre1.SetData(RoleInfo,roomID);
                ChatpresBag.Add(chatpre1);
                //判断有没有聊天界面
                HaveRoomIDCreat();
            }
            else
            {
                GameObject item1 = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item1);
                SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                chatpre1.OnInit(item1);
                chatpre1.SetData(RoleInfo,roomID);
                ChatpresBag.Add(chatpre1);
                //判断有没有聊天界面
                HaveRoomIDCreat();
            }
        }//预制体1

        GridFriend();

        mSiLaioPanelView._scrollViewList.ResetPosition();
        mSiLaioPanelView._gridList.repositionNow = true;
        mSiLaioPanelView._gridContent.repositionNow = true;

        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataScrollBar, 0, false, false);

    }

    public override void OnOpen()
    {

        myinfo.roleId = Singleton<PlayerInfoManager>.Instance.RoleId;

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CreatSiliaoInfo, CreatSiliaoInfo);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitRoomID, TransmitRoomID);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitSiLiaoPre, TransmitSiLiaoPre);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitSiLiaoContent, TransmitSiLiaoContent);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitSIRed,TransmitSIRed);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitDeletRoomid, DeletAgainCreat);

        SiLiaoDic = GlobalMessageHandler.SiLiaoDic;

        SLChatNotices = GlobalMessageHandler.SLChatNotices;

        roomidList = GlobalMessageHandler.roomList;

        base.OnOpen();
    }

    private void TransmitSIRed(object obj)
    {
        string str = obj.ToString();
        SetRedData(str);
    }

    //设置红点
    private void SetRedData(string str)
    {
        for (int i = mSiLaioPanelView._gridList.transform.childCount, j = 0; j < i; j++)
        {
            ChatpresBag[j].SetBtnSpr(str);
            ChatpresBag[j].SetRed();
        }
    }

    private void DeletAgainCreat(object obj)
    {
        string deletRoomid = obj.ToString();

        SiLiaoDic.Remove(deletRoomid);

        if (ChatpresBag != null)
        {
            for (int i = ChatpresBag.Count, j = 0; j < i; j++)
            {
                ChatpresBag[j].OnDestroy();
                ChatpresBag[j] = null;
            }
            ChatpresBag.Clear();
        }

        for (int m = roomidList.Count, n = 0; n < m; n++)
        {
            if (roomidList[n].roleId == deletRoomid)
            {
                roomidList.Remove(roomidList[n]);
                break;
            }
        }

        ResetSiLiaoPre();

        if (SiLiaoDic.Count == 0)
        {
            return;
        }

        if (roomID.Equals(deletRoomid))
        {
            bool first = true;
            foreach (string key in SiLiaoDic.Keys)
            {
                if (first)
                {
                    roomID = key;
                    first = false;
                }

                {//预制体1
                    if (mSiLaioPanelView._ChatPreContainer.transform.childCount > 0)
                    {
                        GameObject item1 = mSiLaioPanelView._ChatPreContainer.transform.GetChild(0).gameObject;
                        (mSiLaioPanelView._ChatPreContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridList.transform);
                        item1.SetActive(true);
                        SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                        chatpre1.OnInit(item1);
                        CreatGridFriend(chatpre1, key);
                    }
                    else
                    {
                        GameObject item1 = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item1);
                        SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                        chatpre1.OnInit(item1);
                        CreatGridFriend(chatpre1, key);
                    }
                }//预制体1
            }

            for (int i = SiLiaoDic[roomID].Count, j = 0; (j < i); j++)
            {
                if (SiLiaoDic[roomID][j].senderInfo.roleId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
                {
                    if (mSiLaioPanelView._RightContainer.transform.childCount > 0)
                    {
                        GameObject item = mSiLaioPanelView._RightContainer.transform.GetChild(0).gameObject;
                        (mSiLaioPanelView._RightContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                        item.SetActive(true);
                        SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                        chatpre.OnInit(item);
                        chatpre.SetData(SiLiaoDic[roomID][j]);
                    }
                    else
                    {
                        GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreRight), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                        SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                        chatpre.OnInit(item);
                        chatpre.SetData(SiLiaoDic[roomID][j]);
                    }
                }
                else
                {
                    if (mSiLaioPanelView._LeftContainer.transform.childCount > 0)
                    {
                        GameObject item = mSiLaioPanelView._LeftContainer.transform.GetChild(0).gameObject;
                        (mSiLaioPanelView._LeftContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                        item.SetActive(true);
                        SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                        chatpre.OnInit(item);
                        chatpre.SetData(SiLiaoDic[roomID][j]);
                    }
                    else
                    {
                        GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreLift), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                        SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                        chatpre.OnInit(item);
                        chatpre.SetData(SiLiaoDic[roomID][j]);
                    }
                }
            }
        }
        else
        {
            foreach (string key in SiLiaoDic.Keys)
            {
                {//预制体1
                    if (mSiLaioPanelView._ChatPreContainer.transform.childCount > 0)
                    {
                        GameObject item1 = mSiLaioPanelView._ChatPreContainer.transform.GetChild(0).gameObject;
                        (mSiLaioPanelView._ChatPreContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridList.transform);
                        item1.SetActive(true);
                        SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                        chatpre1.OnInit(item1);
                        CreatGridFriend(chatpre1, key);
                    }
                    else
                    {
                        GameObject item1 = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item1);
                        SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                        chatpre1.OnInit(item1);
                        CreatGridFriend(chatpre1, key);
                    }
                }//预制体1
            }


            for (int i = SiLiaoDic[roomID].Count, j = 0; (j < i); j++)
            {
                if (SiLiaoDic[roomID][j].senderInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
                {
                    if (mSiLaioPanelView._RightContainer.transform.childCount > 0)
                    {
                        GameObject item = mSiLaioPanelView._RightContainer.transform.GetChild(0).gameObject;
                        (mSiLaioPanelView._RightContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                        item.SetActive(true);
                        SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                        chatpre.OnInit(item);
                        chatpre.SetData(SiLiaoDic[roomID][j]);
                    }
                    else
                    {
                        GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreRight), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                        SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                        chatpre.OnInit(item);
                        chatpre.SetData(SiLiaoDic[roomID][j]);
                    }
                }
                else
                {
                    if (mSiLaioPanelView._LeftContainer.transform.childCount > 0)
                    {
                        GameObject item = mSiLaioPanelView._LeftContainer.transform.GetChild(0).gameObject;
                        (mSiLaioPanelView._LeftContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                        item.SetActive(true);
                        SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                        chatpre.OnInit(item);
                        chatpre.SetData(SiLiaoDic[roomID][j]);
                    }
                    else
                    {
                        GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreLift), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                        SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                        chatpre.OnInit(item);
                        chatpre.SetData(SiLiaoDic[roomID][j]);
                    }
                }
            }
        }

        if (SLChatNotices.Contains(roomID))
        {
            SLChatNotices.Remove(roomID);
        }

        SetRedData(roomID);

        mSiLaioPanelView._scrollViewList.ResetPosition();
        mSiLaioPanelView._gridList.repositionNow = true;
        mSiLaioPanelView._gridContent.repositionNow = true;

        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataScrollBar, 0, false, false);
    }

    private void CreatSiliaoInfo(object obj)
    {
        //清除预制体
        ResetSiLiaoPre();
        //聊天js为空就返回
        if (SiLiaoDic.Count == 0)
        {
            return;
        }
        bool first = true;
        if (ChatpresBag != null)
        {
            for (int i = ChatpresBag.Count, j = 0; j < i; j++)
            {
                ChatpresBag[j].OnDestroy();
                ChatpresBag[j] = null;
            }
            ChatpresBag.Clear();
        }

        foreach (string key in SiLiaoDic.Keys)
        {
            if (first)
            {
                roomID = key;
                first = false;
            }

            {//预制体1
                if (mSiLaioPanelView._ChatPreContainer.transform.childCount > 0)
                {
                    GameObject item1 = mSiLaioPanelView._ChatPreContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._ChatPreContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridList.transform);
                    item1.SetActive(true);
                    SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                    chatpre1.OnInit(item1);
                    CreatGridFriend(chatpre1, key);
                }
                else
                {
                    GameObject item1 = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item1);
                    SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                    chatpre1.OnInit(item1);
                    CreatGridFriend(chatpre1, key);
                }
            }//预制体1
        }


        for (int i = SiLiaoDic[roomID].Count, j = 0; (j < i); j++)
        {
            if (SiLiaoDic[roomID][j].senderInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
            {
                if (mSiLaioPanelView._RightContainer.transform.childCount > 0)
                {
                    GameObject item = mSiLaioPanelView._RightContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._RightContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                    item.SetActive(true);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][j]);
                }
                else
                {
                    GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreRight), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][j]);
                }
            }
            else
            {
                if (mSiLaioPanelView._LeftContainer.transform.childCount > 0)
                {
                    GameObject item = mSiLaioPanelView._LeftContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._LeftContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                    item.SetActive(true);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][j]);
                }
                else
                {
                    GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreLift), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][j]);
                }
            }
        }

        if (SLChatNotices.Contains(roomID))
        {
            SLChatNotices.Remove(roomID);
        }
        SetRedData(roomID);

        mSiLaioPanelView._scrollViewList.ResetPosition();
        mSiLaioPanelView._gridList.repositionNow = true;
        mSiLaioPanelView._gridContent.repositionNow = true;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataScrollBar, 0, false, false);

    }

    private void TransmitRoomID(object obj)
    {
        string str = obj.ToString();
        roomID = str;
    }

    private void TransmitSiLiaoContent(object obj)
    {
        GcChatMessageReceive chatdatra = obj as GcChatMessageReceive;
        if (chatdatra.roomId == roomID)
        {
            if (chatdatra.senderInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
            {
                if (mSiLaioPanelView._RightContainer.transform.childCount > 0)
                {
                    GameObject item = mSiLaioPanelView._RightContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._RightContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                    item.SetActive(true);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(chatdatra);
                }
                else
                {
                    GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreRight), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(chatdatra);
                }
            }
            else
            {
                if (mSiLaioPanelView._LeftContainer.transform.childCount > 0)
                {
                    GameObject item = mSiLaioPanelView._LeftContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._LeftContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                    item.SetActive(true);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(chatdatra);
                }
                else
                {
                    GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreLift), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(chatdatra);
                }
            }
        }
        else
        {
            if (mSiLaioPanelView._gridList.transform.childCount == GlobalMessageHandler.SiLiaoDic.Count)
            {
                for (int j = ChatpresBag.Count, k = 0; k < j; k++)
                {
                    ChatpresBag[k].SetRed(chatdatra.roomId);
                }
            }
            else
            {
                {//预制体1
                    if (mSiLaioPanelView._ChatPreContainer.transform.childCount > 0)
                    {
                        GameObject item1 = mSiLaioPanelView._ChatPreContainer.transform.GetChild(0).gameObject;
                        (mSiLaioPanelView._ChatPreContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridList.transform);
                        item1.SetActive(true);
                        SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                        chatpre1.OnInit(item1);
                        CreatGridFriend(chatpre1, chatdatra.roomId);
                    }
                    else
                    {
                        GameObject item1 = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                        NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item1);
                        SiliaoPreProxy chatpre1 = new SiliaoPreProxy();
                        chatpre1.OnInit(item1);
                        CreatGridFriend(chatpre1, chatdatra.roomId);
                    }
                }//预制体1

                for (int j = ChatpresBag.Count, k = 0; k < j; k++)
                {
                    ChatpresBag[k].SetRed(chatdatra.roomId);
                }
            }
        }

        mSiLaioPanelView._scrollViewList.ResetPosition();
        mSiLaioPanelView._gridList.repositionNow = true;
        mSiLaioPanelView._gridContent.repositionNow = true;

        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataScrollBar, 0, false, false);
    }

    private void UpDataScrollBar()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataScrollBar, false);
        mSiLaioPanelView._scrollbar.value = 0;
        mSiLaioPanelView._scrollbar.value = 1;
    }

    private void TransmitSiLiaoPre(object obj)
    {
        if (mSiLaioPanelView._gridContent.gameObject.transform.childCount > 0)
        {
            for (int i = 0; i < mSiLaioPanelView._gridContent.transform.childCount; i++)
            {
                if ((mSiLaioPanelView._gridContent.transform.GetChild(i) as Transform).name == "SiLiaoChatPreRight(Clone)")
                {
                    GameObject item1 = mSiLaioPanelView._gridContent.transform.GetChild(i).gameObject;
                    mSiLaioPanelView._gridContent.transform.GetChild(i).gameObject.transform.SetParent(mSiLaioPanelView._RightContainer.transform);
                    item1.transform.localPosition = Vector3.zero;
                    item1.SetActive(false);
                    i--;
                }
                else if ((mSiLaioPanelView._gridContent.transform.GetChild(i) as Transform).name == "SiLiaoChatPreLift(Clone)")
                {
                    GameObject item2 = mSiLaioPanelView._gridContent.transform.GetChild(i).gameObject;
                    mSiLaioPanelView._gridContent.transform.GetChild(i).gameObject.transform.SetParent(mSiLaioPanelView._LeftContainer.transform);
                    item2.transform.localPosition = Vector3.zero;
                    item2.SetActive(false);
                    i--;
                }
            }
        }

        SiLiaoPreInfo sl = (SiLiaoPreInfo)obj;
        PsRoleInfo roleinfo = sl.roleInfo;
        PsFriendInfo friendInfo = sl.friendInfo;
        roomID = sl.roomID;

        if (roomID == string.Empty)
        {
            if (roleinfo != null)
            {
                for (int j = 0; j < roomidList.Count; j++)
                {
                    if (roomidList[j].roleId == roleinfo.roleId)
                    {
                        roomID = roomidList[j].roleId;
                        break;
                    }
                }
            }
            else if (friendInfo != null)
            {
                for (int j = 0; j < roomidList.Count; j++)
                {
                    if (roomidList[j].roleId == friendInfo.roleId)
                    {
                        roomID = roomidList[j].roleId;
                        break;
                    }
                }
            }
        }

        if (roleinfo != null)
        {
            RoleInfo = roleinfo;
        }
        else if (friendInfo != null)
        {
            FriendInfo = friendInfo;
        }


        for (int i = 0; i < SiLiaoDic[roomID].Count; i++)
        {
            if (SiLiaoDic[roomID][i].senderInfo.roleId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
            {
                if (mSiLaioPanelView._RightContainer.transform.childCount > 0)
                {
                    GameObject item = mSiLaioPanelView._RightContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._RightContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                    item.SetActive(true);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][i]);
                }
                else
                {
                    GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreRight), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][i]);
                }
            }
            else
            {
                if (mSiLaioPanelView._LeftContainer.transform.childCount > 0)
                {
                    GameObject item = mSiLaioPanelView._LeftContainer.transform.GetChild(0).gameObject;
                    (mSiLaioPanelView._LeftContainer.transform.GetChild(0) as Transform).SetParent(mSiLaioPanelView._gridContent.transform);
                    item.SetActive(true);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][i]);
                }
                else
                {
                    GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoChatPreLift), LoadType.Type_UI, TextData.Asset_Prefab);
                    NGUITools.SetParent(mSiLaioPanelView._gridContent.gameObject, item);
                    SiLiaoChatPreProxy chatpre = new SiLiaoChatPreProxy();
                    chatpre.OnInit(item);
                    chatpre.SetData(SiLiaoDic[roomID][i]);
                }
            }
        }

        mSiLaioPanelView._scrollViewList.ResetPosition();
        mSiLaioPanelView._gridList.repositionNow = true;
        mSiLaioPanelView._gridContent.repositionNow = true;

        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataScrollBar, 0, false, false);

    }

    public void SetBoxOpen()
    {
        mSiLaioPanelView._box.SetActive(true);
    }

    private void OnClickBox(GameObject go)
    {
        for (int i = mSiLaioPanelView._gridList.transform.childCount, j = 0; j < i; j++)
        {
            ChatpresBag[j].SetDeleClose();
        }
        mSiLaioPanelView._gridList.repositionNow = true;
        mSiLaioPanelView._box.SetActive(false);
    }

    private void CreatList()
    {
        //新好友放在最前面
        foreach (string key in SiLiaoDic.Keys)
        {
            if (JudgeIsNew(key))
            {
                GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item);
                SiliaoPreProxy chatpre = new SiliaoPreProxy();
                chatpre.OnInit(item);
                chatpre.SetData(JudgeChatPerson(key), key);
            }
        }
        //其他人
        foreach (string key in SiLiaoDic.Keys)
        {
            if (!JudgeIsNew(key))
            {
                GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_SiLiaoPre), LoadType.Type_UI, TextData.Asset_Prefab);
                NGUITools.SetParent(mSiLaioPanelView._gridList.gameObject, item);
                SiliaoPreProxy chatpre = new SiliaoPreProxy();
                chatpre.OnInit(item);
                chatpre.SetData(JudgeChatPerson(key), key);
            }
        }
    }

    private PsRoleInfo JudgeChatPerson(string key)
    {
        for (int i = 0; i < roomidList.Count; i++)
        {
            if (roomidList[i].roleId == key)
            {
                return roomidList[i];
            }
        }
        return null;
    }

    private bool JudgeIsNew(string key)
    {
        for (int i = 0; i < SLChatNotices.Count; i++)
        {
            if (SLChatNotices[i].Equals(key))
            {
                return true;
            }
        }
        return false;
    }


    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CreatSiliaoInfo, CreatSiliaoInfo);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataScrollBar, false);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitSiLiaoContent, TransmitSiLiaoContent);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitRoomID, TransmitRoomID);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitSiLiaoPre, TransmitSiLiaoPre);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitSIRed, TransmitSIRed);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitDeletRoomid, DeletAgainCreat);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        mSiLaioPanelViewData.UnRegistMessageHandler();

        for (int i = mSiLaioPanelView._RightContainer.transform.childCount, j = 0; j < i; j++)
        {
            UnityEngine.Object.DestroyImmediate(mSiLaioPanelView._RightContainer.transform.GetChild(0).gameObject);
        }

        for (int i = mSiLaioPanelView._LeftContainer.transform.childCount, j = 0; j < i; j++)
        {
            UnityEngine.Object.DestroyImmediate(mSiLaioPanelView._LeftContainer.transform.GetChild(0).gameObject);
        }

        for (int i = mSiLaioPanelView._ChatPreContainer.transform.childCount, j = 0; j < i; j++)
        {
            UnityEngine.Object.DestroyImmediate(mSiLaioPanelView._ChatPreContainer.transform.GetChild(0).gameObject);
        }

        base.OnDestroy();
        Instance = null;
        mSiLaioPanelView = null;
        mSiLaioPanelViewData = null;
    }
}
