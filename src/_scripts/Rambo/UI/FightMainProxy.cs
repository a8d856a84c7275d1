/*
 * Drives the in-match HUD: the sprint, bullet and landmine buttons, the match countdown, the
 * network indicator, the hit flash, and the death and revive panel switch. Game code pushes state
 * in through EventManager events that OnOpen registers and OnClose removes; each handler updates
 * the view fields held by FightMainView. Cooldowns and fades are driven by TimeEventManger
 * callbacks, which add themselves and later remove themselves. One button-press effect object,
 * BtnCPEffect, is shared by all three buttons and reparented to whichever button was pressed last.
 * OnInit must run first: it builds the view and child proxies, captures the button positions, then
 * calls OnOpen.
 */
using UnityEngine;

using System;
using DG.Tweening;
using FrameBase;
using Protocol;

/// <summary>
/// Proxy for the main fight screen. It owns the minimap, rank, buff and pickup child proxies, whose
/// lifetimes end in OnDestroy.
/// </summary>
public class FightMainProxy : BaseViewProxy
{
    FightMainView mFightMainView = null;

    /// <summary>
    /// Seconds left in the match. ShowFightTime sets it, UpdateTime lowers it by one per tick, and
    /// UpdateTeamFightTime can subtract more.
    /// </summary>
    private int mTime = 0;
    /// <summary>
    /// Counts UpdateTime ticks. OnClose reports this value as the time played.
    /// </summary>
    private int mPlayTime = 0;
    MiniMapProxy mMiniMapProxy;

    private FightRankProxy mRankProxy;

    private BuffPanelProxy mBuffProxy;

    private GetToolsProxy mToolsProxy;

    /// <summary>
    /// Layout positions of the speed, bullet and landmine buttons as authored, captured in OnInit.
    /// SetButtonType rebuilds its layouts from these positions.
    /// </summary>
    private Vector3 mPos1;
    private Vector3 mPos2;
    private Vector3 mPos3;
    private bool isFirst;

    private int CanSpeed = 0;  //可以加速时蛇的长度
    private bool NowLengthMore = false; //当前蛇属性长度是否满足加速要求

    /// <summary>
    /// Timer intervals for the bullet and landmine cooldown fills. Each is the full cooldown
    /// divided by 1000 and then by 20, because a fill takes 20 equal steps.
    /// </summary>
    private float BucdfilCD;
    private float MinecdfilCD;

    private int mCurBulletCount;
    /// <summary>
    /// The single shared effect shown on a pressed button. It is created once by LoadEffectOver and
    /// moved between buttons by LoadPos.
    /// </summary>
    private GameObject BtnCPEffect;
    /// <summary>
    /// Each flag lets its button request the shared effect load only once. After the first request,
    /// that button waits for BtnCPEffect to exist.
    /// </summary>
    private bool SpeedEffect;
    private bool BulletEffect;
    private bool LandmineEffect;


    public override void OnInit(GameObject obj)
    {
        base.mView = new FightMainView(obj);
        mFightMainView = mView as FightMainView;
        mFightMainView._time.gameObject.SetActive(false);
        // The speed button uses onPress rather than onClick, so sprint starts when the button is
        // pressed and stops when it is released.
        UIEventListener.Get(mFightMainView._speed.gameObject).onPress = OnPressSpeed;
        mMiniMapProxy = new MiniMapProxy();
        mMiniMapProxy.OnInit(mFightMainView._mapPanel);

        mRankProxy = new FightRankProxy();
        mRankProxy.OnInit(mFightMainView._rankPanel);

        mBuffProxy = new BuffPanelProxy();
        mBuffProxy.OnInit(mFightMainView._buffPanel);
        UIEventListener.Get(mFightMainView._bullet).onClick = OnClickBullet;
        UIEventListener.Get(mFightMainView._landmine.gameObject).onClick = OnClickLandMine;
        UIEventListener.Get(mFightMainView._back).onClick = OnClickback;
         // Stretches the hit-flash and background widgets to cover the whole screen in UI units.
         // GetScalePre converts screen pixels to UI size, and resetting localScale keeps that
         // computed size from being scaled again.
         float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
         mFightMainView._hit.height = Mathf.CeilToInt(Screen.height * scale);
         mFightMainView._hit.width = Mathf.CeilToInt(Screen.width * scale);

         mFightMainView._hit.transform.localScale = Vector3.one;

         mFightMainView._bg.height = Mathf.CeilToInt(Screen.height * scale);
         mFightMainView._bg.width = Mathf.CeilToInt(Screen.width * scale);
         mFightMainView._bg.transform.localScale = Vector3.one;

         // Stores the view's _templent on the FactoryGameObject singleton for other code to read.
         Singleton<FactoryGameObject>.Instance.mMiniMapTemplent = mFightMainView._templent;


         mFightMainView._map.mainTexture = SingletonExtendMono<ResourceManager>.Instance.LoadResources(TextData.ItemMap, LoadType.Type_UITex, TextData.Asset_Png) as Texture2D;

         isFirst = true;


         // Sprint threshold: the initial length of snake "2" plus the configured extra length. For
         // example, an initial length of 10 and a setting of 5 give 15, so only lengths of 16 and
         // above can sprint.
         CanSpeed = SnakeManager.Instance.GetInitLengthById("2") + int.Parse(FightSettingManager.Instance.GetDataByKey("snakeSprintLength"));
         // These positions must be read before SetButtonType(null) below, which moves and
         // reparents the buttons based on them.
         mPos1 = mFightMainView._speed.transform.localPosition;

         mPos2 = mFightMainView._bullet.transform.localPosition;

         mPos3 = mFightMainView._landmine.transform.localPosition;


         // Instantiates the pickup prefab under this view and hands it to GetToolsProxy.
         GameObject item = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("GetItem", LoadType.Type_UI, TextData.Asset_Prefab);

         item.transform.parent = mView.gameObject.transform;
         item.transform.localPosition = CommonUtil.V3Zero;
         item.transform.localScale = CommonUtil.V3One;
         mToolsProxy = new GetToolsProxy();
         mToolsProxy.OnInit(item);
         SetButtonType(null);

         mFightMainView._RedWifiTweenBG.gameObject.SetActive(false);
         // When the red network-warning tween finishes, its background hides again, so UpdateFps
         // can show it anew.
         mFightMainView._RedWifiTween.AddOnFinished(delegate()
         {
             mFightMainView._RedWifiTweenBG.gameObject.SetActive(false);
         });

         // Starts with all three buttons allowed to request the shared press effect.
         SpeedEffect = true;
         BulletEffect = true;
         LandmineEffect = true;


        // isFirst is still true here, so OnOpen skips its "already open" check on this first call.
        OnOpen();
        
        
    }

