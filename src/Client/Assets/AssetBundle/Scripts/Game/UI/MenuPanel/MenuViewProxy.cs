/*
 * Drives the main menu screen. OnInit builds the view and its data holder, fills the world-chat
 * list from messages already held in GlobalMessageHandler, and lays out the drop-down menu. It
 * also wires the buttons to click handlers, sizes backgrounds to the screen, requests role and bag
 * data, and starts asynchronous effect loads whose callbacks parent each effect under a button.
 * OnOpen registers event listeners, recomputes the red-dot badges and slides the panel groups in.
 * Navigation clicks clear CanBtn and call AniPlayReverse before opening another UI, and timed
 * callbacks through TimeEventManger sequence the button tweens, chat scrolling and the reward,
 * announcement and guide flow started by SendLiveReward.
 */
using UnityEngine;
using Protocol;
using FrameBase;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using System.Linq;

public class MenuViewProxy : BaseViewProxy {

    /// <summary>
    /// Set to this in OnInit and reset to null in OnDestroy, so outside that window other code
    /// reading it sees null.
    /// </summary>
    public static MenuViewProxy Instance;

    /// <summary>
    /// mMenuView is the same object as the base-class mView, cast once in OnInit; both it and
    /// mMenuViewData are set to null at the very end of OnDestroy.
    /// </summary>
    private MenuView mMenuView;
    private MenuViewData mMenuViewData;

    private Vector3 mPos = new Vector3(-10, -60, 0f);
    /// <summary>
    /// Set whenever TweenBottomLeftChat is played forward, so AniPlayReverse only reverses the chat
    /// tween after it has actually been shown.
    /// </summary>
    private bool HaveChat = false; //已启动下方世聊动画
    /// <summary>
    /// Ratios of the 1920x1080 reference size to the real screen size, computed in OnInit and used
    /// by UpData to map touch positions; on a 960x540 screen both are 2.
    /// </summary>
    private float offx=1, offy=1;
    /// <summary>
    /// Recomputed in OnOpen from missions, liveness points and grow-up entries; when true the daily
    /// red dot RichangRed is shown.
    /// </summary>
    bool SignIsRed = false;

    Camera ModleCamera;
    /// <summary>
    /// OnInit replaces this with the list held in GlobalMessageHandler.mData, so both names refer
    /// to one list; its count decides whether AniPlayForward plays the chat tween.
    /// </summary>
    private List<GcChatMessageReceive> mMenuData = new List<GcChatMessageReceive>();

    /// <summary>
    /// Fixed pool of 50 chat row proxies with ChatNum counting the filled slots; once all 50 are
    /// filled, UpDataWordData shifts texts between rows instead of creating new ones.
    /// </summary>
    MenuChatPreProxy[] mChatPres = new MenuChatPreProxy[50];
    /// <summary>
    /// Reused message handed to the chat popup by InitBtnspr; OnClickWordChat sets type 1 and
    /// clears the role and friend info before each open.
    /// </summary>
    SiLiaoInfoMsg SiLiaomsg = new SiLiaoInfoMsg();
    int ChatNum = 0;

    /// <summary>
    /// False until SendLiveReward reaches its non-reward branch; CheckGuide and CheckGuide2 do
    /// nothing while it is false, so the tween-finished callbacks registered in OnInit cannot
    /// advance a guide before then.
    /// </summary>
    bool CanGuide = false;

    /// <summary>
    /// Set to true in OnInit and not reset anywhere in this class.
    /// </summary>
    public bool InMenuOinit=false;

    /// <summary>
    /// Collider on the _Pop widget; OnInit centres it and makes it 10 units wider and taller than
    /// the screen-sized widget.
    /// </summary>
    private BoxCollider2D PopBoxCollider;

    /// <summary>
    /// Touch-feedback effect created by LoadEffect1; while it is null UpData returns at once.
    /// </summary>
    private GameObject effectSp;

    /// <summary>
    /// Centre-button effects captured by LoadBtnCenter; SetEffectStatus toggles each one that has
    /// loaded and skips any still null.
    /// </summary>
    GameObject AwardEffect;
    GameObject HappyEffect;
    GameObject ShopEffect;
    GameObject RankEffect;
    GameObject FightEffect;

    /// <summary>
    /// Guards navigation clicks: each guarded handler clears it before opening another UI, so a
    /// second tap during the slide-out is ignored; AniPlayForward and OnOpen set it back to true.
    /// </summary>
    bool CanBtn;
    /// <summary>
    /// Team-creation reply kept between ChangeToMatchingPanel and its OpenMatchingUI callback,
    /// which reads the members and sets it back to null.
    /// </summary>
    GcRoomTeamCreate mTeamData;
    /// <summary>
    /// Head-frame effect instance; LoadHeadEffect and LoadEffectFrame both assign it, and
    /// InspectEffect restarts or replaces it.
    /// </summary>
    GameObject FrameEffect;

    /// <summary>
    /// Layout of the top-right button row: the n-th visible button (counting from 0) slides from
    /// y=VyFromInit down to y=VyInit at x = VxInit + Vx*n, so the third visible button sits at x =
    /// -90 + -160*2 = -410.
    /// </summary>
    int Vx = -160;
    int VxInit = -90;
    int VyInit = -100;
    int VyFromInit = 200;
    /// <summary>
    /// Tweens of the visible top-right children in child order, rebuilt by every AniPlayForward;
    /// OpenUpdataTopRight plays them forward one per tick and CloseUpdataTopRight reverses them
    /// from the end.
    /// </summary>
    List<TweenPosition> TmpTween = new List<TweenPosition>();

