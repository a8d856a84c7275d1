/*
 * Displays one friend row in the matching friend list. OnInit builds the view and wires the invite
 * button, which raises an event carrying the friend's role id. SetData then fills in name, avatar
 * and frame, sex, card badge, grade and online state. The owning list reuses a fixed set of these
 * proxies, so each SetData overwrites what a previous friend left, except fields whose value falls
 * outside the handled cases. A head-frame effect can be loaded asynchronously under the frame
 * sprite and kept in FrameEffect for reuse.
 */
using System;
using FrameBase;
using Protocol;
using UnityEngine;
public class MatchingFriendItemProxy : BaseViewProxy
{
    #region 成员变量
    protected MatchingFriendItemView mMatchingFriendItemView;
    protected PsFriendInfo mData;
    private string thisrold = String.Empty;
    #endregion
    public MatchingFriendItemProxy(){}
    /// <summary>
    /// Refreshes only when this row already shows the same role id; when nothing was set yet or the
    /// id differs, the call does nothing.
    /// </summary>
    public void UpdateData(PsFriendInfo info)
    {
        if(mData != null && mData.roleId.Equals(info.roleId))
        {
            SetData(info);
        }
    }
    GameObject FrameEffect;
    /// <summary>
    /// 检视特效
    /// </summary>
    /// <param name="id"></param>
    private void InspectEffect(string id)
    {
        // An existing effect is reused when its object name contains the effect path for id, and
        // toggling it off and on restarts it. Otherwise it is destroyed before a new one is
        // requested.
        if (FrameEffect != null)
        {
            //若代表头像框的样式一致，则继续使用原来，否则重新加载
            if (FrameEffect.name.Contains(Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                GameObject.DestroyImmediate(FrameEffect);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab
                    , mMatchingFriendItemView._ftamespr.transform, 1, 0.35f);
            }
        }
        else
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab
                   , mMatchingFriendItemView._ftamespr.transform, 1, 0.35f);
        }
    }
    /// <summary>
    /// 加载头像特效
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    private void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
    {
        // Expects data in the order InspectEffect passes it after the callback: the frame sprite's
        // transform (the parent), the renderer offset 1, and the child scale 0.35f.
        Transform father = data[0] as Transform;
        FrameEffect = GameObject.Instantiate(obj) as GameObject;
        Transform amtrans = FrameEffect.transform;
        amtrans.SetParent(father.transform);
        //特效的相对于UITexture的缩放和位置
        amtrans.localPosition = CommonUtil.V3Zero;
        amtrans.localScale = CommonUtil.V3One;
        int count = amtrans.childCount;
        Transform chil;
        float offsetZ = (float)data[2];
        // With 0.35f every direct child of the effect is scaled to 0.35 on all three axes, while
        // the root itself stays at scale one.
        Vector3 v = new Vector3(offsetZ, offsetZ, offsetZ); //缩放特效使其不至于覆盖头像
        UIEffectQueue queue;
        int offset = (int)data[1];
        for (int i = 0; i < count; i++)
        {
            chil = amtrans.GetChild(i);
            chil.transform.localScale = v;
            // Each child gets a UIEffectQueue tied to the frame sprite's object, with the renderer
            // offset taken from data[1].
            queue = chil.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = father.gameObject;
            queue.rendererOffset = offset;
        }
    }
    private void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            GameObject.DestroyImmediate(FrameEffect);
        }
    }
    public void SetData(PsFriendInfo info)
    {
        mData = info;
        thisrold = info.roleId;
        mMatchingFriendItemView._name.text = info.name;
        // The face string holds two comma-separated parts, avatar id then frame id. For "3,7" the
        // icon uses "3" and the frame sprite uses "7". A value with fewer than two parts falls
        // back to a random face.
        string[] Faces = mData.face.Split(new char[] { ',' });
        if (Faces == null || Faces.Length < 2)
        {
            Faces = Singleton<FaceManager>.Instance.RandomFace().Split(new char[] { ',' });
        }
        mMatchingFriendItemView._icon.spriteName = Singleton<FaceManager>.Instance.GetIcon(Faces[0]);
        mMatchingFriendItemView._ftamespr.spriteName = Singleton<FaceManager>.Instance.GetIcon(Faces[1]);
        // Sex values other than 0 and 1 leave the sprite set by the previous friend shown in this
        // reused row.
        if(mData.sex == 0)
        {
            mMatchingFriendItemView._sex.spriteName = TextData.GirlSpr;
        }
        else if(mData.sex == 1)
        {
            mMatchingFriendItemView._sex.spriteName = TextData.BoySpr;
        }
        // Card level 1 shows the month badge and 2 the long badge; 0 and any other value hide the
        // badge.
        if(mData.cardLevel == 0)
        {
            mMatchingFriendItemView._vip.gameObject.SetActive(false);
        }
        else if(mData.cardLevel == 1)
        {
            mMatchingFriendItemView._vip.gameObject.SetActive(true);
            mMatchingFriendItemView._vip.spriteName = TextData.Vip_Month;
        }
        else if(mData.cardLevel == 2)
        {
            mMatchingFriendItemView._vip.gameObject.SetActive(true);
            mMatchingFriendItemView._vip.spriteName = TextData.Vip_Long;
        }
        else
        {
            mMatchingFriendItemView._vip.gameObject.SetActive(false);
        }
        // The invite button is hidden first and shown again only in the online branch below, so
        // fighting and offline friends get no invite button in this row.
        mMatchingFriendItemView._inviteBtn.SetActive(false);
        // The score is cast to int before both grade lookups, so any fractional part is dropped.
        mMatchingFriendItemView._gradspr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon((int)mData.score);
        mMatchingFriendItemView._gradelab.text = Singleton<BeltManager>.Instance.GetGradeName((int)mData.score);
        int NumCount = MatchingProxy.InstanceData.MyAllState.Count;
        //只允许在线的邀请
        if(mData.state == PsStateType.STATE_FIGHTING)
        {
            mMatchingFriendItemView._state.text = TextData.Fighting;
            mMatchingFriendItemView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorFight);
        }
        else if(mData.state == PsStateType.STATE_ONLINE)
        {
            mMatchingFriendItemView._state.text = TextData.OnLine;
            mMatchingFriendItemView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorOnLine);
            mMatchingFriendItemView._inviteBtn.SetActive(true);
        }
        else if(mData.state == PsStateType.STATE_OFFLINE)
        {
            mMatchingFriendItemView._state.text = TextData.OffLine;
            mMatchingFriendItemView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorOffLine);
        }
    }
    public override void OnInit(GameObject obj)
    {
        mView = new MatchingFriendItemView(obj);
        mMatchingFriendItemView = mView as MatchingFriendItemView;
        // Assigning onClick replaces any earlier handler on the button rather than adding to it.
        UIEventListener.Get(mMatchingFriendItemView._inviteBtn).onClick = OnClickInvite;
        OnOpen();
    }
    private void OnClickInvite(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_InviteFriend, mData.roleId);
    }
    public override void OnOpen()
    {
        thisrold = String.Empty;
        base.OnOpen();
    }
    public override void OnClose()
    {
        thisrold = String.Empty;
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // OnClose runs first so thisrold is cleared before the base teardown, and the view
        // reference is dropped last.
        OnClose();
        base.OnDestroy();
        mMatchingFriendItemView = null;
    }
}
