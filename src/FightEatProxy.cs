/*
 * Runs the battle HUD for the snake fight mode: it builds the view and its minimap, buff-panel and
 * item-pickup sub-proxies, lays out the sprint, bullet and landmine buttons, and keeps counters
 * and timers on screen. Data arrives through EventManager events (countdown, shrink notice, bullet
 * and landmine counts, gun id, network reading, snake length, alive count, kills), and button
 * presses go out through NetMessageSendManager. Repeating TimeEventManger callbacks drive the
 * countdown, the gun-buff timer and the button cooldowns. The bullet and landmine cooldowns fill
 * in twentieths, and the three buttons share one flash effect, BtnCPEffect. OnInit ends by calling
 * OnOpen, which registers most listeners; OnClose removes every listener and timer; OnDestroy
 * calls OnClose before tearing down the sub-proxies.
 */
using UnityEngine;
using System;
using Protocol;

public class FightEatProxy : FrameBase.BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so other code can reach the live HUD, for example
    /// for the minimap sprites or the kill counters.
    /// </summary>
    public static FightEatProxy Instance;
    private FightEatView mFightEatView;//视图
    private FightEatViewData mFightEatViewData;//数据
    //小地图数据
    private MiniMapProxy mMiniMapProxy;
    //BUFF面板
    private BuffPanelProxy mBuffProxy;
    //获得道具系统
    private GetToolsProxy mToolsProxy;
    //开启标志
    private bool SpeedEffect;
    /// <summary>
    /// SpeedEffect, BulletEffect and LandmineEffect each allow one request to load the shared
    /// button effect from their own button. The flag is cleared when the request goes out, so
    /// repeated presses before the load finishes do not ask again.
    /// </summary>
    private bool BulletEffect;
    private bool LandmineEffect;
    //最大可加速长度
    private int CanSpeed;
    /// <summary>
    /// True after SetTime, so UpdateTime counts mTime down each second; SetMove sets it false to
    /// freeze the countdown text.
    /// </summary>
    private bool CanUpTime;
    /// <summary>
    /// Seconds left on the shrink countdown; it arrives as a boxed float in SetTime and drops by 1
    /// on each UpdateTime tick.
    /// </summary>
    private float mTime;
    //子弹
    private float BucdfilCD = 0;
    /// <summary>
    /// The same per-tick interval for the landmine cooldown, taken from MineCD.
    /// </summary>
    private float MinecdfilCD = 0;
    //当前子弹数量
    private int mCurBulletCount = 0;
    //是否更新CD
    private bool ISRunCD;
    //使用子弹
    private bool CanBtnBullet = true;
    /// <summary>
    /// Seconds left on the current gun buff. GunCDRun lowers it by 1 per second, and fillAmount
    /// shows it as a share of the full duration.
    /// </summary>
    private float GunCD = 0;
    private string NoticesStr = string.Empty;
    /// <summary>
    /// "101" is the default gun. SetGunID shows no buff icon and starts no timer for it, and it is
    /// the key used to look up bullet CD and sound.
    /// </summary>
    private string Gunid = "101";
    //雷管
    private bool CanBtnMine = true;
    //当前雷管数量
    private int mCurLandmineCount = 0;
    /// <summary>
    /// Landmine cooldown in milliseconds, as returned by LandmineDataManager for the current
    /// landmine id.
    /// </summary>
    private float MineCD = 0;
    //闪烁效果
    private GameObject BtnCPEffect;
    /// <summary>
    /// True while a 0.5 s auto-hide from LoadPos is pending. CloseEffect only hides the effect if
    /// this is still true when it fires.
    /// </summary>
    private bool Islooping = false;


    //红色闪烁标记
    private int FpsBigNum;
    /// <summary>
    /// Lets the first OnOpen call, made from OnInit, skip the IsOpen check that later calls use to
    /// avoid registering twice.
    /// </summary>
    private bool isFirst;

    /// <summary>
    /// Effect under the alive-count label. It is restarted by toggling it off and on whenever the
    /// count drops.
    /// </summary>
    private GameObject LiveEffect;

    /// <summary>
    /// Current alive count. SetAll sets it, and UpDataKill and IsUpDataNum lower it by one at a
    /// time.
    /// </summary>
    private int LiveNum;
    private int KillNum;
    /// <summary>
    /// True while the one-second IsUpDataNum timer is draining queued kills. During that time
    /// UpDataKill only adds to cache.
    /// </summary>
    private bool IsUpData;
    /// <summary>
    /// Number of kill events received while IsUpData was true and not yet subtracted from LiveNum.
    /// </summary>
    private int cache;

    /// <summary>
    /// Effect shown next to the bullet count when it reaches exactly 10. OnClickBullet hides it
    /// once the count falls below 10.
    /// </summary>
    private EffectControl mBulletMax;

    #region functions
    //初始化
    public override void OnInit(GameObject obj)
    {

        //视图初始化
        mView = new FightEatView(obj);
        // Keeps a typed reference so the view's widgets can be used without casting mView each
        // time.
        mFightEatView = mView as FightEatView;

        //小地图初始化
        mMiniMapProxy = new MiniMapProxy();
        mMiniMapProxy.OnInit(mFightEatView._mapPanel);

        mBuffProxy = new BuffPanelProxy();
        mBuffProxy.OnInit(mFightEatView._buffPanel);

        // RangePre converts screen pixels to UI units, and the hit area and background are sized
        // to the full screen with it. For example, 1920x1080 at 0.5 gives 960x540 after CeilToInt.
        float RangePre = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre();

        float mapHight = Mathf.CeilToInt(Screen.height * RangePre);
        float mapWidth = Mathf.CeilToInt(Screen.width * RangePre);

        mFightEatView._hit.height = (int)mapHight;
        mFightEatView._hit.width = (int)mapWidth;
        mFightEatView._hit.transform.localScale = Vector3.one;

        mFightEatView._bg.height = (int)mapHight;
        mFightEatView._bg.width = (int)mapWidth;
        mFightEatView._bg.transform.localScale = Vector3.one;

      
        // Hands the view's template object to the object factory, which presumably uses it to
        // build minimap markers.
        FrameBase.Singleton<FactoryGameObject>.Instance.mMiniMapTemplent = mFightEatView._templent;

        //绑定事件
        UIEventListener.Get(mFightEatView._bullet.gameObject).onClick = OnClickBullet;
        UIEventListener.Get(mFightEatView._landmine.gameObject).onClick = OnClickLandMine;
        UIEventListener.Get(mFightEatView._speed.gameObject).onPress = OnPressSpeed;
        UIEventListener.Get(mFightEatView._SetBtn).onClick += OnClickSetting;
        //添加监听
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetUITime, SetTime);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetUIMove, SetMove);


        // Must be true before the OnOpen call at the end of this method, or that call could return
        // early without starting timers and listeners.
        isFirst = true;
        Instance = this;


        // Stores the buttons' designed local positions before SetButtonType moves them.
        // SetButtonType always works from these three saved values.
        mPos1 = mFightEatView._speed.transform.localPosition;
        mPos2 = mFightEatView._bullet.transform.localPosition;
        mPos3 = mFightEatView._landmine.transform.localPosition;

        // Instantiates the item-pickup UI under the HUD root and gives it to GetToolsProxy, which
        // OnDestroy later tears down.
        GameObject ins = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResourcesAndInstantiate("GetItem", FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
        ins.transform.parent = mView.gameObject.transform;
        ins.transform.localPosition = CommonUtil.V3Zero;
        ins.transform.localScale = CommonUtil.V3One;
        mToolsProxy = new GetToolsProxy();
        mToolsProxy.OnInit(ins);

        // The argument is ignored; the layout comes from GameConfig.GameFightButtonType.
        SetButtonType(null);


        // The keyword is enabled on the shared material, so it applies to every renderer that uses
        // that material. The material is then broadcast so other systems can adjust it.
        mFightEatView._map.sharedMaterial.EnableKeyword("_UI");

        FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetMapMat, mFightEatView._map);

        #region 设置加速范围
        // The sprint threshold is the initial length of snake id "3" plus the snakeSprintLength
        // setting; for example, 10 + 5 gives 15, so a length of 16 or more is needed to sprint.
        // int.Parse throws if the setting is not an integer.
        CanSpeed = FrameBase.Singleton<SnakeManager>.Instance.GetInitLengthById("3") + int.Parse(FrameBase.Singleton<FightSettingManager>.Instance.GetDataByKey("snakeSprintLength"));
        #endregion

        //特效
        FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect("Q_Effect071", FrameBase.LoadType.Type_FightEffect, LoadBtnCenter, TextData.Asset_Prefab, mFightEatView._live.transform,1);


        // The red network-warning background starts hidden. The tween's finish callback hides it
        // again after each flash.
        mFightEatView._RedWifiTweenBG.gameObject.SetActive(false);

        mFightEatView._RedWifiTween.AddOnFinished(() => {
            mFightEatView._RedWifiTweenBG.gameObject.SetActive(false);
        });


        // Re-arms the one-time effect load for all three buttons.
        SpeedEffect = true;
        BulletEffect = true;
        LandmineEffect = true;

        // Registers the remaining event listeners and starts the one-second UpdateTime timer.
        OnOpen();


    }

    void OnClickSetting(GameObject go)
    {
        // Opens the settings popup; when it has loaded, UILoadOver initialises it with no data.
        FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<SetGameProxy>(UI_SkinID.UI_SetGame, UILoadOver);
    }

    void UILoadOver(FrameBase.UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(null);
    }



    //时间相关
    private void UpdateTime()
    {
        // Once the fight is over this timer removes itself, but the rest of this tick still runs,
        // including the running-time increment.
        if (FrameBase.Singleton<SceneData>.Instance.GetFightOver())
        {
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateTime);
        }
        if (CanUpTime)
        {
            // Counts down one second per tick. When the time goes below zero the label is hidden,
            // but its text is still rewritten.
            mTime--;
            if (mTime < 0)
            {
                mFightEatView._topdes.gameObject.SetActive(false);
            }
            mFightEatView._topdes.text = GetTime((int)mTime) + NoticesStr;
        }
        // Total running time advances every tick, whether or not the countdown is active.
        SceneData.sRunningTime++;
    }

    /// <summary>
    /// 设置倒计时ui
    /// </summary>
    void SetTime(object obj)
    {
        CanUpTime = true;
        // obj must be a boxed float; a boxed int or any other type throws InvalidCastException
        // when unboxed.
        mTime = (float)obj;
        NoticesStr = "缩圈倒计时";
        mFightEatView._topdes.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
        mFightEatView._topdes.text = GetTime((int)mTime) + NoticesStr;
        mFightEatView._topdes.gameObject.SetActive(true);
    }

    /// <summary>
    /// 设置移动相关ui
    /// </summary>
    void SetMove(object obj)
    {
        CanUpTime = false;
        NoticesStr = "正在缩小安全区";
        // Shrinking replaces the countdown with a fixed notice in a different colour, and
        // CanUpTime stops UpdateTime from overwriting it.
        mFightEatView._topdes.color = ColorConvertTool.Intance.HexToColor(TextData.EatCry);
        mFightEatView._topdes.text = NoticesStr;
        mFightEatView._topdes.gameObject.SetActive(true);
    }

    public UISprite GetOuter()
    {
        return mFightEatView._miniMapOutter;
    }
    public UISprite GetInner()
    {
        return mFightEatView._miniMapInner;
    }
    /// <summary>
    /// 时间线
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    private string GetTime(int time)
    {
        // Formats seconds as mm:ss with zero padding: 5 gives "00:05", 75 gives "01:15", 605 gives
        // "10:05", and 3600 or more is capped at "59:59".
        if (time < 60)
        {
            if (time < 10)
            {
                return "00:0" + time;
            }
            else
            {
                return "00:" + time;
            }
        }
        else if (time >= 60 && time < 3600)
        {
            if (time < 600)
            {
                if (time % 60 < 10)
                {
                    return "0" + (time / 60) + ":0" + (time % 60);
                }
                else if (time % 60 >= 10)
                {
                    return ("0" + (time / 60) + ":" + (time % 60));
                }
            }
            else if (time >= 600)
            {
                if (time % 60 < 10)
                {
                    return (time / 60) + ":0" + (time % 60);
                }
                else if (time % 60 >= 10)
                {
                    return (time / 60) + ":" + (time % 60);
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
    /// 获得UI根节点
    /// </summary>
    public GameObject GetHudPanel()
    {
        return mFightEatView._hudPanel;
    }

    /// <summary>
    /// 得到小地图数据
    /// </summary>
    public MiniMapProxy GetMiniMapProxy()
    {
        return mMiniMapProxy;
    }


    void SetGunID(object obj)
    {


        // A null gun id resets to the default gun "101".
        if (obj != null)
        {
            Gunid = obj.ToString();
        }
        else
        {
            Gunid = "101";
        }
        // Hides the buff icon and restores the default bullet sprite before the lookup, so an
        // unknown or default id leaves the button in its plain state.
        mFightEatView._Gun.gameObject.SetActive(false);
        mFightEatView._bullet.spriteName = "daodan";

        string state = Gunid;
        GunItem info = FrameBase.Singleton<GunDataManager>.Instance.GetItem(state);
        if (info != null)
        {
            // The default gun returns here, after the reset, so it shows no buff icon and starts
            // no timer.
            if (Gunid == "101")
            {
                return;
            }
            // Moves the buff panel to make room for the gun icon; GunCDRun calls SetPos(true) when
            // the buff ends.
            mBuffProxy.SetPos(false);
            mFightEatView._Gun.gameObject.SetActive(true);
            mFightEatView._Gun.fillAmount = 1;
            mFightEatView._Gun.spriteName = info.buffIcon;
            mFightEatView._Gunbg.spriteName = info.buffIcon;
            mFightEatView._bullet.spriteName = info.icon;
            // Converts the duration from milliseconds to seconds, for example 15000 to 15. A new
            // gun restarts the remaining time.
            GunCD = info.durationTime / 1000f;
            // Only one GunCDRun timer runs at a time. A gun picked up while one is running only
            // resets GunCD and keeps the existing timer.
            if (!ISRunCD)
            {
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, GunCDRun, 0, false);
                ISRunCD = true;
            }
            if (!Gunid.Equals("101"))
            {
                // The pooled effect 12052 flies from the negated bulletRoot position to the bullet
                // button. Both positions are in bulletRoot's local space, so the start point is
                // where the parent's origin lies, given no rotation or scale.
                SetMoveToObject("12052", mFightEatView._bulletRoot.transform.localPosition * -1, mFightEatView._bullet.transform.localPosition, mFightEatView._bulletRoot.transform);
            }
        }
    }

    /// <summary>
    /// 单次特效加载完成
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="args"></param>
    void LoadOver(GameObject obj, params object[] args)
    {
        // args come from SetMoveToObject in this order: from, to, parent, effect id.
        EffectControl mNewTimeTime = obj.AddComponent<EffectControl>();
        mNewTimeTime.Name = (string)args[3];
        mNewTimeTime.transform.parent = args[2] as Transform;
        mNewTimeTime.transform.localPosition = CommonUtil.V3Zero;
        mNewTimeTime.transform.localScale = CommonUtil.V3One;

        // A TweenPosition is added once with a 0.35 s duration. A reused object keeps its existing
        // tween and only gets new endpoints.
        TweenPosition mTween = mNewTimeTime.gameObject.GetComponent<TweenPosition>();
        if (mTween == null)
        {
            mTween = mNewTimeTime.gameObject.AddComponent<TweenPosition>();
            mTween.duration = 0.35f;
        }
        mTween.from = (Vector3)args[0];
        mTween.to = (Vector3)args[1];

        mTween.ResetToBeginning();
        mTween.PlayForward();

        mNewTimeTime.OnPlay(null);
    }
    /// <summary>
    /// 单次移动到对象
    /// </summary>
    void SetMoveToObject(string effectID, Vector3 from, Vector3 to, Transform parent)
    {
        // Reuses a pooled effect when one is available. Otherwise it loads one asynchronously, and
        // LoadOver applies the same parenting and tween setup.
        EffectControl mNewTimeTime = FrameBase.Singleton<SceneEffectManager>.Instance.Pop(effectID);
        if (mNewTimeTime == null)
        {
            FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect(effectID, FrameBase.LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, from, to, parent, effectID);
        }
        else
        {
            mNewTimeTime.transform.parent = parent;
            mNewTimeTime.transform.localPosition = CommonUtil.V3Zero;
            mNewTimeTime.transform.localScale = CommonUtil.V3One;

            TweenPosition mTween = mNewTimeTime.gameObject.GetComponent<TweenPosition>();
            if (mTween == null)
            {
                mTween = mNewTimeTime.gameObject.AddComponent<TweenPosition>();
                mTween.duration = 0.35f;
            }
            mTween.from = from;
            mTween.to = to;

            mTween.ResetToBeginning();
            mTween.PlayForward();

            mNewTimeTime.OnPlay(null);
        }
    }


    void GunCDRun()
    {
        // Runs once per second. When the buff time is used up it hides the icon, moves the buff
        // panel back and stops itself.
        if (GunCD <= 0)
        {
            mFightEatView._Gun.gameObject.SetActive(false);
            mBuffProxy.SetPos(true);
            mFightEatView._Gun.spriteName = "daodan";
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GunCDRun);
            ISRunCD = false;
        }
        else
        {
            GunCD--;
            // The fill is the remaining share of the full duration; with a 15000 ms gun and GunCD
            // at 12, that is 12 / 15 = 0.8.
            mFightEatView._Gun.fillAmount = GunCD / (FrameBase.Singleton<GunDataManager>.Instance.GetGunCD(Gunid) / 1000f);
        }
    }
    /// <summary>
    /// 使用子弹
    /// </summary>
    /// <param name="obj"></param>
    void OnClickBullet(GameObject obj)
    {
        // With no bullets, the no-bullet tip is shown by opening the tips popup, or by updating it
        // if it already exists. Execution then falls through to the check below, which returns.
        if (mCurBulletCount <= 0)
        {
            if (FightTipsProxy.Instance == null)
            {
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<FightTipsProxy>(UI_SkinID.UI_FightTips, LoadOverTips2);
            }
            else
            {
                FightTipsProxy.Instance.SetData(TextData.TipNoBullet);
            }
        }

        // Blocks firing while the bullet cooldown bar is refilling.
        if (CanBtnBullet)
        {
            int curBulletCount = mCurBulletCount;
            //先检测子弹是否充足，如果为0则直接退出
            if (curBulletCount == 0)
            {
                return;
            }
            mCurBulletCount--;
          
            // The max-ammo effect only shows at exactly 10, so it is hidden as soon as the count
            // drops below that.
            if (mCurBulletCount < 10 && mBulletMax != null)
            {
                mBulletMax.gameObject.SetActive(false);
            }
            mFightEatView._bulletcount.text = mCurBulletCount.ToString();

                #region 按钮特效处理
                // Until the shared effect has loaded, the first press on this button starts the
                // load. After that the effect is just moved under this button and auto-hidden
                // after 0.5 s.
                if (BtnCPEffect == null)
                {
                    if (BulletEffect)
                    {
                        BulletEffect = false;
                        FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect("12021", FrameBase.LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, obj.transform);

                    }
            
                }
                else
                {
                    LoadPos(obj.transform);
        
                }
                #endregion

            // Sends the fire request (message 1213) to the server. The local count has already
            // been lowered.
            FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendNullMessage<CgMapElementFire>(1213, true);

            string sound = FrameBase.Singleton<GunDataManager>.Instance.GetSoundEffect(Gunid);
            if (sound != null && sound.Length > 0)
            {
                FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, sound);
            }



            // Empties the bar and locks the button. BulletCD then adds 1/20 per tick; for example,
            // a 2000 ms bullet CD gives 0.1 s per tick, about 2 s in total.
            mFightEatView._bullet.fillAmount = 0f;
            CanBtnBullet = false;
            BucdfilCD = FrameBase.Singleton<GunDataManager>.Instance.GetbulletCD(Gunid) / 1000f /20f;


            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(BucdfilCD, BulletCD, 0, false);
       
         

        }
    }
    /// <summary>
    /// 子弹CD
    /// </summary>
    void BulletCD()
    {
        // Each tick adds a twentieth to the bar. Once it reaches 1 the button is unlocked and the
        // timer removes itself.
        if (mFightEatView._bullet.fillAmount < 1)
        {
            CanBtnBullet = false;
            mFightEatView._bullet.fillAmount =mFightEatView._bullet.fillAmount+1f/20f;
    
        }
        else
        {
            CanBtnBullet = true;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(BulletCD);
        }
 
    }
    /// <summary>
    /// 雷管CD
    /// </summary>
    void MineRunCD()
    {
        // Same stepping as BulletCD, applied to the landmine button and CanBtnMine.
        if (mFightEatView._landmine.fillAmount < 1)
        {
            CanBtnMine = false;
            mFightEatView._landmine.fillAmount = mFightEatView._landmine.fillAmount + 1f / 20f;
        }
        else
        {
            CanBtnMine = true;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MineRunCD);
        }
    }
    /// <summary>
    /// 放置雷管
    /// </summary>
    void SetLandmineCount(object obj)
    {
        //雷管数量
        string useID = obj.ToString();

        // An id that LandmineDataManager does not know clears the landmine state: it cancels any
        // cooldown with a full bar, hides the button and zeroes the count.
        if (!FrameBase.Singleton<LandmineDataManager>.Instance.JudgeHaveID(useID))
        {
            if (!CanBtnMine)
            {
                CanBtnMine = true;
                mFightEatView._landmine.fillAmount = 1;
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MineRunCD);
            }
            mFightEatView._landmine.gameObject.SetActive(false);
            mCurLandmineCount = 0;
        }
        else
        {
            // A known id replaces the count and cooldown with that id's values.
            mCurLandmineCount = FrameBase.Singleton<LandmineDataManager>.Instance.GetUseCount(useID);
            MineCD = FrameBase.Singleton<LandmineDataManager>.Instance.GetMineCd(useID);
            // The button is only revealed, with the fly-in effect, when it was hidden; updates
            // while it is visible just change the count text.
            if (!mFightEatView._landmine.gameObject.activeInHierarchy)
            {
                mFightEatView._landmine.gameObject.SetActive(true);
                SetMoveToObject("12052", mFightEatView._bulletRoot.transform.localPosition * -1, mFightEatView._landmine.transform.localPosition, mFightEatView._bulletRoot.transform);
            }
            mFightEatView._landmineCount.text = mCurLandmineCount + "";
        }
   
    }
    /// <summary>
    /// 点击雷管
    /// </summary>
    void OnClickLandMine(GameObject obj)
    {
        if (CanBtnMine)
        {
            if (mCurLandmineCount == 0)
            {
                return;
            }
            // The count drops before the send and is not restored if no self snake is found.
            mCurLandmineCount--;


                #region 按钮特效处理
                if (BtnCPEffect == null)
                {
                    if (LandmineEffect)
                    {
                        LandmineEffect = false;
                        FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect("12021", FrameBase.LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, obj.transform);

                    }

                }
                else
                {
                    LoadPos(obj.transform);
   
                }
                #endregion


            SnakeBase snake = FrameBase.Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase();
            if (snake != null)
            {
                // Sends a use request for whatever tool type the player's snake currently holds.
                FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendToolsUse(snake.GetCurToolsType(), true);
                FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "mining");//放置雷管声音
            }

            // Using the last landmine hides the button with no cooldown. Otherwise a cooldown
            // starts; for example, MineCD 3000 ms gives 0.15 s per tick over 20 ticks.
            if (mCurLandmineCount == 0)
            {
                mFightEatView._landmine.gameObject.SetActive(false);
            }
            else
            {
                CanBtnMine = false;
                mFightEatView._landmineCount.text = mCurLandmineCount + "";
                mFightEatView._landmine.fillAmount = 0;
                MinecdfilCD = MineCD / 1000f /20f;
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(MinecdfilCD, MineRunCD, 0, false);
            }
        }
    }

    /// <summary>
    /// 特效加载完成
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    void LoadEffectOver(GameObject obj, params object[] data)
    {
        // If another button's load already produced the shared effect, this second copy is
        // destroyed so only one exists.
        if (BtnCPEffect != null)
        {
            GameObject.DestroyImmediate(obj);
            return;
        }
        // data[0] is the pressed button's transform, passed as the extra argument to LoadEffect.
        Transform posTf = data[0] as Transform;
        BtnCPEffect = obj;
        LoadPos(posTf);
    }
    /// <summary>
    /// 加载位置
    /// </summary>
    void LoadPos(Transform parent, bool isLood = false)
    {
        // Does nothing until the shared effect has finished loading.
        if (BtnCPEffect == null)
        {
            return;
        }
        BtnCPEffect.transform.SetParent(parent.transform);
        BtnCPEffect.transform.localPosition = CommonUtil.V3Zero;
        BtnCPEffect.transform.localScale = UnityEngine.Vector3.one;
        // UIEffectQueue draws the effect relative to the button widget, with renderer offset -1.
        UIEffectQueue mqueue = BtnCPEffect.GetComponent<UIEffectQueue>();
        if (mqueue == null)
        {
            mqueue = BtnCPEffect.AddComponent<UIEffectQueue>();
        }
        mqueue.basewidget = parent.gameObject;
        mqueue.rendererOffset = -1;
        Islooping = false;
        // The default (isLood false) schedules CloseEffect in 0.5 s for a short flash. True, used
        // while sprint is held, leaves the effect on until it is hidden explicitly.
        if (!isLood)
        {
            Islooping = true;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, CloseEffect, 0, false);
        }
        BtnCPEffect.SetActive(true);
    }

    /// <summary>
    /// 移除特效
    /// </summary>
    void CloseEffect()
    {
        // A one-shot timer. If a later LoadPos(..., true) cleared Islooping during the 0.5 s, the
        // effect stays visible.
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseEffect);
        if (Islooping)
        {
            BtnCPEffect.SetActive(false);
            Islooping = false;
        }
    }

    /// <summary>
    /// 加速对应一系列操作
    /// </summary>
    void OnPressSpeed(GameObject obj, bool press)
    {
        bool mNeedTips = true;
        //判断蛇的长度是否可加速
        if (NowLengthMore)
        {
            // The press is ignored completely if the player's snake is not available.
            SnakeBase self = FrameBase.Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase();
            if (self == null)
            {
                return;
            }
            // Only a snake in the normal state forwards the actual press value. In any other state
            // a stop-sprint (false) is sent instead, and the sprint voice plays on both press and
            // release.
            if (self.mState == EState.eStateNormal_0)
            {
                FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendSpeed(press);
                FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.SpeedVoice, "Speed");//加速语音
            }
            else
            {
                FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendSpeed(false);
            }

            // While held, the effect is shown without an auto-hide; on release it is repositioned
            // and then hidden at once.
            if (press)
            {
                #region 按钮特效处理
                if (BtnCPEffect == null)
                {
                    if (SpeedEffect)
                    {
                        SpeedEffect = false;
                        FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect("12021", FrameBase.LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, obj.transform);

                    }
                }
                else
                {
                    LoadPos(obj.transform, true);
                  
                }
                #endregion
            }
            else
            {
                #region 按钮特效处理
                LoadPos(obj.transform);
                if (BtnCPEffect != null)
                {
                    BtnCPEffect.SetActive(false);
                }
                #endregion
            }
        }
        else
        {
            #region 按钮特效处理
            // A snake that is too short cannot sprint, so the effect is hidden and the no-sprint
            // tip is shown instead.
            LoadPos(obj.transform);
            if (BtnCPEffect != null)
            {
                BtnCPEffect.SetActive(false);
            }
            #endregion

            if (mNeedTips)
            {
                mNeedTips = false;
                if (FightTipsProxy.Instance == null)
                {
                    FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<FightTipsProxy>(UI_SkinID.UI_FightTips, LoadOverTips);
                }
                else
                {
                    FightTipsProxy.Instance.SetData(TextData.TipNoSpeed);
                }
            }
        }
    }

    void LoadOverTips(FrameBase.UIInfo info)
    {
        // Popup load callbacks: this one passes the no-sprint text, and LoadOverTips2 passes the
        // no-bullet text.
        info.m_ViewBaseProxy.OnInitData(TextData.TipNoSpeed);
    }
    void LoadOverTips2(FrameBase.UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(TextData.TipNoBullet);
    }


    void UpdateFps(object obj)
    {
        if (FrameBase.Singleton<SceneData>.Instance.GetFightOver())
        {
            return;
        }
        // obj must be a boxed int. 100 or less shows "zd_xinhao", 101–199 shows "zd_xinhao2", and
        // 200 or more shows "zd_xinhao3".
        int number = (int)obj;
        if (number > 100 && number < 200)
        {
            mFightEatView._wifiIcon.spriteName = "zd_xinhao2";
            FpsBigNum = 0;
        }
        else if (number >= 200)
        {
            mFightEatView._wifiIcon.spriteName = "zd_xinhao3";
            // Three readings in a row of 400 or more, such as 450, 420, 410, flash the red warning
            // unless it is already showing. A reading between 200 and 399 resets the streak.
            if (number >= 400)
            {
                FpsBigNum++;
                if (FpsBigNum >= 3 && !mFightEatView._RedWifiTweenBG.gameObject.activeInHierarchy)
                {
                    FpsBigNum = 0;
                    mFightEatView._RedWifiTweenBG.gameObject.SetActive(true);
                    mFightEatView._RedWifiTween.ResetToBeginning();
                    mFightEatView._RedWifiTween.PlayForward();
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
            mFightEatView._wifiIcon.spriteName = "zd_xinhao";
        }
        mFightEatView._wifi.text =""+obj; 
    }

    /// <summary>
    /// 打开窗口 调用
    /// </summary>
    public override void OnOpen()
    {
        // The first call, from OnInit, always continues. Later calls return if the view is already
        // open, so listeners and timers are not registered twice.
        if (isFirst)
        {
            isFirst = false;
        }
        else if (mFightEatView.IsOpen())
        {
            return;
        }
        // Starts the one-second countdown and running-time tick. The landmine button stays hidden
        // until SetLandmineCount reports a known id.
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, UpdateTime, 0, false);
        mFightEatView._landmine.gameObject.SetActive(false);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_EatKill,UpDataKill);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_EatCNum, SetAll);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetLandmineCount, SetLandmineCount);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetGunID, SetGunID);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateFps, UpdateFps);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_NowSnakeLength, UpDateSnakeLength);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangeBulletCount, ChangeBulletCount);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetFightUIType, SetButtonType);

        base.OnOpen();


    }

    /// <summary>
    /// Called with data[0] = the alive-count label transform and data[1] = 1, as passed from
    /// OnInit.
    /// </summary>
    void LoadBtnCenter(GameObject obj, params object[] data)
    {
        Transform pare = data[0] as Transform;

        LiveEffect = obj;
        Transform tf = obj.transform;
        tf.SetParent(pare.transform);
        tf.localPosition = CommonUtil.V3Zero;
        tf.localScale = UnityEngine.Vector3.one;
        int count = tf.childCount;
        Transform tt;
        UIEffectQueue queue;
        int num =(int)data[1];
        // Each direct child of the effect gets a UIEffectQueue tied to the label, with the given
        // renderer offset. The effect then stays hidden until the first drop in the alive count.
        for (int i = 0; i < count; i++)
        {
            tt = tf.GetChild(i);
            queue = tt.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = pare.gameObject;
            queue.rendererOffset = num;
        }
        LiveEffect.SetActive(false);
    }

    Vector3 mPos1;
    Vector3 mPos2;
    Vector3 mPos3;

    void SetButtonType(object obj)
    {
        // Type 0 moves all three buttons under the bottom-left root and mirrors their x; for
        // example, (300, 100, 0) becomes (-300, 100, 0). Any other value restores the saved
        // positions under bulletRoot.
        if ((int)GameConfig.GameFightButtonType == 0)
        {
            //左
            Vector3 pos = mPos1;
            pos.x *= -1;
            mFightEatView._speed.transform.parent = mFightEatView._BottomLeftRoot;
            mFightEatView._speed.transform.localPosition = pos;
            pos = mPos2;
            pos.x *= -1;
            mFightEatView._bullet.transform.parent = mFightEatView._BottomLeftRoot;
            mFightEatView._bullet.transform.localPosition = pos;
            pos = mPos3;
            pos.x *= -1;
            mFightEatView._landmine.transform.parent = mFightEatView._BottomLeftRoot;
            mFightEatView._landmine.transform.localPosition = pos;
         
        }
        else
        {
            //右
            mFightEatView._speed.transform.parent = mFightEatView._bulletRoot.transform;
            mFightEatView._speed.transform.localPosition = mPos1;
            mFightEatView._bullet.transform.parent = mFightEatView._bulletRoot.transform;
            mFightEatView._bullet.transform.localPosition = mPos2;
            mFightEatView._landmine.transform.parent = mFightEatView._bulletRoot.transform;
            mFightEatView._landmine.transform.localPosition = mPos3;
      
        }


    }


    /// <summary>
    /// 设置存活人数
    /// </summary>
    /// <param name="obj"></param>
    void SetAll(object obj)
    {
        // Sets the alive count from the event value; int.Parse throws if the value is not numeric.
        LiveNum = int.Parse(obj.ToString());
        mFightEatView._live.text = obj.ToString();
    }

    //人数统计
    void UpDataKill(object obj)
    {
        // Throttles drops in the alive count. The first event lowers LiveNum at once and starts a
        // one-second drain; for example, three events in one second drop 1 now, leave cache at 2,
        // then drop 1 per second until the drain stops.
        if (!IsUpData)
        {
            LiveNum--;
            // When exactly one player is left, the fight result is triggered.
            if (LiveNum == 1)
            {
                FrameBase.Singleton<SceneData>.Instance.FightResultPubg();
            }
            mFightEatView._live.text = LiveNum + "";
            FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "PubgSurvive");//击倒人数语音
            IsUpData = true;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, IsUpDataNum, 0, false);
            mFightEatView._liveTween.ResetToBeginning();
            mFightEatView._liveTween.PlayForward();
            if (LiveEffect != null)
            {
                // Turning the effect off and back on restarts its playback.
                LiveEffect.SetActive(false);
                LiveEffect.SetActive(true);
            }
        }
        else
        {
            cache++;
        }

    }

    public void SetFinalLive()
    {
        // Applies all queued drops at once and stops the drain timer. cache and IsUpData keep
        // their values, and the last-player check is not made here.
        if (cache > 0)
        {
            LiveNum -= cache;
            mFightEatView._live.text = LiveNum + string.Empty;
            FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "PubgSurvive");//击倒人数语音
        }
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(IsUpDataNum, false);
    }


    void IsUpDataNum()
    {
        // Each second takes one queued drop with the same last-player check, sound and animation.
        // When the queue is empty the timer stops and UpDataKill goes back to immediate updates.
        if (cache > 0)
        {
            cache--;
            LiveNum--;
            if (LiveNum == 1)
            {
                FrameBase.Singleton<SceneData>.Instance.FightResultPubg();
            }
            mFightEatView._live.text = LiveNum + "";
            FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "PubgSurvive");//击倒人数语音
            mFightEatView._liveTween.ResetToBeginning();
            mFightEatView._liveTween.PlayForward();
            if (LiveEffect != null)
            {
                LiveEffect.SetActive(false);
                LiveEffect.SetActive(true);
            }
        }
        else
        {
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(IsUpDataNum, false);
            IsUpData = false;
        }
    }

    public void SetMyKill(int Nun)
    {
        // Replaces the kill count shown on the HUD; MyKillAdd raises it by one.
        KillNum = Nun;
        mFightEatView._kill.text= KillNum + "";
    }

    public void MyKillAdd()
    {
        KillNum++;
        mFightEatView._kill.text= KillNum + "";
    }



    /// <summary>
    /// 关闭窗口 调用
    /// </summary>
    public override void OnClose()
    {
        // Removes every timer and listener this proxy registers, including the countdown ones
        // added in OnInit, before the base close runs.
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(IsUpDataNum,false);
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MineRunCD, false);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_EatCNum, SetAll);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SetLandmineCount, SetLandmineCount);


        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GunCDRun, false);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetGunID, SetGunID);
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseEffect, false);


        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateFps, UpdateFps);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_NowSnakeLength, UpDateSnakeLength);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangeBulletCount, ChangeBulletCount);

        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(BulletCD, false);
      

        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SetUITime, SetTime);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SetUIMove, SetMove);

        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateTime, false);

        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_EatKill, UpDataKill);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SetFightUIType, SetButtonType);

        base.OnClose();

    }


    void LoadOver2(GameObject obj, params object[] args)
    {
        // args are the parent transform and the effect name, as passed by ChangeBulletCount.
        mBulletMax = obj.AddComponent<EffectControl>();
        mBulletMax.Name = (string)args[1];
        mBulletMax.transform.parent = args[0] as Transform;
        mBulletMax.transform.localPosition = CommonUtil.V3Zero;
        mBulletMax.transform.localScale = CommonUtil.V3One;
        mBulletMax.OnPlay(null);
    }
    void ChangeBulletCount(object info)
    {
        // info must be a boxed int. It replaces the local count, which OnClickBullet lowers on
        // each shot before the server's next update.
        mCurBulletCount = (int)info;
        mFightEatView._bulletcount.text = mCurBulletCount.ToString();
        // The max effect is shown only at exactly 10. The first time it is loaded; after that the
        // stored instance is reshown.
        if (mCurBulletCount == 10)
        {
            if (mBulletMax == null)
            {
                FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect("Q_Effect022", FrameBase.LoadType.Type_FightEffect, LoadOver2, TextData.Asset_Prefab, mFightEatView._bulletcount.transform.parent.transform,"Q_Effect022");
            }
            else
            {
                mBulletMax.gameObject.SetActive(true);
            }
        }
    }

    void UpDateSnakeLength(object obj)
    {
        mFightEatView._Length.text = obj.ToString();
        // The length is compared with CanSpeed; with CanSpeed 15, a length of 15 disables sprint
        // and 16 enables it.
        if (int.Parse(obj.ToString()) <= CanSpeed)
        {
            NowLengthMore = false;
            mFightEatView._speed.spriteName = TextData.NoSpeedSpr;
        }
        else
        {
            NowLengthMore = true;
            mFightEatView._speed.spriteName = TextData.SpeedSpr;
        }
    }
    /// <summary>
    /// Read by OnPressSpeed. It is false until the first length event, so sprint starts disabled.
    /// </summary>
    bool NowLengthMore;
    bool NowSpeedUp;
    /// <summary>
    /// 释放资源 调用
    /// </summary>
    public override void OnDestroy()
    {

        // Calls OnClose first so listeners and timers stop before the sub-proxies and view
        // references are released.
        OnClose();
        mToolsProxy.OnDestroy();
        mMiniMapProxy.OnDestroy();
        mBuffProxy.OnDestroy();
        base.OnDestroy();

        Instance = null;
        mFightEatView = null;
        mFightEatViewData = null;

    }
    #endregion
}