    /// <summary>
    /// Shows the battle-invite notice popup again; InitBattleReplyNotice fills in its text and
    /// handlers once the popup has loaded.
    /// </summary>
    public void BattlePeply()
    {
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitBattleReplyNotice);
    }

    /// <summary>
    /// Scheduled one second after OnInit and also called when the announcement or the activity
    /// popups close. If the level-reward flag is set it only sends the reward request; otherwise it
    /// hides the blocking _boxbg, enables guide checks, and when no guide is waiting either sends a
    /// create-team request or opens the announcement.
    /// </summary>
    public void SendLiveReward()
    {
        // Removes its own timed event first so each scheduling produces a single run, even when
        // the method is also called directly.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendLiveReward);
        // Keeps the announcement and activity pop panel five depth levels above the chat scroll
        // view's panel so it draws over the chat list.
        mMenuView._PopPanel.depth = mMenuView.ChatScrollview.GetComponent<UIPanel>().depth + 5;
        if (PlayerInfoManager.Instance.LivChange)
        {
            // In this branch the guide checks and the announcement below are skipped entirely for
            // this call.
            NetMessageSendManager.Instance.SendNullMessage<CgLevelReward>((int)MessageHead.C_LEVEL_REWARD);
        }
        else
        {
            mMenuView._boxbg.gameObject.SetActive(false);
            CanGuide = true;
            // EveryChectGuide also hides _boxbg and may open one guide; CheckGuide2 and CheckGuide
            // then try to advance a running guide now that CanGuide is true.
            EveryChectGuide();
            CheckGuide2();
            CheckGuide();
            if (GuideDefine.sReadlyRun == GuideType.None)
            {
                // When MainScene.SetAgain is set, a create-team request for the current
                // FightSceneBase._FightType is sent and the flag is cleared so it happens once;
                // the announcement is not shown in that pass.
                if (MainScene.SetAgain)
                {
                    Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);
                    MainScene.SetAgain = false;
                }
                else if (PlayerInfoManager.Instance.IsTongGao)
                {
                    // _boxbg is shown here and hidden again inside GameGongGao right after the pop
                    // panel is activated.
                    mMenuView._boxbg.gameObject.SetActive(true);
                    GameGongGao();
                }
            }
        }
    }

    /// <summary>
    /// Builds the menu for a freshly loaded view object. Steps run in this order: create the view
    /// and data and register message handlers, then either show the battle-invite notice or
    /// schedule SendLiveReward, build chat rows, lay out widgets, hook click handlers, send the
    /// first server requests, start effect loads, open helper popups, and finally call OnOpen.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new MenuView(obj);
        mMenuViewData = new MenuViewData();
        mMenuView = mView as MenuView;
        Instance = this;

        mMenuViewData.RegistMessageHandler();
        activeCount = 0;
        CanGuide = false;
        InMenuOinit = true;
        // A pending battle invitation is offered only when no guide is waiting to run; in that
        // case SendLiveReward is not scheduled here and _boxbg is left untouched.
        if (GuideDefine.sReadlyRun == GuideType.None && GlobalMessageHandler.BattleReply != null)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitBattleReplyNotice);
        }
        else
        {
            // SendLiveReward fires after one second; _boxbg is shown meanwhile and is hidden again
            // by SendLiveReward or GameGongGao.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, SendLiveReward);
            mMenuView._boxbg.gameObject.SetActive(true);

            // An invitation present while a guide is waiting is dropped here instead of being
            // offered.
            if (GlobalMessageHandler.BattleReply != null)
            {
                GlobalMessageHandler.BattleReply = null;
            }
        }

        // Each message already stored gets its own instantiated row under ChatTable, filling
        // mChatPres in order starting at slot ChatNum.
        mMenuData = GlobalMessageHandler.mData;
        for (int i = 0; i < mMenuData.Count; i++)
        {
            GameObject pre = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatPre), LoadType.Type_UI, TextData.Asset_Prefab);
            NGUITools.SetParent(mMenuView.ChatTable.gameObject, pre);
            MenuChatPreProxy preproxy = new MenuChatPreProxy();
            preproxy.OnInit(pre);
            preproxy.SetmData(mMenuData[i]);
            mChatPres[ChatNum] = preproxy;
            ChatNum++;
        }
        // repositionNow makes the NGUI table lay out its rows on its next update; Sort then
        // scrolls to the newest message 0.1 s later, after that layout has happened.
        mMenuView.ChatTable.repositionNow = true;
        if (mMenuData.Count > 0)
        {
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, Sort);
        }

        // Caches the TweenPosition of each top-right child by child index; AniPlayForward reads
        // childCount again and indexes this array with it, so children added after this point
        // would have no entry.
        int count = mMenuView.TweenTopRight.transform.childCount;
        TweenPos = new TweenPosition[count];
        for (int i = 0; i < count; i++)
        {
            TweenPos[i] = mMenuView.TweenTopRight.transform.GetChild(i).gameObject.GetComponent<TweenPosition>();
        }

        mMenuView._GonggaoPanel.GetComponent<UIScrollView>().ResetPosition();
        // Sizes the drop-down background from its active children: 100 units per active child plus
        // 60, so 4 active children give a height of 460.
        int sty_count = mMenuView._Xialabg.transform.childCount;
        int sty_num = 0;
        for (int i = 0; i < sty_count; i++)
        {
            if (mMenuView._Xialabg.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                sty_num++;
            }
        }
        mMenuView._Xialabg.GetComponent<UISprite>().height = (sty_num * 100) + 60;
        Vector3 _StyPos = CommonUtil.V3Zero;
        _StyPos.y = -95;
        // Each active child is placed at y = -95 * (child index + 1), where the index counts
        // inactive siblings too; active children at indices 0 and 2 land at -95 and -285, leaving
        // a gap for the hidden one.
        for (int i = 0; i < sty_count; i++)
        {
            Transform sty_chide = mMenuView._Xialabg.transform.GetChild(i);
            if (sty_chide.gameObject.activeInHierarchy)
            {
                sty_chide.localPosition = _StyPos * (i + 1);
            }
        }


        // Handlers are appended with += and nothing in this class removes them, so running OnInit
        // twice on the same view would attach each handler twice.
        UIEventListener.Get(mMenuView._ShareBtn).onClick += OnClickShare;
        UIEventListener.Get(mMenuView.RankBtn.gameObject).onClick += OnClickRankBtn;   //排行榜
        UIEventListener.Get(mMenuView.CardBtn).onClick += OnClickCardBtn;    //卡
        UIEventListener.Get(mMenuView.PayBtn).onClick += OnClickPayBtn;      //充值
        UIEventListener.Get(mMenuView.FirstNtn).onClick += OnClicFirstBtn;   //首冲
        UIEventListener.Get(mMenuView.WareHouseBox).onClick += OnClickWareHouseBoxBtn; //宝箱
        UIEventListener.Get(mMenuView.AwardBtn.gameObject).onClick += OnClickLuckBoxBtn;   //万能宝箱
        UIEventListener.Get(mMenuView.WeekBtn).onClick += OnClickWeekBtnBtn; //每周宝箱
        UIEventListener.Get(mMenuView.FightBtn.gameObject).onClick += OnClickDuiZhan;   //对战
        UIEventListener.Get(mMenuView.HappyBtn.gameObject).onClick += OnClickDaoJuModeBtn;   //欢乐
        UIEventListener.Get(mMenuView.ShopBtn.gameObject).onClick += OnClickShopBtn;   //商城
        UIEventListener.Get(mMenuView._Xialabtn.gameObject).onClick += OnClickXiaLaBtn;   //右上角下拉按钮
        UIEventListener.Get(mMenuView.Question).onClick += OnClickQuestion;   //问卷
        UIEventListener.Get(mMenuView.FightInBtn.gameObject).onClick += OnClickFightInBtn;
        UIEventListener.Get(mMenuView.PiPeiInBtn.gameObject).onClick += OnClickPiPeiInBtn;
        UIEventListener.Get(mMenuView.RuneBtn).onClick += OnClickRuneBtn;
        UIEventListener.Get(mMenuView.Bg3.gameObject).onClick += OnClickFightInBG;
        UIEventListener.Get(mMenuView.SignBtn).onClick += OnClickSign;
        UIEventListener.Get(mMenuView.FriendsBtn).onClick += OnClickFriendBtn;  //好友
        UIEventListener.Get(mMenuView.LuckCJBtn).onClick += OnClickLuckCJBtn;  //幸运抽卡
        UIEventListener.Get(mMenuView.MailBtn.gameObject).onClick += OnClickMailBtn;
        UIEventListener.Get(mMenuView.PlayerInfoBtn.gameObject).onClick += OnClickPlayerInfoButton;
        UIEventListener.Get(mMenuView._Pop0Exit).onClick += OnClickPop0Exit;  //开启公告
        UIEventListener.Get(mMenuView.SetGameBtn).onClick += OnClickSetGameBtn;  //设置
        UIEventListener.Get(mMenuView._WordChat).onClick += OnClickWordChat;  //世聊
        UIEventListener.Get(mMenuView._WordChat1).onClick += OnClickWordChat; //世聊1
        UIEventListener.Get(mMenuView._showMovie).onClick += OnClickMovie;//动画
        UIEventListener.Get(mMenuView._activityBtn).onClick += OnClickActivity;//活动
        UIEventListener.Get(mMenuView.LoginDay).onClick += OnClickLoginDay;//累计登陆


        // The account-center button is hooked only when the build config supports it; otherwise
        // the button is hidden.
        if (GameConfig.isSupportAccountCenter)
        {
            UIEventListener.Get(mMenuView._center).onClick += OnClickCenter;
        }
        else
        {
            mMenuView._center.SetActive(false);
        }
        #region 加一个点击效果
        // Reference resolution divided by the screen size; for a 1280x720 screen both ratios are
        // 1.5.
        offx = (float)1920 / UnityEngine.Screen.width;
        offy = (float)1080 / UnityEngine.Screen.height;

        #endregion

        NetMessageSendManager.Instance.SendRoleInfo(PlayerInfoManager.Instance.RoleId);
        NetMessageSendManager.Instance.SendNullMessage<CgBagDressList>((int)MessageHead.CG_BAG_DRESSLIST);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_EnterScene, EnterScene);

        SingletonExtendMono<GCVoiceManager>.Instance.JoinWorldRoom();

        // Full-screen size in UI units: screen pixels times the UI scale, rounded up; the
        // backgrounds, the bottom strip (width only) and _Pop get this size with unit scale so
        // they span the whole screen.
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        int u_width = Mathf.CeilToInt(Screen.width * scale);
        int u_height = Mathf.CeilToInt(Screen.height * scale);
        PopBoxCollider = mMenuView._Pop.gameObject.GetComponent<BoxCollider2D>();
        mMenuView.Bg2.height = u_height;
        mMenuView.Bg2.width = u_width;
        mMenuView.Bg2.transform.localScale = Vector3.one;

        mMenuView.Bg3.height = u_height;
        mMenuView.Bg3.width = u_width;
        mMenuView.Bg3.transform.localScale = Vector3.one;


        mMenuView._BottonTex.width = u_width;
        mMenuView._BottonTex.transform.localScale = Vector3.one;

        mMenuView._boxbg.height = u_height;
        mMenuView._boxbg.width = u_width;
        mMenuView._boxbg.transform.localScale = Vector3.one;

        mMenuView._Pop.height = u_height;
        mMenuView._Pop.width = u_width;
        mMenuView._Pop.transform.localScale = Vector3.one;

        // The collider is centred on _Pop and made 10 units larger than the screen-sized widget in
        // each dimension.
        if (PopBoxCollider != null)
        {
            PopBoxCollider.offset = new Vector2(0f, 0f);
            PopBoxCollider.size = new Vector2(u_width + 10, u_height + 10);
        }


        // Panel depths are set relative to the chat scroll view: award panel +1, fight selection
        // and fight hint +2, pop panel +5 in SendLiveReward, and the announcement one above the
        // pop panel in GameGongGao.
        mMenuView.FightInBG.GetComponent<UIPanel>().depth = mMenuView.ChatScrollview.GetComponent<UIPanel>().depth + 2;
        mMenuView._AwardPanel.depth = mMenuView.ChatScrollview.GetComponent<UIPanel>().depth + 1;
        mMenuView._FightTiShi.GetComponent<UIPanel>().depth = mMenuView.ChatScrollview.GetComponent<UIPanel>().depth + 2;

        ResourceManager instance = SingletonExtendMono<ResourceManager>.Instance;

        // Effects load asynchronously; each callback gets the target transform as data[0] and,
        // where given, the renderer offset as data[1] and position and scale as data[2] and
        // data[3].
        instance.LoadEffect("Q_Effect056", LoadType.Type_UnFightEffect, LoadBtnAniBG, TextData.Asset_Prefab, mMenuView.Bg2.transform);

        // The friends-button load uses FirstLoadOver, which places the effect like LoadEffect and
        // then starts the touch-feedback and finger-hint loads.
        instance.LoadEffect("100000003", LoadType.Type_UnFightEffect, FirstLoadOver, TextData.Asset_Prefab, mMenuView.FriendsBtn.gameObject.transform, 1);
        instance.LoadEffect("100000003", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mMenuView.SignBtn.gameObject.transform, 1);
        instance.LoadEffect("Q_Effect025", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mMenuView.FightInBtn.transform, 1);
        instance.LoadEffect("Q_Effect025", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mMenuView.PiPeiInBtn.transform, 1);

        instance.LoadEffect("Q_Effect083", LoadType.Type_UnFightEffect, LoadBtnAni, TextData.Asset_Prefab, mMenuView.CardBtn.transform);
        instance.LoadEffect("Q_Effect046", LoadType.Type_UnFightEffect, LoadBtnAni, TextData.Asset_Prefab, mMenuView.WeekBtn.transform);
        instance.LoadEffect("Q_Effect045", LoadType.Type_UnFightEffect, LoadBtnAni, TextData.Asset_Prefab, mMenuView.PayBtn.transform);
        instance.LoadEffect("Q_Effect047", LoadType.Type_UnFightEffect, LoadBtnAni, TextData.Asset_Prefab, mMenuView.FirstNtn.transform);
        // effpos only borrows _StyPos as a starting value; its x and y are overwritten so the
        // first flower effect sits at +160 on _Flower1, -160 on _Flower2 and at the origin on
        // _Flower3, and the second repeats this with 230.
        Vector3 effpos = _StyPos;
        effpos.x = 160;
        effpos.y = 160;
        instance.LoadEffect("Q_Effect048", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower1.transform, 1, effpos, CommonUtil.V3One);
        effpos.x = -160;
        instance.LoadEffect("Q_Effect048", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower2.transform, 1, effpos, CommonUtil.V3One);
        instance.LoadEffect("Q_Effect048", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower3.transform, 1, CommonUtil.V3Zero, CommonUtil.V3One);

        effpos.x = 230;
        effpos.y = 160;
        instance.LoadEffect("Q_Effect049", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower1.transform, 1, effpos, CommonUtil.V3One);
        effpos.x = -230;
        instance.LoadEffect("Q_Effect049", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower2.transform, 1, effpos, CommonUtil.V3One);
        instance.LoadEffect("Q_Effect049", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower3.transform, 1, CommonUtil.V3Zero, CommonUtil.V3One);

        instance.LoadEffect("Q_Effect050", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView.Bg2.transform, 1, CommonUtil.V3Zero, CommonUtil.V3One);
        instance.LoadEffect("Q_Effect051", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView.Bg2.transform, 1, CommonUtil.V3Zero, CommonUtil.V3One);
        instance.LoadEffect("Q_Effect052", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.AwardBtn.transform, 1);
        instance.LoadEffect("Q_Effect053", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.HappyBtn.transform, 1);
        instance.LoadEffect("Q_Effect054", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.ShopBtn.transform, 1);
        instance.LoadEffect("Q_Effect054", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.RankBtn.transform, 1);
        instance.LoadEffect("Q_Effect055", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.FightBtn.transform, 1);

        instance.LoadEffect("Q_Effect075", LoadType.Type_UnFightEffect, LoadInitEffect, TextData.Asset_Prefab, mMenuView._loginDaySpr1, 1);
        instance.LoadEffect("Q_Effect075", LoadType.Type_UnFightEffect, LoadInitEffect, TextData.Asset_Prefab, mMenuView._loginDaySpr2, 1);
        instance.LoadEffect("Q_Effect081", LoadType.Type_UnFightEffect, LoadInitEffect, TextData.Asset_Prefab, mMenuView._vip.transform,1);

        // Opens shared popups that other menu actions rely on, such as TipsProxy, whose Instance
        // the locked-feature click handlers call.
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopNotProxy>(UI_SkinID.UI_PopNot);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PayPopPanelProxy>(UI_SkinID.UI_PopGetGoods);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<SendFlowerProxy>(UI_SkinID.UI_SendFlower);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsProxy>(UI_SkinID.UI_Tips);

        SingletonExtendMono<UIManager>.Instance.ShowPopUI<EveryInfoPanelProxy>(UI_SkinID.UI_EveryInfo);  //关于信息面板的弹出窗口




        // Both eat tweens start disabled; SetEatOpen turns them on or off.
        mMenuView._TweenEatOpen.enabled = false;
        mMenuView._TweenEatColor.enabled = false;

        // With isFirst set, the OnOpen call at the end of OnInit skips AniPlayForward; the first
        // entry animation instead comes from OpenBGEFFECT after the background effect loads.
        isFirst = true;

        // Guide steps are tied to these tweens finishing; both checks do nothing until
        // SendLiveReward sets CanGuide.
        mMenuView.TweenBottomRight.AddOnFinished(CheckGuide2);

        mMenuView.PiPeiInBtn.AddOnFinished(CheckGuide);
        mMenuView.FightBtn.AddOnFinished(CheckGuide);

        //主界面的眼睛的动画
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5f, UpDataRCEyes);

        //主界面声音
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.BlackAudio, "MenuBlack");

        ChangePlayerVip();

		// OnOpen registers the event listeners and refreshes red dots; because isFirst is set it
		// does not play the entry animation this time.
		OnOpen();
    }

    /// <summary>
    /// VIP levels 1 and 2 select different badge sprites; level 0 and any other value hide the
    /// badge.
    /// </summary>
    public void ChangePlayerVip()
    {
        if (PlayerInfoManager.Instance.VipLv == 0)
        {
            mMenuView._vip.gameObject.SetActive(false);
        }
        else if (PlayerInfoManager.Instance.VipLv == 1)
        {
            mMenuView._vip.gameObject.SetActive(true);
            mMenuView._vip.spriteName = TextData.Vip_Month;
        }
        else if (PlayerInfoManager.Instance.VipLv == 2)
        {
            mMenuView._vip.gameObject.SetActive(true);
            mMenuView._vip.spriteName = TextData.Vip_Long;
        }
        else
        {
            mMenuView._vip.gameObject.SetActive(false);
        }
    }
    //暂停播放当心的动画（吃鸡过程中）
    public void SetEatOpen(bool open)
    {
        // Returns when the open tween's active-and-enabled state already equals the request;
        // otherwise both tweens are reset to their start before being enabled or disabled
        // together, so they stay in step.
        if (open == mMenuView._TweenEatOpen.isActiveAndEnabled)
        {
            return;
        }

        mMenuView._TweenEatOpen.ResetToBeginning();
        mMenuView._TweenEatColor.ResetToBeginning();

        mMenuView._TweenEatOpen.enabled = open;
        mMenuView._TweenEatColor.enabled = open;

    }
    //比赛重发邀请
    void InitBattleReplyNotice(UIInfo ui)
    {
        NoticeProxy noticBox = ui.m_ViewBaseProxy as NoticeProxy;
        noticBox.InitNoticeOne(TextData.BattleReply_Invite, TextData.BattleReply, NoticeBattleReplyCallBack, TextData.JoinIn, NoticeBattleReplyCloseCallBack);
    }

    /// <summary>
    /// Acts on the stored invitation by room type: ITEM opens the receive panel and then the
    /// time-limit loading chain through LoadOverUI2; MATCH, FIGHT and PUBG take the fight server
    /// address and open the matching or PUBG screen. Any other type only shows _boxbg.
    /// </summary>
    void NoticeBattleReplyCallBack(object obj)
    {
        mMenuView._boxbg.gameObject.SetActive(true);

        if (GlobalMessageHandler.BattleReply.type == PsRoomType.ITEM)
        {
            FightSceneBase._FightType = PsRoomType.ITEM;
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle, LoadOverUI2);
        }
        else if (GlobalMessageHandler.BattleReply.type == PsRoomType.MATCH || GlobalMessageHandler.BattleReply.type == PsRoomType.FIGHT)
        {
            //PK的比赛

            SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle);

            FightSceneBase._FightType = GlobalMessageHandler.BattleReply.type;
            // serverInfo holds a host and a port separated by ':'; for "host:9000" fightServerIp
            // becomes host and fightPort 9000, and the port part must parse as an integer.
            string[] serverinfo = GlobalMessageHandler.BattleReply.serverInfo.Split(':');
            GameConfig.fightServerIp = serverinfo[0];
            GameConfig.fightPort = int.Parse(serverinfo[1]);

            SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingRunningViewProxy>(UI_SkinID.UI_MatchRun, UIAnchorType.Center, false, true, LoadMatchingRunningOver);
        }
        else if (GlobalMessageHandler.BattleReply.type == PsRoomType.PUBG)
        {
            FightSceneBase._FightType = GlobalMessageHandler.BattleReply.type;
            string[] serverinfo = GlobalMessageHandler.BattleReply.serverInfo.Split(':');
            GameConfig.fightServerIp = serverinfo[0];
            GameConfig.fightPort = int.Parse(serverinfo[1]);
            SingletonExtendMono<UIManager>.Instance.ShowUI<EatChinkenProxy>(UI_SkinID.UI_EatChicken, UIAnchorType.Center, false, true, LoadPubgRunningOver);
        }
    }
    /// <summary>
    /// Hides the blocking _boxbg once the matching screen has loaded.
    /// </summary>
    void LoadMatchingRunningOver(UIInfo info)
    {
        mMenuView._boxbg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Tells the loaded PUBG screen to resume the invited battle through InitBackBattle.
    /// </summary>
    void LoadPubgRunningOver(UIInfo info)
    {
        EatChinkenProxy tmp = info.m_ViewBaseProxy as EatChinkenProxy;
        tmp.InitBackBattle();
    }


    /// <summary>
    /// Declining clears the stored invitation, so the confirm path cannot act on it afterwards.
    /// </summary>
    void NoticeBattleReplyCloseCallBack(object obj)
    {
        GlobalMessageHandler.BattleReply = null;
    }

    //更新眼睛的动画
    void UpDataRCEyes()
    {
        // Guards ticks that arrive after OnDestroy has cleared mMenuView.
        if (mMenuView == null)
            return;
        mMenuView._RCTween1.ResetToBeginning();
        mMenuView._RCTween2.ResetToBeginning();
        mMenuView._RCTween1.PlayForward();
        mMenuView._RCTween2.PlayForward();
    }

    void OnClickCenter(GameObject obj)
    {
        AndroidPlatform._intance.ShowAccountCenter();
    }

    /// <summary>
    /// Callback for the touch-feedback asset: instantiates it under data[0] at the origin, sets
    /// every direct child's renderer material to render queue 4000 so it draws after queued UI
    /// geometry, hides it, and then registers UpData as the view's per-frame update.
    /// </summary>
    void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        if (obj == null)
            return;
        effectSp = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform paramGo = data[0] as Transform;
        effectSp.transform.SetParent(paramGo);
        effectSp.transform.localPosition = Vector3.zero;
        int cc = effectSp.transform.childCount;
        for (int i = 0; i < cc; i++)
        {
            effectSp.transform.GetChild(i).GetComponent<Renderer>().material.renderQueue = 4000;
        }
        effectSp.SetActive(false);

		mView.SetUpdateDelegate(UpData);
    }

    Vector3 pos = new Vector3();
    /// <summary>
    /// For each touch that began this frame, converts its screen position to reference units
    /// centred on the screen and moves the effect there; on 1280x720 a touch at (640,360) maps to
    /// (0,0) and one at (1280,720) to (960,540).
    /// </summary>
    void UpData()
    {
        if (effectSp == null)
            return;
        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                // The effect is hidden before moving and shown again afterwards, so each new touch
                // re-activates it at the new spot.
                effectSp.SetActive(false);
                // Screen.width / 2 is integer division, so on an odd width the centre is rounded
                // down before scaling.
                pos.x = touch.position.x * offx - Screen.width / 2 * offx;
                pos.y = touch.position.y * offy - Screen.height / 2 * offy;
                effectSp.transform.localPosition = pos;
                effectSp.SetActive(true);
            }

        }
    }
    void OnClickMovie(GameObject obj)
    {

        SingletonExtendMono<UIManager>.Instance.ShowPopUI<MoviePanelProxy>(UI_SkinID.UI_Movie);
    }

    /// <summary>
    /// Follows the pattern of the other navigation buttons: ignored while CanBtn is false,
    /// otherwise it clears CanBtn, slides the menu out and opens the activity panel.
    /// </summary>
    void OnClickActivity(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            AniPlayReverse();
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

            SingletonExtendMono<UIManager>.Instance.ShowUI<ActivityPanelProxy>(UI_SkinID.UI_Activity, UIAnchorType.Center, false, false);
        }
    }

    void OnClickLoginDay(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            AniPlayReverse();
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            SingletonExtendMono<UIManager>.Instance.ShowUI<LoginMoreDayProxy>(UI_SkinID.UI_LoginMordDay);
        }
    }
    
    /// <summary>
    /// Advances the running guide when it sits on step 0 or 2 of MatchGuide or MatchRealGuide. With
    /// no GuideProxy yet, a waiting match guide instead gets GuideDefine.sReadlyStep set to 1.
    /// Called from SendLiveReward and when the PiPeiInBtn or FightBtn tweens finish.
    /// </summary>
    public void CheckGuide()
    {
        if (CanGuide)
        {
            if (GuideProxy.Instance != null)
            {
                if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchRealGuide, 0) || 
                    GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 0) || 
                    GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 2) || 
                    GuideProxy.Instance.GuideCheckStep(GuideType.MatchRealGuide, 2))
                {
                    GuideProxy.Instance.NextStep();
                }
            }
            else
            {
                if (GuideDefine.sReadlyRun == GuideType.MatchGuide || GuideDefine.sReadlyRun == GuideType.MatchRealGuide)
                {
                    GuideDefine.sReadlyStep = 1;
                }
            }
        }
    }
    /// <summary>
    /// Advances the guide when it waits at OpenCJRune step 0 or 7 or at OpenBox step 4, calling
    /// NextStep at most once per call; invoked from SendLiveReward and when TweenBottomRight
    /// finishes.
    /// </summary>
    public void CheckGuide2()
    {
        if (GuideProxy.Instance != null && CanGuide == true)
        {
            if (GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 0))
                GuideProxy.Instance.NextStep();
            else if (GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 7))
                GuideProxy.Instance.NextStep();
            else if (GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 4))
                GuideProxy.Instance.NextStep();
        }
    }


    /// <summary>
    /// Places a centre-button effect under data[0] at ten times scale and stores it in the matching
    /// field by asset name so SetEffectStatus can toggle it; if the target is missing the loaded
    /// object is destroyed.
    /// </summary>
    void LoadBtnCenter(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }

        Transform paramGo = data[0] as Transform;
        if (paramGo == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }
        Transform effectTrans = obj.transform;

        if (obj.name.Contains("Q_Effect052"))
        {
            AwardEffect = obj;
        }
        else if (obj.name.Contains("Q_Effect053"))
        {
            HappyEffect = obj;
        }
        else if (obj.name.Contains("Q_Effect054"))
        {
            // The same effect asset serves both the shop and rank buttons, told apart by whether
            // the parent's name contains "Shop".
            if (paramGo.name.Contains("Shop"))
            {
                ShopEffect = obj;
            }
            else
            {
                RankEffect = obj;
            }
        }
        else if (obj.name.Contains("Q_Effect055"))
        {
            FightEffect = obj;
        }

        effectTrans.SetParent(paramGo.transform);
        effectTrans.localPosition = Vector3.zero;
        effectTrans.localScale = new Vector3(10, 10, 10);
        int cc = effectTrans.childCount;
        Transform trs;
        UIEffectQueue equ;
        // data[1] is the renderer offset passed at load time; each direct child gets a
        // UIEffectQueue tied to the parent widget with that offset.
        int _off = (int)data[1];
        for (int i = 0; i < cc; i++)
        {
            trs = effectTrans.GetChild(i);
            equ = trs.gameObject.AddComponent<UIEffectQueue>();
            equ.basewidget = paramGo.gameObject;
            equ.rendererOffset = _off;
        }
    }

    GameObject BGEffect;
    /// <summary>
    /// Parents the background effect under data[0] at the origin, hides it and schedules
    /// OpenBGEFFECT 0.1 s later, so this load gates the first entry animation.
    /// </summary>
    void LoadBtnAniBG(GameObject obj, params object[] data)
    {
        BGEffect = obj;
        Transform paramGo = data[0] as Transform;
        Transform effectTrans = obj.transform;
        effectTrans.SetParent(paramGo.transform);
        effectTrans.localPosition = Vector3.zero;
        effectTrans.localScale = Vector3.one;

        BGEffect.SetActive(false);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, OpenBGEFFECT);
    }


    /// <summary>
    /// Places an effect at the origin with unit scale; unlike the other loader callbacks it adds no
    /// UIEffectQueue, and the calls using it pass no offset.
    /// </summary>
    void LoadBtnAni(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }

        Transform paramGo = data[0] as Transform;
        if (paramGo == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }
        Transform effectTrans = obj.transform;
        effectTrans.SetParent(paramGo.transform);
        effectTrans.localPosition = Vector3.zero;
        effectTrans.localScale = Vector3.one;
    }

    /// <summary>
    /// Places a flower or background effect at data[2] under data[0]. The root keeps unit scale;
    /// data[3] is applied to each direct child only when it differs from Vector3.one, and every
    /// child gets a UIEffectQueue with offset data[1].
    /// </summary>
    void LoadFlower(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            UnityEngine.Object.Destroy(obj);
            return;
        }

        Transform paramGo = data[0] as Transform;
        if (paramGo == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }


        Transform effectTrans = obj.transform;
        effectTrans.SetParent(paramGo.transform);

        Vector3 pos = (Vector3)data[2];
        Vector3 scale = (Vector3)data[3];

        effectTrans.localPosition = pos;
        effectTrans.localScale = Vector3.one;


        int cc = effectTrans.childCount;
        Transform trs;
        UIEffectQueue equ;
        int _off = (int)data[1];
        bool change = true;
        if (scale == Vector3.one)
        {
            change = false;
        }
        for (int i = 0; i < cc; i++)
        {
            trs = effectTrans.GetChild(i);
            if (change)
            {
                trs.localScale = scale;
            }
            equ = trs.gameObject.AddComponent<UIEffectQueue>();
            equ.basewidget = paramGo.gameObject;
            equ.rendererOffset = _off;
        }
    }
    /// <summary>
    /// Like LoadInitEffect but the root is scaled by 550 on every axis; used for the two fight
    /// entry buttons, both at startup and from EnterBattle when a button has lost its effect child.
    /// </summary>
    void LoadEffectNoScale(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }

        Transform paramGo = data[0] as Transform;
        if (paramGo == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }
        Transform effectTrans = obj.transform;
        effectTrans.SetParent(paramGo.transform);
        effectTrans.localPosition = CommonUtil.V3Zero;
        effectTrans.localScale = new Vector3(550, 550, 550);
        int cc = effectTrans.childCount;
        Transform trs;
        UIEffectQueue equ;
        int _off = (int)data[1];
        for (int i = 0; i < cc; i++)
        {
            trs = effectTrans.GetChild(i);
            equ = trs.gameObject.AddComponent<UIEffectQueue>();
            equ.basewidget = paramGo.gameObject;
            equ.rendererOffset = _off;
        }
    }

    /// <summary>
    /// After placing the friends effect like LoadEffect, it starts the touch-feedback load. For
    /// players below level 2, when no GuideProxy exists or its GuideRunning(GuideType.None) is
    /// false, and with no invitation stored, it shows the finger hint plus an extra effect offset
    /// to (-89, 20).
    /// </summary>
    void FirstLoadOver(GameObject obj, params object[] data)
    {
        LoadEffect(obj, data);
        //这个是指引
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect016", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mView.gameObject.transform);  //新手指引

        if (PlayerInfoManager.Instance.Level < 2)
        {
            if (GuideProxy.Instance == null || !GuideProxy.Instance.GuideRunning(GuideType.None))
            {
                if (GlobalMessageHandler.BattleReply == null)
                {
                    mMenuView._Figer.gameObject.SetActive(true);
                    // A Figer component is added to _Figer on every pass through here and started
                    // with the guide sprite.
                    Figer figer = mMenuView._Figer.gameObject.AddComponent<Figer>();
                    figer.Init(mMenuView._Figer);
                    figer.StartAnim(TextData.Guide_Figer, 0.5f);

                    Vector3 post = CommonUtil.V3Zero;
                    post.x = -89;
                    post.y = 20;
                    SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12044", LoadType.Type_FightEffect, LoadEffect, TextData.Asset_Prefab, mMenuView._Figer.transform, 1, post);  //手指引
                }
            }
        }
    }

    /// <summary>
    /// Places an effect at the origin with unit scale under data[0] and queues each direct child
    /// with offset data[1]; used for the login-day and VIP badges.
    /// </summary>
    void LoadInitEffect(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }

        Transform paramGo = data[0] as Transform;
        if (paramGo == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }
        Transform effectTrans = obj.transform;
        effectTrans.SetParent(paramGo.transform);
        effectTrans.localPosition = CommonUtil.V3Zero;
        effectTrans.localScale = CommonUtil.V3One;

        int cc = effectTrans.childCount;
        Transform trs;
        UIEffectQueue equ;
        int _off = (int)data[1];
        for (int i = 0; i < cc; i++)
        {
            trs = effectTrans.GetChild(i);
            equ = trs.gameObject.AddComponent<UIEffectQueue>();
            equ.basewidget = paramGo.gameObject;
            equ.rendererOffset = _off;
        }
    }

    /// <summary>
    /// Same placement as LoadInitEffect, except an optional data[2] then overrides the position;
    /// FirstLoadOver uses that for the finger effect.
    /// </summary>
    void LoadEffect(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }

        Transform paramGo = data[0] as Transform;
        if (paramGo == null)
        {
            UnityEngine.Object.DestroyImmediate(obj);
            return;
        }
        Transform effectTrans = obj.transform;
        effectTrans.SetParent(paramGo.transform);
        effectTrans.localPosition = CommonUtil.V3Zero;
        effectTrans.localScale = CommonUtil.V3One;

        int cc = effectTrans.childCount;
        Transform trs;
        UIEffectQueue equ;
        int _off = (int)data[1];
        for (int i = 0; i < cc; i++)
        {
            trs = effectTrans.GetChild(i);
            equ = trs.gameObject.AddComponent<UIEffectQueue>();
            equ.basewidget = paramGo.gameObject;
            equ.rendererOffset = _off;
        }

        if (data.Length > 2)
        {
            effectTrans.localPosition = (Vector3)data[2];
        }
    }

    private void OnClickWJInBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        TipsProxy.Instance.SetData("未开放");
    }

    private void OnClickQuestion(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<QuestionProxy>(UI_SkinID.UI_Question);
        }
    }

    //下拉动作
    void OnClickXiaLaBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (mMenuView._Xialabg.activeInHierarchy)
        {
            if (PlayerInfoManager.Instance.NewMailNum > 0)
            {
                mMenuView._Xialared.SetActive(true);
                mMenuView.NewMailSpr.SetActive(true);
            }
            else
            {
                mMenuView._Xialared.SetActive(false);
                mMenuView.NewMailSpr.SetActive(false);
            }

            mMenuView._Xialabg.SetActive(false);
            mMenuView._Xialabtn.spriteName = TextData.MenuXiaLaDown;
        }
        else
        {
            mMenuView._Xialared.SetActive(false);
            mMenuView._Xialabg.SetActive(true);
            mMenuView._Xialabtn.spriteName = TextData.MenuXiaLaUp;
        }

    }
    //多人
    void OnClickFightInBtn(GameObject go)
    {
        if (PlayerInfoManager.Instance.Level >= int.Parse(Singleton<RightManager>.Instance.GetLevel("2")))
        {
            FightSceneBase._FightType = PsRoomType.MATCH;
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBattleCheck>((int)MessageHead.CG_BATTLE_CHECK);
        }
        else
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            TipsProxy.Instance.SetData(Singleton<RightManager>.Instance.GetNotice("2"));
        }
    }
    //符文
    void OnClickRuneBtn(GameObject go)
    {
        if (CanBtn)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            if (PlayerInfoManager.Instance.Level >= int.Parse(Singleton<RightManager>.Instance.GetLevel("3")))
            {
                CanBtn = false;
                AniPlayReverse();
                SingletonExtendMono<UIManager>.Instance.ShowUI<RuneProxy>(UI_SkinID.UI_Rune);
            }
            else
            {
                TipsProxy.Instance.SetData(Singleton<RightManager>.Instance.GetNotice("3"));
            }
        }
    }

    //对战模式指引不再弹出
    void OnClickFightNoGuide(GameObject obj)
    {
        if (mMenuView._FightTiShiPoint.gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("FightNotice", 0);
            mMenuView._FightTiShiPoint.gameObject.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("FightNotice", 1);
            mMenuView._FightTiShiPoint.gameObject.SetActive(true);

        }
    }
    //对战模式指引点击返回
    void OnClickFightGuideClose(GameObject obj)
    {
        mMenuView._FightTiShi.gameObject.SetActive(false);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mMenuView.FightInBG.SetActive(true);
        mMenuView.FightInBtn.ResetToBeginning();
        mMenuView.FightInBtn.PlayForward();
        mMenuView.PiPeiInBtn.ResetToBeginning();
        mMenuView.PiPeiInBtn.PlayForward();
    }

    /// <summary>
    /// Handlers are assigned with =, so reopening the hint does not stack them. The image is read
    /// at 1024x512 from the downloaded asset folder when the file exists, otherwise from the
    /// built-in Resources copy.
    /// </summary>
    private void OpenFightGuide()
    {
        UIEventListener.Get(mMenuView._FightNotTishi).onClick = OnClickFightNoGuide;
        UIEventListener.Get(mMenuView._FightTiShiClose).onClick = OnClickFightGuideClose;
        string texpath = CommonUtil.AssetsPath + "/Assetbundle/3v3_yindao.png";

        if (!System.IO.File.Exists(texpath))
        {
            Texture2D tx = Resources.Load("ActivityTexture/3v3_yindao") as Texture2D;
            mMenuView._FightTiShiTexture.mainTexture = tx;
        }
        else
        {
            mMenuView._FightTiShiTexture.mainTexture = CommonUtil.GetTexture(texpath, 1024, 512);
        }
        mMenuView._FightTiShi.gameObject.SetActive(true);
    }

    //匹配模式
    void OnClickPiPeiInBtn(GameObject go)
    {
        if (PlayerInfoManager.Instance.Level >= int.Parse(Singleton<RightManager>.Instance.GetLevel("1")))
        {
            FightSceneBase._FightType = PsRoomType.FIGHT;
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBattleCheck>((int)MessageHead.CG_BATTLE_CHECK);
        }
        else
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            TipsProxy.Instance.SetData(Singleton<RightManager>.Instance.GetNotice("1"));
        }
    }
    void OnClickFightInBG(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mMenuView.FightInBG.SetActive(false);
    }
    
    //签到
    private void OnClickSign(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SignInProxy>(UI_SkinID.UI_SignIn);
        }
    }

    /// <summary>
    /// Shows the background effect, plays the entry animation (the first one after OnInit, because
    /// OnOpen skipped it) and removes its own timed event so it runs once.
    /// </summary>
    private void OpenBGEFFECT()
    {
        BGEffect.SetActive(true);

        AniPlayForward();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBGEFFECT);
    }


    /// <summary>
    /// Shows the announcement pop panel with the announcement panel one depth above it, using the
    /// loaded text only when it is non-empty. ActivityIndex restarts at 0; activities are walked
    /// only after OnClickPop0Exit closes the announcement.
    /// </summary>
    void GameGongGao()
    {
        ActivityIndex = 0;
        int num = 0;

        mMenuView._GonggaoPanel.depth = mMenuView._PopPanel.GetComponent<UIPanel>().depth + 1;

        if (GlobalMessageHandler.ActivityList != null)
        {
            num = GlobalMessageHandler.ActivityList.Count;
        }

        string gonggao = SingletonExtendMono<ResourceManager>.Instance.LoadGongGao();
        if (gonggao != null && gonggao.Length > 0)
        {
            mMenuView.GongGaoLabel.GetComponent<UILabel>().text = gonggao;
        }

        mMenuView._PopPanel.gameObject.SetActive(true);
        mMenuView._boxbg.gameObject.SetActive(false);

    }
    /// <summary>
    /// Adds one incoming world-chat message, starting the chat tween on the first. Below 50 rows a
    /// new row is created; at 50 each row takes the text of the row after it and the last row gets
    /// the new message, so the newest 50 stay in order. Layout and Sort then follow.
    /// </summary>
    void UpDataWordData(System.Object obj)
    {
        if (!HaveChat)
        {
            HaveChat = true;
            mMenuView.TweenBottomLeftChat.ResetToBeginning();
            mMenuView.TweenBottomLeftChat.PlayForward();
        }
        GcChatMessageReceive paramData = obj as GcChatMessageReceive;
        if (ChatNum < 50)
        {
            GameObject pre = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ChatPre), LoadType.Type_UI, TextData.Asset_Prefab);
            NGUITools.SetParent(mMenuView.ChatTable.gameObject, pre);
            MenuChatPreProxy preproxy = new MenuChatPreProxy();
            preproxy.OnInit(pre);
            preproxy.SetmData(paramData);
            mChatPres[ChatNum] = preproxy;
            ChatNum++;
        }
        else
        {
            for (int i = 0; i < 50; i++)
            {
                if (i < 49)
                {
                    mChatPres[i].SetmData(mChatPres[i + 1].mData);
                }
                else
                {
                    mChatPres[i].SetmData(paramData);
                }
            }
        }

        mMenuView.ChatTable.repositionNow = true;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, Sort);
    }

    /// <summary>
    /// One-shot: removes its own timed event, resets the scroll view, and sets the bar to 0 before
    /// 1 so assigning 1 is always a change and the list lands on its end.
    /// </summary>
    void Sort()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(Sort);
        mMenuView.ChatScrollview.ResetPosition();
        mMenuView.ChatScrollBar.value = 0f;
        mMenuView.ChatScrollBar.value = 1f;
    }

    /// <summary>
    /// World chat reuses SiLiaomsg with type 1 and no role or friend, which InitBtnspr hands to the
    /// chat popup once it loads.
    /// </summary>
    void OnClickWordChat(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            SiLiaomsg.type = 1;//对应聊天方式
            SiLiaomsg.roleInfo = null;
            SiLiaomsg.friendInfo = null;
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<ChatProxy>(UI_SkinID.UI_Chat, InitBtnspr);

        }

    }

    void InitBtnspr(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(SiLiaomsg);
    }

    void WordChatInfo(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(mMenuData);

    }
    void OnClickBG(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "BG_other");
    }
    /// <summary>
    /// State of the activity popup sequence: ActivityIndex points into
    /// GlobalMessageHandler.ActivityList, and the widget references are cached from the first
    /// PopActive instance that loads.
    /// </summary>
    int ActivityIndex;
    UITexture mActiveTexture;
    TweenScale mActiveTweenScale;
    Transform mActiveClose;
    Transform mActiveBtn;
    /// <summary>
    /// Closing the announcement clears IsTongGao so SendLiveReward will not reopen it. With no
    /// activities the panel closes and SendLiveReward resumes; otherwise the first page is hidden
    /// and the PopActive prefab is loaded to show activities from index 0.
    /// </summary>
    void OnClickPop0Exit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        PlayerInfoManager.Instance.IsTongGao = false;

        int num = GlobalMessageHandler.ActivityList.Count;
        if (num == 0)
        {
            mMenuView._PopPanel.gameObject.SetActive(false);
            SendLiveReward();
            return;

        }
        mMenuView._Pop0.SetActive(false);
        ActivityIndex = 0;
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync("PopActive", LoadType.Type_UI, LoadActiveOver, TextData.Asset_Prefab);
    }
    /// <summary>
    /// Parents the loaded popup under _Pop and caches its texture, scale tween and Close and Btn
    /// children only when not cached yet; handlers are assigned with =, so repeated loads add no
    /// extra handlers. Then shows the current activity.
    /// </summary>
    void LoadActiveOver(GameObject obj, params object[] args)
    {
        if (obj == null)
            return;

        obj.transform.parent = mMenuView._Pop.transform;
        if (mActiveTexture == null) mActiveTexture = obj.GetComponent<UITexture>();
        if (mActiveTweenScale == null) mActiveTweenScale = obj.GetComponent<TweenScale>();
        if (mActiveClose == null)
        {
            mActiveClose = obj.transform.Find("Close");
            UIEventListener.Get(mActiveClose.gameObject).onClick = OnClickActiveClose;
        }

        if (mActiveBtn == null)
        {
            mActiveBtn = obj.transform.Find("Btn");
            UIEventListener.Get(mActiveBtn.gameObject).onClick = OnClickActiveBtn;
        }
        SetActiveInfo();
    }


    /// <summary>
    /// Shows ActivityList[ActivityIndex]. An entry with no icon is skipped by recursing to the next
    /// index, and past the last one the popup closes and SendLiveReward resumes. If the manager has
    /// no activity for the id, the method returns without changing the popup.
    /// </summary>
    void SetActiveInfo()
    {
        var curActive = Singleton<ActivityManager>.Instance.GetActivity(GlobalMessageHandler.ActivityList[ActivityIndex].activityId);
        if (curActive == null)
        {
            return;
        }


        //图片判空
        if (curActive.icon == null || curActive.icon.Length == 0)
        {
            ActivityIndex++;
            if (ActivityIndex >= GlobalMessageHandler.ActivityList.Count)
            {
                mActiveTweenScale.gameObject.SetActive(false);
                mMenuView._PopPanel.gameObject.SetActive(false);
                SendLiveReward();
            }
            else
            {
                SetActiveInfo();
            }
            return;
        }
        // pngSize is "width*height"; "600*400" gives a 600x400 texture, used both when reading the
        // file from disk and for the widget size.
        string[] vv = curActive.pngSize.Split('*');
        int wwww = int.Parse(vv[0]);
        int hhhh = int.Parse(vv[1]);
        string ng = CommonUtil.AssetsPath + "/Assetbundle/" + curActive.icon + ".png";
        if (!System.IO.File.Exists(ng))
        {
            mActiveTexture.mainTexture = Resources.Load("ActivityTexture/" + curActive.icon) as Texture2D;
        }
        else
        {
            mActiveTexture.mainTexture = CommonUtil.GetTexture(ng, wwww, hhhh);
        }

        mActiveTexture.width = wwww;
        mActiveTexture.height = hhhh;
        Vector3 pos = CommonUtil.V3Zero;

        //1代表反向
        vv = curActive.rootPos.Split('|');
        if (vv.Length == 2)
        {
            pos.x = float.Parse(vv[0]);
            pos.y = float.Parse(vv[1]);
        }
        else
        {
            if (int.Parse(vv[2]) == 1)
            {
                pos.x = float.Parse(vv[0]) * -1;
            }
            else
            {
                pos.x = float.Parse(vv[0]);
            }
            if (int.Parse(vv[3]) == 1)
            {
                pos.y = float.Parse(vv[1]) * -1;
            }
            else
            {
                pos.y = float.Parse(vv[1]);
            }
        }
        mActiveTexture.transform.localPosition = pos;
        vv = curActive.closePos.Split('|');
        if (vv.Length == 2)
        {
            pos.x = float.Parse(vv[0]);
            pos.y = float.Parse(vv[1]);
        }
        else
        {
            if (int.Parse(vv[2]) == 1)
            {
                pos.x = float.Parse(vv[0]) * -1;
            }
            else
            {
                pos.x = float.Parse(vv[0]);
            }
            if (int.Parse(vv[3]) == 1)
            {
                pos.y = float.Parse(vv[1]) * -1;
            }
            else
            {
                pos.y = float.Parse(vv[1]);
            }
        }
        mActiveClose.localPosition = pos;

        vv = curActive.btnPos.Split('|');
        if (vv.Length == 2)
        {
            pos.x = float.Parse(vv[0]);
            pos.y = float.Parse(vv[1]);
        }
        else
        {
            if (int.Parse(vv[2]) == 1)
            {
                pos.x = float.Parse(vv[0]) * -1;
            }
            else
            {
                pos.x = float.Parse(vv[0]);
            }
            if (int.Parse(vv[3]) == 1)
            {
                pos.y = float.Parse(vv[1]) * -1;
            }
            else
            {
                pos.y = float.Parse(vv[1]);
            }
        }
        mActiveBtn.localPosition = pos;

        // Toggling the texture object and restarting the scale tween replays the pop-in animation
        // for each page.
        mActiveTexture.gameObject.SetActive(false);
        mActiveTexture.gameObject.SetActive(true);
        mActiveTweenScale.ResetToBeginning();
        mActiveTweenScale.PlayForward();
    }

    /// <summary>
    /// Closes the popup, slides the menu out and opens the UI whose id is the activity's showUI
    /// value parsed as an integer; later activities in the list are not shown on this path.
    /// </summary>
    void OnClickActiveBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mActiveTweenScale.gameObject.SetActive(false);
        mMenuView._PopPanel.gameObject.SetActive(false);
        AniPlayReverse();
        //跳转窗口
        int Improve = int.Parse(Singleton<ActivityManager>.Instance.GetActivity(GlobalMessageHandler.ActivityList[ActivityIndex].activityId).showUI);
        CommonUtil.OpenOtherUI(Improve);
    }
    /// <summary>
    /// Moves to the next activity; after the last one it closes the popup and calls SendLiveReward,
    /// which no longer shows the announcement because IsTongGao was cleared.
    /// </summary>
    void OnClickActiveClose(GameObject obj)
    {
        ActivityIndex++;
        if (ActivityIndex >= GlobalMessageHandler.ActivityList.Count)
        {
            mActiveTweenScale.gameObject.SetActive(false);
            mMenuView._PopPanel.gameObject.SetActive(false);
            SendLiveReward();
        }
        else
        {
            SetActiveInfo();
        }
    }

    /// <summary>
    /// Hides the new-mail dot only when the payload prints as "0"; any other value leaves the dot
    /// as it is.
    /// </summary>
    void ChnageNewMailNumber(System.Object obj)
    {
        if (obj.ToString() == "0")
        {
            mMenuView.NewMailSpr.SetActive(false);

        }
    }
    void ChangeredSpr(System.Object obj)
    {

    }
    /// <summary>
    /// Same rule as ChnageNewMailNumber, reading the count from a GcEmailNum payload.
    /// </summary>
    void GetNewMailNum(System.Object obj)
    {
        GcEmailNum paramData = obj as GcEmailNum;
        if (paramData.num.ToString() == "0")
        {
            mMenuView.NewMailSpr.SetActive(false);
        }
    }

    /// <summary>
    /// While the OpenBox guide step is 0, the box opens only if that guide is running and otherwise
    /// a tip is shown; this path neither checks nor clears CanBtn. Afterwards the button behaves
    /// like the other CanBtn-guarded buttons.
    /// </summary>
    void OnClickWareHouseBoxBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (GuideDefine.GetGuideStep(GuideType.OpenBox) == 0)
        {
            if (GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning(GuideType.OpenBox))
            {
                AniPlayReverse();
                SingletonExtendMono<UIManager>.Instance.ShowUI<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.PlayTools);
            }
        }
        else if (CanBtn)
        {
            CanBtn = false;
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox);
        }
    }

    void OnClickWeekBtnBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<EveryWeekBoxProxy>(UI_SkinID.UI_EveryWeekBox);
        }
    }

    /// <summary>
    /// Sets the fight type to PUBG and sends the battle check after sliding the menu out;
    /// EnterBattle handles the PUBG type when its event arrives.
    /// </summary>
    void OnClickLuckBoxBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            FightSceneBase._FightType = PsRoomType.PUBG;
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBattleCheck>((int)MessageHead.CG_BATTLE_CHECK);
        }

    }

    /// <summary>
    /// The level gate "4" is checked before CanBtn, so the locked tip appears even while another UI
    /// is opening. The rune-result popup is created only when none exists yet.
    /// </summary>
    void OnClickLuckCJBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (PlayerInfoManager.Instance.Level >= int.Parse(Singleton<RightManager>.Instance.GetLevel("4")))
        {
            if (CanBtn)
            {
                CanBtn = false;
                AniPlayReverse();
                if (PopGetRuneProxy.Instance == null)
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGetRuneProxy>(UI_SkinID.UI_PopGetRune);
                }
                SingletonExtendMono<UIManager>.Instance.ShowUI<RuneCjProxy>(UI_SkinID.UI_LuckyCJ);
            }
        }
        else
        {
            TipsProxy.Instance.SetData(Singleton<RightManager>.Instance.GetNotice("4"));
        }
    }
    void OnClickShopBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<ShopProxy>(UI_SkinID.UI_Shop);
        }
    }
    void OnClickCardBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<AllCardProxy>(UI_SkinID.UI_AllCard);
        }
    }
    void OnClickPayBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel);
        }
    }

    void OnClicFirstBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<FirstChargeProxy>(UI_SkinID.UI_FirstChargeInfo, UIAnchorType.Center, false, false);
        }
    }
    void OnClickRankBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<RankPanelProxy>(UI_SkinID.UI_RankList);
        }
    }
    void OnClickShare(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SharePanelProxy>(UI_SkinID.UI_SharePanel);
        }
    }

    void OnClickMailBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<MailProxy>(UI_SkinID.UI_Mail);
        }
    }

    void OnClickSetGameBtn(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SetGameProxy>(UI_SkinID.UI_SetGame);
        }
    }

    void OnClickFriendBtn(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SocialProxy>(UI_SkinID.UI_SocialPanel);
        }
    }
    /// <summary>
    /// Sends a create-team request for FIGHT directly, without the battle check used by the other
    /// entry buttons.
    /// </summary>
    void OnClickjiChuModeBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FightSceneBase._FightType = PsRoomType.FIGHT;
        Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);
    }

    /// <summary>
    /// No CanBtn check or sound here; it only sets type ITEM and sends the battle check.
    /// </summary>
    void OnClickDaoJuModeBtn(GameObject obj)
    {
        FightSceneBase._FightType = PsRoomType.ITEM;
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBattleCheck>((int)MessageHead.CG_BATTLE_CHECK);
    }

    /// <summary>
    /// Enters time-limit mode at once if background loading has finished, otherwise stores
    /// EnterTimeLimit as the loading-finished callback.
    /// </summary>
    void LoadOverUI2(UIInfo info)
    {
        if (SingletonExtendMono<BackstageLoading>.Instance.m_LoadingBaseOver == true)
        {
            EnterTimeLimit();
        }
        else
        {
            SingletonExtendMono<BackstageLoading>.Instance.mLoadingOverCallBack = EnterTimeLimit;
        }
    }
    /// <summary>
    /// Runs when the loading popup is ready: hides _boxbg, enters TimeLimitScene and sets the
    /// popup's text.
    /// </summary>
    void LoadOverUI(UIInfo info)
    {
        mMenuView._boxbg.gameObject.SetActive(false);
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<TimeLimitScene>("TimeLimitScene");

        ItemLoadingProxy tmp = info.m_ViewBaseProxy as ItemLoadingProxy;
        tmp.SetInfo("加载中");
    }

    /// <summary>
    /// Closes the receive panel opened before LoadOverUI2 and opens the loading popup, whose ready
    /// callback LoadOverUI performs the scene change.
    /// </summary>
    void EnterTimeLimit()
    {

        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);

        SingletonExtendMono<UIManager>.Instance.ShowPopUI<ItemLoadingProxy>(UI_SkinID.UI_Loading, LoadOverUI);
    }

    /// <summary>
    /// Opens the fight selection directly when a GuideProxy reports GuideRunning(GuideType.None),
    /// when FightNotice is 1, or when the player is above level 10; only players at level 10 or
    /// below with FightNotice 0 or unset see the hint image first.
    /// </summary>
    void OnClickDuiZhan(GameObject obj)
    {

        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning(GuideType.None))
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            mMenuView.FightInBG.SetActive(true);
            mMenuView.FightInBtn.ResetToBeginning();
            mMenuView.FightInBtn.PlayForward();
            mMenuView.PiPeiInBtn.ResetToBeginning();
            mMenuView.PiPeiInBtn.PlayForward();
            return;
        }
        if (PlayerPrefs.GetInt("FightNotice") == 0)
        {
            if (PlayerInfoManager.Instance.Level > 10)
            {
                Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
                mMenuView.FightInBG.SetActive(true);
                mMenuView.FightInBtn.ResetToBeginning();
                mMenuView.FightInBtn.PlayForward();
                mMenuView.PiPeiInBtn.ResetToBeginning();
                mMenuView.PiPeiInBtn.PlayForward();
            }
            else
                OpenFightGuide();


        }
        else
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            mMenuView.FightInBG.SetActive(true);
            mMenuView.FightInBtn.ResetToBeginning();
            mMenuView.FightInBtn.PlayForward();
            mMenuView.PiPeiInBtn.ResetToBeginning();
            mMenuView.PiPeiInBtn.PlayForward();
        }

    }
    /// <summary>
    /// Public way to show the fight selection with its entry tweens, without sound or any checks.
    /// </summary>
    public void OpenDuiZhan()
    {
        mMenuView.FightInBG.SetActive(true);
        mMenuView.FightInBtn.ResetToBeginning();
        mMenuView.FightInBtn.PlayForward();
        mMenuView.PiPeiInBtn.ResetToBeginning();
        mMenuView.PiPeiInBtn.PlayForward();
    }

    /// <summary>
    /// Stores the team reply. With team info, and unless a GuideProxy reports
    /// GuideRunning(GuideType.None), it opens the PUBG screen or the matching screen, the latter
    /// receiving the members in OpenMatchingUI. Missing team info is logged as an error.
    /// </summary>
    void ChangeToMatchingPanel(object obj)
    {
        mTeamData = obj as GcRoomTeamCreate;
        if (mTeamData.teamInfo != null)
        {
            if (GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning(GuideType.None))
            {
            }
            else
            {
                if (FightSceneBase._FightType == PsRoomType.PUBG)
                {
                    SingletonExtendMono<UIManager>.Instance.ShowUI<EatChinkenProxy>(UI_SkinID.UI_EatChicken);
                }
                else
                {
                    SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingProxy>(UI_SkinID.UI_Matching, UIAnchorType.Center, false, true, OpenMatchingUI);
                }

            }

        }
        else
        {
            GameDebug.LogError(TextData.CreateError);
        }
    }
    void OpenMatchingUI(UIInfo info)
    {
        MatchingProxy tmp = info.m_ViewBaseProxy as MatchingProxy;
        tmp.UpdateMember(mTeamData.teamInfo);
        mTeamData = null;
    }

    void OnClickPlayerInfoButton(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo, InitBtnspr2);
        }
    }

    void InitBtnspr2(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(PlayerInfoManager.Instance.RoleId);
    }




    #region Msg Handle

    void EnterScene(System.Object obj)
    {
    }

    /// <summary>
    /// Each event adds one to the pending friend-notice counter.
    /// </summary>
    void GetNewFriendsNotice(System.Object obj)
    {
        PlayerInfoManager.Instance.IsnewFriends++;
    }
    void UpdateMoneyDiamond(System.Object obj)
    {
    }

    /// <summary>
    /// Face is an "icon,frame" pair; fewer than two parts falls back to a random face string.
    /// "12,30" shows the icon for id 12 and the frame for id 30.
    /// </summary>
    void ChnageMenuInfo(System.Object obj)
    {
        mMenuView.NameLab.text = PlayerInfoManager.Instance.Name;
        string[] str_face = PlayerInfoManager.Instance.Face.Split(',');
        if (str_face == null || str_face.Length < 2)
        {
            str_face = FaceManager.Instance.RandomFace().Split(',');
        }
        mMenuView.PlayerInfoBtn.spriteName = FaceManager.Instance.GetIcon(str_face[0]);
        mMenuView.HeadFrameSpr.spriteName = FaceManager.Instance.GetIcon(str_face[1]);
        mMenuView.Black.SetActive(false);
    }
    
    #endregion

    /// <summary>
    /// Instantiates the head-frame effect under data[0], stores it in FrameEffect, scales each
    /// direct child uniformly by data[2] (0.5 from InspectEffect) and queues it with offset
    /// data[1].
    /// </summary>
    void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform trans = data[0] as Transform;
        FrameEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform effectTrans = FrameEffect.transform;
        effectTrans.SetParent(trans.transform);
        effectTrans.localPosition = CommonUtil.V3Zero;
        effectTrans.localScale = CommonUtil.V3One;
        int cc = effectTrans.childCount;
        Transform trs;
        float scale = (float)data[2];
        Vector3 pos = new Vector3(scale, scale, scale);
        UIEffectQueue equ;
        int _off = (int)data[1];
        for (int i = 0; i < cc; i++)
        {
            trs = effectTrans.GetChild(i);
            trs.transform.localScale = pos;
            equ = trs.gameObject.AddComponent<UIEffectQueue>();
            equ.basewidget = trans.gameObject;
            equ.rendererOffset = _off;
        }
    }

    /// <summary>
    /// When the current frame effect's name contains the effect name for id, it is restarted by
    /// toggling; otherwise it is destroyed and the new effect loaded. With no effect present, it
    /// just loads.
    /// </summary>
    void InspectEffect(string id)
    {
        if (FrameEffect != null)
        {
            if (FrameEffect.name.Contains(FaceManager.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(FrameEffect);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(FaceManager.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mMenuView.HeadFrameSpr.transform, 1, 0.5f);
            }
        }
        else
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(FaceManager.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mMenuView.HeadFrameSpr.transform, 1, 0.5f);
        }
    }

    void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            UnityEngine.Object.DestroyImmediate(FrameEffect);
        }
    }



    /// <summary>
    /// Hides the login-day button once GetTimes reaches 8; below that the red dot shows while
    /// GetTimes is less than LoginTimes, so GetTimes 3 with LoginTimes 5 shows it.
    /// </summary>
    void SetLogginDat()
    {
        if (GlobalMessageHandler.GetTimes >= 8)
        {
            mMenuView.LoginDay.SetActive(false);
        }
        else
        {
            mMenuView.LoginDay.SetActive(true);
            if (GlobalMessageHandler.GetTimes < GlobalMessageHandler.LoginTimes)
            {
                mMenuView.LoginDayRed.SetActive(true);
            }
            else
            {
                mMenuView.LoginDayRed.SetActive(false);
            }
        }
    }
    void SetQuesState()
    {
        mMenuView.Question.SetActive(false);
    }

    /// <summary>
    /// Opens at most one guide, checked in this order: MatchGuide from level 3, MatchRealGuide once
    /// MatchGuide is done, OpenBox when Exp is above 0, and OpenCJRune from level 5. An OpenBox
    /// guide whose recorded step is 0 gets step 5 recorded before it opens.
    /// </summary>
    public void EveryChectGuide()
    {
        mMenuView._boxbg.gameObject.SetActive(false);
        if (!GuideDefine.CheckGuideIsDone(GuideType.MatchGuide) &&
            PlayerInfoManager.Instance.Level >= 3)
        {
            GuideDefine.OpenGuide(GuideType.MatchGuide);
        }
        else if (GuideDefine.CheckGuideIsDone(GuideType.MatchGuide) &&
            !GuideDefine.CheckGuideIsDone(GuideType.MatchRealGuide))
        {
            GuideDefine.OpenGuide(GuideType.MatchRealGuide);
        }
        else if (!GuideDefine.CheckGuideIsDone(GuideType.OpenBox) &&
                     PlayerInfoManager.Instance.Exp > 0)
        {
            int step = GuideDefine.GetGuideStep(GuideType.OpenBox);
            if (step == 0)
            {
                GuideDefine.SetGuideRecode(GuideType.OpenBox, 5);
            }
            GuideDefine.OpenGuide(GuideType.OpenBox);
        }
        else if (!GuideDefine.CheckGuideIsDone(GuideType.OpenCJRune) && PlayerInfoManager.Instance.Level >= 5)
        {
            GuideDefine.OpenGuide(GuideType.OpenCJRune);
        }
    }


    /// <summary>
    /// Milliseconds from the fixed base moment built below to dt, both compared as plain DateTime
    /// values; OnOpen compares the result with the lottery times, and dt one second after the base
    /// gives 1000.
    /// </summary>
    long GetTimeStamp(DateTime dt)
    {
        DateTime dt1 = new DateTime(1970, 1, 1, 8, 0, 0);
        long n = Convert.ToInt64((dt - dt1).TotalMilliseconds);
        return n;
    }
    /// <summary>
    /// PlayNum counts visible top-right buttons in AniPlayForward and then counts down in
    /// OpenUpdataTopRight; TmpPlayNum keeps that visible total and counts down in
    /// CloseUpdataTopRight.
    /// </summary>
    int activeCount=0;
    TweenPosition[] TweenPos;
    int PlayNum = 0;
    int TmpPlayNum = 0;
    bool isFirst = false;

    /// <summary>
    /// 活动按钮
    /// </summary>
    public void SetActivity()
    {
        if (!mMenuView._activityBtn.activeInHierarchy)
        {
            int xx = VxInit + Vx * PlayNum;
            mMenuView._activityBtn.transform.localPosition = new Vector3(xx, VyInit, 0);
            mMenuView._activityBtn.SetActive(true);
            mMenuView._ActivityRed.SetActive(true);
        }
    }

    /// <summary>
    /// Runs at the end of OnInit and on each reopen. Sets CanBtn, registers listeners, requests
    /// server time and recomputes the badge states. When the mission list is null it returns before
    /// the daily check, the animation and base.OnOpen.
    /// </summary>
    public override void OnOpen()
    {
        CanBtn = true;
        SetQuesState();
        SetLogginDat();
        mMenuView.FightInBG.SetActive(false);

        EventManager.Instance.AddEventListener(GameEventDefine.Action_WordChat, UpDataWordData); //聊天
        EventManager.Instance.AddEventListener(GameEventDefine.Action_OpenMatchingPanel, ChangeToMatchingPanel);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_PlayerInfo, getInfo);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ChangeNewMailNumber, ChnageNewMailNumber);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_GetNewFriendsNotice, GetNewFriendsNotice);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ChnageMenuInfo, ChnageMenuInfo);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_GetNewMailNum, GetNewMailNum);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_CloseFirst, CloseFirst);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_TransmitSlNotice, SetChatNotice);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_InfoChangeInfo, InfoChangeInfo);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_EnterBattle, EnterBattle);
        NetMessageSendManager.Instance.SendNullMessage<CgSyncTime>((int)MessageHead.C_GET_SEVERTIME);

        if (GlobalMessageHandler.SLChatNotices.Count == 0 || GlobalMessageHandler.SLChatNotices==null)
        {
            mMenuView.ChatNotice.SetActive(false);
        }
        else
        {
            mMenuView.ChatNotice.SetActive(true);
        }

        JudgeEmailNum();
        JudgeActivityRed();
        // A rechargeFirst value of 2 hides the first-charge button; missing charge info shows it.
        if (GlobalMessageHandler.ChargeInfoInit != null && GlobalMessageHandler.ChargeInfoInit.rechargeFirst == 2)
        {
            mMenuView.FirstNtn.SetActive(false);
        }
        else
        {
            mMenuView.FirstNtn.SetActive(true);
        }

        if (PlayerInfoManager.Instance.Level >= 5)
        {
            //是否有红点
            if (!string.IsNullOrEmpty(GlobalBagManager.MyRuneIDPos))
            {
                ChangeRuneRedStatus();
            }

            mMenuView.luckcjredSpr.SetActive(false);
            // The lottery dot shows when the current stamp has reached either the ten-draw or the
            // single-draw time.
            long TimeStampNum = GetTimeStamp(DateTime.Now);
            if (TimeStampNum >= GlobalMessageHandler.TenLotteryDataTime || TimeStampNum >= GlobalMessageHandler.OneLotteryDataTime)
            {
                mMenuView.luckcjredSpr.SetActive(true);
            }
        }
        ChnageBoxRedStatus();

        SetCareRed();
        mMenuView.RichangRed.gameObject.SetActive(false);
        // RichangRed shows if the data has not been checked, or below if any mission or grow-up
        // entry has status 1, or the daily points reach GetOpneBoxNeed for RewardActivityData.
        if (GlobalMessageHandler.IsCheckData==false)
        {
            mMenuView.RichangRed.gameObject.SetActive(true);
        }
        if (GlobalMessageHandler.mPsMissionList == null)
            return;

        SignIsRed = false;
        for (int i = 0; i < GlobalMessageHandler.mPsMissionList.Count; i++)
        {
            if (GlobalMessageHandler.mPsMissionList[i].status == 1)
            {
                SignIsRed = true;
                break;
            }
        }
        if (GlobalMessageHandler.DayActivityData >= LivenessManager.Instance.GetOpneBoxNeed(GlobalMessageHandler.RewardActivityData))
        {
            SignIsRed = true;
        }
        foreach (PsMission temp in GlobalMessageHandler.DicGrowUp.Values)
        {
            if (temp.status == 1)
            {
                SignIsRed = true;
                break;
            }
        }
        if (SignIsRed)
        {
            mMenuView.RichangRed.gameObject.SetActive(true);
        }

        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 9))
        {
            GuideProxy.Instance.NextStep();
        }


        // The first call, from OnInit, skips the animation and clears isFirst; later calls play it
        // and return early when the view is already open, so the drop-down reset and base.OnOpen
        // run only when it was not.
        if (!isFirst)
        {
            AniPlayForward();//没有进行动画
        }
        if (isFirst)
        {
            isFirst = false;
        }
        else
        {
            //已打开，不需要显示动画
            if (mMenuView.IsOpen())
                return;
        }
        mMenuView._Xialabg.SetActive(false);
        mMenuView._Xialabtn.spriteName = TextData.MenuXiaLaDown;
        base.OnOpen();
    }
    /// <summary>
    /// 设置体验卡红点
    /// </summary>
    public void SetCareRed()
    {
        mMenuView.cardRed.SetActive(false);
        if (GlobalMessageHandler.ChargeInfoInit != null)
        {
            if (GlobalMessageHandler.ChargeInfoInit.monthEndTime!=0)
            {
                if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg==0)
                {
                    mMenuView.cardRed.SetActive(true);
                }
            }
            if (GlobalMessageHandler.ChargeInfoInit.longBeginTime != 0)
            {
                if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 0)
                {
                    mMenuView.cardRed.SetActive(true);
                }
            }
        }
       
    }

    /// <summary>
    /// 活动按钮
    /// </summary>
    public void JudgeActivityRed()
    {

        if (GlobalMessageHandler.ActivityList.Count > 0)
        {
            mMenuView._activityBtn.SetActive(true);
            int count = GlobalMessageHandler.DicActivity.Count;
            bool isRed = false;
            foreach (string str in GlobalMessageHandler.DicActivity.Keys)
            {
                if (GlobalMessageHandler.DicActivity[str].status == 1)
                {
                    isRed = true;
                    break;
                }
            }
            if (isRed)
                mMenuView._ActivityRed.SetActive(true);
            else
                mMenuView._ActivityRed.SetActive(false);

        }
    }

    /// <summary>
    /// 邮件标签
    /// </summary>
    public void JudgeEmailNum()
    {
        if (PlayerInfoManager.Instance.NewMailNum > 0)
        {
            mMenuView._Xialared.SetActive(true);
            mMenuView.NewMailSpr.SetActive(true);
        }
        else
        {
            mMenuView._Xialared.SetActive(false);
            mMenuView.NewMailSpr.SetActive(false);
        }
    }

    //引导开启时直接赋值
    public void SetBoxFal()
    {
        mMenuView._boxbg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Repeats every 0.1 s after AniPlayForward, playing TmpTween[TmpPlayNum - PlayNum] each tick;
    /// with 3 visible buttons it plays indices 0, 1 and 2, and on the fourth tick PlayNum is 0 and
    /// the event removes itself.
    /// </summary>
    private void OpenUpdataTopRight()
    {
        if (TmpPlayNum > TmpTween.Count)
        {
            Debug.LogError("替代品超出动画数量");
        }
        if (PlayNum > 0)
        {

            int ch = TmpPlayNum - PlayNum;
            if (ch >= 0 && ch < TmpTween.Count)
            {
                TmpTween[TmpPlayNum - PlayNum].PlayForward();
            }
            else
            {
                SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenUpdataTopRight);
            }
        }
        else
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenUpdataTopRight);
        }
        PlayNum--;
    }

    /// <summary>
    /// Re-enables clicks and slides every group back in. Top-right buttons are repositioned using
    /// only the visible ones, so hidden buttons leave no gap, then played one by one by
    /// OpenUpdataTopRight; the centre effects are shown again.
    /// </summary>
    public void AniPlayForward()
    {
        CanBtn = true;
        mMenuView.TweenTopLeft.PlayForward();
        mMenuView.TweenBottomLeft.PlayForward();
        mMenuView.TweenBottomRight.PlayForward();
        int count = mMenuView.TweenTopRight.transform.childCount;
        PlayNum = 0;

        if (TmpTween != null)
        {
            TmpTween.Clear();
        }
        if (mMenuData.Count > 0)
        {
            // With any stored message the chat tween is played forward and HaveChat ends true.
            HaveChat = false;
            if (!HaveChat)
            {
                HaveChat = true;
                mMenuView.TweenBottomLeftChat.PlayForward();
            }
        }

        for (int i = 0; i < count; i++)
        {
            if (mMenuView.TweenTopRight.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                if (i == 0)
                {
                    int xx = VxInit ;
                    TweenPos[i].from = new Vector3(xx, VyFromInit, 0);
                    TweenPos[i].to = new Vector3(xx, VyInit, 0);
                    mMenuView.TweenTopRight.transform.GetChild(i).transform.position = new Vector3(xx, VyFromInit, 0);
                }
                else
                {
                    int xx = VxInit + Vx * PlayNum;
                    TweenPos[i].from = new Vector3(xx , VyFromInit, 0);
                    TweenPos[i].to = new Vector3(xx , VyInit, 0);
                    mMenuView.TweenTopRight.transform.GetChild(i).transform.position = new Vector3(xx, VyFromInit, 0);
                }
                TmpTween.Add(TweenPos[i]);
                PlayNum++;
            }
        }
        TmpPlayNum = PlayNum;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, OpenUpdataTopRight);

        mMenuView.RankBtn.PlayForward();
        mMenuView.HappyBtn.PlayForward();
        mMenuView.ShopBtn.PlayForward();
        mMenuView.FightBtn.PlayForward();
        mMenuView.AwardBtn.PlayForward();

        SetEffectStatus(true);
    }

    void SetEffectStatus(bool status)
    {
        if (AwardEffect != null)
        {
            AwardEffect.SetActive(status);
        }
        if (HappyEffect != null)
        {
            HappyEffect.SetActive(status);
        }
        if (ShopEffect != null)
        {
            ShopEffect.SetActive(status);
        }
        if (RankEffect != null)
        {
            RankEffect.SetActive(status);
        }
        if (FightEffect != null)
        {
            FightEffect.SetActive(status);
        }
    }

    /// <summary>
    /// Slides all groups out, hides the drop-down and centre effects, and schedules
    /// CloseUpdataTopRight to reverse the top-right buttons from last to first; CanBtn is left for
    /// the callers to clear.
    /// </summary>
    public void AniPlayReverse()
    {
        mMenuView.TweenTopLeft.PlayReverse();
        mMenuView.TweenBottomLeft.PlayReverse();
        mMenuView.TweenBottomRight.PlayReverse();

        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, CloseUpdataTopRight);

        mMenuView.RankBtn.PlayReverse();
        mMenuView.HappyBtn.PlayReverse();
        mMenuView.ShopBtn.PlayReverse();
        mMenuView.FightBtn.PlayReverse();
        mMenuView.AwardBtn.PlayReverse();

        if (HaveChat)
        {
            mMenuView.TweenBottomLeftChat.PlayReverse();
        }

        mMenuView._Xialabg.SetActive(false);
        mMenuView._Xialabtn.spriteName = TextData.MenuXiaLaDown;
        SetEffectStatus(false);
    }

    /// <summary>
    /// Each 0.1 s tick decrements TmpPlayNum and reverses that tween; with 3 buttons it reverses 2,
    /// 1 and 0, then removes itself on the fourth tick when TmpPlayNum reaches -1.
    /// </summary>
    void CloseUpdataTopRight()
    {
        if (TmpPlayNum > TmpTween.Count)
        {
            Debug.LogError("替代品超出动画数量");
        }
        TmpPlayNum--;
        if (TmpPlayNum < 0)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseUpdataTopRight);
        }
        else
        {
            TmpTween[TmpPlayNum].PlayReverse();
        }
    }

    /// <summary>
    /// Box dot: collects bag items of goods type 5 with a count above 0. For each, GetGoodParam0
    /// gives a required item id and amount, and the dot shows if the bag holds at least that
    /// amount; params {"k","2"} with two or more of item k shows it. An entry without params shows
    /// it immediately.
    /// </summary>
    List<string> BoxInfo = new List<string>();
    void ChnageBoxRedStatus()
    {
       
        mMenuView._boxSpr.SetActive(false);

        BoxInfo.Clear();
        int count = GlobalBagManager.BagOther.Count;
        for (int i = 0; i < count; i++)
        {
            if (Singleton<GoodsDataManager>.Instance.GetGoodsType(GlobalBagManager.BagOther[i].goodsId) == 5 && GlobalBagManager.BagOther[i].goodsCount > 0)
            {
                BoxInfo.Add(GlobalBagManager.BagOther[i].goodsId);
            }
        }
        for (int i = 0, Max = BoxInfo.Count; i < Max; i++)
        {
            bool is_break = false;
            string[] temp = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxInfo[i]);
            if (temp == null || temp.Length == 0)
            {
                mMenuView._boxSpr.SetActive(true);
                is_break = true;
                break;
            }
            string boxid = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxInfo[i])[0];
            string boxnum = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxInfo[i])[1];

            for (int j = 0; j < count; j++)
            {
                if (GlobalBagManager.BagOther[j].goodsId == boxid && GlobalBagManager.BagOther[j].goodsCount >= int.Parse(boxnum))
                {
                    mMenuView._boxSpr.SetActive(true);
                    is_break = true;
                    break;
                }
            }
            if (is_break)
            {
                break;
            }

        }
    }

    /// <summary>
    /// Sets the rune dot when some empty slot on the first rune page has type 1, 2 or 3 and the bag
    /// holds an unequipped rune of the matching subtype; the page is only checked when MyRuneIDPos
    /// is non-empty.
    /// </summary>
    public void ChangeRuneRedStatus()
    {
        mMenuView.runeredSpr.SetActive(false);
        bool four = false;
        bool five = false;
        bool six = false;
        for (int i = 0, count = GlobalBagManager.BagRune.Count; i < count; i++)
        {
            if (Singleton<GoodsDataManager>.Instance.GetGoodSubType(GlobalBagManager.BagRune[i].goodsId) == 1 && !GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id))
            {
                four = true;
            }
            else if (Singleton<GoodsDataManager>.Instance.GetGoodSubType(GlobalBagManager.BagRune[i].goodsId) == 2 && !GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id))
            {
                five = true;
            }
            else if (Singleton<GoodsDataManager>.Instance.GetGoodSubType(GlobalBagManager.BagRune[i].goodsId) == 3 && !GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id))
            {
                six = true;
            }
        }

        if (!string.IsNullOrEmpty(GlobalBagManager.MyRuneIDPos))
        {
            foreach (string pos in GlobalBagManager.FirstRunePageInfo.Keys)
            {
                if (GlobalBagManager.FirstRunePageInfo[pos] == string.Empty)
                {
                    int type = RuneManager.Instance.GetRuneType(pos);
                    if (type == 1 && four)
                    {
                        mMenuView.runeredSpr.SetActive(true);
                        break;
                    }
                    else if (type == 2 && five)
                    {
                        mMenuView.runeredSpr.SetActive(true);
                        break;
                    }
                    else if (type == 3 && six)
                    {
                        mMenuView.runeredSpr.SetActive(true);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same face parsing and fallback as ChnageMenuInfo, but the name label is left untouched.
    /// </summary>
    void InfoChangeInfo(System.Object obj)  //接收到玩家信息发生变化。改变表头信息
    {
        string[] str_face = PlayerInfoManager.Instance.Face.Split(',');
        if (str_face == null || str_face.Length < 2)
        {
            str_face = FaceManager.Instance.RandomFace().Split(',');
        }
        mMenuView.PlayerInfoBtn.spriteName = FaceManager.Instance.GetIcon(str_face[0]);
        mMenuView.HeadFrameSpr.spriteName = FaceManager.Instance.GetIcon(str_face[1]);
        mMenuView.Black.SetActive(false);
    }

    /// <summary>
    /// When the first-charge flow closes, the button is hidden and the menu slides back in.
    /// </summary>
    void CloseFirst(System.Object obj)
    {
        mMenuView.FirstNtn.SetActive(false);
        AniPlayForward();
    }

    void SetChatNotice(System.Object obj)
    {
        if (GlobalMessageHandler.SLChatNotices.Count == 0 || GlobalMessageHandler.SLChatNotices == null)
        {
            mMenuView.ChatNotice.SetActive(false);
        }
        else
        {
            mMenuView.ChatNotice.SetActive(true);
        }
    }

    /// <summary>
    /// Reacts to the fight type chosen before the battle check: ITEM goes through the receive panel
    /// and time-limit loading, while MATCH, FIGHT and PUBG slide the menu out and send a
    /// create-team request. MATCH also hides the fight selection and restores missing button
    /// effects.
    /// </summary>
    void EnterBattle(System.Object obj)
    {

        if (FightSceneBase._FightType == PsRoomType.ITEM)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle, LoadOverUI2);
        }
        else if (FightSceneBase._FightType == PsRoomType.MATCH)
        {

            //摄取第一次，点击匹配后的按钮都做成亮点的按钮

            mMenuView.FightInBG.SetActive(false);
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);

            // A button whose effect child has been removed gets the effect loaded again.
            if (mMenuView.FightInBtn.transform.childCount == 0)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect025", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mMenuView.FightInBtn.transform, 1);
            }
            if (mMenuView.PiPeiInBtn.transform.childCount == 0)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect025", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mMenuView.PiPeiInBtn.transform, 1);
            }

            // The shared point-data dictionary is cleared and filled with the role id before the
            // CreateTeam event call.
            CommonUtil.TalkingDataPointData.Clear();
            CommonUtil.TalkingDataPointData.Add("roleID", PlayerInfoManager.Instance.RoleId);
            TalkingDataGA.OnEvent("CreateTeam", CommonUtil.TalkingDataPointData);
        }
        else if (FightSceneBase._FightType == PsRoomType.FIGHT)
        {


            mMenuView.FightInBG.SetActive(false);
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);


        }
        else if (FightSceneBase._FightType == PsRoomType.PUBG)
        {
            AniPlayReverse();
            Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);

        }

    }

    /// <summary>
    /// Copies the role reply into PlayerInfoManager and refreshes the name, face, level and grade
    /// labels; exp and fightScore are narrowed to int on assignment.
    /// </summary>
    void getInfo(System.Object obj)
    {
        GcRoleInfo paramData = obj as GcRoleInfo;
        PlayerInfoManager.Instance.UserID = paramData.roleInfo.userId;
        PlayerInfoManager.Instance.RoleId = paramData.roleInfo.roleId;
        PlayerInfoManager.Instance.Name = paramData.roleInfo.name;
        PlayerInfoManager.Instance.Face = paramData.roleInfo.face;
        PlayerInfoManager.Instance.Frame = paramData.roleInfo.frame;
        PlayerInfoManager.Instance.Sign = paramData.roleInfo.signature;
        PlayerInfoManager.Instance.Area = paramData.roleInfo.area;
        PlayerInfoManager.Instance.Sex = paramData.roleInfo.sex;
        PlayerInfoManager.Instance.Exp = (int)paramData.roleInfo.exp;
        PlayerInfoManager.Instance.Money = paramData.roleInfo.gold;
        PlayerInfoManager.Instance.Diamond = paramData.roleInfo.diamond;
        PlayerInfoManager.Instance.Love = paramData.roleInfo.love;
        PlayerInfoManager.Instance.Crystal = paramData.roleInfo.crystal;
        PlayerInfoManager.Instance.Essence = paramData.roleInfo.rune;
        PlayerInfoManager.Instance.Level = paramData.roleInfo.level;
        PlayerInfoManager.Instance.PlayerGradeScore = paramData.roleInfo.score;
        PlayerInfoManager.Instance.Face = paramData.roleInfo.face;
        PlayerInfoManager.Instance.BestGradeScore = (int)paramData.roleInfo.detail.fightScore;
        mMenuView.NameLab.text = PlayerInfoManager.Instance.Name;
        string[] str_face = PlayerInfoManager.Instance.Face.Split(',');
        if (str_face == null || str_face.Length < 2)
        {
            str_face = FaceManager.Instance.RandomFace().Split(',');
        }
        mMenuView.PlayerInfoBtn.spriteName = FaceManager.Instance.GetIcon(str_face[0]);
        mMenuView.HeadFrameSpr.spriteName = FaceManager.Instance.GetIcon(str_face[1]);
        mMenuView.Black.SetActive(false);
        mMenuView.LevelLab.text = PlayerInfoManager.Instance.Level + "";
        mMenuView.GradeLab.text = BeltManager.Instance.GetGradeName(PlayerInfoManager.Instance.PlayerGradeScore);
    }

    /// <summary>
    /// Like LoadHeadEffect without the per-child scaling; it also stores the instance in
    /// FrameEffect.
    /// </summary>
    void LoadEffectFrame(UnityEngine.Object obj, params object[] data)
    {
        Transform trans = data[0] as Transform;
        FrameEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform effectTrans = FrameEffect.transform;
        effectTrans.SetParent(trans.transform);
        effectTrans.localPosition = CommonUtil.V3Zero;
        effectTrans.localScale = CommonUtil.V3One;
        int cc = effectTrans.childCount;
        Transform trs;
        UIEffectQueue equ;
        int _off = (int)data[1];
        for (int i = 0; i < cc; i++)
        {
            trs = effectTrans.GetChild(i);
            equ = trs.gameObject.AddComponent<UIEffectQueue>();
            equ.basewidget = trans.gameObject;
            equ.rendererOffset = _off;
        }
    }

    /// <summary>
    /// Removes the timed events and every listener OnOpen adds, so a later OnOpen does not register
    /// duplicates. CloseUpdataTopRight is not removed here, so a reverse sequence started by a
    /// click can finish while another UI opens; OnDestroy removes it.
    /// </summary>
    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendLiveReward);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenUpdataTopRight);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBGEFFECT);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GameGongGao);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_InfoChangeInfo, InfoChangeInfo);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_WordChat, UpDataWordData);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_OpenMatchingPanel, ChangeToMatchingPanel);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ChangeNewMailNumber, ChnageNewMailNumber);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_GetNewFriendsNotice, GetNewFriendsNotice);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ChnageMenuInfo, ChnageMenuInfo);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_GetNewMailNum, GetNewMailNum);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_PlayerInfo, getInfo);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(Sort);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_CloseFirst, CloseFirst);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_TransmitSlNotice, SetChatNotice);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_EnterBattle, EnterBattle);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataRCEyes);
        base.OnClose();
    }

    /// <summary>
    /// Runs OnClose first, then removes the top-right reverse timer, unregisters message handlers
    /// and clears Instance before base.OnDestroy; the view and data fields are set to null last.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseUpdataTopRight);
        mMenuViewData.UnRegistMessageHandler();
        Instance = null;
        base.OnDestroy();

        mMenuView = null;
        mMenuViewData = null;
    }
}
