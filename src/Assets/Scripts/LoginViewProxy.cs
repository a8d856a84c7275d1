/*
 * Runs the login screen: OnInit builds the view, registers event listeners and button handlers,
 * and fades in the logo, which then starts the version check unless it has already been done.
 * CheckVersionOver shows the login panel, or in ThirdSDK builds calls the platform login. The
 * start button and ThridLogin post credentials through HttpManager to a URL built from the
 * selected editor server entry, and Handle reads the JSON reply. On success, OnLogin opens the
 * room socket, and OnConnectStateChange2 sends role creation once connected.
 * LoginSucessfunCallBack then saves the credentials, while errorInfo carries the message text from
 * each failure path to the notice popup callbacks.
 */
using UnityEngine;
using FrameBase;
using LitJson;
using System;
using System.Collections.Generic;
using DG.Tweening;
using Protocol;
using ProtoBuf.Meta;
using ICSharpCode.SharpZipLib.Zip;
using ProtoBuf;


public class LoginViewProxy : BaseViewProxy
{
    /// <summary>
    /// The same object as the base mView, cast once in OnInit; it is set to null in OnDestroy,
    /// which is what the async effect callbacks check for.
    /// </summary>
    LoginView mLoginView;
    LoginViewData mLoginViewData;

    /// <summary>
    /// Maps each editor server label's child name to its label text. It is filled only in builds
    /// other than Outer and ThirdSDK, so it stays empty there, and GetCreate and GetServerLogin
    /// check Count before indexing it.
    /// </summary>
    Dictionary<string, string> ServerList = new Dictionary<string, string>();

    CommunicationCenter _cmCenter;

    /// <summary>
    /// Token received with Action_StartCheckVersion; ThridLogin sends it as the user id with an
    /// empty password.
    /// </summary>
    private string _thridToken;

    /// <summary>
    /// X offset, in UI units, that a progress value of 1.0 maps to for the Q_Effect065 marker; for
    /// example, 0.5 places it at 390.
    /// </summary>
    int maxWidth = 780;

    /// <summary>
    /// Async load callback for Q_Effect030. If the view was destroyed before loading finished, the
    /// instance is hidden instead of attached; otherwise it is parented to the view root at zero
    /// position and unit scale.
    /// </summary>
    private void LoadEffect(GameObject obj, params object[] data)
    {
        if (obj == null)
        {
            return;
        }
        if (mLoginView == null)
        {
            obj.SetActive(false);
            return;
        }
        Transform t = obj.transform;
        t.SetParent(mLoginView._this.transform);
        t.localPosition = CommonUtil.V3Zero;
        t.localScale = CommonUtil.V3One;
    }

    /// <summary>
    /// Set to true before the async request starts, so progress events that arrive while
    /// Q_Effect065 is still loading do not request a second instance; Effect65 holds the instance
    /// once it has loaded.
    /// </summary>
    bool CreatEffect65 = false;
    GameObject Effect65;
    /// <summary>
    /// Load callback for Q_Effect065. data[0] is the parent transform and data[1] is a boxed int
    /// renderer offset, in the order ChangeUpdateSize passes them; a different order would fail the
    /// casts.
    /// </summary>
    private void LoadEffect1(GameObject obj, params object[] data)
    {
        if (obj == null)
        {
            return;
        }
        if (mLoginView == null)
        {
            obj.SetActive(false);
            return;
        }
        

        Transform t = data[0] as Transform;
        Effect65 = obj;
        Transform transform3 = obj.transform;
        transform3.SetParent(t.transform);
        transform3.localPosition = CommonUtil.V3Zero;
        transform3.localScale = CommonUtil.V3One;
        // Only direct children of the effect root get a UIEffectQueue bound to the parent object
        // with the given offset; deeper descendants are left as they are.
        int childCount = transform3.childCount;
        Transform trs;
        UIEffectQueue widgetEffect;
        int rendererOffsert = (int)data[1];
        for (int i = 0; i < childCount; i++)
        {
            trs = transform3.GetChild (i);
            widgetEffect = trs.gameObject.AddComponent<UIEffectQueue>();
            widgetEffect.basewidget = t.gameObject;
            widgetEffect.rendererOffset = rendererOffsert;
        }
    }

