/*
 * Runs a popup that shows another player's profile and offers follow, chat, send-flower and detail
 * actions. OnInit builds the view and its data object, stretches the background to the screen,
 * hooks the buttons, publishes the proxy as Instance and then closes it, so the panel starts
 * hidden. SetData opens the panel and sends a friend search. The reply is expected as an
 * Action_GetFriendByRank event, which is listened for only between OnOpen and OnClose.
 * GetFriendsSearch fills the labels, stores the role data and sets CanBtn, which the chat, follow
 * and flower handlers check before acting.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 
/// description : 玩家部分信息
/// </summary>
public class EveryInfoPanelProxy : FrameBase.BaseViewProxy
{
    
    /// <summary>
    /// Stays null until OnInit has run.
    /// </summary>
    public static EveryInfoPanelProxy Instance;
    private EveryInfoPanelView mEveryInfoPanelView;                                     //View
    private EveryInfoPanelViewData mEveryInfoPanelViewData;                             //Data
    /// <summary>
    /// Set false by SetData and OnClose, and set true only after a search reply is applied.
    /// </summary>
    private bool CanBtn;                                                                //可点击
    /// <summary>
    /// Holds only the id from the last successful reply, because GetFriendsSearch clears it before
    /// adding; it is sent as a list to SendAddFriends.
    /// </summary>
    private List<string> friendids = new List<string>();                                //玩家ID
    private Protocol.PsRoleInfo MyRoleData;                                             //玩家属性
    private SiLiaoInfoMsg SiLiaomsg = new SiLiaoInfoMsg();
    private string CurrenRoleID = string.Empty;                                         //当前好友ID
    public override void OnInit(GameObject obj)
    {
        mView = new EveryInfoPanelView(obj);
        mEveryInfoPanelView = mView as EveryInfoPanelView;
        mEveryInfoPanelViewData = new EveryInfoPanelViewData();

        // Screen size times the UI scale, rounded up: a 1334-pixel height with a scale of 0.75
        // gives 1000.5, which becomes 1001, so the background never falls short of the screen.
        float scale = FrameBase.UIManager.Instance.GetScalePre();
        mEveryInfoPanelView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mEveryInfoPanelView._bg.width = Mathf.CeilToInt(Screen.width * scale);

        // Keeps the set width and height from being multiplied by any inherited scale.
        mEveryInfoPanelView._bg.transform.localScale = Vector3.one;

        mEveryInfoPanelViewData.RegistMessageHandler();
        UIEventListener.Get(mEveryInfoPanelView._exit).onClick += OnClcikExit;
        UIEventListener.Get(mEveryInfoPanelView._addFriendBtn.gameObject).onClick += OnClickAddFriendBtn;
        UIEventListener.Get(mEveryInfoPanelView._sendFlowerBtn).onClick += OnClickSendFlowerBtn;
        UIEventListener.Get(mEveryInfoPanelView._chatBtn).onClick += OnClickChatBtn;
        UIEventListener.Get(mEveryInfoPanelView._detailInfo).onClick += OnClickDetailInfoBtn;
        Instance = this;
        OnClose();

    }
    private GameObject FrameEffect;
    /// <summary>
    /// Load callback whose data layout is fixed by InspectEffect: data[0] is the parent Transform,
    /// data[1] a boxed int used as the renderer offset, and data[2] a boxed float used as the
    /// scale. Unboxing needs the exact type, so passing a double or a long here would throw
    /// InvalidCastException.
    /// </summary>
    void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform _frmae = data[0] as Transform;
        FrameEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform _effect = FrameEffect.transform;
        _effect.SetParent(_frmae.transform);
        _effect.localPosition = CommonUtil.V3Zero;
        _effect.localScale = CommonUtil.V3One;
        int childNum = _effect.childCount;
        // Only the direct children get the scale and a UIEffectQueue tied to the frame widget;
        // deeper descendants are left as they are.
        for (int i = 0; i < childNum; i++)
        {

            Transform go = _effect.GetChild(i);
            go.transform.localScale = new Vector3((float)data[2], (float)data[2], (float)data[2]);
            UIEffectQueue temp = go.gameObject.AddComponent<UIEffectQueue>();
            temp.basewidget = _frmae.gameObject;
            temp.rendererOffset = (int)data[1];
        }
    }
    /// <summary>
    /// Reuses the current frame effect when its name contains the effect path for the id; otherwise
    /// it destroys that effect and loads the one for the id asynchronously.
    /// </summary>
    void InspectEffect(string id)
    {
        if (FrameEffect != null)
        {
            if (FrameEffect.name.Contains(FaceManager.Instance.GetEffect(id)))
            {
                // Turning the object off and on makes its components that act on enable run again,
                // so the effect replays without a reload.
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                // The old effect goes away at once, while the new one arrives later through
                // LoadHeadEffect, which overwrites FrameEffect.
                Object.DestroyImmediate(FrameEffect);
                FrameBase.ResourceManager.Instance.NewLoadResourcesAsync(FaceManager.Instance.GetEffect(id),
                    FrameBase.LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mEveryInfoPanelView._frame.transform, 1, 0.6f);
            }
        }
        else
        {
            FrameBase.ResourceManager.Instance.NewLoadResourcesAsync(FaceManager.Instance.GetEffect(id),
              FrameBase.LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mEveryInfoPanelView._frame.transform, 1, 0.6f);
        }
    }
    void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            // The field still references the destroyed object afterwards, but Unity's overloaded
            // null check treats it as null, so a later InspectEffect loads anew.
            Object.DestroyImmediate(FrameEffect);
        }
    }

    void OnClickDetailInfoBtn(GameObject obj)
    {
        // InitBtnspr2 runs once the popup is ready and reads MyRoleData, so this relies on a
        // search reply having been stored.
        FrameBase.UIManager.Instance.ShowPopUI<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo, InitBtnspr2);
        OnClose();
    }
    void InitBtnspr2(FrameBase.UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(MyRoleData.roleId);
    }

    /// <summary>
    /// 设置数据和初始化
    /// </summary>
    /// <param name="UseId"></param>
    public void SetData(string UseId)
    {
        // Buttons stay inert until the reply arrives. Calling OnOpen before sending registers the
        // reply listener first.
        CanBtn = false;
        this.OnOpen();
        FrameBase.NetMessageSendManager.Instance.SendSearchFriends(UseId);

    }
    
    /// <summary>
    /// /关闭界面
    /// </summary>
    /// <param name="go"></param>
    void OnClcikExit(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        OnClose();
    }
    /// <summary>
    /// 点击私聊事件
    /// </summary>
    /// <param name="go"></param>
    void OnClickChatBtn(GameObject go)
    {
        if (CanBtn)
        {
            // SiLiaomsg is a single reused instance. It is filled here and read later by
            // InitBtnspr when the chat popup initialises.
            SiLiaomsg.type = 2;
            SiLiaomsg.roleInfo = MyRoleData;
            FrameBase.UIManager.Instance.ShowPopUI<ChatProxy>(UI_SkinID.UI_Chat, InitBtnspr);
            OnClose();
        }
    }
    void InitBtnspr(FrameBase.UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(SiLiaomsg);
    }

    /// <summary>
    /// 设置关注按钮
    /// </summary>
    /// <param name="ok"></param>
    public void SetAddFriendBtn(bool ok = true)
    {
        // A false argument changes nothing; it does not disable the button.
        if (ok)
        {
            mEveryInfoPanelView._addFriendBtn.enabled = true;
            mEveryInfoPanelView._AddFriendLab.text = TextData.HaveGuanzhi;
        }
    }
    /// <summary>
    /// 添加关注好友
    /// </summary>
    /// <param name="go"></param>
    void OnClickAddFriendBtn(GameObject go)
    {
        if (CanBtn)
        {
            // Sends the local player's RoleId together with the list holding the searched player's
            // id.
            FrameBase.NetMessageSendManager.Instance.SendAddFriends(FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId, friendids);
        }
    }

    /// <summary>
    /// 发送花瓣
    /// </summary>
    /// <param name="go"></param>
    void OnClickSendFlowerBtn(GameObject go)
    {
        if (CanBtn)
        {
            SendFlowerProxy.Instnace.SetData(MyRoleData);
            OnClose();
        }
    }
    
    private bool isfriend = true;
   
    void GetFriendsSearch(object obj)
    {
        // An errorCode of -1 shows a tip, closes the panel and returns. An errorCode of 1 stores
        // the role data and sets the follow label. Any other code skips both but still fills the
        // labels below from mcsearch.info.
        Protocol.GcFriendSearch mcsearch = obj as Protocol.GcFriendSearch;
        if (mcsearch.errorCode == -1)
        {
            //搜索为空
            TipsProxy.Instance.SetData(TextData.NotFoundPlayer);
            OnClose();
            return;
        }
        else if (mcsearch.errorCode == 1)
        {
            MyRoleData = mcsearch.info;
            if (friendids != null)
            {
                friendids.Clear();
                friendids.Add(mcsearch.info.roleId);
            }
            else
            {
                friendids.Add(mcsearch.info.roleId);
            }
            // Mirrors the reply's focus flag; OnClose resets it to true.
            isfriend = mcsearch.focus;
            if (mcsearch.focus)
            {
                mEveryInfoPanelView._AddFriendLab.text = TextData.HaveGuanzhi;
            }
            else
            {

                mEveryInfoPanelView._AddFriendLab.text = TextData.Guanzhu;
            }
        }
        mEveryInfoPanelView._name.text = mcsearch.info.name;
        CurrenRoleID = mcsearch.info.roleId;
        // Reached for every code except -1, so the gated buttons unlock even when MyRoleData was
        // not refreshed.
        CanBtn = true;
        mEveryInfoPanelView._flower.text = ShowNumText.Intance.ByNumToString(mcsearch.info.detail.flowers);
        mEveryInfoPanelView._popular.text = ShowNumText.Intance.ByNumToString(mcsearch.info.detail.fans);
        mEveryInfoPanelView._sign.text = mcsearch.info.signature;
        mEveryInfoPanelView._local.text = mcsearch.info.area;
        // The face string is expected as "face,frame": "12,30" takes the face icon for "12" and
        // the frame icon for "30", while "12" alone splits into one element and falls back to a
        // random face.
        string[] mystring = mcsearch.info.face.Split(',');
        if (mystring == null || mystring.Length < 2)
        {
            mystring = FaceManager.Instance.RandomFace().Split(',');
        }
        mEveryInfoPanelView._face.spriteName = FaceManager.Instance.GetIcon(mystring[0]);
        mEveryInfoPanelView._frame.spriteName = FaceManager.Instance.GetIcon(mystring[1]);
        mEveryInfoPanelView._black.SetActive(false);
        // Only 0 and 1 set the sex sprite; any other value leaves the previous sprite in place.
        if (mcsearch.info.sex == 0)
        {
            mEveryInfoPanelView._sex.spriteName = TextData.GirlSpr;
        }
        else if (mcsearch.info.sex == 1)
        {
            mEveryInfoPanelView._sex.spriteName = TextData.BoySpr;
        }
    }
    public override void OnOpen()
    {
        mEveryInfoPanelView._addFriendBtn.enabled = true;
        // The listener is added on each open and removed on each close, so replies that arrive
        // while the panel is closed are not applied.
        FrameBase.EventManager.Instance.AddEventListener(GameEventDefine.Action_GetFriendByRank, GetFriendsSearch);
        base.OnOpen();
    }
    public override void OnClose()
    {
        isfriend = true;
        CanBtn = false;
        FrameBase.EventManager.Instance.RemoveEventListener(GameEventDefine.Action_GetFriendByRank, GetFriendsSearch);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Closes first so the event listener is removed, then unregisters the data handlers before
        // the references are dropped.
        OnClose();
        mEveryInfoPanelViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mEveryInfoPanelView = null;
        mEveryInfoPanelViewData = null;
    }
}
