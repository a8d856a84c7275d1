/*
 * Runs the team-match HUD: it builds the view and its child panels (mini map, buffs, radar, rank,
 * pickup display, quick chat), wires button handlers, and turns game events into UI changes for
 * ping, fight time, tower health and shields, kill counts, ammo, landmines, gun buffs and the
 * low-health screen flash. OnInit creates everything and calls OnOpen, which subscribes to
 * EventManager events. OnClose removes those subscriptions and the TimeEventManger timers again.
 * Cooldowns and countdowns run on TimeEventManger callbacks that remove themselves when done.
 * Per-frame work (hit-flash fade, notice cooldowns) runs in OnUpdate, which the view calls through
 * its update delegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// Holds one live instance in the static Instance field. Other code reaches the radar, mini map and
/// HUD panel through it, and sets the public notice flags.
/// </summary>
public class TeamFightMainProxy : BaseViewProxy
{
    /// <summary>
    /// Assigned at the end of OnInit's setup and cleared in OnDestroy, so it is null before init
    /// and after destroy.
    /// </summary>
    public static TeamFightMainProxy Instance = null;

    private TeamFightMainView        mTeamFightMainView;
    private TeamFightMainViewData    mTeamFightMainViewData;//数据处理类
    /// <summary>
    /// Elapsed fight time in whole seconds. ShowFightTime seeds it, UpdateTime advances it, and
    /// OnClose reports it to analytics.
    /// </summary>
    private int                      mTime;               //记录时间

    private MiniMapProxy             mMiniMapProxy;
    private BuffPanelProxy           mBuffProxy;
    private RadarProxy               mRadarProxy;
    private QuickChatProxy           mQuickChatProxy;
    private TeamRankProxy            mRankProxy;
    private GetToolsProxy            mToolsProxy;

    private NetPing                  mNetPing;

    /// <summary>
    /// Design-time local positions of the speed, bullet and landmine buttons, captured in OnInit
    /// before SetButtonType first moves them. Every layout switch starts again from these values.
    /// </summary>
    private Vector3 mPos1;
    private Vector3 mPos2;
    private Vector3 mPos3;

    /// <summary>
    /// One-shot gates so each button starts at most one load of the shared press effect before
    /// BtnCPEffect exists.
    /// </summary>
    private bool SpeedEffect;
    private bool BulletEffect;
    private bool LandmineEffect;
    private bool isFirst;
    private Light mDeng;
    private GameObject mAll;
    private GameObject mBuild;
    private bool mSendVoice;
    private bool mReceiveVoice;
    /// <summary>
    /// Tracks whether the rank panel is open; OnClickrankBtn flips it on every click.
    /// </summary>
    private bool flag = false;
    /// <summary>
    /// Public cooldown flags. Other code clears them, and OnUpdate sets them back to true after 30
    /// seconds.
    /// </summary>
    public bool NoticeTowerFight = true;
    public bool NoticeCryFight = true;
    /// <summary>
    /// True when the snake's length is above CanSpeed. Only then does the speed button send a speed
    /// request.
    /// </summary>
    private bool NowLengthMore = false;
    /// <summary>
    /// CanBtnBullet and CanBtnMine are false while the matching cooldown fill is running. The CD
    /// fields hold each timer tick's interval in seconds.
    /// </summary>
    private bool CanBtnBullet = true;
    private float BucdfilCD;
    private bool CanBtnMine = true;
    private float MinecdfilCD;
    /// <summary>
    /// A single press-feedback effect shared by the speed, bullet and landmine buttons, moved under
    /// whichever button was pressed last.
    /// </summary>
    private GameObject BtnCPEffect = null;
    /// <summary>
    /// Set when a short effect play has scheduled CloseEffect, so CloseEffect hides the effect only
    /// in that case.
    /// </summary>
    private bool Islooping = false;
    private EffectControl mBulletMax;
    /// <summary>
    /// Prevents a second GunCDRun timer when a new gun arrives while one is already counting down.
    /// </summary>
    private bool ISRunCD = false;
    private float GunCD;
    /// <summary>
    /// Current gun id; "101" is treated as the default gun, which shows no gun buff or countdown.
    /// </summary>
    private string Gunid = "101";
    /// <summary>
    /// Last received ping value; -1 means nothing has been received yet.
    /// </summary>
    private float LastPin = -1;
    private PsRoomType mFightType;
    private bool isShowTime;
    private int mCurBulletCount;
    /// <summary>
    /// Fight time, in seconds, at which the crystal can be hit (taken from a buff duration).
    /// Towertime is that minus the running time, so it is the seconds left.
    /// </summary>
    private int CrystalCanHitTime=0;
	public float Towertime=0;
    /// <summary>
    /// Gates that stop the one-shot damage tween of each tower or shield bar from restarting more
    /// often than every 0.2 seconds. OnOpen resets them to true.
    /// </summary>
    private bool hsTweena=true;
    private bool zsTweena=true;
    private bool hsDenTweena = true;
    private bool zsDenTweena = true;
    /// <summary>
    /// Length threshold for sprinting, computed in OnInit.
    /// </summary>
    private int CanSpeed;
    /// <summary>
    /// Counts ping readings of 400 or more. The red warning banner appears on the third.
    /// </summary>
    private int FpsBigNum = 0;
   
    /// <summary>
    /// Player names per team, rebuilt by SetFightDataInfo on each call.
    /// </summary>
    public List<string> TeamRedInfo = new List<string>();
    public List<string> TeamBlueInfo = new List<string>();
    public GameObject GetHudPanel()
    {
        return mTeamFightMainView._hudPanel;
    }
    /// <summary>
    /// Builds the view, child proxies and listeners. It ends by calling OnOpen, which subscribes to
    /// game events on this first pass without checking whether the view is open.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new TeamFightMainView(obj);
        mTeamFightMainView = mView as TeamFightMainView;
        mTeamFightMainViewData = new TeamFightMainViewData();

        mView.SetUpdateDelegate(OnUpdate);
        isShowTime = false;
        // The landmine button and timer stay hidden until SetLandmineCount and ShowFightTime
        // reveal them.
        mTeamFightMainView._landmine.gameObject.SetActive(false);
        mTeamFightMainView._time.gameObject.SetActive(false);
        #region Addlistener
        UIEventListener.Get(mTeamFightMainView._speed.gameObject).onPress = OnPressSpeed;
        UIEventListener.Get(mTeamFightMainView._rankBtn).onClick = OnClickrankBtn;

        mMiniMapProxy = new MiniMapProxy();
        mMiniMapProxy.OnInit(mTeamFightMainView._mapPanel);

        mBuffProxy = new BuffPanelProxy();
        mBuffProxy.OnInit(mTeamFightMainView._buffPanel);

        mRadarProxy = new RadarProxy();
        mRadarProxy.OnInit(mTeamFightMainView._radarPanel);

        mRankProxy = new TeamRankProxy();
        mRankProxy.OnInit(mTeamFightMainView._rankPanel);

        UIEventListener.Get(mTeamFightMainView._bullet).onClick = OnClickBullet;
        UIEventListener.Get(mTeamFightMainView._landmine.gameObject).onPress = OnClickBullet2;   //地雷按键
        UIEventListener.Get(mTeamFightMainView._JiheBtn).onClick = OnClickJiheBtn;
        UIEventListener.Get(mTeamFightMainView._FangYuBtn).onClick = OnClickFangYuBtn;
        UIEventListener.Get(mTeamFightMainView._chatBtn).onClick = OnQuickChatBtn;
        UIEventListener.Get(mTeamFightMainView._SetBtn).onClick += OnClickSetBtn;
        mTeamFightMainView._RedWifiTweenBG.gameObject.SetActive(false);
        // Hides the red wifi warning background once its tween finishes, so UpdateFps can show it
        // again.
        mTeamFightMainView._RedWifiTween.AddOnFinished(()=> {
            mTeamFightMainView._RedWifiTweenBG.gameObject.SetActive(false);
        });

        // Stretches the hit overlay and background to the full screen in UI units. For example,
        // with a 1080-pixel-high screen and a scale of 0.5, the height becomes 540.
        float scalePre = UIManager.Instance.GetScalePre();

        mTeamFightMainView._hit.height = Mathf.CeilToInt(Screen.height * scalePre);
        mTeamFightMainView._hit.width = Mathf.CeilToInt(Screen.width * scalePre);
        mTeamFightMainView._bg.height = Mathf.CeilToInt(Screen.height * scalePre);
        mTeamFightMainView._bg.width = Mathf.CeilToInt(Screen.width * scalePre);

        UIEventListener.Get(mTeamFightMainView._sendVoice.gameObject).onClick += OnClickMicVoice;
        UIEventListener.Get(mTeamFightMainView._receiveVoice.gameObject).onClick += OnClickReceiveVoice;

        #endregion
        // Registers network message handlers on the data class. OnDestroy unregisters them.
        mTeamFightMainViewData.RegistMessageHandler();

        #region 缓存

        // Hands the mini-map template to the shared factory so mini-map icons can be instantiated
        // from it.
        FactoryGameObject.Instance.mMiniMapTemplent = mTeamFightMainView._templent;         //开始缓存小地图预制体

        #endregion

        isFirst = true;
        Instance = this;

        // Sprint threshold is the initial length of snake type "3" plus the "snakeSprintLength"
        // setting. For example, 10 + 5 gives 15, so sprint needs length 16 or more. int.Parse
        // throws if the setting is not an integer.
        CanSpeed = SnakeManager.Instance.GetInitLengthById("3") + int.Parse(FightSettingManager.Instance.GetDataByKey("snakeSprintLength"));

        // These positions must be read before SetButtonType(null) below, because that call may
        // mirror and reparent the buttons.
        mPos1 = mTeamFightMainView._speed.transform.localPosition;
        mPos2 = mTeamFightMainView._bullet.transform.localPosition;
        mPos3 = mTeamFightMainView._landmine.transform.localPosition;
        // Instantiates the pickup prefab under this view at zero offset and unit scale, then
        // drives it with its own proxy.
        GameObject gocz = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("GetItem", LoadType.Type_UI, TextData.Asset_Prefab);
        gocz.transform.parent = mView.gameObject.transform;
        gocz.transform.localPosition = CommonUtil.V3Zero;
        gocz.transform.localScale = CommonUtil.V3One;
        mToolsProxy = new GetToolsProxy();
        mToolsProxy.OnInit(gocz);
        SetButtonType(null);
        SpeedEffect = true;
        BulletEffect = true;
        LandmineEffect = true;
        OnOpen();
    }

    /// <summary>
    /// Lays out the three action buttons. Type 0 mirrors each saved x across the origin and moves
    /// the buttons under the bottom-left root (for example, x -200 becomes 200). Any other type
    /// puts them back at their saved positions under the bullet root. It is also the handler for
    /// Action_SetFightUIType, so the argument is ignored.
    /// </summary>
    private void SetButtonType(object obj)
    {
        if (GameConfig.GameFightButtonType == 0)
        {
            Vector3 tempPos = mPos1;
            tempPos.x *= -1;
            mTeamFightMainView._speed.transform.parent = mTeamFightMainView._BottomLeftRoot;
            mTeamFightMainView._speed.transform.localPosition = tempPos;
            tempPos = mPos2;
            tempPos.x *= -1;
            mTeamFightMainView._bullet.transform.parent = mTeamFightMainView._BottomLeftRoot;
            mTeamFightMainView._bullet.transform.localPosition = tempPos;
            tempPos = mPos3;
            tempPos.x *= -1;
            mTeamFightMainView._landmine.transform.parent = mTeamFightMainView._BottomLeftRoot;
            mTeamFightMainView._landmine.transform.localPosition = tempPos;
        }
        else
        {
            mTeamFightMainView._speed.transform.parent = mTeamFightMainView._bulletRoot;
            mTeamFightMainView._speed.transform.localPosition = mPos1;
            mTeamFightMainView._bullet.transform.parent = mTeamFightMainView._bulletRoot;
            mTeamFightMainView._bullet.transform.localPosition = mPos2;
            mTeamFightMainView._landmine.transform.parent = mTeamFightMainView._bulletRoot;
            mTeamFightMainView._landmine.transform.localPosition = mPos3;
        }
    }
    /// <summary>
    /// Toggles the active state of the scene object named "Static". The object is looked up once by
    /// name and then cached.
    /// </summary>
    private void OnCloseBuild(GameObject obj)
    {
        if (mBuild == null)
        {
            mBuild = GameObject.Find("Static");
        }
        mBuild.gameObject.SetActive(!mBuild.gameObject.activeInHierarchy);
    }

    void OnClickSetBtn(GameObject obj)
    {
        UIManager.Instance.ShowPopUI<SetGameProxy>(UI_SkinID.UI_SetGame);
    }
    /// <summary>
    /// Creates and sets up the quick chat proxy on first use, passing the room type. Later clicks
    /// only reopen it.
    /// </summary>
    private void OnQuickChatBtn(GameObject obj)
    {
        if (mQuickChatProxy == null)
        {
            mQuickChatProxy = new QuickChatProxy();
            mQuickChatProxy.OnInit(mTeamFightMainView._quickChatPanel);
            mQuickChatProxy.SetTwoLab((PsRoomType)mFightType);
            mQuickChatProxy.OnOpen();
        }
        else
        {
            mQuickChatProxy.OnOpen();
        }
    }

    /// <summary>
    /// Toggles the first Light found in the scene, cached after the first lookup.
    /// </summary>
    private void OnCloseDeng(GameObject obj)
    {
        if (mDeng == null)
        {
            mDeng = UnityEngine.Object.FindObjectOfType<Light>();
        }
        mDeng.gameObject.SetActive(!mDeng.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Toggles the scene object named "All", cached after the first lookup.
    /// </summary>
    private void OnCloseDiBiao(GameObject obj)
    {
        if (mAll == null)
        {
            mAll = GameObject.Find("All");
        }
        mAll.SetActive(!mAll.activeInHierarchy);
    }

    /// <summary>
    /// Sends a ping only while the HUD is active in the hierarchy.
    /// </summary>
    private void SendPing()
    {
        if (mView.gameObject.activeInHierarchy)
        {
            mNetPing.SendPing();
        }
    }
    /// <summary>
    /// Broadcasts a fixed label string with Action_ClickJihe; listeners decide what to do with it.
    /// </summary>
    private void OnClickJiheBtn(GameObject go)
    {
        EventManager.Instance.DispachEvent(GameEventDefine.Action_ClickJihe, "集合");
    }
    private void OnClickFangYuBtn(GameObject go)
    {
        EventManager.Instance.DispachEvent(GameEventDefine.Action_ClickFnagYu, "防御");
    }

    /// <summary>
    /// Toggles the microphone. Opening it also opens the speaker if that is off, so the player
    /// hears teammates. The sprite is picked from the state before the toggle, and the flag flips
    /// last.
    /// </summary>
    private void OnClickMicVoice(GameObject obj)
    {
        if (!mSendVoice)
        {
            SingletonExtendMono<GCVoiceManager>.Instance.OpenMic();
            if (!mReceiveVoice)
            {
                OnClickReceiveVoice(null);
            }
        }
        else
        {
            SingletonExtendMono<GCVoiceManager>.Instance.CloseMic();
        }
        if (mSendVoice)
        {
            mTeamFightMainView._sendVoice.spriteName = "zd_yuyin2";
        }
        else
        {
            mTeamFightMainView._sendVoice.spriteName = "zd_yuyin";
        }
        mSendVoice = !mSendVoice;
    }

   
    /// <summary>
    /// Toggles speaker output. As with the mic, the sprite follows the old state and the flag flips
    /// at the end.
    /// </summary>
    private void OnClickReceiveVoice(GameObject obj)
    {
        if (!mReceiveVoice)
        {
            SingletonExtendMono<GCVoiceManager>.Instance.OpenSpeaker();
        }
        else
        {
            SingletonExtendMono<GCVoiceManager>.Instance.CloseSpeaker();
        }
        if (mReceiveVoice)
        {
            mTeamFightMainView._receiveVoice.spriteName = "zd_shengyin2";
        }
        else
        {
            mTeamFightMainView._receiveVoice.spriteName = "zd_shengyin";
        }
        mReceiveVoice = !mReceiveVoice;

    }

    public RadarProxy GetRadarProxy()
    {
        return mRadarProxy;
    }
    public MiniMapProxy GetMiniMapProxy()
    {
        return mMiniMapProxy;
    }


    /// <summary>
    /// Alternates opening and closing the rank panel on each click, using flag.
    /// </summary>
    private void OnClickrankBtn(GameObject go)
    {
        if (flag == false)
        {
            mRankProxy.OnOpen();
            flag = true;
        }
        else
        {
            mRankProxy.OnClose();
            flag = false;
        }
    }

    /// <summary>
    /// Handles press and release of the speed button. With enough length, it forwards the press
    /// state to the server only while the snake is Normal (otherwise it sends a stop) and shows the
    /// held effect. When too short, it hides the effect and shows the "no speed" tip, either by
    /// opening the tips popup or by updating the open one.
    /// </summary>
    void OnPressSpeed(GameObject obj, bool press)
    {
        bool CanOpen = true;
        if (NowLengthMore)
        {
            SnakeBase Self = SceneSnakeManager.Instance.GetSelfSnakeBase();
            if (Self == null)
            {
                return;
            }
            if (Self.mState == SnakeState.Normal)
            {
                // Sends true on press and false on release, so releasing the button ends the
                // sprint.
                NetMessageSendManager.Instance.SendSpeed(press);
                AudioManager.Instance.PlayAudio(AudioType.SpeedVoice, "Speed");
            }
            else
            {
                NetMessageSendManager.Instance.SendSpeed(false);
            }
            if (press)
            {
                if (BtnCPEffect == null)
                {
                    if (SpeedEffect == true)
                    {
                        SpeedEffect = false;
                        // Loads the shared press effect the first time. LoadEffectOver receives
                        // obj.transform as data[0] and parents the effect under this button.
                        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12021", LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, obj.transform);
                    }
                }
                else
                {
                    // Passing true keeps the effect showing while the button is held; no auto-hide
                    // is scheduled.
                    LoadPos(obj.transform, true);
                }
            }
            else
            {
                LoadPos(obj.transform, false);
                if (BtnCPEffect != null)
                {
                    BtnCPEffect.SetActive(false);
                }
            }
        }
        else
        {
            LoadPos(obj.transform, false);
            if (BtnCPEffect != null)
            {
                BtnCPEffect.SetActive(false);
            }
            if (CanOpen)
            {
                CanOpen = false;
                if (FightTipsProxy.Instance == null)
                {
                    UIManager.Instance.ShowPopUI<FightTipsProxy>(UI_SkinID.UI_FightTips, LoadOverTips);
                }
                else
                {
                    FightTipsProxy.Instance.SetData(TextData.TipNoSpeed);
                }
            }
        }
    }
    /// <summary>
    /// Popup load callbacks that fill the new tips view with the matching message.
    /// </summary>
    private void LoadOverTips(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(TextData.TipNoSpeed);
    }
    private void LoadOverTips2(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(TextData.TipNoBullet);
    }
    /// <summary>
    /// Fires a bullet. With no ammo it shows the "no bullet" tip and sends nothing. Otherwise, if
    /// off cooldown, it decrements the count, updates the label, plays feedback and sound, sends
    /// the fire message and starts the cooldown.
    /// </summary>
    private void OnClickBullet(GameObject obj)
    {
        if (mCurBulletCount <= 0)
        {
            if (FightTipsProxy.Instance == null)
            {
                UIManager.Instance.ShowPopUI<FightTipsProxy>(UI_SkinID.UI_FightTips, LoadOverTips2);
            }
            else
            {
                FightTipsProxy.Instance.SetData(TextData.TipNoBullet);
            }
        }
        if (CanBtnBullet)
        {
            int snakeLenght = mCurBulletCount;
            if (snakeLenght == 0)
            {
                return;
            }
            mCurBulletCount--;
            // The max-ammo effect is shown by ChangeBulletCount at exactly 10, so it is hidden as
            // soon as the count drops below that.
            if (mCurBulletCount < 10)
            {
                if (mBulletMax != null)
                {
                    mBulletMax.gameObject.SetActive(false);
                }
              
            }
            mTeamFightMainView._bulletCount.text = mCurBulletCount.ToString();
            if (BtnCPEffect == null)
            {
                if (BulletEffect)
                {
                    BulletEffect = false;
                    SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12021", LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, obj.transform);
                }
            }
            else
            {
                LoadPos(obj.transform);
            }
            NetMessageSendManager.Instance.SendNullMessage<CgMapElementFire>(1213, true);  //发送开炮协议
            string str =GunDataManager.Instance.GetSoundEffect(Gunid);
            if(str!=null && str.Length>0)
                AudioManager.Instance.PlayAudio(AudioType.ImmediatelyAudio, str);
            // Cooldown splits the gun's bullet CD (ms) into 20 ticks that each add 1/20 of fill.
            // For example, a CD of 2000 ms gives ticks of 0.1 s and a refill of about 2 s.
            mTeamFightMainView._bulletCD.fillAmount = 0;
            CanBtnBullet = false;
            BucdfilCD = (GunDataManager.Instance.GetbulletCD(Gunid)/1000f)/20f;
            TimeEventManger.Instance.AddTimeEvent(BucdfilCD, BulletCD);
        }
    }
    /// <summary>
    /// Handles the landmine button on press-down only (ca true), and only when off cooldown with
    /// mines left. It decrements the count, plays feedback and, if the player's snake exists, sends
    /// a use for its current tool type.
    /// </summary>
    private void OnClickBullet2(GameObject obj, bool ca)
    {
        if (ca)
        {
            if (CanBtnMine)
            {
                if (mCurLandmineCount == 0)
                {
                    return;
                }
                mCurLandmineCount--;
                if (BtnCPEffect == null)
                {
                    if (LandmineEffect)
                    {
                        LandmineEffect = false;
                        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12021", LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, obj.transform);
                    }
                }
                else
                {
                    LoadPos(obj.transform);
                }
                SnakeBase Self = SceneSnakeManager.Instance.GetSelfSnakeBase();
                if (Self != null)
                {
                    NetMessageSendManager.Instance.SendToolsUse(Self.GetCurToolsType());        //发送使用地雷
                    AudioManager.Instance.PlayAudio(AudioType.ImmediatelyAudio, "mining");
                }

                // Using the last mine hides the button and starts no cooldown. Otherwise MineCD
                // (ms) is split into 20 fill ticks the same way as the bullet cooldown.
                if (mCurLandmineCount == 0)
                {
                    mTeamFightMainView._landmine.gameObject.SetActive(false);
                }
                else
                {
                    CanBtnMine = false;
                    mTeamFightMainView._landCount.text = mCurLandmineCount + "";
                    mTeamFightMainView._landmine.fillAmount = 0;
                    MinecdfilCD = (MineCD / 1000f) / 20f;
                    TimeEventManger.Instance.AddTimeEvent(MinecdfilCD, MineRunCD);
                }
            }
        }

    }

    /// <summary>
    /// Receives the loaded press effect. If another button's load already finished, the duplicate
    /// is destroyed, so only one BtnCPEffect exists.
    /// </summary>
    private void LoadEffectOver(GameObject obj, params object[] data)
    {
        if (BtnCPEffect != null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }
        Transform parent = data[0] as Transform;
        BtnCPEffect = obj;
        LoadPos(parent);

    }

    /// <summary>
    /// Moves the shared effect under the given button and resets its local transform. It sets
    /// UIEffectQueue to draw relative to that widget. Unless isLood is true, it schedules
    /// CloseEffect so the effect hides after 0.5 s.
    /// </summary>
    private void LoadPos(Transform parent, bool isLood = false)
    {

        if (BtnCPEffect == null)
        {
            return;
        }
        BtnCPEffect.transform.SetParent(parent.transform);
        BtnCPEffect.transform.localPosition = CommonUtil.V3Zero;
        BtnCPEffect.transform.localScale = Vector3.one;
        var z = BtnCPEffect.GetComponent<UIEffectQueue>();
        if (z == null)
        {
            z = BtnCPEffect.AddComponent<UIEffectQueue>();
        }
        z.basewidget = parent.gameObject;
        z.rendererOffset = -1;
        Islooping = false;
        if (isLood == false)
        {
            Islooping = true;
            TimeEventManger.Instance.AddTimeEvent(0.5f, CloseEffect);
        }
        BtnCPEffect.SetActive(true);
    }
    /// <summary>
    /// Removes its own timer first so it runs once per schedule, then hides the effect only if the
    /// last LoadPos asked for an auto-hide.
    /// </summary>
    private void CloseEffect()
    {
        TimeEventManger.Instance.RemoveTimeEvent(CloseEffect);
        if (Islooping)
        {
            BtnCPEffect.SetActive(false);
            Islooping = false;
        }
    }

    /// <summary>
    /// Load callback for SetMoveToObject. args follow the order passed to LoadEffect: from, to,
    /// parent, effect id. The tween is created with a 0.35 s duration only when missing, then
    /// replayed from its start.
    /// </summary>
    void LoadOver(GameObject obj, object[] args)
    {
        EffectControl Var= obj.AddComponent<EffectControl>();
        Var.Name =(string)args[3];
        Var.transform.parent = args[2] as Transform;
        Var.transform.localPosition = CommonUtil.V3Zero;
        Var.transform.localScale = CommonUtil.V3One;
        TweenPosition twp = Var.gameObject.GetComponent<TweenPosition>();
        if (twp == null)
        {
            twp = Var.gameObject.AddComponent<TweenPosition>();
            twp.duration = 0.35f;
        }
        twp.from = (Vector3)args[0];
        twp.to = (Vector3)args[1];
        twp.ResetToBeginning();
        twp.PlayForward();
        Var.OnPlay(null);
    }

    /// <summary>
    /// Load callback for the max-ammo effect. args are the parent transform and the effect name,
    /// and the component is kept in mBulletMax for later show and hide.
    /// </summary>
    private void LoadOver2(GameObject obj, object[] args)
    {
        mBulletMax =    obj.AddComponent<EffectControl>();
        mBulletMax.Name = (string)args[1];
        mBulletMax.transform.parent = (Transform)args[0];
        mBulletMax.transform.localPosition = CommonUtil.V3Zero;
        mBulletMax.transform.localScale = CommonUtil.V3One;
        mBulletMax.OnPlay(null);
    }
    /// <summary>
    /// Applies a new gun id (null means "101"). It first resets the gun icon and the bullet sprite.
    /// For a known non-default gun, it shows the buff icon at full fill, sets the countdown from
    /// durationTime in seconds, starts the one-second GunCDRun timer once, and plays an effect
    /// flying from the negated bullet-root position to the bullet button.
    /// </summary>
    private void SetGunID(object obj)
    {
        if (obj != null)
        {
            Gunid = obj.ToString();
        }
        else
        {
            Gunid = "101";
        }
        mTeamFightMainView._Gun.gameObject.SetActive(false);
        mTeamFightMainView._bulletCD.spriteName = "daodan";
        GunItem item = GunDataManager.Instance.GetItem(Gunid);
        if (item != null)
        {
            if (Gunid == "101")
            {
                return;
            }
            mBuffProxy.SetPos(false);
            mTeamFightMainView._Gun.gameObject.SetActive(true);
            mTeamFightMainView._Gun.fillAmount = 1;
            mTeamFightMainView._Gun.spriteName = item.buffIcon;
            mTeamFightMainView._Gunbg.spriteName = item.buffIcon;
            mTeamFightMainView._bulletCD.spriteName = item.icon;
            GunCD = item.durationTime / 1000f;
            if (ISRunCD == false)
            {
                TimeEventManger.Instance.AddTimeEvent(1, GunCDRun);
                ISRunCD = true;
            }
            if (!Gunid.Equals("101"))
            {
                SetMoveToObject("12052", mTeamFightMainView._bulletRoot.transform.localPosition * -1, mTeamFightMainView._bulletCD.transform.localPosition, mTeamFightMainView._bulletRoot.transform);
            }
        }
    }

    /// <summary>
    /// Reuses a pooled effect from SceneEffectManager if one is available. Otherwise it loads one
    /// asynchronously and LoadOver finishes the same setup. In both cases the effect tweens from
    /// "from" to "to" under parent.
    /// </summary>
    private void SetMoveToObject(string effectID, Vector3 from, Vector3 to, Transform parent)
    {
        EffectControl Var = SceneEffectManager.Instance.Pop(effectID);
        if (Var == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect(effectID, LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, from, to, parent, effectID);
        }
        else
        {
            Var.transform.parent = parent;
            Var.transform.localPosition = CommonUtil.V3Zero;
            Var.transform.localScale = CommonUtil.V3One;
            TweenPosition twp = Var.gameObject.GetComponent<TweenPosition>();
            if (twp == null)
            {
                twp = Var.gameObject.AddComponent<TweenPosition>();
                twp.duration = 0.35f;
            }
            twp.from = from;
            twp.to = to;
            twp.ResetToBeginning();
            twp.PlayForward();
            Var.OnPlay(null);
        }
    }
    /// <summary>
    /// Runs every second. It drops GunCD by 1 and sets the fill to remaining over GetGunCD in
    /// seconds; for example, with 10 s for both, one tick leaves 9/10 = 0.9. At zero it hides the
    /// icon, restores the buff layout and default sprite, and stops itself.
    /// </summary>
    private void GunCDRun()
    {
        if (GunCD <= 0)
        {
            mTeamFightMainView._Gun.gameObject.SetActive(false);
            mBuffProxy.SetPos(true);
            mTeamFightMainView._bulletCD.spriteName = "daodan";
            TimeEventManger.Instance.RemoveTimeEvent(GunCDRun);
            ISRunCD = false;
        }
        else
        {
            GunCD -= 1;
            mTeamFightMainView._Gun.fillAmount = GunCD / (GunDataManager.Instance.GetGunCD(Gunid) / 1000f);
        }
    }
    /// <summary>
    /// Cooldown tick for the bullet fill. When fill reaches 1, the button is enabled again and the
    /// timer removes itself.
    /// </summary>
    private void BulletCD()
    {
        if (mTeamFightMainView._bulletCD.fillAmount < 1)
        {
            CanBtnBullet = false;
            mTeamFightMainView._bulletCD.fillAmount += 1f / 20f;
        }
        else
        {
            CanBtnBullet = true;
            TimeEventManger.Instance.RemoveTimeEvent(BulletCD);
        }
    }

    /// <summary>
    /// Same tick pattern as BulletCD, for the landmine button's fill.
    /// </summary>
    private void MineRunCD()
    {
        if (mTeamFightMainView._landmine.fillAmount < 1)
        {
            CanBtnMine = false;
            mTeamFightMainView._landmine.fillAmount += 1f / 20f;
        }
        else
        {
            CanBtnMine = true;
            TimeEventManger.Instance.RemoveTimeEvent(MineRunCD);
        }
    }

    /// <summary>
    /// Handles room join. Elapsed seconds are now minus room creation, both divided by 1000, minus
    /// 1. For example, now 1000125000 ms and created 1000000000 ms gives 124. It joins a real-time
    /// voice room per camp by adding "b" or "r" to the room id, so each team has its own channel.
    /// The one-second UpdateTime timer starts only once.
    /// </summary>
    private void ShowFightTime(object info)
    {
        GcRoomJoin gc = info as GcRoomJoin;
        mTime = (int)(GameManager.mNowTime / 1000 - gc.room.createTime / 1000) - 1;
        SceneData.sRunningTime = mTime;
        PsCampType camp =  SceneSnakeManager.Instance.GetSelfSnakeBase().GetRoleCamp();
        if (camp == PsCampType.CAMP_BLUE)//蓝队和红队
        {
            SingletonExtendMono<GCVoiceManager>.Instance.TeamID = gc.room.roomId + "b";
            SingletonExtendMono<GCVoiceManager>.Instance.JoinRoom(SingletonExtendMono<GCVoiceManager>.Instance.TeamID, gcloud_voice.GCloudVoiceMode.RealTime); 
        }
        else if (camp == PsCampType.CAMP_RED)
        {
            SingletonExtendMono<GCVoiceManager>.Instance.TeamID = gc.room.roomId + "r";
            SingletonExtendMono<GCVoiceManager>.Instance.JoinRoom(SingletonExtendMono<GCVoiceManager>.Instance.TeamID, gcloud_voice.GCloudVoiceMode.RealTime);
        }
        mTeamFightMainView._time.text = mTime.ToString();
        mTeamFightMainView._time.gameObject.SetActive(true);
        if (isShowTime == false)
        {
            TimeEventManger.Instance.AddTimeEvent(1, UpdateTime);
            isShowTime = true;
        }
    }

    public void ClearMiniMap()
    {
        mMiniMapProxy.ClearPlayer();
    }
    /// <summary>
    /// One-second tick. Once the fight is over it removes itself, but still finishes this tick. The
    /// displayed mTime advances only in FIGHT or MATCH rooms, while SceneData.sRunningTime always
    /// advances; the tower countdown is refreshed from the latter.
    /// </summary>
    private void UpdateTime()
    {
        if (SceneData.Instance.GetFightOver() == true)
        {
            TimeEventManger.Instance.RemoveTimeEvent(UpdateTime);
        }
        if (mFightType == PsRoomType.FIGHT || mFightType == PsRoomType.MATCH)
            mTime++;
        SceneData.sRunningTime ++;
        mTeamFightMainView._time.text = setTime((int)mTime);
        UpdataTowerTime();
    }
    /// <summary>
    /// Formats seconds as minutes:seconds, with two-digit minutes below 10. For example, 5 gives
    /// "00:05", 75 gives "01:15" and 605 gives "10:05".
    /// </summary>
    private string setTime(int number)
    {
        if (number / 60 < 1)
        {
            if (number < 10)
            {
                return "00:0" + number.ToString();
            }
            else
            return "00:" + number.ToString();
        }
        else if (number / 60 < 10 && number / 60 > 0)
        {
            if (number % 60<10)
            {
                return "0" +number / 60 + ":0" + number % 60;
            }
            else
            return "0" + number / 60 + ":" + number % 60;
        }
        else if (number / 60 >= 10)
        {
            if (number % 60 < 10)
            {
                return number / 60 + ":0" + number % 60;
            }
            else
                return number / 60 + ":" + number % 60;
        }
        return null;
    }

    /// <summary>
    /// Sets the ammo count from the event. At exactly 10 it shows the max-ammo effect, loading it
    /// once and then reusing mBulletMax.
    /// </summary>
    private void ChangeBulletCount(object info)
    {
        mCurBulletCount = (int)info;
        mTeamFightMainView._bulletCount.text = mCurBulletCount.ToString();
        if (mCurBulletCount == 10)
        {
            if (mBulletMax == null)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect022", LoadType.Type_FightEffect, LoadOver2, TextData.Asset_Prefab, mTeamFightMainView._bulletCount.transform.parent.transform, "Q_Effect022");
            }
            else
            {
                mBulletMax.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shifts the fight clock by the rounded float in the event. For example, 2.6 adds 3 seconds.
    /// </summary>
    private void UpdateTeamFightTime(object obj)
    {
        mTime += Mathf.RoundToInt((float)obj);
    }
    /// <summary>
    /// Sets the crystal hit time from the buff duration for the given id. It shows the countdown
    /// background if time remains and prints m:ss below 600 s; for example, 300 - 125 = 175 gives
    /// "2:55".
    /// </summary>
    private void UpdateTeamFight(object obj)
    {
        CrystalCanHitTime = BuffDataManager.Instance.GetDuration(obj.ToString());

        Towertime = CrystalCanHitTime - SceneData.sRunningTime;
        if (Towertime > 0)
            mTeamFightMainView._Remaintimebg.SetActive(true);
        if (Towertime < 600)
        {
            if (Towertime % 60 < 10)
            {
                mTeamFightMainView._remaintime.text = (int)(Towertime / 60) + ":0" + (Towertime % 60);
            }
            else
                mTeamFightMainView._remaintime.text = (int)(Towertime / 60) + ":" + (Towertime % 60);
        }
    }
    /// <summary>
    /// Called each second from UpdateTime. It hides the countdown when time has run out; otherwise,
    /// below 600 s, it prints minutes and seconds with the seconds cast to int.
    /// </summary>
    private void UpdataTowerTime()
    {
        Towertime = CrystalCanHitTime - SceneData.sRunningTime;
        if (Towertime <= 0)
        {
            mTeamFightMainView._Remaintimebg.SetActive(false);
        }
        else if (Towertime < 600)
        {
            if (Towertime % 60 < 10)
            {
                mTeamFightMainView._remaintime.text = (int)(Towertime / 60) + ":0" + (int)(Towertime % 60);
            }
            else
                mTeamFightMainView._remaintime.text = (int)(Towertime / 60) + ":" + (int)(Towertime % 60);
        }
    }

    private float MaxHP;
    private float MaxShieldRed;
    private float MaxShieldBlue;
    /// <summary>
    /// Red shield display. The max only grows, so a value above the max becomes the new 100%.
    /// Example: max 500 and value 250 gives a fill of 0.5. A drop in fill plays the hit tween,
    /// which can restart only after UpDataHsDenAlpha reopens the gate 0.2 s later.
    /// </summary>
    private void UpDataHsDenLab(object obj)
    {
        float number = (float)obj;
        if (number > MaxShieldRed)
        {
            MaxShieldRed = number;
        }
        float tempf = number / MaxShieldRed;
        if (mTeamFightMainView._hsDenSpr.fillAmount > tempf)
        {
            if (hsDenTweena)
            {
                hsDenTweena = false;
                mTeamFightMainView._hsdenhit.ResetToBeginning();
                mTeamFightMainView._hsdenhit.PlayForward();
                TimeEventManger.Instance.AddTimeEvent(0.2f, UpDataHsDenAlpha);
            }
         
        }
        mTeamFightMainView._hsDenSpr.fillAmount = tempf;
        mTeamFightMainView._hsValue.text = ((int)number) + "";
    }

    /// <summary>
    /// Blue shield display, the same as the red one but using MaxShieldBlue and the _zs widgets.
    /// </summary>
    private void UpDataZsDenLab(object obj)
    {
        float number = (float)obj;
        if (number > MaxShieldBlue)
        {
            MaxShieldBlue = number;
        }
        float tempf = number / MaxShieldBlue;
        if (mTeamFightMainView._zsDenSpr.fillAmount > tempf)
        {
            if (zsDenTweena)
            {
                zsDenTweena = false;
                mTeamFightMainView._zsdenhit.ResetToBeginning();
                mTeamFightMainView._zsdenhit.PlayForward();
                TimeEventManger.Instance.AddTimeEvent(0.2f, UpDataZsDenAlpha);
            }

        }
        mTeamFightMainView._zsDenSpr.fillAmount = tempf;
        mTeamFightMainView._zsValue.text = ((int)number) + "";
    }

    /// <summary>
    /// Red tower health. The fill is value over MaxHP, and the max grows to any larger value. At
    /// 20% or less the hit tween is set to loop; at 0 it is disabled and hidden. Example: 150/1000
    /// = 0.15 loops. Above 20%, a drop plays the one-shot tween, gated for 0.2 s.
    /// </summary>
    private void UpdateTowerRed(object obj)
    {
        float number = (float)obj;
        if(number>MaxHP)
        {
            MaxHP = number;
        }
        float temp = number / MaxHP;
        if(temp <= 0.2f)
        {
                mTeamFightMainView._hshit.enabled = true;
                mTeamFightMainView._hshit.style = UITweener.Style.Loop;
                if ((int)number <= 0)
                {
                    mTeamFightMainView._hshit.enabled = false;
                    mTeamFightMainView._hshit.gameObject.SetActive(false);
                }
            
        }
        else if (mTeamFightMainView._hsspr.fillAmount > temp)
        {
            if (hsTweena)
            {
                hsTweena = false;
                mTeamFightMainView._hshit.ResetToBeginning();
                mTeamFightMainView._hshit.PlayForward();
                TimeEventManger.Instance.AddTimeEvent(0.2f, UpDataHsAlpha);
            }

        }
        mTeamFightMainView._hsspr.fillAmount = temp;
        mTeamFightMainView._hsRemainBlood.text = ((int)number) + "";
    }
    /// <summary>
    /// Reopens the red tower tween gate and removes its own timer, so it runs once per schedule.
    /// The three handlers below work the same way for their gates.
    /// </summary>
    private void UpDataHsAlpha()
    {
        hsTweena = true;
        TimeEventManger.Instance.RemoveTimeEvent(UpDataHsAlpha);
    }
    private void UpDataHsDenAlpha()
    {
        hsDenTweena = true;
        TimeEventManger.Instance.RemoveTimeEvent(UpDataHsDenAlpha);
    }
    private void UpDataZsDenAlpha()
    {
        zsDenTweena = true;
        TimeEventManger.Instance.RemoveTimeEvent(UpDataZsDenAlpha);
    }

    private void UpDataZsAlpha()
    {
        zsTweena = true;
        TimeEventManger.Instance.RemoveTimeEvent(UpDataZsAlpha);
    }
    /// <summary>
    /// Blue tower health, using the same rules as UpdateTowerRed. Both share MaxHP, so a larger
    /// value seen on either tower raises the max for both.
    /// </summary>
    private void UpdateTowerBlue(object obj)
    {
        float number =(float)obj;
        if (number > MaxHP)
        {
            MaxHP = number;
        }
        float temp = number / MaxHP;
        if (temp <= 0.2f)
        {
                mTeamFightMainView._zshit.enabled = true;
                mTeamFightMainView._zshit.style = UITweener.Style.Loop;
                if ((int)number <= 0)
                {
                    mTeamFightMainView._zshit.enabled = false;
                    mTeamFightMainView._zshit.gameObject.SetActive(false);
                }
        
        }
        else if (mTeamFightMainView._zsspr.fillAmount >temp)
        {
            if (zsTweena)
            {
                zsTweena = false;
                mTeamFightMainView._zshit.ResetToBeginning();
                mTeamFightMainView._zshit.PlayForward();
                TimeEventManger.Instance.AddTimeEvent(0.2f, UpDataZsAlpha);
            }

        }
        mTeamFightMainView._zsspr.fillAmount = temp;
        mTeamFightMainView._zsRemainBlood.text = ((int)number) + "";
    }

   
    /// <summary>
    /// Sets both team KO labels from the fight count update.
    /// </summary>
    private void SetTeamKillCount(object obj)
    {
        GcRoomFightCountUpdate number =obj as GcRoomFightCountUpdate;
        mTeamFightMainView._hskillLab.text = number.team.redKillCount.ToString();
        mTeamFightMainView._zskillLab.text = number.team.blueKillCount.ToString();
    }
    public void SetTeamKill(bool isred, int Num)
    {
        if (isred)
        {
            mTeamFightMainView._hskillLab.text = Num + "";
        }
        else
        {
            mTeamFightMainView._zskillLab.text = Num + "";
        }
    }

    public void SetMyKill(int Num)
    {
        mTeamFightMainView._KillLab.text = Num + "";
    }

    private void UpdataSnakeDie(object obj)
    {
        mTeamFightMainView._nowLength.text = "0";
    }
    /// <summary>
    /// Shows the current length and compares it with CanSpeed. A length equal to the threshold
    /// still counts as too short, which sets the no-speed sprite and blocks speed requests.
    /// </summary>
    private void UpDateSnakeLength(object obj)
    {
        mTeamFightMainView._nowLength.text = obj.ToString();
        if (int.Parse(obj.ToString()) <= CanSpeed)
        {
            NowLengthMore = false;
            mTeamFightMainView._speedSpr.spriteName = TextData.NoSpeedSpr;
        }
        else
        {
            NowLengthMore = true;
            mTeamFightMainView._speedSpr.spriteName = TextData.SpeedSpr;
        }
    }

    /// <summary>
    /// Updates the player's KO label only for a nonzero count, so a zero in the payload leaves the
    /// label as it was.
    /// </summary>
    private void UpDataMyFightData(object obj)
    {
        PsFightCountMember data = obj as PsFightCountMember;
        if (data.koCount != 0)
        {
            mTeamFightMainView._KillLab.text = data.koCount.ToString();
        }
    }

    /// <summary>
    /// Handles ping readings; ignored after the fight ends. If the value is the same as the last
    /// one, only the 400+ counter is updated and the icon is left alone. Otherwise the icon picks
    /// one of three tiers (100 or less, above 100 up to under 200, 200 and up). On the third
    /// reading of 400 or more, if the banner is hidden, it plays the red warning and resets the
    /// counter.
    /// </summary>
    public void UpdateFps(object obj)
    {
        if (SceneData.Instance.GetFightOver() == true)
        {
            return;
        }
        int Fps = (int)obj;
        // The first reading only sets LastPin and returns, so the icon first changes on the second
        // distinct value.
        if (LastPin == -1)
        {
            LastPin = Fps;
        }
        else if (LastPin == Fps)
        {
            if (Fps >= 400)
            {
                FpsBigNum++;
                if (FpsBigNum >=3)
                {
                    if(mTeamFightMainView._RedWifiTweenBG.gameObject.activeInHierarchy==false)
                    {
                        FpsBigNum = 0;
                        mTeamFightMainView._RedWifiTweenBG.gameObject.SetActive(true);
                        mTeamFightMainView._RedWifiTween.ResetToBeginning();
                        mTeamFightMainView._RedWifiTween.PlayForward();
                    }
                  
                }
            }
            else
            {
                FpsBigNum = 0;
            }
            return;
        }
        if (Fps > 100 && Fps < 200)
        {
            FpsBigNum = 0;
            mTeamFightMainView._wifiIcon.spriteName = "zd_xinhao2";
        }
        else if (Fps >= 200)
        {
           
            mTeamFightMainView._wifiIcon.spriteName = "zd_xinhao3";
            if (Fps >= 400)
            {
                FpsBigNum++;
                if (FpsBigNum >= 3)
                {
                    if (mTeamFightMainView._RedWifiTweenBG.gameObject.activeInHierarchy == false)
                    {
                        FpsBigNum = 0;
                        mTeamFightMainView._RedWifiTweenBG.gameObject.SetActive(true);
                        mTeamFightMainView._RedWifiTween.ResetToBeginning();
                        mTeamFightMainView._RedWifiTween.PlayForward();
                    }

                }
            }
            else
            {
                FpsBigNum = 0;
            }
        }
        else
        {
            FpsBigNum = 0;
            mTeamFightMainView._wifiIcon.spriteName = "zd_xinhao";
        }
        LastPin = Fps;


    }
    public void UpdateMsgCount(object obj)
    {
        int MsgNum = (int)obj;
    }

    public void UpdateFPS(object obj)
    {
    }
    /// <summary>
    /// Subscribes to all HUD events, picks the map texture for MATCH or FIGHT, hides the bullet
    /// button in ITEM rooms and resets the tween gates. After the first call, it returns early if
    /// the view is already open, so listeners are not added twice.
    /// </summary>
    public override void OnOpen()
    {
        if (isFirst)
        {
            isFirst = false;
        }
        else
        {
            if (mTeamFightMainView.IsOpen())
            {
                return;
            }
        }
        EventManager eventManager = Singleton<EventManager>.Instance;     //重要
        eventManager.AddEventListener(GameEventDefine.Action_UpdateFps, UpdateFps);
        eventManager.AddEventListener(GameEventDefine.Action_TestMsgCount, UpdateMsgCount);
        eventManager.AddEventListener(GameEventDefine.Action_FightTransmitDead, TransmitDead);
        eventManager.AddEventListener(GameEventDefine.Action_SnakeDieLength, UpdataSnakeDie);
        eventManager.AddEventListener(GameEventDefine.Action_MyFightData, UpDataMyFightData);
        eventManager.AddEventListener(GameEventDefine.Action_NowSnakeLength, UpDateSnakeLength);
        eventManager.AddEventListener(GameEventDefine.Action_TeamFightKillCount, SetTeamKillCount);//这个是结算用的KO数量
        eventManager.AddEventListener(GameEventDefine.Action_GetGunID, SetGunID);
        eventManager.AddEventListener(GameEventDefine.Action_UpdateFightSceneTime, UpdateTeamFightTime);
        eventManager.AddEventListener(GameEventDefine.Action_TeamFightShow, UpdateTeamFight);
        eventManager.AddEventListener(GameEventDefine.Action_RedTowerShow, UpdateTowerRed);
        eventManager.AddEventListener(GameEventDefine.Action_BlueTowerShow, UpdateTowerBlue);
        eventManager.AddEventListener(GameEventDefine.Action_FPS, UpdateFPS);
        eventManager.AddEventListener(GameEventDefine.Action_BeHit, BeHit);

        eventManager.AddEventListener(GameEventDefine.Action_SetHpLowEffect, ShowHpLowEffect);
        eventManager.AddEventListener(GameEventDefine.Action_ShowFightTime, ShowFightTime);
        eventManager.AddEventListener(GameEventDefine.Action_ChangeBulletCount, ChangeBulletCount);
        eventManager.AddEventListener(GameEventDefine.Action_SetLandmineCount, SetLandmineCount);
        eventManager.AddEventListener(GameEventDefine.Action_TransMidRelive, OpenDeadUI);

        eventManager.AddEventListener(GameEventDefine.Action_SetMaxHP, SetMaxHP);
        eventManager.AddEventListener(GameEventDefine.Action_SetMaxShield, SetMaxShield);
        eventManager.AddEventListener(GameEventDefine.Action_SetHsDenLab, UpDataHsDenLab);
        eventManager.AddEventListener(GameEventDefine.Action_SetZsDenLab, UpDataZsDenLab);
        eventManager.AddEventListener(GameEventDefine.Action_SetFightUIType, SetButtonType);
        mTeamFightMainView._rankPanel.SetActive(false);
        // Room type is read from the scene base here. OnQuickChatBtn and UpdateTime depend on it
        // being set.
        mFightType = (PsRoomType)FightSceneBase._SceneType;
        ISRunCD = false;
        if (mFightType == PsRoomType.MATCH)
        {
            mTeamFightMainView._map.mainTexture = SingletonExtendMono<ResourceManager>.Instance.LoadResources(TextData.MatchMap,LoadType.Type_UITex,TextData.Asset_Png) as Texture2D;
        }else if(mFightType==PsRoomType.FIGHT){
            mTeamFightMainView._map.mainTexture = SingletonExtendMono<ResourceManager>.Instance.LoadResources(TextData.FightMap,LoadType.Type_UITex,TextData.Asset_Png) as Texture2D;
        }
        if (mFightType == PsRoomType.ITEM)
        {
            mTeamFightMainView._bullet.gameObject.SetActive(false);
        }
        else
        {
            mTeamFightMainView._bullet.gameObject.SetActive(true);
        }
        mMiniMapProxy.OnOpen();
        mTeamFightMainView._this.SetActive(true);
        mTeamFightMainView._Gun.gameObject.SetActive(false);
        hsTweena = true;
        zsTweena = true;
        hsDenTweena = true;
        zsDenTweena = true;
        base.OnOpen();
    }
    private void SetMaxHP(object obj)
    {
        MaxHP = float.Parse(obj.ToString());
    }

    /// <summary>
    /// Sets both shield maxima to the same value.
    /// </summary>
    private void SetMaxShield(object obj)
    {
        MaxShieldRed = float.Parse(obj.ToString());
        MaxShieldBlue = float.Parse(obj.ToString());
    }
    float mHitRunTime;
    Color mHitColor;
    /// <summary>
    /// Turns the looping low-health flash on or off; repeated values are ignored. Turning it on
    /// starts a flash, which OnUpdate restarts every 0.8 s while mEffectLoop stays true. Turning it
    /// off, unless IsRuningHit is set, drops the overlay to near-transparent right away.
    /// </summary>
    private void ShowHpLowEffect(object obj)
    { 
        bool temp = (bool)obj;
        if (temp == mEffectLoop)
        {
            return;
        }
        mEffectLoop = (bool)obj;
        if (mEffectLoop)
        {
            BeHit(null);
        }
        else
        {
            if (IsRuningHit)
            {
                return;
            }
            IsRuningHit = false;
            IsRedUpData = false;
            mHitColor.a = 0.004f;
            if (mTeamFightMainView == null || mTeamFightMainView._hit == null)
            {
                return;
            }
            mTeamFightMainView._hit.color = mHitColor;
        }
    }
    /// <summary>
    /// Moves the HUD back on screen at zero and dispatches the event that opens the panel.
    /// TransmitDead reverses this.
    /// </summary>
    private void OpenDeadUI(object obj)
    {
        mTeamFightMainView._this.transform.localPosition = CommonUtil.V3Zero;
        EventManager.Instance.DispachEvent(GameEventDefine.Action_OpenJosytalPanel);
    }

    /// <summary>
    /// Starts a hit flash: the overlay's alpha goes to 1 and OnUpdate fades it. A view without a
    /// hit overlay falls back to white.
    /// </summary>
    private void BeHit(object obj)
    {
        if (IsRuningHit)
        {
            return;
        }

        mHitRunTime = 0;
        if (mTeamFightMainView == null || mTeamFightMainView._hit == null)
        {
            mHitColor = Color.white;
        }
        else
        {
            mHitColor = mTeamFightMainView._hit.color;
        }
        mHitColor.a = 1;
        IsRedUpData = true;
    }

    bool mEffectLoop = false;
    bool IsRuningHit;
    bool IsRedUpData;
    /// <summary>
    /// Per-frame work, stopped once the fight ends. The notice flags become true again 30 s after
    /// being cleared. The hit overlay fades from alpha 1 to 0.004 over 0.8 s; at 0.4 s it is
    /// Lerp(1, 0.004, 0.5) = 0.502. After 0.8 s it either restarts (looping) or settles at 0.004
    /// and stops.
    /// </summary>
    private void OnUpdate()
    {
        if (SceneData.Instance.GetFightOver() == true)
        {
            return;
        }
        if (NoticeTowerFight == false)
        {
            FightTowNotce += Time.deltaTime;
            if (FightTowNotce >= 30f)
            {
                FightTowNotce = 0;
                NoticeTowerFight = true;
            }
        }
        if (NoticeCryFight == false)
        {
            FightCryNotce += Time.deltaTime;
            if (FightCryNotce >= 30f)
            {
                FightCryNotce = 0;
                NoticeCryFight = true;
            }
        }

        if (IsRedUpData)
        {
            mHitRunTime += Time.deltaTime;
            if (mHitRunTime > 0.8f)
            {
                if (mEffectLoop)
                {
                    mHitRunTime = 0;
                    mHitColor = mTeamFightMainView._hit.color;
                    mHitColor.a = 1f;
                }
                else
                {
                    IsRuningHit = false;
                    IsRedUpData = false;
                    mHitColor.a = 0.004f;
                    mTeamFightMainView._hit.color = mHitColor;
                    return;
                }
            }
            mHitColor.a = Mathf.Lerp(1f, 0.004f, mHitRunTime / 0.8f);
            mTeamFightMainView._hit.color = mHitColor;
        }
    }

    float FightTowNotce = 0;
    float FightCryNotce = 0;

    int mCurLandmineCount;
    float MineCD = 0;
    /// <summary>
    /// Looks up the landmine item id. An unknown id cancels any running mine cooldown, hides the
    /// button and zeroes the count. A known id sets the use count and cooldown (ms). If the button
    /// was hidden, it shows it and plays the fly-in effect.
    /// </summary>
    private void SetLandmineCount(object obj)
    {
        string Kid = obj.ToString();
        if (LandmineDataManager.Instance.JudgeHaveID(Kid) == false)
        {
            if (CanBtnMine == false)
            {
                CanBtnMine = true;
                mTeamFightMainView._landmine.fillAmount = 1;
                TimeEventManger.Instance.RemoveTimeEvent(MineRunCD);
            }
            mTeamFightMainView._landmine.gameObject.SetActive(false);
            mCurLandmineCount = 0;
            return;
        }
        mCurLandmineCount = LandmineDataManager.Instance.GetUseCount(Kid);
        MineCD = LandmineDataManager.Instance.GetMineCd(Kid);
        if (mTeamFightMainView._landmine.gameObject.activeInHierarchy == false)
        {
            mTeamFightMainView._landmine.gameObject.SetActive(true);
            SetMoveToObject("12052", mTeamFightMainView._bulletRoot.transform.localPosition*-1, mTeamFightMainView._landmine.transform.localPosition, mTeamFightMainView._bulletRoot.transform);
        }
        mTeamFightMainView._landCount.text = mCurLandmineCount + "";
    }

    /// <summary>
    /// Handles death. It moves the HUD off screen, fills the death view with the killer's name and
    /// dispatches the event that closes the panel.
    /// </summary>
    private void TransmitDead(object obj)
    {
        DieInfo dieInfo = (DieInfo)obj;
        mTeamFightMainView._this.transform.localPosition = CommonUtil.V3Out;
        DeadProxy.Instance.SetData(dieInfo.Killname,0,0);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_CloseJosytalPanel);
    }

    /// <summary>
    /// Saves the displayed time text for the result screen before teardown. It then removes event
    /// listeners and all scheduled timers, stops the hit flash and sends the elapsed seconds as an
    /// analytics event.
    /// </summary>
    public override void OnClose()
    {
        GlobalMessageHandler.TeamResultTimeStr = mTeamFightMainView._time.text;
        EventManager eventManager = Singleton<EventManager>.Instance;
        eventManager.RemoveEventListener(GameEventDefine.Action_TestMsgCount, UpdateMsgCount);
        eventManager.RemoveEventListener(GameEventDefine.Action_SnakeDieLength, UpdataSnakeDie);
        eventManager.RemoveEventListener(GameEventDefine.Action_MyFightData, UpDataMyFightData);
        eventManager.RemoveEventListener(GameEventDefine.Action_UpdateFightSceneTime, UpdateTeamFightTime);
        eventManager.RemoveEventListener(GameEventDefine.Action_TransMidRelive, OpenDeadUI);
        eventManager.RemoveEventListener(GameEventDefine.Action_NowSnakeLength, UpDateSnakeLength);
        TimeEventManger.Instance.RemoveTimeEvent(GunCDRun);
        eventManager.RemoveEventListener(GameEventDefine.Action_TeamFightKillCount, SetTeamKillCount);//这个是结算用的KO数量
        eventManager.RemoveEventListener(GameEventDefine.Action_GetGunID, SetGunID);
        eventManager.RemoveEventListener(GameEventDefine.Action_RedTowerShow, UpdateTowerRed);
        eventManager.RemoveEventListener(GameEventDefine.Action_BlueTowerShow, UpdateTowerBlue);
        eventManager.RemoveEventListener(GameEventDefine.Action_TeamFightShow, UpdateTeamFight);

        eventManager.RemoveEventListener(GameEventDefine.Action_ShowFightTime, ShowFightTime);
        eventManager.RemoveEventListener(GameEventDefine.Action_ChangeBulletCount, ChangeBulletCount);
        eventManager.RemoveEventListener(GameEventDefine.Action_SetLandmineCount, SetLandmineCount);

        eventManager.RemoveEventListener(GameEventDefine.Action_ShowFightTime, ShowFightTime);
        eventManager.RemoveEventListener(GameEventDefine.Action_ChangeBulletCount, ChangeBulletCount);
        eventManager.RemoveEventListener(GameEventDefine.Action_FightTransmitDead, TransmitDead);

        eventManager.RemoveEventListener(GameEventDefine.Action_BeHit, BeHit);
        eventManager.RemoveEventListener(GameEventDefine.Action_FPS, UpdateFPS);
        eventManager.RemoveEventListener(GameEventDefine.Action_UpdateFps, UpdateFps);
        eventManager.RemoveEventListener(GameEventDefine.Action_SetMaxHP, SetMaxHP);
        eventManager.RemoveEventListener(GameEventDefine.Action_SetMaxShield, SetMaxShield);
        eventManager.RemoveEventListener(GameEventDefine.Action_SetHsDenLab, UpDataHsDenLab);
        eventManager.RemoveEventListener(GameEventDefine.Action_SetZsDenLab, UpDataZsDenLab);
        eventManager.RemoveEventListener(GameEventDefine.Action_SetFightUIType, SetButtonType);


        TimeEventManger.Instance.RemoveTimeEvent(UpdateTime);
        TimeEventManger.Instance.RemoveTimeEvent(BulletCD);
        TimeEventManger.Instance.RemoveTimeEvent(MineRunCD);
        TimeEventManger.Instance.RemoveTimeEvent(SendPing);
        TimeEventManger.Instance.RemoveTimeEvent(UpDataHsAlpha);
        TimeEventManger.Instance.RemoveTimeEvent(UpDataZsAlpha);
        TimeEventManger.Instance.RemoveTimeEvent(UpDataZsDenAlpha);
        TimeEventManger.Instance.RemoveTimeEvent(UpDataHsDenAlpha);
        TimeEventManger.Instance.RemoveTimeEvent(CloseEffect);
        IsRedUpData = false;
        CommonUtil.TalkingDataPointData.Clear();
        CommonUtil.TalkingDataPointData.Add("time", mTime);
        TalkingDataGA.OnEvent("TeamModeRunTime", CommonUtil.TalkingDataPointData);
        base.OnClose();
    }
    /// <summary>
    /// Rebuilds both teams' name lists from the fight count. Where a member's role id matches the
    /// local player, a nonzero KO count updates the player's kill label.
    /// </summary>
    public void SetFightDataInfo( PsFightCountTeam go)
    {
        TeamRedInfo.Clear();
        TeamBlueInfo.Clear();
        int max = go.reds.Count;
        for (int i = 0; i < max; i++)
        {
            TeamRedInfo.Add(go.reds[i].roleInfo.name);
            if (go.reds[i].roleInfo.roleId == PlayerInfoManager.Instance.RoleId)
            {
                if (go.reds[i].koCount != 0)
                {
                    mTeamFightMainView._KillLab.text = go.reds[i].koCount.ToString();
                }
            }
           
        }
        max = go.blues.Count;
        for (int i = 0; i < max; i++)
        {
            TeamBlueInfo.Add(go.blues[i].roleInfo.name);
            if (go.blues[i].roleInfo.roleId == PlayerInfoManager.Instance.RoleId)
            {
                if (go.blues[i].koCount != 0)
                {
                    mTeamFightMainView._KillLab.text = go.blues[i].koCount.ToString();
                }
            }
           
        }
    }
    /// <summary>
    /// Runs OnClose before destroying the child proxies, because OnClose still reads the view; the
    /// view references are cleared only at the end. Instance is reset so other code stops reaching
    /// this HUD.
    /// </summary>
    public override void OnDestroy()
    {
        if (mQuickChatProxy != null)
        {
            mQuickChatProxy.OnDestroy();
        }
        OnClose();
        mToolsProxy.OnDestroy();
        mBuffProxy.OnDestroy();
        mMiniMapProxy.OnDestroy();
        mRankProxy.OnDestroy();
        mTeamFightMainViewData.UnRegistMessageHandler();
        base.OnDestroy();
        Instance = null;
        mTeamFightMainView = null;
        mTeamFightMainViewData = null;
        
    }
}
