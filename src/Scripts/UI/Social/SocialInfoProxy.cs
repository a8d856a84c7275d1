/*
 * Shows and drives a profile popup for another player, filled from either a follow or fan list
 * entry or a friend search result. Each SetData overload copies the role ID, message type and
 * online state into fields. It then writes the profile text and icons into the view, sets the
 * follow button and opens the panel. The click handlers registered in OnInit later read those
 * fields to send follow, cancel-follow or flower requests, or to open the info and chat popups
 * through callbacks. OnClose clears both data references, so SetData has to run again before the
 * handlers that read them.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using DG.Tweening;
using UnityEngine;
using Protocol;

public class SocialInfoProxy:BaseViewProxy
{
    private SocialInfoView mSocialInfoView;
    /// <summary>
    /// Set only by the list-entry SetData overload and cleared by OnClose; the flower, chat and
    /// cancel-follow handlers read it.
    /// </summary>
    private PsFriendInfo mDataFriendInfo = null;
    /// <summary>
    /// Set only by the search SetData overload; the flower handler falls back to its info when
    /// mDataFriendInfo is null.
    /// </summary>
    private GcFriendSearch mDataRoleinfo = null;
    private string RoleID = string.Empty;
    /// <summary>
    /// Holds exactly the one role ID from the latest SetData, because SendAddFriends takes a list
    /// of IDs.
    /// </summary>
    private List<string> friendids = new List<string>();
    /// <summary>
    /// Decides in OnClickChatBtn whether chat opens, shows an offline tip or does nothing.
    /// </summary>
    private SendMsgType type;
    /// <summary>
    /// True only when the list-entry overload is called with isGuanzhu; it gates every show and
    /// hide of the cancel-follow panel.
    /// </summary>
    private bool IsGuanzhu = false;
    private int NowState = -2; //-1在线，-2不在线
    /// <summary>
    /// One message object reused across chat clicks and handed to the chat popup by InitBtnspr.
    /// </summary>
    private SiLiaoInfoMsg SiLiaomsg = new SiLiaoInfoMsg();
    private GameObject FrameEffect;
    public override void OnInit(GameObject obj)
    {
        mView = new SocialInfoView(obj);
        mSocialInfoView = mView as SocialInfoView;
        // Handlers are attached once here, so their later behavior depends only on the fields each
        // SetData call overwrites.
        UIEventListener.Get(mSocialInfoView._gzbtn.gameObject).onClick += OnClickGuanZhuBtn;
        UIEventListener.Get(mSocialInfoView._flower).onClick += OnClickFlower;
        UIEventListener.Get(mSocialInfoView._chat).onClick += OnClickChatBtn;
        UIEventListener.Get(mSocialInfoView._recordbtn).onClick += OnClickRecord;
        UIEventListener.Get(mSocialInfoView._cancelgzBtn).onClick += OnClickcancelgz;
        UIEventListener.Get(mSocialInfoView._infobtn).onClick += OnClickInfoBtn;
        UIEventListener.Get(mSocialInfoView._InfoBtn).onClick += OnClickInfoBG;
        // Leaves the proxy with no player data and in its closed state until a SetData call opens
        // it.
        OnClose();
    }

    /// <summary>
    /// Tapping the info background hides the cancel-follow panel, but only in follow mode, the only
    /// mode that can show it.
    /// </summary>
    private void OnClickInfoBG(GameObject go)
    {
        if (IsGuanzhu)
        {
            mSocialInfoView._cancelgzBG.SetActive(false);
        }
    }

    void OnClickInfoBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The popup is shown first, then InitBtnspr2 receives its UIInfo and passes the current
        // RoleID to the new proxy.
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo, InitBtnspr2);
        if (IsGuanzhu)
        {
            mSocialInfoView._cancelgzBG.SetActive(false);
        }
    }

    void InitBtnspr2(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(RoleID);
    }
    /// <summary>
    /// 关注列表
    /// </summary>
    /// <param name="mData"></param>
    /// <param name="isGuanzhu">是不是关注界面过来</param>
    public void SetData(GuanzhuPreSiliaoInfo mData, bool isGuanzhu = false)
    {
        IsGuanzhu = isGuanzhu;
        // Clearing before adding keeps the list at one element across repeated SetData calls.
        if(friendids!=null)
        {
            friendids.Clear();
            friendids.Add(mData.FriendInfo.roleId);
        }
        else
        {
            friendids.Add(mData.FriendInfo.roleId);
        }
        mDataFriendInfo = mData.FriendInfo;
        RoleID = mData.FriendInfo.roleId;
        type = mData.type;
        NowState = mData.state;
        mSocialInfoView._gzbtn.gameObject.SetActive(true);
        mSocialInfoView._chat.SetActive(true);
        // Counts go through ShowNumText here, while the search overload shows the raw numbers.
        mSocialInfoView._fensiLab.text = ShowNumText.Intance.ByNumToString(mData.FriendInfo.fans);
        mSocialInfoView._popularityLab.text = ShowNumText.Intance.ByNumToString(mData.FriendInfo.flowers);
        mSocialInfoView._local.text = mData.FriendInfo.area;
        // An empty area string is replaced by a placeholder label.
        if (mSocialInfoView._local.text == string.Empty)
            mSocialInfoView._local.text = "未知";
        mSocialInfoView._name.text = mData.FriendInfo.name;
        // The face string is two comma-separated IDs, the head icon then the frame icon; with
        // fewer than two parts a random face from FaceManager is used, so both indexes below
        // exist.
        string[] strs = mData.FriendInfo.face.Split(',');
        if (strs == null || strs.Length<2)
        {
            strs = FrameBase.Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mSocialInfoView._headspr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(strs[0]);
        mSocialInfoView._headframespr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(strs[1]);
        mSocialInfoView._black.SetActive(false);
        // Sex 0 selects the girl sprite and 1 the boy sprite; any other value leaves whatever
        // sprite was set before.
        if ((int)mData.FriendInfo.sex == 0)
        {
            mSocialInfoView._sex.spriteName = TextData.GirlSpr;
        }
        else if ((int)mData.FriendInfo.sex == 1)
        {
            mSocialInfoView._sex.spriteName = TextData.BoySpr;
        }
        // Puts the sex icon 40 units past the name's x plus its width; a name at x 100 with width
        // 120 puts the icon at x 260.
        mSocialInfoView._sex.transform.localPosition = new Vector3(mSocialInfoView._name.transform.localPosition.x + mSocialInfoView._name.width + 40f, mSocialInfoView._name.transform.localPosition.y, 0);
        mSocialInfoView._grade.spriteName = FrameBase.Singleton<BeltManager>.Instance.GetGradeIcon((int)mData.FriendInfo.score);
        mSocialInfoView._sign.text = mData.FriendInfo.signature;
        // From the follow list, or when the relation is mutual, the button is disabled and shows
        // the already-followed label; otherwise the player can press it to follow.
        if (IsGuanzhu)
        {
            mSocialInfoView._gzbtn.enabled = false;
            mSocialInfoView._gzLab.text = TextData.HaveGuanzhi;
        }
        else
        {
            if (mData.FriendInfo.relation == PsFriendRelationType.FRD_RELATION_MUTUAL)
            {
                mSocialInfoView._gzbtn.enabled = false;
                mSocialInfoView._gzLab.text = TextData.HaveGuanzhi;
            }
            else
            {
                mSocialInfoView._gzbtn.enabled = true;
                mSocialInfoView._gzLab.text = TextData.Guanzhu;
            }
        }
        // Opening last means OnOpen hides the cancel-follow panel after every field is filled.
        OnOpen();
    }

    void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        FrameEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform effect = FrameEffect.transform;
        effect.SetParent(parent.transform);
        effect.localPosition = CommonUtil.V3Zero;
        effect.localScale = CommonUtil.V3One;
        int count = effect.childCount;
        int renderOffset = (int)data[1];
        Transform tempTran;
        Vector3 scaleNum;
        UIEffectQueue UIEffectPanel;
        float scale = (float)(data[2]);
        scaleNum = new Vector3(scale, scale, scale);
        for (int i = 0; i < count; i++)
        {
            tempTran = effect.GetChild(i);
            tempTran.transform.localScale = scaleNum;
            UIEffectPanel = tempTran.gameObject.AddComponent<UIEffectQueue>();
            UIEffectPanel.basewidget = parent.gameObject;
            UIEffectPanel.rendererOffset = renderOffset;
        }
    }

    private void InspectEffect(string id)
    {
        if (FrameEffect != null)
        {
            if (FrameEffect.name.Contains(FrameBase.Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(FrameEffect);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(FrameBase.Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mSocialInfoView._headframespr.transform, 1, 0.6f);
            }
        }
        else
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(FrameBase.Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mSocialInfoView._headframespr.transform, 1, 0.6f);
        }
    }
    private void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            UnityEngine.Object.DestroyImmediate(FrameEffect);
        }
    }

    /// <summary>
    /// 搜索过来
    /// </summary>
    /// <param name="mData"></param>
    public void SetData(GcFriendSearch mData)
    {
        if (friendids != null)
        {
            friendids.Clear();
            friendids.Add(mData.info.roleId);
        }
        else
        {
            friendids.Add(mData.info.roleId);
        }
        IsGuanzhu = false;
        mDataRoleinfo = mData;
        RoleID = mData.info.roleId;
        // Search results are treated as Invite, so OnClickChatBtn returns at once; the chat button
        // is also hidden just below.
        type = SendMsgType.Invite;
        mSocialInfoView._chat.SetActive(false);
        mSocialInfoView._fensiLab.text = mData.info.detail.fans + string.Empty;
        mSocialInfoView._popularityLab.text = mData.info.detail.flowers + string.Empty;
        mSocialInfoView._local.text = mData.info.area;
        if (mSocialInfoView._local.text == string.Empty)
            mSocialInfoView._local.text = "未知";
        mSocialInfoView._name.text = mData.info.name;
        mSocialInfoView._sex.transform.localPosition = new Vector3(mSocialInfoView._name.gameObject.transform.localPosition.x + mSocialInfoView._name.width + 40f, mSocialInfoView._name.gameObject.transform.localPosition.y, 0);
        mSocialInfoView._grade.spriteName = FrameBase.Singleton<BeltManager>.Instance.GetGradeIcon(mData.info.score);
        mSocialInfoView._sign.text = mData.info.signature;
        string[] strs = mData.info.face.Split(',');
        if (strs == null || strs.Length<2)
        {
            strs = FrameBase.Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mSocialInfoView._headspr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(strs[0]);
        mSocialInfoView._headframespr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(strs[1]);
        mSocialInfoView._black.SetActive(false);
        if ((int)mData.info.sex == 0)
        {
            mSocialInfoView._sex.spriteName = TextData.GirlSpr;
        }
        else if ((int)mData.info.sex == 1)
        {
            mSocialInfoView._sex.spriteName = TextData.BoySpr;
        }
        // The server's focus flag alone decides the follow button here, since search entries never
        // set IsGuanzhu.
        if (mData.focus)
        {
            mSocialInfoView._gzbtn.enabled = false;
            mSocialInfoView._gzLab.text = TextData.HaveGuanzhi;
        }
        else
        {
            mSocialInfoView._gzbtn.enabled = true;
            mSocialInfoView._gzLab.text = TextData.Guanzhu;
        }
        OnOpen();
    }
    /// <summary>
    /// 关注按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickGuanZhuBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The label text serves as the followed state: if it already reads followed, a tip is
        // shown and no request is sent.
        if (mSocialInfoView._gzLab.text == TextData.HaveGuanzhi)
        {
            TipsProxy.Instance.SetData(TextData.HaveGuanzhi);
            return;
        }
        // The button is switched to followed before the request is sent, which blocks a second
        // request from a repeated click.
        mSocialInfoView._gzbtn.enabled = false;
        mSocialInfoView._gzLab.text = TextData.HaveGuanzhi;
        Singleton<NetMessageSendManager>.Instance.SendAddFriends(Singleton<PlayerInfoManager>.Instance.RoleId, friendids);
    }
    /// <summary>
    /// 送花钻
    /// </summary>
    /// <param name="go"></param>
    void OnClickFlower(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // List entries take priority; the search result's info is used only when no list-entry
        // data is set.
        if (mDataFriendInfo != null)
        {
            SendFlowerProxy.Instnace.SetData(mDataFriendInfo);
        }
        else
        {
            SendFlowerProxy.Instnace.SetData(mDataRoleinfo.info);
        }
    }

    void OnClickRecord(GameObject go)
    {
        // The cancel-follow panel can only appear in follow mode.
        if (IsGuanzhu)
        {
            mSocialInfoView._cancelgzBG.SetActive(true);
        }
    }

    void OnClickcancelgz(GameObject go)
    {
        // This runs only from the cancel-follow panel, which only follow mode shows, so
        // mDataFriendInfo was set by the list-entry overload. The ID is stored on SocialProxy
        // before the cancel request is sent, then OnClose clears this panel's data.
        SocialProxy.InstanceData.CancelRoleID = mDataFriendInfo.roleId;
        Singleton<NetMessageSendManager>.Instance.SendCancelFriends(Singleton<PlayerInfoManager>.Instance.RoleId, mDataFriendInfo.roleId);
        OnClose();
    }
    void OnClickChatBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Invite does nothing. Guanzhu and Fensi stop with an offline tip when NowState is -2. Any
        // other type falls through and opens chat.
        if (type == SendMsgType.Invite)//邀请过来的
        {
            return;
        }
        else if (type == SendMsgType.Guanzhu)
        {
            if (NowState == -2)
            {
                TipsProxy.Instance.SetData(TextData.PlayerNoOnLine);
                return;
            }
        }
        else if (type == SendMsgType.Fensi)
        {
            if (NowState == -2)
            {
                TipsProxy.Instance.SetData(TextData.PlayerNoOnLine);
                return;
            }
        }
        // The shared message is refilled on each click with the list-entry friend info before the
        // chat popup receives it through InitBtnspr.
        SiLiaomsg.type = 2;
        SiLiaomsg.friendInfo = mDataFriendInfo;
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<ChatProxy>(UI_SkinID.UI_Chat, InitBtnspr);
    }
    void InitBtnspr(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(SiLiaomsg);
    }

    public override void OnOpen()
    {
        // Each open starts with the cancel-follow panel hidden, whatever state the last showing
        // left it in.
        mSocialInfoView._cancelgzBG.SetActive(false);
        base.OnOpen();
    }

    public override void OnClose()
    {
        // Both data references are dropped so that the next SetData decides which source the
        // flower handler uses.
        if (mDataFriendInfo != null)
        {
            mDataFriendInfo = null;
        }
        if (mDataRoleinfo!=null)
        {
            mDataRoleinfo = null;
        }
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Closing first clears the player data before the base teardown, then the view reference
        // is released.
        OnClose();
        base.OnDestroy();
        mSocialInfoView = null;
    }
}