    private void StartLoadEffect()
    {
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync("Q_Effect030", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab);
        // Removes its own timer entry so the effect is requested once, even though OnInit
        // registered it through the repeating time-event system.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(StartLoadEffect);
    }

    public override void OnInit(GameObject obj)
    {
        _cmCenter = CommunicationCenter.Instance;
        mView = new LoginView(obj);
        mLoginViewData = new LoginViewData();
        mLoginView = mView as LoginView;


        // Delays the background effect load by 0.5 seconds after the view is created.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, StartLoadEffect);

        // Every listener added here is removed with the same handler in OnClose, so any new
        // listener needs a matching removal there.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_LoginSucessful, LoginSucessfunCallBack);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CheckVersion, CheckVersionOver);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.System_Action_ConnectState, OnConnectStateChange2);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangeUpdateState, ChangeUpdateState);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangeUpdateSize, ChangeUpdateSize);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_StartCheckVersion, ThridLogin);


        Singleton<AudioManager>.Instance.PlayAudio(AudioType.BlackAudio, "bgm1");

        // Outer and ThirdSDK builds hide the server picker and leave ServerList empty, which sends
        // the URL builders to their fixed endpoints.
        if (GameConfig._GameType == GameConfig.GameType.Outer || GameConfig._GameType == GameConfig.GameType.ThirdSDK)
        {
            mLoginView.editorServer.SetActive(false);
        }
        else
        {
            mLoginView.editorServer.SetActive(true);

            int count = mLoginView.editorServer.transform.childCount;

            // Restores the child name saved on the last successful login, with "0" as the default.
            // OnClickServer later uses the key as a child index through int.Parse.
            mServerKey = PlayerPrefs.GetString("editorServerKey");

            if (mServerKey == null || mServerKey.Length == 0)
            {
                mServerKey = "0";
            }

            // For each child, the name becomes the key and the label text the value; the child
            // matching the saved key is coloured red. Dictionary.Add throws if two children share
            // a name.
            for (int i = 0; i < count; i++)
            {
                string key = mLoginView.editorServer.transform.GetChild(i).name;
                if (key.Equals(mServerKey))
                {
                    mLoginView.editorServer.transform.GetChild(i).GetComponent<UILabel>().color = Color.red;
                }
                string content = mLoginView.editorServer.transform.GetChild(i).GetComponent<UILabel>().text;

                UIEventListener.Get(mLoginView.editorServer.transform.GetChild(i).gameObject).onClick += this.OnClickServer;

                ServerList.Add(key, content);
            }
        }

        UIEventListener.Get(mLoginView.rigisterCommitButton).onClick += this.OnClickRigisterCommitButton;
        UIEventListener.Get(mLoginView.rigisterButton).onClick += this.OnClickRigisterButton;
        UIEventListener.Get(mLoginView.start).onClick += this.OnClickStartButton;
        UIEventListener.Get(mLoginView.rigisterClose).onClick += this.OnClickRigisterButton;
        UIEventListener.Get(mLoginView.msgChoose).onClick += this.OnClickMsgChoose;
        UIEventListener.Get(mLoginView.msgClose).onClick += this.OnCloseMsgRoot;
        UIEventListener.Get(mLoginView.openMsgBtn).onClick += this.OnClickOpenMsgRoot;
        float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        // Sizes both backgrounds to the screen in UI units, rounded up; for example, a 1920x1080
        // screen with scalePre 0.5 gives 960x540.
        mLoginView.bg.height = mLoginView.rigisterBg.height =Mathf.CeilToInt (Screen.height * scalePre);
        mLoginView.bg.width = mLoginView.rigisterBg.width = Mathf.CeilToInt (Screen.width * scalePre);

        mLoginView.rigisterBg.transform.localScale = Vector3.one;


        mLoginView._TG.width = Mathf.CeilToInt(Screen.width * scalePre);
        mLoginView.bg.width = Mathf.CeilToInt(Screen.width * scalePre);

        // The login panel stays hidden and the empty update bar is shown until CheckVersionOver
        // decides which panel to display.
        mLoginView.loginRoot.SetActive(false);
        mLoginView.bar.fillAmount = 0;
        mLoginView.updateRoot.SetActive(true);
        // The logo fades in over one second. If the version check has not been done yet,
        // CheckVersion runs when the fade finishes; otherwise CheckVersionOver(false) moves
        // straight on to login.
        TweenAlpha tweenAlpha = mLoginView._logo.gameObject.AddComponent<TweenAlpha>();
        tweenAlpha.from = 0;
        tweenAlpha.to = 1;
        tweenAlpha.duration = 1;
        if (!GameConfig.ReadlyCheckVersion)
        {
            tweenAlpha.AddOnFinished(CheckVersion);
        }
        else
        {
            CheckVersionOver(false);
        }

        //add location
        if (GameConfig.LocationPath == null || GameConfig.LocationPath.Length == 0)
        {
            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_LocationInfo, LocationCallBack);
            AndroidPlatform._intance.StartLocation();
        }
        
