/*
 * Drives a player info popup. OnInit wraps the skin in an InfoView, sizes the background to the
 * screen, wires the follow, send-flower, exit and detail buttons, and plays the opening tween.
 * OnInitData stores the PsRoleInfo, and SetData fills the labels and sprites from it, so handlers
 * that read mData depend on that call coming first. Following sends a friend request with the
 * stored role id; the detail and send-flower buttons pass mData to other views and close this one.
 * InspectEffect and LoadHeadEffect manage a single head-frame effect object held in FrameEffect.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using DG.Tweening;
using FrameBase;

/// <summary>
/// 信息页面
/// </summary>
public class InfoProxy : BaseViewProxy
{
    private InfoView mInfoView;
    private PsRoleInfo mData;
    /// <summary>
    /// After SetData this holds only the shown player's role id. It is sent as the list in the
    /// friend request.
    /// </summary>
    private List<string> friendids = new List<string>();
    /// <summary>
    /// The one instantiated head-frame effect, which InspectEffect either restarts or replaces.
    /// </summary>
    private GameObject FrameEffect;
    public InfoProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new InfoView(obj);
        mInfoView = mView as InfoView;

        //处理背景
        float scale = UIManager.Instance.GetScalePre();
        // Sizes the background to the full screen in UI units: screen pixels times the GetScalePre
        // factor, rounded up. For example, a height of 1080 with a factor of 0.5 gives 540.
        mInfoView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mInfoView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mInfoView._bg.transform.localScale = Vector3.one;
        //关注按钮
        UIEventListener.Get(mInfoView._guanzhu.gameObject).onClick += OnClickGuanzhu;
        //发送鲜花
        UIEventListener.Get(mInfoView._sendflower).onClick += OnClickSendFlower;
        //退出
        UIEventListener.Get(mInfoView._exit).onClick += OnClickExit;
        UIEventListener.Get(mInfoView._detailbtn).onClick += OnClickInfo;
        OnOpen();
    }

    #region 按钮事件


    /// <summary>
    /// 开启玩家详细信息
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    private void OnClickInfo(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Opens the detailed player popup with InitBtnspr2 passed in, which forwards the stored
        // role id to the new proxy's OnInitData.
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo, InitBtnspr2);


        OnClose();
    }

    /// <summary>
    /// 初始化《playerinfo》的数据
    /// </summary>
    /// <param name='info'>
    /// Info.
    /// </param>
    private void InitBtnspr2(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(mData.roleId);
    }

    /// <summary>
    /// 点击退出
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Info);
    }

    /// <summary>
    /// 点击关注
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    private void OnClickGuanzhu(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The label text doubles as the followed state, so a second tap only shows a tip and sends
        // nothing.
        if (mInfoView._guanzhulab.text == TextData.HaveGuanzhi)
        {
            TipsProxy.Instance.SetData(TextData.HaveGuanzhi);
            return;
        }
        // Disables the sprite and marks the label as followed before sending, so the request goes
        // out at most once until SetData resets them.
        mInfoView._guanzhu.enabled = false;
        mInfoView._guanzhulab.text = TextData.HaveGuanzhi;
        Singleton<NetMessageSendManager>.Instance.SendAddFriends(Singleton<PlayerInfoManager>.Instance.RoleId, friendids);
    }

    /// <summary>
    /// 点击赠送鲜花
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    private void OnClickSendFlower(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SendFlowerProxy.Instnace.SetData(mData);
        OnClose();
    }
    #endregion

    public override void OnInitData(object obj)
    {
        mData = obj as PsRoleInfo;
        SetData();
    }

    /// <summary>
    /// Load callback whose data carries the parent transform, then an int renderer offset, then a
    /// float child scale, in that order. The unboxing casts need exactly an int and a float,
    /// matching the 1 and 0.6f that InspectEffect passes.
    /// </summary>
    private void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        FrameEffect = GameObject.Instantiate(obj) as GameObject;
        Transform t = FrameEffect.transform;
        t.SetParent(parent.transform);
        t.localPosition = CommonUtil.V3Zero;
        t.localScale = CommonUtil.V3One;
        int count = t.childCount;
        Transform child;
        float effectCale=(float)data[2];
        Vector3 scale = new Vector3(effectCale, effectCale, effectCale);
        UIEffectQueue ed;
        int temp = (int)data[1];
        // Each direct child gets the same uniform scale and a UIEffectQueue bound to the parent
        // widget with the given renderer offset.
        for (int i = 0; i < count; i++)
        {
            child = t.GetChild(i);
            child.transform.localScale = scale;
            ed = child.gameObject.AddComponent<UIEffectQueue>();
            ed.basewidget = parent.gameObject;
            ed.rendererOffset = temp;
        }
    }

    private void InspectEffect(string id)
    {
        if (FrameEffect != null)
        {
            //vip特效已经存在,只需要刷新
            if (FrameEffect.name.Contains(FaceManager.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                GameObject.DestroyImmediate(FrameEffect);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(
                FaceManager.Instance.GetEffect(id),
                 LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mInfoView._headframe.transform,1,0.6f);
            }
        }
        else
        {
            //需要重新加载该vip的特效
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(
                 FaceManager.Instance.GetEffect(id),
                  LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mInfoView._headframe.transform, 1, 0.6f);
        }
    }

    private void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            GameObject.DestroyImmediate(FrameEffect);
        }
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData()
    {
        if(friendids!=null)
            friendids.Clear();
        // Resets the list to a single entry, so the follow request targets only this player.
        friendids.Add(mData.roleId);
        //处理头像与框
        string[] face = mData.face.Split(',');
        if (face == null || face.Length < 2)
            face = FaceManager.Instance.RandomFace().Split(',');

        if (face == null || face.Length < 2)
            face = FaceManager.Instance.RandomFace().Split(',');
        mInfoView._head.spriteName = FaceManager.Instance.GetIcon(face[0]);
        mInfoView._headframe.spriteName = FaceManager.Instance.GetIcon(face[1]);

        mInfoView._black.SetActive(false);
        // Only 0 and 1 set the sex icon; any other value leaves the previous sprite in place.
        if (mData.sex == 0)
        {
            mInfoView._sex.spriteName = TextData.GirlSpr;
        }
        else if (mData.sex == 1)
        {
            mInfoView._sex.spriteName = TextData.BoySpr;
        }
        mInfoView._name.text = mData.name;
        mInfoView._flower.text = ShowNumText.Intance.ByNumToString(mData.detail.flowers);
        mInfoView._fensi.text = ShowNumText.Intance.ByNumToString(mData.detail.fans);
        mInfoView._sign.text = mData.signature;
        mInfoView._lical.text = mData.area;
        mInfoView._chat.SetActive(false);
        // Restores the follow button for the newly shown player, undoing what OnClickGuanzhu
        // changed.
        mInfoView._guanzhu.enabled = true;
        mInfoView._guanzhulab.text = TextData.Guanzhu;
       
    }

    public override void OnOpen()
    {
        // Rewinds the tween before playing, so each open runs the slide from its start.
        mInfoView._tweenPos.ResetToBeginning();
        mInfoView._tweenPos.PlayForward();
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mInfoView = null;
    }
}
