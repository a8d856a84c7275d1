/*
 * Bootstraps the client and keeps a millisecond game clock. Awake calls Init, which sets screen
 * and frame-rate options and starts analytics and crash reporting. Init also attaches the core
 * manager components to this GameObject, builds the persistent UI root, and opens the tips and
 * login views. Each frame, Update ticks the UpdateProxy, advances mNowTime by the frame's elapsed
 * milliseconds, and sends Escape to AndroidPlatform's Exit. The mNowTime setter periodically
 * re-evaluates the menu's SetEatOpen state. OnDestroy closes all connections.
 */
using UnityEngine;

namespace FrameBase
{
    //游戏入口
    public class GameManager : SingletonExtendMono<GameManager>
    {
        private UpdateProxy mUpdateProxy = null;
        protected static bool _initialize = false;
        public static float timetemp;
        public static long mnowTime;
        public static float mStartToNewTime;

        private float mLastTime;
        private float m_FPS;
        private float timePassed = 0;


        public float fpsMeasuringDelta = 2.0F;

        protected override void Awake()
        {
            base.Awake();
            Init();
        }

        public void ReceiveAndroidFormMessage(string msg)
        {
            AndroidPlatform._intance.HandleAndroidMessage(msg);
        }

        private void InitThirdApp()
        {
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "0");
            // Outer and ThirdSDK builds run crash reporting with debug mode off; every other game
            // type keeps it on.
            if (GameConfig._GameType == GameConfig.GameType.Outer || GameConfig._GameType == GameConfig.GameType.ThirdSDK)
            {
                BuglyAgent.ConfigDebugMode(false);
            }
            else
            {
                BuglyAgent.ConfigDebugMode(true);
            }
            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();
            BuglyAgent.ConfigDefault("0", "null", GameConfig.Identification, 0L);
        }

        protected void Init()
        {
            //关闭屏幕自动关闭
            Screen.sleepTimeout = -1;
            // Caps rendering at 45 frames per second. The game clock follows real frame time, so
            // this cap does not change the clock's rate.
            Application.targetFrameRate = 45;
            InitThirdApp();
            mUpdateProxy = new UpdateProxy();
            //初始化管理类
            this.gameObject.AddComponent<ResourceManager>();
            this.gameObject.AddComponent<UIManager>();
            this.gameObject.AddComponent<GameSceneManager>();
            this.gameObject.AddComponent<VersionCheckManager>();
            this.gameObject.AddComponent<TimeEventManger>();
            this.gameObject.AddComponent<GCVoiceManager>();//第三方语音
            // A failure while adding the share or Android components is only logged, so the UI
            // root and login view are still set up.
            try
            {
                //窗口是否运行在后台
                Application.runInBackground = false;
                this.gameObject.AddComponent<ShareManager>();
                this.gameObject.AddComponent<AndroidPlatform>();
//安桌分享回调初始化
            }
            catch (System.Exception)
            {
                Debug.LogError("初始化分享出错");
            }
            GameObject goUIRoot = Instantiate(SingletonExtendMono<ResourceManager>.Instance.LoadRes("Prefabs/UI/UI Root")) as GameObject;
            goUIRoot.GetComponent<UIPanel>().isLateUpdate = false;
            Singleton<CamerManager>.Instance.UICamera = goUIRoot.GetComponentInChildren<Camera>();

            SingletonExtendMono<UIManager>.Instance.SetAnchors(goUIRoot);

            SingletonExtendMono<UIManager>.instance.SetUIRoot(goUIRoot.GetComponent<UIRoot>());
            // Both the UI root and this object survive scene loads, so Single-mode loads from
            // GameSceneManager keep these managers and the UI alive.
            DontDestroyOnLoad(goUIRoot);
            DontDestroyOnLoad(this.gameObject);
            Singleton<AudioManager>.Instance.Init();

            SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsProxy>(UI_SkinID.UI_Tips);

            SingletonExtendMono<UIManager>.Instance.ShowUI<LoginViewProxy>(UI_SkinID.UI_Login, UIAnchorType.Center, true, false);

            _initialize = true;
        }


        /// <summary>
        /// Every assignment also adds Time.deltaTime to timetemp. Update assigns once per frame, so
        /// the check runs roughly once per 60 s of frames (about 2700 frames at 45 fps). It also
        /// runs at once when the menu sets InMenuOinit, which is then cleared so it fires only
        /// once. With no menu instance, the timer still resets but nothing is checked.
        /// </summary>
        public static long mNowTime
        {
            get { return mnowTime; }
            set
            { 
                mnowTime = value; 
                timetemp += Time.deltaTime;
                if (timetemp >= 60f || (MenuViewProxy.Instance != null && MenuViewProxy.Instance.InMenuOinit))
                {
                    timetemp = 0;
                    if (MenuViewProxy.Instance != null)
                    {
                        MenuViewProxy.Instance.InMenuOinit = false;
                        // The current clock value, as a string, goes through ConverTime and then
                        // to RoomDataManager, which decides the open state. An open
                        // EatChinkenProxy view is then given the same result.
                        bool bOpen = Singleton<RoomDataManager>.Instance.GetEatCanOpen(ConverTime.Intance.GetEatChectTime(mnowTime.ToString()));
                        MenuViewProxy.Instance.SetEatOpen(bOpen);
                        if (EatChinkenProxy.Instance != null && EatChinkenProxy.Instance.mView.IsOpen())
                        {
                            if (bOpen)
                            {
                                EatChinkenProxy.Instance.SetByGame(true);
                            }
                            else
                            {
                                EatChinkenProxy.Instance.SetByGame(false);
                            }
                        }
                    }
                }
            }
        }

        private void Update()
        {
            if (mUpdateProxy != null)
                mUpdateProxy.Update();
            //刷新时间
            mNowTime += (long)(Time.deltaTime * 1000);
            //android 返回键为KeyCode.Escape

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                AndroidPlatform._intance.Exit();
            }
        }

        private void OnDestroy()
        {
            mUpdateProxy = null;
            // Connections are closed before the analytics session ends. OnEnd runs only for Outer
            // builds, while OnStart runs for every game type.
            CommunicationCenter.Instance.CloseAllConnection();
        
            if (GameConfig._GameType == GameConfig.GameType.Outer)
            {
                TalkingDataGA.OnEnd();
            }
        }
    }
}