        // Fills the input fields with the saved credentials.
        this.OnOpen();
    }

    /// <summary>
    /// Attached only in the ThirdSDK branch of CheckVersionOver, so tapping the background retries
    /// the platform login.
    /// </summary>
    private void OnClickbg(GameObject go)
    {
        LogIn();
    }

    /// <summary>
    /// Loads the font prefab and asks its dynamic font to pre-render every character of the
    /// "chinese" text asset at size 40. It then starts VersionCheckManager, whose result comes back
    /// through Action_CheckVersion to CheckVersionOver.
    /// </summary>
    private void CheckVersion()
    {
        ///加载出这些资源

        GameObject obj = SingletonExtendMono<ResourceManager>.Instance.LoadResources("YuHKTY", LoadType.Type_Font, TextData.Asset_Prefab) as GameObject;

        UIFont uiFont = obj.GetComponent<UIFont>();

        Font font = uiFont.dynamicFont;

        TextAsset asset = SingletonExtendMono<ResourceManager>.Instance.LoadRes("chinese") as TextAsset;

        font.RequestCharactersInTexture(asset.ToString (), 40);

        SingletonExtendMono<VersionCheckManager>.Instance.CheckVersion();
    }

    private void LocationCallBack(System.Object obj)
    {
        GameConfig.LocationPath = obj as string;
        // Removes the listener by event id alone, unlike the handler-specific removals in OnClose.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_LocationInfo);
    }

    private void ThridLogin(object obj)
    {
        // obj must be a string token. The waiting popup opens first, and the reply goes to Handle
        // exactly as a typed login does.
        _thridToken = (string)obj;
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle);

        Singleton<HttpManager>.Instance.SendUserID( _thridToken, string.Empty, GetServerLogin(),Handle);
    }

    private void ChangeUpdateState(object obj)
    {
        // obj must be a string; it replaces the update status text.
        mLoginView.updateLabel.text = (string)obj;
    }

    private void ChangeUpdateSize(object obj)
    {
        if (!mLoginView.bar.gameObject.activeInHierarchy)
        {
            mLoginView.bar.gameObject.SetActive(true);
        }

        // obj must be a boxed float progress fraction; any other type makes the cast throw.
        float value = (float)obj;

        // The first value above 0.1 requests the marker effect. Once the effect has loaded, later
        // values move it along the bar; for example, 0.25 gives x = 0.25 * 780 = 195. Values that
        // arrive between the request and the load only change the fill.
        if(Effect65 == null &&value > 0.1f && !CreatEffect65)
        {
            CreatEffect65 = true;

            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync("Q_Effect065", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mLoginView.bar.transform, 1);
        }
        else if(Effect65 != null && value > 0.1f)
        {
            Effect65.transform.localPosition = new Vector3(value * maxWidth, 0, 0);
        }

        
        mLoginView.bar.fillAmount = value;
    }

    #region login
    private string mLoginUserID = string.Empty;

    private string mServerKey = "0";
    /// <summary>
    /// Un-highlights the previous entry, stores the clicked child's name as the key, and sets the
    /// game type: the name "外网" selects Outer, and any other name selects InnerLinkMode. The key is
    /// saved to PlayerPrefs only after a successful login.
    /// </summary>
    private void OnClickServer(GameObject obj)
    {
        mLoginView.editorServer.transform.GetChild(int.Parse(mServerKey)).GetComponent<UILabel>().color = Color.black;
        mServerKey = obj.name;
        if (mServerKey.Equals("外网"))
        {
            GameConfig._GameType = GameConfig.GameType.Outer;
        }
        else
        {
            GameConfig._GameType = GameConfig.GameType.InnerLinkMode;
        }
        mLoginView.editorServer.transform.GetChild(int.Parse(mServerKey)).GetComponent<UILabel>().color = Color.red;
    }

    private void OnClickOpenMsgRoot(GameObject obj)
    {
        // The agreement text is loaded from the Resources asset "user" the first time the panel
        // opens and is reused afterwards.
        if (mLoginView.msgInfo.text.Length == 0)
        {
            mLoginView.msgInfo.text = Resources.Load<TextAsset>("user").ToString();
        }

        mLoginView.msgRoot.SetActive(true);
    }

    private void OnCloseMsgRoot(GameObject obj)
    {
        mLoginView.msgRoot.SetActive(false);
    }

    /// <summary>
    /// State of the agreement checkbox; it defaults to true and is reset to true each time the
    /// register panel opens.
    /// </summary>
    private bool mRigisterArgee = true;
    private void OnClickMsgChoose(GameObject obj)
    {
        mRigisterArgee = !mRigisterArgee;
        if (mRigisterArgee)
        {
            mLoginView.msgIcon.gameObject.SetActive(true);
        }
        else
        {
            mLoginView.msgIcon.gameObject.SetActive(false);
        }
    }

    private bool mRigisterPanel = false;

    /// <summary>
    /// Switches between the login and register panels, with mRigisterPanel recording which one is
    /// shown. HandleRegist and OnClickToReg also call it with null, which toggles the panels the
    /// same way.
    /// </summary>
    private void OnClickRigisterButton(GameObject obj)
    {
        if (mRigisterPanel)
        {
            mLoginView.loginRoot.SetActive(true);
            mLoginView.rigisterRoot.SetActive(false);

            mLoginView.userIdInput.value = mLoginUserID;
        }
        else
        {
            mLoginView.loginRoot.SetActive(false);
            mLoginView.rigisterRoot.SetActive(true);

            mLoginUserID = mLoginView.userIdInput.value;//保存 防止输入错误无法登陆

            mRigisterArgee = true;
            mLoginView.msgIcon.gameObject.SetActive(true);

            // Hides any earlier password-mismatch message when the register panel opens.
            mLoginView.rigisterPassWordError.gameObject.SetActive(false);

        }


        mRigisterPanel = !mRigisterPanel;
    }
    /// <summary>
    /// Checks run in order: id not empty, password not empty, password length 6 to 20 inclusive,
    /// confirmation not empty, the two passwords match, and the agreement is ticked. A mismatch
    /// shows the inline error; every other failure sets errorInfo before the popup, because OnLoad3
    /// reads it when the popup loads.
    /// </summary>
    private void OnClickRigisterCommitButton(GameObject obj)
    {
        if (mLoginView.rigisterIdInput.value == null || mLoginView.rigisterIdInput.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]账号不能为空!请输入账号![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        if (mLoginView.rigisterPassWord.value == null || mLoginView.rigisterPassWord.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]密码不能为空!请输入密码![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        if (mLoginView.rigisterPassWord.value != null)
        {
            if (mLoginView.rigisterPassWord.value.Length < 6 || mLoginView.rigisterPassWord.value.Length > 20)
            {
                errorInfo = "[5C5C5CFF]密码长度为6-20位![-]";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
                return;
            }
        }
        if (mLoginView.rigisterPassWord2.value == null || mLoginView.rigisterPassWord2.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]请确认密码![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }

        if (!mLoginView.rigisterPassWord.value.Equals(mLoginView.rigisterPassWord2.value))
        {
            mLoginView.rigisterPassWordError.gameObject.SetActive(true);
            return;
        }

        if (!mRigisterArgee)
        {
            errorInfo = "[5C5C5CFF]请确认协议内容![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        // Registration uses the same SendUserID call with the register URL, and the reply goes to
        // HandleRegist.
        Singleton<HttpManager>.Instance.SendUserID(mLoginView.rigisterIdInput.value, mLoginView.rigisterPassWord.value, GetServerRegist(), HandleRegist);
    }

    public override void OnClose()
    {

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_LoginSucessful, LoginSucessfunCallBack);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CheckVersion, CheckVersionOver);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.System_Action_ConnectState, OnConnectStateChange2);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangeUpdateState, ChangeUpdateState);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangeUpdateSize, ChangeUpdateSize);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_StartCheckVersion, ThridLogin);

        // Unregisters the view data handlers that OnConnectStateChange2 registered once the
        // connection was made.
        mLoginViewData.UnRegistMessageHandler();

        base.OnClose();
    }

    /// <summary>
    /// Message buffer shared between the failure paths and the popup callbacks. It must be set
    /// before ShowPopUI, because OnLoad2 and OnLoad3 read it only when the popup has loaded.
    /// </summary>
    private string errorInfo = string.Empty;
    private void Handle(string text)
    {
        // An empty reply closes the waiting popup and falls back to the platform login.
        if (text == null || text.Length == 0)
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            LogIn();
            return;
        }
        JsonData data = JsonMapper.ToObject(text);
        // ret "0" builds NetRoleInfo from the data node, adds the device id saved in PlayerPrefs,
        // and records the server id. OnLogin then opens the socket, and the waiting popup stays
        // open until LoginSucessfunCallBack closes it.
        if (data["ret"].ToString().Equals("0"))
        {

            CommonUtil._NetRoleInfo = new NetRoleInfo(data["data"]);

            CommonUtil._NetRoleInfo.DriveID = PlayerPrefs.GetString("Unique_Identification");

            GameConfig.serverID = CommonUtil._NetRoleInfo.ServerID;
            TDGAAccount.SetAccount(mLoginView.userIdInput.value);
            OnLogin();

        }
        else//登陆错误
        {
            // ret "-2" uses OnLoad2, whose confirm button opens the register panel; "-3" and "-1"
            // use OnLoad3, which returns to the login flow.
            if (data["ret"].ToString().Equals("-2"))
            {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                errorInfo = "[5C5C5CFF]账号未注册!请注册后登陆![-]";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad2);
                return;
            }
            else if (data["ret"].ToString().Equals("-3"))
            {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                errorInfo = "[5C5C5CFF]密码错误![-]";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
                return;
            }
            else if (data["ret"].ToString().Equals("-1"))
            {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                errorInfo = "[5C5C5CFF]服务器限制访问,请稍后再试";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
                return;
            }

            // For any other code, Outer and ThirdSDK builds show a fixed message, while other
            // builds show the server's msg field; the msg field is logged in both cases.
            string errorInfoText = data["msg"].ToString();

            if (GameConfig._GameType == GameConfig.GameType.ThirdSDK || GameConfig._GameType == GameConfig.GameType.Outer)
            {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                errorInfo = "[5C5C5CFF]服务器限制访问,请稍后再试";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            }
            else
            {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                errorInfo = "[5C5C5CFF]" + errorInfoText;
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            }

            GameDebug.LogError("LoginError :" + errorInfoText);
        }
    }

    private void HandleRegist(string text)
    {
        // An empty reply only re-shows the login panel.
        if (text == null || text.Length == 0)
        {
            mLoginView.loginRoot.SetActive(true);
            return;
        }
        JsonData data = JsonMapper.ToObject(text);
        string ret = data["ret"].ToString();
        // On success, the new credentials are copied into the login inputs and mLoginUserID, and
        // the panels are toggled back to login. Codes other than "0", "-2" and "-1" produce no UI.
        if (ret.Equals("0"))
        {
            TipsProxy.Instance.SetData("注册成功");
            mLoginUserID = mLoginView.userIdInput.value = mLoginView.rigisterIdInput.value;
            mLoginView.passInput.value = mLoginView.rigisterPassWord.value;
            OnClickRigisterButton(null);
        }
        else if (ret.Equals("-2"))
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            errorInfo = "[5C5C5CFF]账号已注册!";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
        }
        else if(ret.Equals ("-1"))
        {
            errorInfo = data["msg"].ToString();
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
        }
    }

    /// <summary>
    /// check new apk over
    /// </summary>
    /// <param name="obj"></param>
    private void CheckVersionOver(object obj)
    {

        // obj must be a boxed bool. OnInit and OnClick also call this directly with false, which
        // means no update is needed.
        bool needUpdate = (bool)obj;

        if (!needUpdate)
        {
            // Builds other than ThirdSDK show the login panel. ThirdSDK hides both panels, makes
            // the background tappable, and starts the platform login immediately.
            if (GameConfig._GameType != GameConfig.GameType.ThirdSDK)
            {
                mLoginView.loginRoot.SetActive(true);
                mLoginView.updateRoot.SetActive(false);
            }
            else
            {
                BoxCollider2D boxCollider = mLoginView.bg.GetComponent<BoxCollider2D>();

                // The collider and its click handler are added only when no collider exists yet,
                // so repeated calls do not subscribe OnClickbg more than once.
                if (boxCollider == null)
                {
                    boxCollider = mLoginView.bg.gameObject.AddComponent<BoxCollider2D>();
                    boxCollider.size = new Vector2(mLoginView.bg.width, mLoginView.bg.height);

                    UIEventListener.Get(mLoginView.bg.gameObject).onClick += this.OnClickbg;
                }


                mLoginView.loginRoot.SetActive(false);
                mLoginView.updateRoot.SetActive(false);
                LogIn();
            }
        }
        else
        {
            // When an update was applied, a notice is shown whose button restarts the app through
            // the platform layer.
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitRepeate);
        }
    }

    private void InitRepeate(UIInfo ui)
    {
        NoticeProxy noticeProxy = ui.m_ViewBaseProxy as NoticeProxy;
        noticeProxy.InitNoticeOne(TextData.Notice, "[AA7638FF]更新成功!点击确定重启游戏![-]", NoticeRepeateCallBack, "确定", null);
    }

    private void NoticeRepeateCallBack(object obj)
    {
        AndroidPlatform._intance.Restart();
    }

    private void LogIn()
    {
        // Starts the platform login; ThirdSDK builds receive the resulting token through
        // Action_StartCheckVersion in ThridLogin.
        AndroidPlatform._intance.Login();
    }

    #endregion

    #region override

    public override void OnOpen()
    {
        // These keys are written in LoginSucessfunCallBack; before the first successful login,
        // GetString returns empty strings.
        string username = PlayerPrefs.GetString("editorUserId");
        string password = PlayerPrefs.GetString("editorPassWord");
        mLoginView.userIdInput.value = username;
        mLoginView.passInput.value = password;
        base.OnOpen();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the listeners are removed while the references are still valid,
        // and only then are they cleared.
        OnClose();
        mLoginView = null;
        mLoginViewData = null;
        _cmCenter = null;
        base.OnDestroy();
    }
    #endregion

    private void LoginSucessfunCallBack(object obj)
    {

        // obj is expected to be a GcRoleCreate. Its user and role fields are copied into
        // PlayerInfoManager, and the create-role URL is built from the same server selection as
        // login.
        GcRoleCreate roleCreate = obj as GcRoleCreate;

        Singleton<PlayerInfoManager>.Instance.IsNew = roleCreate.newUser;
        Singleton<PlayerInfoManager>.Instance.Name = roleCreate.roleInfo.name;
        Singleton<PlayerInfoManager>.Instance.RoleId = roleCreate.roleInfo.roleId;
        Singleton<PlayerInfoManager>.Instance.UserID = roleCreate.roleInfo.userId;

        Singleton<HttpManager>.Instance.SetCreateRoleUrl(GetCreate());

        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);

        // These three keys are the ones OnOpen and OnInit read back next time.
        PlayerPrefs.SetString("editorUserId", mLoginView.userIdInput.value);
        PlayerPrefs.SetString("editorPassWord", mLoginView.passInput.value);
        PlayerPrefs.SetString("editorServerKey", mServerKey);

        #region 初始化语音

        SingletonExtendMono<GCVoiceManager>.Instance.Init(roleCreate.roleInfo.roleId);

        #endregion
        // Sets GameConfig.gameServerLogin through the done-without-error branch.
        OnLoginStatusChange(true, false, "登录成功");
    }

    private string GetCreate()
    {
        if (GameConfig._GameType == GameConfig.GameType.ThirdSDK || ServerList.Count == 0)
        {
            return "http://login2.game-api.example/api/createRole";
        }
        else
        {
            string ip = "http://";
            if (ServerList[mServerKey].Contains(".78"))
            {
                ip += ServerList[mServerKey] + ":9090";
                ip += "/api/createRole";
            }
            else if (ServerList[mServerKey].Equals("外网"))
            {
                GameConfig._GameType = GameConfig.GameType.Outer;
                return "http://login2.game-api.example/api/createRole";
            }
            else if (ServerList[mServerKey].Equals("外网2"))
            {
                GameConfig._GameType = GameConfig.GameType.Outer;
                return "http://login3.game-api.example/api/createRole";
            }
            else if (ServerList[mServerKey].Contains("211."))
            {
                ip += ServerList[mServerKey] + ":7070";
                ip += "/api/createRole";
            }
            else
            {
                ip += ServerList[mServerKey] + ":8080";
                ip += "/api/createRole";
            }
            return ip;
        }
    }

    /// <summary>
    /// Applies the same branch order and port rules as GetCreate, with the /api/login path;
    /// ThridLogin and the start button call it just before sending.
    /// </summary>
    private string GetServerLogin()
    {
        if (GameConfig._GameType == GameConfig.GameType.ThirdSDK || ServerList.Count == 0)
        {
            return "http://login2.game-api.example/api/login";
        }
        else
        {
            string ip = "http://";
            if (ServerList[mServerKey].Contains(".78"))
            {
                ip += ServerList[mServerKey] + ":9090";
                ip += "/api/login";
            }
            else if (ServerList[mServerKey].Equals("外网"))
            {
                GameConfig._GameType = GameConfig.GameType.Outer;
                return "http://login2.game-api.example/api/login";
            }
            else if (ServerList[mServerKey].Equals("外网2"))
            {
                GameConfig._GameType = GameConfig.GameType.Outer;
                return "http://login3.game-api.example/api/login";
            }
            else if (ServerList[mServerKey].Contains("211."))
            {
                ip += ServerList[mServerKey] + ":7070";
                ip += "/api/login";
            }
            else
            {
                ip += ServerList[mServerKey] + ":8080";
                ip += "/api/login";
            }
            return ip;
        }
    }

    /// <summary>
    /// Only the Outer type short-circuits here, and there are no "211." or "外网2" branches, so such
    /// labels fall through to port 8080 with the /api/regist path.
    /// </summary>
    private string GetServerRegist()
    {
        if (GameConfig._GameType == GameConfig.GameType.Outer)
        {
            return "http://login2.game-api.example/api/regist";
        }
        else
        {
            string ip = "http://";
            if (ServerList[mServerKey].Contains(".78"))
            {
                ip += ServerList[mServerKey] + ":9090";
                ip += "/api/regist";
            }
            else if (ServerList[mServerKey].Equals("外网"))
            {
                return "http://login2.game-api.example/api/regist";
            }
            else
            {
                ip += ServerList[mServerKey] + ":8080";
                ip += "/api/regist";
            }
            return ip;
        }
    }

    private void OnClickStartButton(GameObject go)
    {

        // The protobuf message tables are initialised at this point for typed logins; Outer and
        // ThirdSDK builds instead do it on connect in OnConnectStateChange2.
        ClientMessageInit.InitializeClientNetProtoBuf();
        ServerMessageInit.InitializeServerNetProtoBuf();

        if (mLoginView.userIdInput.value == null || mLoginView.userIdInput.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]账号不能为空!请输入账号![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        if (mLoginView.passInput.value == null || mLoginView.passInput.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]密码不能为空!请输入密码![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }

        // Sends the request and then opens the waiting popup, which Handle or a notice callback
        // closes.
        Singleton<HttpManager>.Instance.SendUserID(mLoginView.userIdInput.value, mLoginView.passInput.value, GetServerLogin(),Handle);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle);
    }

    /// <summary>
    /// 登录
    /// </summary>
    private void OnLogin()
    {
        // Copies the server address and port returned by the login reply into GameConfig, reports
        // them to the platform layer, and opens the Room socket. The outcome arrives as
        // System_Action_ConnectState in OnConnectStateChange2.
        GameConfig.serverIp = CommonUtil._NetRoleInfo.ServerIP;
        GameConfig.portIp = CommonUtil._NetRoleInfo.ServerPort;

        AndroidPlatform._intance.SetExtraData(1, string.Empty, string.Empty, string.Empty, GameConfig.serverID, "官方服务器", string.Empty, 0);

        _cmCenter.CreateConnect(GameSocketType.Room, GameConfig.serverIp, GameConfig.portIp);
    }

    private void OnLoginStatusChange(bool isdone, bool error, string statustext)
    {
        // In this file it is called only with isdone true and error false. The error branch
        // re-shows the login panel only when login data already exists.
        if (!isdone)//没做完
        {
            return;
        }
        else if (error)//做完有错
        {

            if (CommonUtil._NetRoleInfo != null)
            {
                mLoginView.loginRoot.SetActive(true);
            }
        }
        else//做完没错
        {
            GameConfig.gameServerLogin = true;
        }
    }

    private void OnConnectStateChange2(object obj)
    {
        // Connected registers the message handlers and sends role creation. Disconnected closes
        // the waiting popup and offers a retry. Any other state is ignored.
        switch ((ConnectionState)obj)
        {
            case ConnectionState.Connected:
                if (GameConfig._GameType == GameConfig.GameType.Outer  || GameConfig._GameType == GameConfig.GameType.ThirdSDK)
                {
                    ClientMessageInit.InitializeClientNetProtoBuf();
                    ServerMessageInit.InitializeServerNetProtoBuf();
                }

                GameDebug.Log("链接成功");
                mLoginViewData.RegistMessageHandler();

                // The global handlers, the shared effect load and the shaders are set up only on
                // the first connection in the process; the flag is cleared right after.
                if (GameConfig.openGameFirstLogin)
                {
                    GlobalMessageHandler messageHander = new GlobalMessageHandler();
                    messageHander.RegistMessageHandler();
                    GlobalBagManager bagmanager = new GlobalBagManager();
                    bagmanager.RegistMessageHandler();

                    GlobalInfoManager globalInfoManager = new GlobalInfoManager();
                    globalInfoManager.RegistMessageHandler();
                    GameConfig.openGameFirstLogin = false;

                    SingletonExtendMono<ResourceManager>.Instance.StartLoadEffect();

                    SingletonExtendMono<ResourceManager>.Instance.InitShader();
                }

                GameConfig.FirtLogin = true;
                Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgSyncTime>(1050);
                
                // Without login data, role creation sends only GameConfig.userId; otherwise it
                // sends the stored user id, timestamp, sign and device id with the visitor
                // platform type.
                if (null == CommonUtil._NetRoleInfo)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleCreate(GameConfig.userId);
                }
                else
                {
                    NetRoleInfo roleInfo = CommonUtil._NetRoleInfo;
                    Singleton<NetMessageSendManager>.Instance.SendRoleCreate(roleInfo.UserID, roleInfo.TimeStamp, roleInfo.Sign, roleInfo.DriveID, Protocol.PsPlatformType.PLAT_VISITOR);
                }

                break;
            case ConnectionState.Disconnected:
                
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad);
                break;
        }
    }

    private void OnLoad(UIInfo info)
    {
        NoticeProxy noticeProxy = info.m_ViewBaseProxy as NoticeProxy;
        // The retry button goes to OnClick, which reruns CheckVersionOver(false).
        noticeProxy.InitNotice("连接错误提示", "[5C5C5CFF]服务器连接失败[-]", OnClick, "重试", "取消", null, null);
    }

    private void OnLoad2(UIInfo info)
    {
        NoticeProxy noticeProxy = info.m_ViewBaseProxy as NoticeProxy;
        // Confirming opens the register panel through OnClickToReg; this is used for the
        // unregistered-account reply.
        noticeProxy.InitNotice("登录错误提示", "[5C5C5CFF]" + errorInfo, OnClickToReg, "确定", "取消", null, null);
    }

    private void OnClickToReg(System.Object obj)
    {
        OnClickRigisterButton(null);
    }

    private void OnLoad3(UIInfo info)
    {
        // Closes the waiting popup again, so failures from the validation paths, which never
        // opened it, and from server replies both leave it closed.
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
        NoticeProxy noticeProxy = info.m_ViewBaseProxy as NoticeProxy;
        noticeProxy.InitNoticeOne("登录错误提示", "[5C5C5CFF]" + errorInfo, OnClick, "确定", null, null);
    }

    private void OnClick(System.Object obj)
    {
        // Retrying re-shows the login panel, or in ThirdSDK builds restarts the platform login,
        // without repeating the version check.
        CheckVersionOver(false);
    }
}