    public GameObject GetHudPanel()
    {
        return mFightMainView._hudPanel;
    }

    public MiniMapProxy GetMiniMapProxy()
    {
        return mMiniMapProxy;
    }

    /// <summary>
    /// Uses a landmine when the cooldown allows it. The handler lowers the count, shows the press
    /// effect, tells the server to use the current tool, and starts the refill cooldown unless that
    /// was the last mine.
    /// </summary>
    private void OnClickLandMine(GameObject obj)
    {
        if (CanBtnMine)
        {
            if (mCurLandmineCount == 0)
            {
                return;
            }
            // When the last mine is used, the button is hidden instead of showing a count of 0.
            mCurLandmineCount--;
            if (mCurLandmineCount == 0)
            {
                mFightMainView._landmine.gameObject.SetActive(false);
                    
            }
            else
            {
                mFightMainView._landCount.text = mCurLandmineCount + string.Empty;
            }

            // Before the shared effect exists, this requests its load once. After that, the
            // existing effect is moved onto this button.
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
            // The tool-use message and the sound are sent only when the player's own snake is
            // present in the scene.
            SnakeBase snake = SceneSnakeManager.Instance.GetSelfSnakeBase();
            if (snake != null)
            {
                Singleton<NetMessageSendManager>.Instance.SendToolsUse(snake.GetCurToolsType());
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "mining");
            }
            if (mCurLandmineCount == 0)
            {
                mFightMainView._landmine.gameObject.SetActive(false);
            }
            else
            {
                // Mines remain, so the button locks and its fill empties. MineRunCD then refills
                // it in 20 steps.
                CanBtnMine = false;
                mFightMainView._landCount.text = mCurLandmineCount + string.Empty;

                mFightMainView._landmine.fillAmount = 0;
                // For example, a MineCD of 2000 gives 2000/1000/20 = 0.1 s per step, so the fill
                // takes about 2 s.
                MinecdfilCD = MineCD / 1000 / 20;
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(MinecdfilCD, MineRunCD, 0, false, false);
            }
           
         
        }
       
        
    }

    /// <summary>
    /// Timer tick for the landmine cooldown. Each tick adds 1/20 to the fill. The first tick that
    /// sees a full fill unlocks the button and removes this timer.
    /// </summary>
    private void MineRunCD()
    {
        if (mFightMainView._landmine.fillAmount < 1)
        {
            CanBtnMine = false;
            mFightMainView._landmine.fillAmount = mFightMainView._landmine.fillAmount + 1f / 20f;

        }
        else
        {
            CanBtnMine = true;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MineRunCD);
        }
    }

    /// <summary>
    /// Leaves the match. It stops background audio, sends message 1204, turns off the AudioListener
    /// on the player's snake, clears SceneData, and returns to MainScene.
    /// </summary>
    private void OnClickback(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayStopAudio(AudioType.BlackAudio);
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgMapElementLeave>(1204);
        var selfSnake = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(Singleton<PlayerInfoManager>.Instance.RoleId);
        // Looks up the snake by the player's RoleId. A missing snake or listener is only logged,
        // and leaving continues.
        AudioListener listener = selfSnake != null ? selfSnake.GetComponentInChildren<AudioListener>() : null;
        if (listener != null)
        {
            listener.enabled = false;
        }
        else
        {
             Debug.LogError("Listen is null");
        }
        Singleton<SceneData>.Instance.Clear();
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SnakeToIdle);
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");
    }

    /// <summary>
    /// Handles the length event. It records whether the length is strictly above CanSpeed and swaps
    /// the button sprite to match, which OnPressSpeed then checks.
    /// </summary>
    void UpDateSnakeLength(object obj)
    {
        int length = int.Parse(obj.ToString());
        if (length <= CanSpeed)
        {
            NowLengthMore = false;
            mFightMainView._speed.spriteName = TextData.NoSpeedSpr;
        }
        else
        {
            NowLengthMore = true;
            mFightMainView._speed.spriteName = TextData.SpeedSpr;
        }
    }

    /// <summary>
    /// Sprint button. It is called with press true on press and false on release, and asks the
    /// server to sprint only while the snake is long enough and in the Free state.
    /// </summary>
    void OnPressSpeed(GameObject obj, bool press)
    {
        bool needTips = true;
        if (NowLengthMore)
        {
            SnakeBase snake = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase();
            if (snake == null)
            {
                return;
            }
            // In the Free state the press value goes straight to the server, and the sound plays
            // on both press and release.
            if (snake.mState == SnakeState.Free)
            {
                Singleton<NetMessageSendManager>.Instance.SendSpeed(press);
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.SpeedVoice, "Speed");
                // On press, the effect stays on: LoadPos with isLood true schedules no auto-hide,
                // so it lasts while the button is held.
                if (press)
                {
                    if (BtnCPEffect == null)
                    {
                        if (SpeedEffect)
                        {
                            SpeedEffect = false;
                            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12021", LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, obj.transform);
                        }
                    }
                    else
                    {
                        LoadPos(obj.transform,true);
                    }
                }
            }
            else
            {
                // In any other state, sprint is forced off and the effect hidden, whatever the
                // press value was.
                Singleton<NetMessageSendManager>.Instance.SendSpeed(false);
                LoadPos(obj.transform);
                if (BtnCPEffect != null)
                {
                    BtnCPEffect.SetActive(false);
                }
                return;
            }
            // On release, LoadPos reattaches the effect, which is then hidden at once.
            if (!press)
            {
                LoadPos(obj.transform);
                if (BtnCPEffect != null)
                {
                    BtnCPEffect.SetActive(false);
                }
            }
            return;
        }
        else
        {
            // The snake is too short: the effect is hidden and a "can't sprint" tip is shown. If
            // no tips popup exists, one is opened and filled in LoadOverTips; otherwise the open
            // one is updated.
            LoadPos(obj.transform);
            if (BtnCPEffect != null)
            {
                BtnCPEffect.SetActive(false);
            }
            if (needTips)
            {
                needTips = false;
                if (FightTipsProxy.Instance == null)
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<FightTipsProxy>(UI_SkinID.UI_FightTips, LoadOverTips);
                }
                else
                {
                    FightTipsProxy.Instance.SetData(TextData.TipNoSpeed);

                }
                
            }
        }
    }

    /// <summary>
    /// Callbacks for when the tips popup finishes loading. Each passes the matching tip text to the
    /// new popup.
    /// </summary>
    void LoadOverTips(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(TextData.TipNoSpeed);
    }
    void LoadOverTips2(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(TextData.TipNoBullet);
    }

    /// <summary>
    /// Fires a bullet. With no bullets it shows the "no bullets" tip instead. Otherwise, if the
    /// cooldown allows, it spends a bullet, sends message 1213, plays the gun's sound, and starts
    /// the refill cooldown.
    /// </summary>
    void OnClickBullet(GameObject obj)
    {
        // This tip check is separate from the fire check below. With a count of 0, the second
        // block returns at count == 0.
        if (mCurBulletCount <= 0)
        {
            if (FightTipsProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<FightTipsProxy>(UI_SkinID.UI_FightTips, LoadOverTips2);
            }
            else
            {
                FightTipsProxy.Instance.SetData(TextData.TipNoBullet);

            }
           
        }
       
        if (CanBtnBullet)
        {
            int count = mCurBulletCount;
            if (count == 0)
            {
                return;
            }
            mCurBulletCount--;
            // The max-ammo effect is shown only at exactly 10 bullets (see ChangeBulletCount), so
            // it is hidden once firing drops the count below 10.
            if (mCurBulletCount < 10)
            {
                if (mBulletMax != null)
                {
                    mBulletMax.gameObject.SetActive(false);
                }

            }
            mFightMainView._bulletCount.text = mCurBulletCount.ToString();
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
            // The fire sound is looked up from the current Gunid. A null or empty sound name plays
            // nothing.
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgMapElementFire>(1213);
            string soundStr = Singleton<GunDataManager>.Instance.GetSoundEffect(Gunid);
            if (soundStr != null && soundStr.Length > 0)
            {
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, soundStr);
            }
            mFightMainView._bulletCD.fillAmount = 0;
            CanBtnBullet = false;
            // The cooldown length comes from the current gun, split into 20 steps like the
            // landmine cooldown, and BulletCD advances the fill.
            BucdfilCD = Singleton<GunDataManager>.Instance.GetbulletCD(Gunid) / 1000 / 20;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(BucdfilCD, BulletCD, 0, false, false);
        }
        

    }

    /// <summary>
    /// Timer tick for the bullet cooldown. It works like MineRunCD but drives _bulletCD and
    /// CanBtnBullet.
    /// </summary>
    void BulletCD()
    {
        if (mFightMainView._bulletCD.fillAmount < 1)
        {
            CanBtnBullet = false;
            mFightMainView._bulletCD.fillAmount = mFightMainView._bulletCD.fillAmount + 1f / 20f;
        }
        else
        {
            CanBtnBullet = true;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(BulletCD);
        }
      
      
    }

    public void ClearMiniMap()
    {
        mMiniMapProxy.ClearPlayer();
    }

 
    /// <summary>
    /// Load callback for the shared press effect; data[0] is the button transform passed to
    /// LoadEffect.
    /// </summary>
    void LoadEffectOver(GameObject obj, params object[] data)
    {

        // Several buttons may each request a load before any finishes. Only the first result is
        // kept; later duplicates are destroyed.
        if (BtnCPEffect != null)
        {
            GameObject.DestroyImmediate(obj);
            return;
        }
        Transform parent = data[0] as Transform;
        BtnCPEffect = obj;
        LoadPos(parent);
    }

   
    /// <summary>
    /// Moves the shared effect onto a button and shows it. With isLood false, it also schedules
    /// CloseEffect to hide it after 0.5 s. With isLood true, it stays visible.
    /// </summary>
    void LoadPos(Transform parent,bool isLood=false)
    {
        if (BtnCPEffect == null)
        {
            return;
        }

        BtnCPEffect.transform.SetParent(parent.transform);
        BtnCPEffect.transform.localPosition = CommonUtil.V3Zero;
        BtnCPEffect.transform.localScale = Vector3.one;
        // UIEffectQueue ties the effect's render order to the button widget, with an offset of -1.
        UIEffectQueue queue = BtnCPEffect.GetComponent<UIEffectQueue>();
        if (queue == null)
        {
            queue = BtnCPEffect.AddComponent<UIEffectQueue>();
        }
        queue.basewidget = parent.gameObject;
        queue.rendererOffset = -1;
      
        // A later call with isLood true clears Islooping, so any CloseEffect still pending will
        // not hide the held sprint effect.
        Islooping = false;
        if (!isLood)
        {
            Islooping = true;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, CloseEffect, 0, false, false);
        }
        BtnCPEffect.SetActive(true);
    }

    /// <summary>
    /// Delayed hide for a non-held effect. It removes its own timer first, so it acts once per
    /// scheduling.
    /// </summary>
    void CloseEffect()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseEffect);
        if (Islooping)
        {
            BtnCPEffect.SetActive(false);
            Islooping = false;
        }
    }

    /// <summary>
    /// True only while a 0.5 s auto-hide is pending for BtnCPEffect.
    /// </summary>
    bool Islooping = false;

    /// <summary>
    /// Max-ammo effect near the bullet count. It is created on first need in LoadOver2 and then
    /// only toggled.
    /// </summary>
    EffectControl mBulletMax;

    /// <summary>
    /// Load callback for the max-ammo effect; args follow the LoadEffect call: [0] is the parent
    /// transform and [1] is the effect name.
    /// </summary>
    void LoadOver2(GameObject obj, object[] args)
    {
        mBulletMax = obj.AddComponent<EffectControl>();
        mBulletMax.Name = (string)args[1];
        mBulletMax.gameObject.transform.parent = args[0] as Transform;
        mBulletMax.gameObject.transform.localPosition = CommonUtil.V3Zero;
        mBulletMax.gameObject.transform.localScale = CommonUtil.V3One;
        mBulletMax.OnPlay();
    }
    /// <summary>
    /// Current gun id. "101" is the value SetGunID falls back to when it is given null.
    /// </summary>
    string Gunid = "101";
    /// <summary>
    /// Sets the bullet count from an int event payload and updates the label.
    /// </summary>
    private void ChangeBulletCount(object info)
    {
        mCurBulletCount = (int)info;
        mFightMainView._bulletCount.text = mCurBulletCount + string.Empty;
        // Reaching exactly 10 bullets shows the max-ammo effect, loading it the first time and
        // reactivating it after that.
        if (mCurBulletCount == 10)
        {
            if (mBulletMax == null)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect022", LoadType.Type_FightEffect, LoadOver2, TextData.Asset_Prefab, mFightMainView._bulletCount.transform.parent.transform, "Q_Effect022");
            }
            else
            {
                mBulletMax.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Works out the seconds left from the room's createTime and the client clock, shows the
    /// countdown, and sets SceneData.sRunningTime to the seconds already elapsed.
    /// </summary>
    void ShowFightTime(object info)
    {
        GcRoomJoin join = info as GcRoomJoin;
        // A player at level 1 with 0 exp uses the "firstBattleTime" setting; everyone else uses
        // room time 3. For example, with 180 s, 20 s elapsed and an offset of 0: mTime = 180 - (20
        // + 1) = 159, and sRunningTime = 21.
        if (Singleton<PlayerInfoManager>.Instance.Level == 1 && Singleton<PlayerInfoManager>.Instance.Exp == 0)
        {
            int FirstBattleTime = int.Parse(SettingManager.Instance.GetValueByKey("firstBattleTime"));

            mTime = FirstBattleTime - ((int)((GameManager.mNowTime/1000) - (join.room.createTime/1000) + GameManager.mStartToNewTime) + 1);
            SceneData.sRunningTime =FirstBattleTime-mTime;
        }
        else
	    {
             int nSceneRoomTime = RoomDataManager.Instance.GetRoomTime(3);
             mTime = nSceneRoomTime - ((int)((GameManager.mNowTime - join.room.createTime) / 1000f + GameManager.mStartToNewTime) + 1);
             SceneData.sRunningTime = nSceneRoomTime - mTime;
	    }
        if (mTime > 0)
        {
            mFightMainView._time.text = this.GetTime(mTime);
            mFightMainView._time.gameObject.SetActive(true);
            // Only the first call starts the 1-second UpdateTime timer. Later calls just reset
            // mTime, and the running timer continues counting from that value.
            if (!mFirstInit)
            {
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpdateTime, 0, false);
            }
        }
        if (!mFirstInit)
        {
            mFirstInit = true;
        }
    }
    /// <summary>
    /// Set after the first ShowFightTime call, so later calls add no second timer.
    /// </summary>
    private bool mFirstInit;

    private PsRoomType mFightType;


    /// <summary>
    /// One-second countdown tick. It lowers mTime, counts play time, styles the label as time runs
    /// out, and advances sRunningTime.
    /// </summary>
    private void UpdateTime()
    {
        --mTime;
        ++mPlayTime;
        // After OnDestroy clears the view, a tick that is still scheduled returns here.
        if (mFightMainView == null)
        {
            return;
        }
        // At 30 s left, this happens once: a voice warning plays and a 0.5 s timer starts toggling
        // the label color.
        if (mTime <= 30 && !mIsLastTime)
        {
            mIsLastTime = true;
            Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "TimeWillOver");           //剩余30s，添加语音提醒
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, UpDataFontColor, 0, false, false);
        }
        if (mTime < 10 && !mIsLastTenTime)
        {
            mFightMainView._time.fontSize = 80;

        }
        // Once time is negative, the label hides, though it keeps getting updated text.
        if (mTime < 0)
        {
            mFightMainView._time.gameObject.SetActive(false);
        }
        mFightMainView._time.text = this.GetTime(mTime);
        ++SceneData.sRunningTime;
    }
    bool mIsLastTime;
    bool mIsLastTenTime;
    /// <summary>
    /// Alternates the countdown label between red and white on each 0.5 s tick.
    /// </summary>
    private void UpDataFontColor()
    {
        if (mFightMainView._time.color != Color.red)
        {
            mFightMainView._time.color = Color.red;
        }
        else
        {
            mFightMainView._time.color = Color.white;
        }
    }
    private bool mEffectLoop;

    /// <summary>
    /// Formats seconds as mm:ss. Examples: 7 gives "00:07", 75 gives "01:15", 605 gives "10:05".
    /// Any value of 3600 or more is capped at "59:59".
    /// </summary>
    private string GetTime(int time)
    {
        if (time < 60)
        {
            if (time < 10)
            {
                return "00:0" + time;
            }
            return "00:" + time;
        }
        else if (time >= 60 && time < 3600)
        {
            // Under 600 s the minutes get a leading zero; from 600 they have two digits of their
            // own.
            if (time < 600)
            {
                if ((time % 60) < 10)
                {
                    return "0" + time / 60 + ":0" + time % 60;
                }
                else if ((time % 60) >= 10)
                {
                    return "0" + time / 60 + ":" + time % 60;
                }
            }
            else if (time >= 600)
            {
                if ((time % 60) < 10)
                {
                    return "" + time / 60 + ":0" + time % 60;
                }
                else if ((time % 60) >= 10)
                {
                    return "" + time / 60 + ":" + time % 60;
                }
            }

        }
        else
        {
            return "59:59";
        }
        return string.Empty;
    }

    /// <summary>
    /// Subtracts a float payload, rounded to the nearest int, from the remaining time. For example,
    /// 2.6 removes 3 s.
    /// </summary>
    void UpdateTeamFightTime(object obj)
    {
        mTime -= Mathf.RoundToInt((float)obj);
    }

    /// <summary>
    /// Opens the HUD. It resets the button visibility, registers every event listener that OnClose
    /// removes, opens the minimap, and makes sure a "12052" effect is waiting in the pool.
    /// </summary>
    public override void OnOpen()
    {
        // The first call, from OnInit, always goes on. Later calls do nothing if the view is
        // already open, so listeners are not registered twice.
        if (isFirst)
        {
            isFirst = false;
        }
        else
        {
            if (mFightMainView.IsOpen())
            {
                return;
            }
        }
         mFightType = FightSceneBase._SceneType;
        // The back button is hidden for players below level 3.
        if (Singleton<PlayerInfoManager>.Instance.Level < 3)
        {
            mFightMainView._back.SetActive(false);
        }
        // The landmine and gun widgets start hidden. The SetLandmineCount and SetGunID events show
        // them when there is something to show.
        mFightMainView._landmine.gameObject.SetActive(false);
        mFightMainView._Gun.gameObject.SetActive(false);
        ISRunCD = false;
         EventManager _eventManager = Singleton<EventManager>.Instance;
         _eventManager.AddEventListener(GameEventDefine.Action_TrabsmidKillCount,SelfKillCount);
         _eventManager.AddEventListener(GameEventDefine.Action_UpdateFightSceneTime, UpdateTeamFightTime);
         _eventManager.AddEventListener(GameEventDefine.Action_ShowFightTime, ShowFightTime);
        _eventManager.AddEventListener(GameEventDefine.Action_ChangeBulletCount, ChangeBulletCount);
        _eventManager.AddEventListener(GameEventDefine.Action_GetGunID, SetGunID);
        _eventManager.AddEventListener(GameEventDefine.Action_SetLandmineCount, SetLandmineCount);
        _eventManager.AddEventListener(GameEventDefine.Action_UpdateFps, UpdateFps);
        _eventManager.AddEventListener(GameEventDefine.Action_ItemTransmitDead, ItemTransmitDead);
        _eventManager.AddEventListener(GameEventDefine.Action_BeHit, BeHit);
        _eventManager.AddEventListener(GameEventDefine.Action_SetHpLowEffect, ShowHpLowEffect);
        _eventManager.AddEventListener(GameEventDefine.Action_NowSnakeLength, UpDateSnakeLength);
        _eventManager.AddEventListener(GameEventDefine.Action_SetFightUIType, SetButtonType);
        _eventManager.AddEventListener(GameEventDefine.Action_TransMidRelive, OpenDeadUI);
       
         mMiniMapProxy.OnOpen();

         mFightMainView._this.SetActive(true);

         // Pops a pooled "12052" effect if one exists. If not, it loads one and puts it in the
         // pool, so SetMoveToObject can later pop it instead of loading.
         EffectControl effect = Singleton<SceneEffectManager>.Instance.Pop("12052");

         if (effect == null)
         {
             SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12052", LoadType.Type_FightEffect, LoadEffect2, TextData.Asset_Prefab);
         }
         base.OnOpen();
         
         
    }

    /// <summary>
    /// Load callback that wraps the effect in an EffectControl named "12052" and returns it to the
    /// pool.
    /// </summary>
    void LoadEffect2(GameObject obj, params object[] args)
    {
        EffectControl effect = obj.AddComponent<EffectControl>();
        effect.Name = "12052";
        Singleton<SceneEffectManager>.Instance.Put(effect);
    }
    /// <summary>
    /// Places the three action buttons according to the chosen control layout. The payload is
    /// ignored, so OnInit passes null.
    /// </summary>
    void SetButtonType(object obj)
    {
        if (GameConfig.GameFightButtonType == GameSettingType.ZappySnake)
        {
            // The ZappySnake layout moves the buttons under the bottom-left root with x mirrored.
            // For example, a captured x of -200 becomes 200. Other layouts restore the captured
            // positions under _bulletRoot.
            Vector3 normalPos = mPos1;
            normalPos.x *= -1;

            mFightMainView._speed.transform.parent = mFightMainView._BottomLeftRoot;
            mFightMainView._speed.transform.localPosition = normalPos;
            normalPos = mPos2;
            normalPos.x *= -1;
            mFightMainView._bullet.transform.parent = mFightMainView._BottomLeftRoot;
            mFightMainView._bullet.transform.localPosition = normalPos;
            normalPos = mPos3;
            normalPos.x *= -1;
            mFightMainView._landmine.transform.parent = mFightMainView._BottomLeftRoot;
            mFightMainView._landmine.transform.localPosition = normalPos;
        }
        else
        {
            mFightMainView._speed.transform.parent = mFightMainView._bulletRoot;
            mFightMainView._speed.transform.localPosition = mPos1;
            mFightMainView._bullet.transform.parent = mFightMainView._bulletRoot;
            mFightMainView._bullet.transform.localPosition = mPos2;
            mFightMainView._landmine.transform.parent = mFightMainView._bulletRoot;
            mFightMainView._landmine.transform.localPosition = mPos3;
        }
    }
    /// <summary>
    /// Turns the looping low-HP flash on or off. A repeat of the current state is ignored.
    /// </summary>
    void ShowHpLowEffect(object obj)
    {
        bool neweffect = (bool)obj;
        // When the state turns on, BeHit starts the flash, and UpdateHitColor keeps restarting it
        // while mEffectLoop is true.
        if (neweffect == mEffectLoop)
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
            // When the state turns off, the fade timer is removed and the overlay set to a
            // near-transparent 0.004 alpha, unless IsRuningHit is true.
            if (IsRuningHit)
            {
                return;
            }
            IsRuningHit = false;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateHitColor);
            mHitColor.a = 0.004f;
            mFightMainView._hit.color = mHitColor;
        }   
    }

    /// <summary>
    /// Shows the kill count payload as text.
    /// </summary>
    private void SelfKillCount(object obj)
    {
        string count = obj.ToString();
       
        mFightMainView._KillLab.text = count;
    }

    /// <summary>
    /// Counts consecutive high readings (400 or more) in UpdateFps. Three in a row trigger the red
    /// network warning.
    /// </summary>
    private int FpsBigNum = 0;
    /// <summary>
    /// Starts a hit flash. The overlay alpha jumps to 1, then UpdateHitColor fades it.
    /// </summary>
    private void BeHit(object obj)
    {
        if (IsRuningHit)
        {
            return;
        }
        mHitRunTime = 0.0f;
        mHitColor = mFightMainView._hit.color;
        mHitColor.a = 1;
        // Added with interval -1, and UpdateHitColor measures elapsed time itself with
        // Time.deltaTime.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1, UpdateHitColor, 0, false);
    }

    private bool IsRuningHit = false;

    private float mHitRunTime;
    private Color mHitColor;
    /// <summary>
    /// Fades the hit overlay from alpha 1 to 0.004 over 0.8 s. For example, at 0.4 s the alpha is
    /// Lerp(1, 0.004, 0.5) ≈ 0.502.
    /// </summary>
    private void UpdateHitColor()
    {
        mHitRunTime += Time.deltaTime;
        // After the fight ends, the color stops changing, while the elapsed time keeps building
        // up.
        if (Singleton<SceneData>.Instance.GetFightOver())
        {
            return;
        }        
        // After 0.8 s, the flash restarts at full alpha if low-HP looping is on. Otherwise it
        // settles at 0.004 and removes its timer.
        if (mHitRunTime > 0.8f)
        {
            if (mEffectLoop)
            {
                mHitRunTime = 0.0f;
                mHitColor = mFightMainView._hit.color;
                mHitColor.a = 1;
            }
            else
            {
                 IsRuningHit = false;
                SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateHitColor);
                mHitColor.a = 0.004f;
                mFightMainView._hit.color = mHitColor;
                return;
            }
        }
        mHitColor.a = Mathf.Lerp(1, 0.004f, mHitRunTime / 0.8f);
        mFightMainView._hit.color = mHitColor;
    }

    /// <summary>
    /// The previous reading, with -1 meaning none yet. The first reading is only stored and not
    /// shown.
    /// </summary>
    int LastPin=-1;
    /// <summary>
    /// Shows a network reading on the wifi icon and label. Readings of 100 or less, 101–199, and
    /// 200 or more each get their own sprite. Three readings of 400 or more in a row play the red
    /// warning tween.
    /// </summary>
    private void UpdateFps(object obj)
    {
        if (Singleton<SceneData>.Instance.GetFightOver())
        {
            return;
        }   
        int fps = (int)obj;
        if (LastPin == -1)
        {
            LastPin = fps;
        }
        else if (fps == LastPin)
        {
            // A reading equal to the last one updates only the high-reading counter, then returns
            // without touching the icon or label.
            if (fps >= 400)
            {
                FpsBigNum++;
                if (FpsBigNum >= 3)
                {
                    if (!mFightMainView._RedWifiTweenBG.gameObject.activeInHierarchy)
                    {
                        FpsBigNum = 0;
                        mFightMainView._RedWifiTweenBG.gameObject.SetActive(true);
                        mFightMainView._RedWifiTween.ResetToBeginning();
                        mFightMainView._RedWifiTween.PlayForward();
                    }
                }
            }
            else
            {
                FpsBigNum = 0;
            }
            return;
        }
        // The counter resets whenever a reading falls below 400. It also resets when the warning
        // starts, but not while the warning is already visible.
        if (fps > 100 && fps < 200)
        {
            FpsBigNum = 0;
            mFightMainView._wifiIcon.spriteName = "zd_xinhao2";
            
        }
        else if (fps >= 200)
        {
            mFightMainView._wifiIcon.spriteName = "zd_xinhao3";
            if (fps >= 400)
            {
                FpsBigNum++;
                if (FpsBigNum >= 3)
                {
                    if (!mFightMainView._RedWifiTweenBG.gameObject.activeInHierarchy)
                    {
                        FpsBigNum = 0;
                        mFightMainView._RedWifiTweenBG.gameObject.SetActive(true);
                        mFightMainView._RedWifiTween.ResetToBeginning();
                        mFightMainView._RedWifiTween.PlayForward();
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
            mFightMainView._wifiIcon.spriteName = "zd_xinhao";
        }
        mFightMainView._wifi.text = obj + string.Empty;
        LastPin = fps;
    }
    /// <summary>
    /// Shows death results. The HUD is moved off-screen to CommonUtil.V3Out rather than
    /// deactivated, so its timers and listeners keep running. DeadProxy is then filled with the
    /// killer's name and the lengths.
    /// </summary>
    private void ItemTransmitDead(object obj)
    { 
        DieInfo killInfo = (DieInfo)obj;
        mFightMainView._this.transform.localPosition = CommonUtil.V3Out;
        DeadProxy.Instance.SetData(killInfo.Killname,killInfo.Maxlength, killInfo.length);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CloseJosytalPanel);
    }

    /// <summary>
    /// Handles revive: it moves the HUD back to the origin and reopens the joystick panel.
    /// </summary>
    void OpenDeadUI(object obj)
    {
        mFightMainView._this.transform.localPosition = CommonUtil.V3Zero;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_OpenJosytalPanel);
    }
    /// <summary>
    /// Landmine state: the remaining count and the item's cooldown, set by SetLandmineCount. The
    /// CanBtn flags lock each button during its cooldown fill.
    /// </summary>
    int mCurLandmineCount;
    float MineCD;
    bool CanBtnMine = true;
    bool CanBtnBullet = true;
    /// <summary>
    /// Sets the landmine from an item id. An unknown id cancels any cooldown, hides the button and
    /// sets the count to 0. A known id takes its count and cooldown from LandmineDataManager.
    /// </summary>
    private void SetLandmineCount(object obj)
    {
        string ID = obj.ToString();
        if (!Singleton<LandmineDataManager>.Instance.JudgeHaveID(ID))
        {
            if (!CanBtnMine)
            {
                CanBtnMine = true;
                mFightMainView._landmine.fillAmount = 1;
                SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MineRunCD);
            }
            
            mFightMainView._landmine.gameObject.SetActive(false);
            mCurLandmineCount = 0;
            return;
        }
        LandmineItem item = Singleton<LandmineDataManager>.Instance.GetLandmineItem(ID);
        mCurLandmineCount = (int)item.num;
        MineCD = item.coolDown;
        // The fly-in effect plays only when the button goes from hidden to shown, not on each
        // count refresh.
        if (!mFightMainView._landmine.gameObject.activeInHierarchy)
        {
            mFightMainView._landmine.gameObject.SetActive(true);
            // The effect tweens, under _bulletRoot, from the negated local position of _bulletRoot
            // to the landmine button.
            SetMoveToObject("12052", mFightMainView._bulletRoot.transform.localPosition * -1, mFightMainView._landmine.transform.localPosition, mFightMainView._bulletRoot.transform);
        }
        mFightMainView._landCount.text = mCurLandmineCount + string.Empty;
    }

    /// <summary>
    /// Load callback for SetMoveToObject; args follow its LoadEffect call: [0] from, [1] to, [2]
    /// parent, [3] effect id.
    /// </summary>
    void LoadOver(GameObject obj, object[] args)
    {
        EffectControl script = obj.AddComponent<EffectControl>();
        script.Name = (string)args[3];
        script.transform.parent = args[2] as Transform;
        script.transform.localPosition = CommonUtil.V3Zero;
        script.transform.localScale = CommonUtil.V3One;
        TweenPosition tween = script.gameObject.GetComponent<TweenPosition>();
        if (tween == null)
        {
            tween = script.gameObject.AddComponent<TweenPosition>();
            tween.duration = 0.35f;

        }
        tween.from = (Vector3)args[0];
        tween.to = (Vector3)args[1];
        tween.ResetToBeginning();
        tween.PlayForward();
        script.OnPlay();
    }

    /// <summary>
    /// Plays a pooled effect that tweens from one local position to another under the given parent.
    /// If the pool is empty, it loads the effect and LoadOver does the same setup.
    /// </summary>
    void SetMoveToObject(string effectID,Vector3 from,Vector3 to,Transform parent)
    {
        EffectControl script = Singleton<SceneEffectManager>.Instance.Pop(effectID);
        if (script == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect(effectID, LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, from, to, parent,effectID);
        }
        else
        {
            script.transform.parent = parent;
            script.transform.localPosition = CommonUtil.V3Zero;
            script.transform.localScale = CommonUtil.V3One;
            TweenPosition tween = script.gameObject.GetComponent<TweenPosition>();
            if (tween == null)
            {
                tween = script.gameObject.AddComponent<TweenPosition>();
                tween.duration = 0.35f;

            }
            tween.from = from;
            tween.to = to;
            tween.ResetToBeginning();
            tween.PlayForward();
            script.OnPlay();
        }
    }

    /// <summary>
    /// Sets the current gun from the event payload, falling back to "101" when the payload is null.
    /// It first resets the gun widgets to the default look, then shows the gun's timer and icons if
    /// GunDataManager knows the id.
    /// </summary>
    void SetGunID(object obj)
    {
        if (obj != null)
        {
            Gunid = obj.ToString() ;
        }
        else
        {
            Gunid = "101";
        }
        mFightMainView._Gun.gameObject.SetActive(false);
        mFightMainView._bulletCD.spriteName = "daodan";
        GunItem item = Singleton<GunDataManager>.Instance.GetItem(Gunid);
        // A known default gun stops here, so the buff panel keeps its position. Any other id moves
        // the buff panel with SetPos(false).
        if (item != null && Gunid == "101")
        {
            return;
        }
        mBuffProxy.SetPos(false);
        if (item != null)
        {
            mFightMainView._Gun.gameObject.SetActive(true);
            mFightMainView._Gun.fillAmount = 1;
            mFightMainView._Gun.spriteName = item.buffIcon;
            mFightMainView._gunbg.spriteName = item.buffIcon;
            mFightMainView._bulletCD.spriteName = item.icon;
            // GunCD is the duration in whole seconds, which GunCDRun counts down. ISRunCD keeps a
            // second pickup from adding a second 1-second timer; it only resets the count.
            GunCD = item.durationTime / 1000;
            if (!ISRunCD)
            {
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, GunCDRun, 0, false);
                ISRunCD = true;
            }
            if (!Gunid.Equals("101"))
            {
                 SetMoveToObject("12052", mFightMainView._bulletRoot.transform.localPosition * -1, mFightMainView._bulletCD.transform.localPosition, mFightMainView._bulletRoot.transform);
            }
           
        }
        else
        {
            mFightMainView._Gun.gameObject.SetActive(false);
            mFightMainView._bulletCD.spriteName = "daodan";
        }
    }
    /// <summary>
    /// Seconds left on the current gun. GunCDRun lowers it by one per tick.
    /// </summary>
    float GunCD;
    private bool ISRunCD;
    /// <summary>
    /// One-second tick. It lowers GunCD and sets the fill to GunCD divided by the gun's GetGunCD in
    /// seconds; for example, 9 of 10 gives 0.9. At 0 or below, it restores the default look and
    /// buff panel position and stops itself.
    /// </summary>
    private void GunCDRun()
    {    
        if (GunCD <= 0)
        {
            mFightMainView._Gun.gameObject.SetActive(false);
            mBuffProxy.SetPos(true);
            mFightMainView._bulletCD.spriteName = "daodan";
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GunCDRun);
            ISRunCD = false;
        }
        else
        {
            GunCD--;
            mFightMainView._Gun.fillAmount = GunCD / (Singleton<GunDataManager>.Instance.GetGunCD(Gunid) / 1000);
        }
    }
    /// <summary>
    /// Removes every listener OnOpen added and every timer this proxy may have started, then
    /// reports the counted play time.
    /// </summary>
    public override void OnClose()
    {
        EventManager _eventManager = Singleton<EventManager>.Instance;
        _eventManager.RemoveEventListener(GameEventDefine.Action_TrabsmidKillCount, SelfKillCount);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateHitColor);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataFontColor);
        _eventManager.RemoveEventListener(GameEventDefine.Action_ItemTransmitDead, ItemTransmitDead);
        _eventManager.RemoveEventListener(GameEventDefine.Action_UpdateFightSceneTime, UpdateTeamFightTime);
        _eventManager.RemoveEventListener(GameEventDefine.Action_ShowFightTime, ShowFightTime);
        _eventManager.RemoveEventListener(GameEventDefine.Action_ChangeBulletCount, ChangeBulletCount);
        _eventManager.RemoveEventListener(GameEventDefine.Action_GetGunID, SetGunID);
        _eventManager.RemoveEventListener(GameEventDefine.Action_SetLandmineCount, SetLandmineCount);
        _eventManager.RemoveEventListener(GameEventDefine.Action_UpdateFps, UpdateFps);
        _eventManager.RemoveEventListener(GameEventDefine.Action_BeHit, BeHit);
        _eventManager.RemoveEventListener(GameEventDefine.Action_TransMidRelive, OpenDeadUI);
        _eventManager.RemoveEventListener(GameEventDefine.Action_NowSnakeLength, UpDateSnakeLength);
        _eventManager.RemoveEventListener(GameEventDefine.Action_SetHpLowEffect, ShowHpLowEffect);
        _eventManager.RemoveEventListener(GameEventDefine.Action_SetFightUIType, SetButtonType);

        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateTime);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GunCDRun);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(BulletCD);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MineRunCD);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseEffect);
       
        // The shared TalkingDataPointData dictionary is cleared before it is filled, so no keys
        // are left over from other events.
        CommonUtil.TalkingDataPointData.Clear();
        CommonUtil.TalkingDataPointData.Add("time", mPlayTime);
        TalkingDataGA.OnEvent("ToolsModeRunTime", CommonUtil.TalkingDataPointData);
        
        base.OnClose();
    }

    /// <summary>
    /// Runs OnClose, then destroys the child proxies and clears references. After this, UpdateTime
    /// sees a null view and returns.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateHitColor);
        mToolsProxy.OnDestroy();
        mBuffProxy.OnDestroy();
        mMiniMapProxy.OnDestroy();
        mRankProxy.OnDestroy();
        mBuffProxy = null;
        mMiniMapProxy = null;
        mRankProxy = null;
        mFightMainView = null;
        base.OnDestroy();
    }
}
