/*
 * Controls one player slot on the results panel: it fills it from server data, reveals it on a
 * timer, and handles its add-friend and send-flower buttons. ResultPreView looks up the slot's
 * widgets by name, and ResultPreProxy holds the slot's state. SetData must come before Setch1,
 * because SetData(PsRoleInfo) resets the title counter that Setch1 advances. SetResBegin hides the
 * slot, and SetPlay or SetOnePlaye later reveals it through the shared ShowState timer callback.
 * Add-friend and flower requests are sent at most once per open and never for robot players.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;
using DG.Tweening;


/// <summary>
/// Widget lookup for a single slot. Every field is fetched by its exact property name from the view
/// skin, and a name mismatch or wrong type leaves that field null.
/// </summary>
public class ResultPreView : BaseScriptView
{
    public UISprite _icon;
    public UISprite _iconframe;
    public UISprite _sendflower;
    public UISprite _addfriend;
    public UILabel _kill;
    public UILabel _score;
    public UILabel _name;
    public UISprite _sex;
    public UISprite _rank;
    public UISprite ch1;
    public UISprite ch2;
    public UISprite ch3;
    public UISprite ch4;
    public UISprite ch5;
    public UILabel _flowerFont;
    /// <summary>
    /// Marker object that is only shown on the local player's own slot.
    /// </summary>
    public GameObject _ismy;
    /// <summary>
    /// Lays out the visible title icons ch1–ch5.
    /// </summary>
    public UIGrid _grid;
    public GameObject _black;
    public ResultPreView(GameObject viewObj)
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _iconframe = _viewSkin.GetSingleProperty("_iconframe") as UISprite;
        _sendflower = _viewSkin.GetSingleProperty("_sendflower") as UISprite;
        _addfriend = _viewSkin.GetSingleProperty("_addfriend") as UISprite;
        _kill = _viewSkin.GetSingleProperty("_kill") as UILabel;
        _score = _viewSkin.GetSingleProperty("_score") as UILabel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
        _rank = _viewSkin.GetSingleProperty("_rank") as UISprite;
        ch1 = _viewSkin.GetSingleProperty("ch1") as UISprite;
        ch2 = _viewSkin.GetSingleProperty("ch2") as UISprite;
        ch3 = _viewSkin.GetSingleProperty("ch3") as UISprite;
        ch4 = _viewSkin.GetSingleProperty("ch4") as UISprite;
        ch5 = _viewSkin.GetSingleProperty("ch5") as UISprite;
        _flowerFont = _viewSkin.GetSingleProperty("_flowerFont") as UILabel;
        _ismy = _viewSkin.GetSingleProperty("_ismy") as GameObject;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _black = _viewSkin.GetSingleProperty("_black") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
/// <summary>
/// Data-side half of the slot. Its handler methods are empty, so the slot registers for no messages
/// itself.
/// </summary>
public class ResultPreViewData : IMessageHandler, IUIData
{
    public ResultPreViewData()
    {

    }
    public void RegistMessageHandler()
    {
    }
    public void UnRegistMessageHandler()
    {
    }
    public void HandleMessage(object message, int id)
    {
    }
}
public class ResultPreProxy : BaseViewProxy
{
    private ResultPreView mResultPreView;

    /// <summary>
    /// Role id of the player currently shown. FirstPanelProxy matches best-title entries against
    /// it, and the slot uses it as the target of friend and flower requests.
    /// </summary>
    public string MyRoleID;
    /// <summary>
    /// Always holds exactly one entry, this slot's role id, in the list form that SendAddFriends
    /// expects.
    /// </summary>
    private List<string> friendsID = new List<string>();
    private PsRoomType Mytype;
    /// <summary>
    /// Index of the last filled title icon. A value of -1 means no titles, and 0–4 means ch1 up to
    /// ch(n+1) are filled and will be revealed.
    /// </summary>
    private int Mych1 = -1;
    private GameObject FrameEffect;
    /// <summary>
    /// Allows a flower to be sent once per OnOpen.
    /// </summary>
    private bool FirstSendFlower = true;
    public override void OnInit(GameObject obj)
    {
        mView = new ResultPreView(obj);
        mResultPreView = mView as ResultPreView;

        // Uses += on the shared listener, so OnInit must run only once per widget or the click
        // handlers would fire twice.
        UIEventListener.Get(mResultPreView._addfriend.gameObject).onClick += OnClickAddFriendBtn;
        UIEventListener.Get(mResultPreView._sendflower.gameObject).onClick += OnClickSendFlower;
        UIEventListener.Get(mResultPreView._flowerFont.gameObject).onClick += OnClickSendFlower;
        // Puts the slot into its default hidden and unclicked state right after it is built.
        OnOpen();
    }
    public override void OnOpen()
    {
        // Resets the buttons, but does not reset Mych1 or the player data; only
        // SetData(PsRoleInfo) resets Mych1.
        FirstSendFlower = true;
        mResultPreView.ch1.gameObject.SetActive(false);
        mResultPreView.ch2.gameObject.SetActive(false);
        mResultPreView.ch3.gameObject.SetActive(false);
        mResultPreView.ch4.gameObject.SetActive(false);
        mResultPreView.ch5.gameObject.SetActive(false);
        mResultPreView._ismy.SetActive(false);
        mResultPreView._addfriend.spriteName = TextData.FightResultNoAddSpr;
        mResultPreView._sendflower.spriteName = TextData.FinalFirstSendFlowerSpr;
        mResultPreView._flowerFont.text = TextData.FinalFirstSendFlower;
        base.OnOpen();
    }


    /// <summary>
    /// Callback for NewLoadResourcesAsync. data[0] is the parent Transform, data[1] is the renderer
    /// offset and data[2] is a uniform scale; InspectEffect passes the icon frame, 1 and 0.6. The
    /// instance is kept in FrameEffect so it can later be reused or destroyed.
    /// </summary>
    void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform ThreeTran = data[0] as Transform;
        FrameEffect = Object.Instantiate(obj) as GameObject;
        Transform tran = FrameEffect.transform;
        tran.SetParent(ThreeTran.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;

        int count = tran.childCount;
        Transform childtran;
        float scale = (float)data[2]; Vector3 V3 = new Vector3(scale, scale, scale);
        UIEffectQueue uieff; int i = (int)data[1];
        for (int m = 0; m < count; m++)
        {
            childtran = tran.GetChild(m);
            // Scales each direct child, not the root, so the root keeps its unit scale relative to
            // the frame.
            childtran.transform.localScale = V3;
            uieff = childtran.gameObject.AddComponent<UIEffectQueue>();
            uieff.basewidget = ThreeTran.gameObject;
            uieff.rendererOffset = i;
        }
    }

    /// <summary>
    /// Reuses the current frame effect when its name contains the resolved effect path. Toggling it
    /// off and on restarts it; otherwise the old effect is destroyed and the new one is loaded
    /// asynchronously.
    /// </summary>
    private void InspectEffect(string id)
    {
        if (FrameEffect != null)
        {
            if (FrameEffect.name.Contains(Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                Object.DestroyImmediate(FrameEffect);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(
                Singleton<FaceManager>.Instance.GetEffect(id),
                LoadType.Type_UnFightEffect, LoadHeadEffect,
                TextData.Asset_Prefab, mResultPreView._iconframe.transform, 1, 0.6f);
            }
        }
        else
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(
                 Singleton<FaceManager>.Instance.GetEffect(id),
                 LoadType.Type_UnFightEffect, LoadHeadEffect,
                 TextData.Asset_Prefab, mResultPreView._iconframe.transform, 1, 0.6f);
        }
    }
    private void DestoryEffect()
    {
        if (FrameEffect != null)
        { Object.DestroyImmediate(FrameEffect); }
    }

    /// <summary>
    /// Hides the name, sex, stats, buttons and titles without clearing them, ready for the timed
    /// reveal.
    /// </summary>
    public void SetResBegin()
    {
        SetSatate(false);
    }

    /// <summary>
    /// The state applies only to the parts that fit the slot. The local player's slot never shows
    /// the flower or friend buttons, only the _ismy marker. ITEM mode shows kill and score, while
    /// FIGHT and MATCH hide them and show titles instead. Example: Mych1 = 2 toggles ch1, ch2 and
    /// ch3, while -1 toggles none of them.
    /// </summary>
    private void SetSatate(bool state)
    {
        if (MyRoleID == Singleton<PlayerInfoManager>.Instance.RoleId)
        {

            mResultPreView._sendflower.gameObject.SetActive(false);
            mResultPreView._addfriend.gameObject.SetActive(false);
            mResultPreView._ismy.SetActive(state);
        }
        else
        {
            mResultPreView._sendflower.gameObject.SetActive(state);
            mResultPreView._addfriend.gameObject.SetActive(state);
            mResultPreView._ismy.SetActive(false);
        }
        mResultPreView._name.gameObject.SetActive(state);
        mResultPreView._sex.gameObject.SetActive(state);
        if (Mytype == PsRoomType.ITEM)
        {
            mResultPreView._kill.gameObject.SetActive(state);
            mResultPreView._score.gameObject.SetActive(state);
        }
        else if (Mytype == PsRoomType.FIGHT || Mytype == PsRoomType.MATCH)
        {
            mResultPreView._kill.gameObject.SetActive(false);
            mResultPreView._score.gameObject.SetActive(false);
            if (Mych1 == 0)
            {
                mResultPreView.ch1.gameObject.SetActive(state);
            }
            else if (Mych1 == 1)
            {
                mResultPreView.ch1.gameObject.SetActive(state);
                mResultPreView.ch2.gameObject.SetActive(state);
            }
            else if (Mych1 == 2)
            {
                mResultPreView.ch1.gameObject.SetActive(state);
                mResultPreView.ch2.gameObject.SetActive(state);
                mResultPreView.ch3.gameObject.SetActive(state);
            }
            else if (Mych1 == 3)
            {
                mResultPreView.ch1.gameObject.SetActive(state);
                mResultPreView.ch2.gameObject.SetActive(state);
                mResultPreView.ch3.gameObject.SetActive(state);
                mResultPreView.ch4.gameObject.SetActive(state);
            }
            else if (Mych1 == 4)
            {
                mResultPreView.ch1.gameObject.SetActive(state);
                mResultPreView.ch2.gameObject.SetActive(state);
                mResultPreView.ch3.gameObject.SetActive(state);
                mResultPreView.ch4.gameObject.SetActive(state);
                mResultPreView.ch5.gameObject.SetActive(state);
            }
            if (state)
            {
                // Turning the grid off and on and setting repositionNow re-lays out only the title
                // icons that are now active.
                mResultPreView._grid.enabled = false;
                mResultPreView._grid.enabled = true;
                mResultPreView._grid.repositionNow = true;
            }
        }
    }
    /// <summary>
    /// Delay used for the non-featured slots.
    /// </summary>
    public void SetPlay()
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, ShowState);
    }
    private void ShowState()
    {
        // Unregisters itself first, so the reveal runs once per SetPlay or SetOnePlaye call.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ShowState);
        SetSatate(true);
    }
    /// <summary>
    /// Shorter delay used for the featured slot 0.
    /// </summary>
    public void SetOnePlaye()
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, ShowState);
    }
    /// <summary>
    /// Item-mode fill, which also writes score and kill text. It leaves Mych1 unchanged.
    /// </summary>
    public void SetData(PsFightResultOwner data, PsRoomType type)
    {
        Mytype = type;
        mResultPreView._name.text = data.name;
        // Face is expected as icon and frame ids separated by a comma. With fewer than two parts,
        // a random face from FaceManager is used instead.
        string[] spl = data.face.Split(',');
        if (spl == null || spl.Length < 2)
        {
            spl = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mResultPreView._icon.spriteName = Singleton<FaceManager>.Instance.GetIcon(spl[0]);
        mResultPreView._iconframe.spriteName = Singleton<FaceManager>.Instance.GetIcon(spl[1]);
        mResultPreView._black.SetActive(false);
        int i = CacheSnake.Intance.GetSexByCacheSnake(data.roleId);
        // Sex code 0 shows the girl sprite, and any other value shows the boy sprite.
        if (i == 0) { mResultPreView._sex.spriteName = TextData.GirlSpr; }
        else { mResultPreView._sex.spriteName = TextData.BoySpr; }
        mResultPreView._score.text = data.length + string.Empty;
        mResultPreView._kill.text = TextData.Kill2 + data.koCount;
        MyRoleID = data.roleId;
        if (friendsID != null)
        {
            friendsID.Clear();
        }
        friendsID.Add(MyRoleID);
    }

    /// <summary>
    /// Fight and match fill. It resets Mych1 to -1, so titles from a previous result are not shown
    /// for the new player.
    /// </summary>
    public void SetData(PsRoleInfo psroleinfo, PsRoomType type)
    {
        Mytype = type;
        mResultPreView._name.text = psroleinfo.name;
        string[] spl = psroleinfo.face.Split(',');
        if (spl == null || spl.Length < 2)
        {
            spl = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mResultPreView._icon.spriteName = Singleton<FaceManager>.Instance.GetIcon(spl[0]);
        mResultPreView._iconframe.spriteName = Singleton<FaceManager>.Instance.GetIcon(spl[1]);
        mResultPreView._black.SetActive(false);
        int i = CacheSnake.Intance.GetSexByCacheSnake(psroleinfo.roleId);
        if (i == 0) { mResultPreView._sex.spriteName = TextData.GirlSpr; }
        else { mResultPreView._sex.spriteName = TextData.BoySpr; }

        MyRoleID = psroleinfo.roleId;
        if (friendsID != null)
        {
            friendsID.Clear();
        }
        Mych1 = -1;
        friendsID.Add(MyRoleID);
    }
    /// <summary>
    /// Each call fills the next title icon. Example: after SetData, two calls leave Mych1 at 1 with
    /// ch1 and ch2 set. From the sixth call on, the counter still rises, but no icon is set.
    /// </summary>
    public void Setch1(PsFightResultBest best)
    {
        Mych1++;
        if (Mych1 == 0)
        {
            mResultPreView.ch1.spriteName = Singleton<FightTitleManager>.Instance.GetIcon((int)best.title);
        }
        else if (Mych1 == 1)
        {
            mResultPreView.ch2.spriteName = Singleton<FightTitleManager>.Instance.GetIcon((int)best.title);
        }
        else if (Mych1 == 2)
        {
            mResultPreView.ch3.spriteName = Singleton<FightTitleManager>.Instance.GetIcon((int)best.title);
        }
        else if (Mych1 == 3)
        {
            mResultPreView.ch4.spriteName = Singleton<FightTitleManager>.Instance.GetIcon((int)best.title);
        }
        else if (Mych1 == 4)
        {
            mResultPreView.ch5.spriteName = Singleton<FightTitleManager>.Instance.GetIcon((int)best.title);
        }
    }

    private void OnClickAddFriendBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The sprite name doubles as the "already requested" flag, so only the first click per
        // open sends anything.
        if (mResultPreView._addfriend.spriteName == TextData.FightResultNoAddSpr)
        {
            mResultPreView._addfriend.spriteName = TextData.FightResultAddSpr;
            // The sprite still switches to the added state for robot players, but no request is
            // sent.
            if (CacheSnake.Intance.GetIsRobotSnake(MyRoleID)) { return; }
            Singleton<NetMessageSendManager>.Instance.SendAddFriends(Singleton<PlayerInfoManager>.Instance.RoleId, friendsID);
        }
    }
    private void OnClickSendFlower(GameObject go)
    {
        // The label is hidden and the sprite changed before the robot check, so robot players also
        // show as already sent.
        if (FirstSendFlower)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            mResultPreView._flowerFont.gameObject.SetActive(false);
            mResultPreView._flowerFont.text = TextData.FinalFirstHaveSendFlower;
            mResultPreView._sendflower.spriteName = TextData.FinalFirstHaveSendFlowerSpr;
            FirstSendFlower = false;
            if (CacheSnake.Intance.GetIsRobotSnake(MyRoleID)) { return; }
            Singleton<NetMessageSendManager>.Instance.SendFlower(MyRoleID, "1", 1, string.Empty);
        }

    }

    public override void OnClose()
    {
        // Cancels a pending reveal so ShowState does not touch the view after it is closed.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ShowState);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        // Dropped after base teardown, so no method that uses the view may run after OnDestroy.
        mResultPreView = null;
    }
}
