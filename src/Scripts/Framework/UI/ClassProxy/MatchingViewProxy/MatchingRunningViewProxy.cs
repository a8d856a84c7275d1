/*
 * Runs the loading screen shown after a match is found. It lays out up to ten player slots, opens
 * the fight-server connection, slides the slots in, and fills them with rosters and loading
 * progress as events arrive. OnInit wires the slot proxies, tweens and listeners, then calls
 * OnOpen, which connects and starts a 0.1-second tween timer. Connection events switch the view's
 * per-frame delegate between UpdateConnect (a 30-second timeout with retries) and nothing.
 * ForceBattleOver installs Update for a 10-second load timeout. OnClose stops timers and
 * listeners, and OnDestroy also disposes the slots.
 */
using FrameBase;
using System.Collections.Generic;
using UnityEngine;
using Protocol;
using DG.Tweening;

public class MatchingRunningViewProxy : BaseViewProxy
{
    /// <summary>
    /// Ten slot proxies: indices 0–4 are filled with red-camp players and 5–9 with blue-camp
    /// players. A slot stays null when the room type hides its view object, and the fill loops skip
    /// null slots.
    /// </summary>
    MathchRunningItemProxy[] mItems = new MathchRunningItemProxy[10];
    MatchingRunningViewView mMatchingRunningViewView;
    MathchRunningItemViewData mMathchRunningItemViewData;

    /// <summary>
    /// Seconds since ForceBattleOver armed the load timeout; Update raises a notice once this
    /// reaches 10.
    /// </summary>
    float mTime;
    /// <summary>
    /// Seconds counted by UpdateConnect toward its 30-second connection timeout. It is reset to 0
    /// in OnOpen and set to -100 on a successful connection.
    /// </summary>
    float time;

    /// <summary>
    /// Last retry count shown as a tip, so UpdateConnect only shows a new tip when count changes.
    /// </summary>
    int lastCount;

    /// <summary>
    /// Raised when the retry limit is reached; UpdateConnect consumes it on its next frame to set
    /// up the cannot-connect popup once.
    /// </summary>
    bool showTishi;
    /// <summary>
    /// Number of reconnect attempts made after disconnects. Retries stop once it reaches 7, and
    /// OnClick resets it to 0.
    /// </summary>
    int count;

    /// <summary>
    /// Whether the local role is in the red camp. Only the BcBattleMemberInfo roster sets it, and
    /// it stays false until then; UpdateProcess uses it to decide which side a speed list belongs
    /// to.
    /// </summary>
    bool MyisRed;
    /// <summary>
    /// Guards OnOpen against running twice; OnInit itself calls OnOpen, and OnClose clears the
    /// flag.
    /// </summary>
    bool isOpen;

    public MatchingRunningViewProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new MatchingRunningViewView(obj);

        mMatchingRunningViewView = mView as MatchingRunningViewView;
        mMathchRunningItemViewData = new MathchRunningItemViewData();

        // Stretches the effect widget to the screen size in UI units, rounding up. For example, a
        // 1080-pixel screen height with a scale factor of 0.5 gives a height of 540.
        float scalePre = UIManager.Instance.GetScalePre();
        mMatchingRunningViewView._effect.height = Mathf.CeilToInt(Screen.height * scalePre);
        mMatchingRunningViewView._effect.width = Mathf.CeilToInt(Screen.width * scalePre);
        mMatchingRunningViewView._effect.transform.localScale = Vector3.one;

        // Items 0–4 feed the left tween list and 5–9 the right one, paired by index so
        // UpDataTweenPos can start one left and one right tween per tick.
        OnInitTweenPosL(mMatchingRunningViewView._item0, 0);
        OnInitTweenPosL(mMatchingRunningViewView._item1, 1);
        OnInitTweenPosL(mMatchingRunningViewView._item2, 2);
        OnInitTweenPosL(mMatchingRunningViewView._item3, 3);
        OnInitTweenPosL(mMatchingRunningViewView._item4, 4);

        OnInitTweenPosR(mMatchingRunningViewView._item5, 0);
        OnInitTweenPosR(mMatchingRunningViewView._item6, 1);
        OnInitTweenPosR(mMatchingRunningViewView._item7, 2);
        OnInitTweenPosR(mMatchingRunningViewView._item8, 3);
        OnInitTweenPosR(mMatchingRunningViewView._item9, 4);

        // Slot indices do not follow view object names. In FIGHT mode _item2, _item1 and _item3
        // become red slots 0, 1 and 2, and _item7, _item6 and _item8 become blue slots 5, 6 and 7;
        // the outer objects are hidden and their slots stay null. MATCH fills all ten, for example
        // _item0 as slot 3 and _item5 as slot 8. Any other room type leaves every slot null.
        if (FightSceneBase._FightType == PsRoomType.FIGHT) 
        {
            InitItem(mMatchingRunningViewView._item3, 2);
            InitItem(mMatchingRunningViewView._item1, 1);
            InitItem(mMatchingRunningViewView._item2, 0);

            mMatchingRunningViewView._item0.SetActive(false);
            mMatchingRunningViewView._item4.SetActive(false);

            InitItem(mMatchingRunningViewView._item6, 6);
            InitItem(mMatchingRunningViewView._item7, 5);
            InitItem(mMatchingRunningViewView._item8, 7);

            mMatchingRunningViewView._item5.SetActive(false);
            mMatchingRunningViewView._item9.SetActive(false);
        }
        else if (FightSceneBase._FightType == PsRoomType.MATCH)
        {
            InitItem(mMatchingRunningViewView._item0, 3);
            InitItem(mMatchingRunningViewView._item1, 1);
            InitItem(mMatchingRunningViewView._item2, 0);
            InitItem(mMatchingRunningViewView._item3, 2);
            InitItem(mMatchingRunningViewView._item4, 4);

            InitItem(mMatchingRunningViewView._item5, 8);
            InitItem(mMatchingRunningViewView._item6, 6);
            InitItem(mMatchingRunningViewView._item7, 5);
            InitItem(mMatchingRunningViewView._item8, 7);
            InitItem(mMatchingRunningViewView._item9, 9);
        }

        mMathchRunningItemViewData.RegistMessageHandler();

        // UpdateConnect is the first per-frame delegate, so the 30-second connection timeout runs
        // from the moment the view opens.
        mMatchingRunningViewView.SetUpdateDelegate(UpdateConnect);
        // These four listeners are registered here rather than in OnOpen, yet OnClose removes them
        // along with the ones OnOpen adds.
        EventManager.Instance.AddEventListener(GameEventDefine.System_Action_ConnectState,OnConnectStateChange);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ForceSetBattleOver, ForceBattleOver);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_ClearForceSetBattleOver, ClearForceSetBattleOver);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_SetMemberLoadOver, SetMemberLoadOver);
        
        // The same effect is loaded once under each of the two side tween widgets. The trailing 1
        // reaches LoadEffect as data[1], the renderer offset.
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect064", LoadType.Type_FightEffect, LoadEffect, TextData.Asset_Prefab, mMatchingRunningViewView._TweenPosS.transform, 1);
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect064", LoadType.Type_FightEffect, LoadEffect, TextData.Asset_Prefab, mMatchingRunningViewView._TweenPosV.transform, 1);

        // OnInit ends by opening the view; the isOpen guard keeps any later OnOpen call from
        // repeating the connection and listener setup.
        OnOpen();
    }
    
    /// <summary>
    /// Callback for when the notice popup is ready. It fills the popup with a single-button timeout
    /// message whose button leads to the battle-over scene.
    /// </summary>
    private void InitBattleOverNotice(UIInfo ui)
    {
        NoticeProxy data = ui.m_ViewBaseProxy as NoticeProxy;
        data.InitNoticeOne(TextData.Notice, "战斗加载超时!", NoticeBattleOverCallBack, TextData.Back);

    }

    /// <summary>
    /// Clears the stored battle reply before switching to BattleOverScene through the preload
    /// scene.
    /// </summary>
    private void NoticeBattleOverCallBack(object obj)
    {
        GlobalMessageHandler.BattleReply = null;
        GameSceneManager.Instance.EnterScene<BattleOverScene>("PreloadScene");
    }

    /// <summary>
    /// Per-frame load-timeout check installed by ForceBattleOver. After 10 seconds it shows the
    /// notice unless one is already visible, then clears the delegate so the popup is requested
    /// only once.
    /// </summary>
    void Update()
    {
        mTime += Time.deltaTime;
        if (mTime >= 10f)
        {
            if (!UIManager.Instance.CheckUIShow(UI_SkinID.UI_Notice))
            {
                UIManager.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitBattleOverNotice);
            }
            mView.SetUpdateDelegate(null);
        }
    }

    /// <summary>
    /// Restarts the load-timeout clock at zero and installs Update as the view's per-frame
    /// delegate.
    /// </summary>
    void ForceBattleOver(object obj)
    {
        mTime = 0;
        mMatchingRunningViewView.SetUpdateDelegate(Update);
    }

    /// <summary>
    /// Clears the per-frame delegate, which stops Update's timeout, and also UpdateConnect if that
    /// was the installed delegate.
    /// </summary>
    void ClearForceSetBattleOver(object obj)
    {
        mMatchingRunningViewView.SetUpdateDelegate(null);
    }

    /// <summary>
    /// Stores the TweenPosition of a right-hand item at index 0–4; an index outside that range
    /// throws.
    /// </summary>
    void OnInitTweenPosR(GameObject go, int index)
    {
        TweenPosition item = go.GetComponent<TweenPosition>();
        TweenR[index] = item;
    }

    /// <summary>
    /// Same as OnInitTweenPosR, but for the left-hand list.
    /// </summary>
    void OnInitTweenPosL(GameObject go, int index)
    {
        TweenPosition item = go.GetComponent<TweenPosition>();
        TweenL[index] = item;
    }

    /// <summary>
    /// Instantiates the loaded prefab under data[0] at zero local position and unit scale. Each
    /// direct child then gets a UIEffectQueue bound to that parent widget, using the renderer
    /// offset from data[1]. Deeper descendants get no queue.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform rootTran = go.transform;
        rootTran.SetParent(parent);
        rootTran.localPosition = CommonUtil.V3Zero;
        rootTran.localScale = Vector3.one;
        int count = rootTran.childCount;
        Transform tran;
        UIEffectQueue queue;
        int rendererOffset = (int)data[1];
        for (int i = 0; i < count; i++)
        {
            tran = rootTran.GetChild(i);
            queue = tran.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = parent.gameObject;
            queue.rendererOffset = rendererOffset;
        }
    }

    /// <summary>
    /// Handler for the match-success event: fills the slots from the GcRoomMatchSuccess payload,
    /// then closes the matching and menu UIs.
    /// </summary>
    void InitMatchInfo(object data)
    {
        InitMatchingRunningData(data as GcRoomMatchSuccess);
        UIManager.Instance.CloseUI(UI_SkinID.UI_Matching);
        UIManager.Instance.CloseUI(UI_SkinID.UI_Menu);
    }

    /// <summary>
    /// Same flow for the battle-member event, whose BcBattleMemberInfo payload also sets MyisRed.
    /// </summary>
    void InitMatchInfo2(object data)
    {
        InitMatchingRunningData(data as BcBattleMemberInfo);
        UIManager.Instance.CloseUI(UI_SkinID.UI_Matching);
        UIManager.Instance.CloseUI(UI_SkinID.UI_Menu);
    }

    void OnConnectStateChange(object obj)
    {
        ConnectionState state = (ConnectionState)obj;
        switch (state)
        {
            case ConnectionState.Connected:

                // -100 pushes the 30-second timeout far away. A later disconnect reinstalls
                // UpdateConnect without resetting time, so it gets about 130 seconds before the
                // timeout fires.
                time = -100;
                mMatchingRunningViewView.SetUpdateDelegate(null);
                GameDebug.Log("连接成功");
                FightSceneBase._LoadingOver = false;

                // With no stored net role info, the role is created from the configured user id
                // alone. Otherwise the stored id, timestamp, sign and device id are sent as a
                // visitor login.
                if (CommonUtil._NetRoleInfo == null)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleCreate(GameConfig.userId, true);
                }
                else
                {
                    NetRoleInfo roleInfo = CommonUtil._NetRoleInfo;
                    Singleton<NetMessageSendManager>.Instance.SendRoleCreate(roleInfo.UserID, roleInfo.TimeStamp, roleInfo.Sign, roleInfo.DriveID, PsPlatformType.PLAT_VISITOR, true);
                }
                break;
            // Every disconnect reinstalls UpdateConnect. Below 7 attempts it increments count,
            // closes the socket and schedules RepeatConnect half a second later; at 7 it only
            // raises showTishi. Example: a failure at count 6 makes it 7 and retries, and the next
            // failure stops retrying.
            case ConnectionState.Disconnected:
                Debug.LogError("尝试连接失败 "+count);
                mMatchingRunningViewView.SetUpdateDelegate(UpdateConnect);
                if (count >= 7)
                {
                    showTishi = true;
                }
                else
                {
                    count++;
                    CommunicationCenter.Instance.CloseFightConnection();
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, RepeatConnect);
                }

                GameDebug.Log("连接失败");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Closes any fight connection, unregisters itself from the timer so it runs once per
    /// scheduling, then opens a new fight socket to the configured address and port.
    /// </summary>
    void RepeatConnect()
    {
        CommunicationCenter.Instance.CloseFightConnection();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(RepeatConnect);
        CommunicationCenter.Instance.CreateConnect(GameSocketType.Fight, GameConfig.fightServerIp, GameConfig.fightPort.ToString());
    }

    void UpdateConnect()
    {
        // showTishi is cleared after use, so the cannot-connect popup is set up only once per
        // exhausted retry run. An existing popup is reused rather than reopened.
        if (showTishi)
        {
            UIManager.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            if (PopNotProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopNotProxy>(UI_SkinID.UI_PopNot, LoadOver);
            }
            else
            {
                PopNotProxy.Instance.SetOneData("确定", "[5C5C5CFF]无法连接服务器", OnClick);
            }

            showTishi = false;
        }
            
        // Shows a tip only on frames where count differs from the value last shown.
        if(lastCount != count)
        {
            TipsProxy.Instance.SetData("尝试连接次数 " + count);
            lastCount = count;
        }

        // After 30 seconds without a successful connection, it shows the failure popup (reusing an
        // existing one) and closes this view.
        time += Time.deltaTime;
        if (time > 30.0f)
        {
            if (PopNotProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopNotProxy>(UI_SkinID.UI_PopNot, LoadOver);
            }
            else
            {
                PopNotProxy.Instance.SetOneData("确定", "[5C5C5CFF]连接服务器失败", OnClick);
            }

            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_MatchRun);
        }
    }

    /// <summary>
    /// Fills a freshly shown popup with the failure message and makes OnClick its button action.
    /// </summary>
    private void LoadOver(UIInfo info)
    {
        PopNotProxy noticeProxy = info.m_ViewBaseProxy as PopNotProxy;
        noticeProxy.SetOneData("确定", "[5C5C5CFF]连接服务器失败！", OnClick);
    }

    /// <summary>
    /// Button action for the failure popup. It closes the popup, this view and the matching view,
    /// asks the server to remove the local role from its team, resets the retry counter and closes
    /// the fight socket.
    /// </summary>
    void OnClick()
    {
        UIManager.Instance.CloseUI(UI_SkinID.UI_PopNot);
        UIManager.Instance.CloseUI(UI_SkinID.UI_MatchRun);
        UIManager.Instance.CloseUI(UI_SkinID.UI_Matching);
        Singleton<NetMessageSendManager>.Instance.TeamMemberRemove(PlayerInfoManager.Instance.RoleId);
        count = 0;
        CommunicationCenter.Instance.CloseFightConnection();
    }

    /// <summary>
    /// Wraps a slot GameObject in a new item proxy and stores it at the given mItems index, which
    /// may differ from the object's own number.
    /// </summary>
    void InitItem(GameObject obj, int index)
    {
        MathchRunningItemProxy item = new MathchRunningItemProxy();
        item.OnInit(obj);
        mItems[index] = item;
    }

    /// <summary>
    /// Splits the roster by camp, ignores other camps and records the local player's camp in
    /// MyisRed. It then fills the non-null red slots 0–4 and blue slots 5–9 in list order, each
    /// slot taking the next entry. In FIGHT mode red slots 0, 1 and 2 get RedList[0], [1] and [2],
    /// so each list must hold at least as many players as there are non-null slots.
    /// </summary>
    public void InitMatchingRunningData(BcBattleMemberInfo data)
    {
        List<PsTeamMemberInfo> RedList = new List<PsTeamMemberInfo>();
        List<PsTeamMemberInfo> BlueList = new List<PsTeamMemberInfo>();

        int countd = data.info.Count;
        for(int i = 0;i < countd;i++)
        {
            if (data.info[i].camp == PsCampType.CAMP_BLUE)
            {
                if (data.info[i].roleId == PlayerInfoManager.Instance.RoleId)
                {
                    MyisRed = false;
                }
                BlueList.Add(data.info[i]);
            }
            else if (data.info[i].camp == PsCampType.CAMP_RED)
            {
                if (data.info[i].roleId == PlayerInfoManager.Instance.RoleId)
                {
                    MyisRed = true;
                }
                RedList.Add(data.info[i]);
            }
        }

        int Redindex = 0;
        for (int i = 0; i < 5; i++)
        {
            if (mItems[i] == null)
            {
                continue;
            }

            mItems[i].SetRoleInfo(RedList[Redindex], true);
            Redindex++;
        }

        Redindex = 0;
        for (int i = 0; i < 5; i++)
        {
            if (mItems[i + 5] == null)
            {
                continue;
            }

            mItems[i + 5].SetRoleInfo(BlueList[Redindex], false);
            Redindex++;
        }
    }

    /// <summary>
    /// Marks every existing slot as fully loaded: progress 100 with the flag true, whereas
    /// UpdateProcess passes false.
    /// </summary>
    public void SetMemberLoadOver(object obj)
    {
        int count = mItems.Length;
        for (int i = 0; i < count; i++)
        {
            if (mItems[i] != null)
            {
                mItems[i].SetProcess(100, true);
            }
        }
    }

    /// <summary>
    /// Only the camp of source[0] decides the layout: if it is blue, target fills red slots 0–4 and
    /// source fills blue slots 5–9, otherwise the reverse. Entries past the fifth are ignored. A
    /// null slot skips its entry instead of shifting the list, so in FIGHT mode source[3] and
    /// source[4] are never shown.
    /// </summary>
    public void InitMatchingRunningData(GcRoomMatchSuccess data)
    {
        if(data.source[0].camp == PsCampType.CAMP_BLUE)
        {
            for(int i = 0;i < 5;i++)
            {
                if (i < data.target.Count)
                {
                    if (mItems[i] == null)
                    {
                        continue;
                    }
                    mItems[i].SetRoleInfo(data.target[i], true);
                }

            }
            for(int i = 0;i < 5;i++)
            {
                if(i < data.source.Count)
                {
                    if (mItems[i + 5] == null)
                    {
                        continue;
                    }
                    mItems[i + 5].SetRoleInfo(data.source[i], false);
                }
            }
        }
        else 
        {
            for(int i = 0;i < 5;i++)
            {
                if (i < data.source.Count)
                {
                    if (mItems[i] == null)
                    {
                        continue;
                    }
                    mItems[i].SetRoleInfo(data.source[i], true);
                }
            }
            for(int i = 0;i < 5;i++)
            {
                if (i < data.target.Count)
                {
                    if (mItems[i + 5] == null)
                    {
                        continue;
                    }
                    mItems[i + 5].SetRoleInfo(data.target[i], false);
                }
            }
        }
    }

    /// <summary>
    /// Starts the music, registers the roster and progress listeners, opens the fight socket and
    /// starts the slide-in sequence.
    /// </summary>
    public override void OnOpen()
    {
        if(isOpen)
        {
            return;
        }
        isOpen = true;

        Singleton<AudioManager>.Instance.PlayAudio(AudioType.BlackAudio, string.Empty);
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "RuningMusic");

        EventManager.Instance.AddEventListener(GameEventDefine.Action_MatchingInitData2, InitMatchInfo2);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_UpdateLoadProcess, UpdateProcess);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_MatchingInitData, InitMatchInfo);

        GameDebug.Log("尝试链接 服务器 " + GameConfig.fightServerIp + ":" + GameConfig.fightPort.ToString());
        CommunicationCenter.Instance.CreateConnect(GameSocketType.Fight, GameConfig.fightServerIp, GameConfig.fightPort.ToString());

        // Resets the tween sequence and the connection timeout. UpDataTweenPos then runs every 0.1
        // seconds until it unregisters itself.
        TweenPosIndex = 0;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataTweenPos);
        time = 0.0f;

        UIManager.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);

        base.OnOpen();
    }

    /// <summary>
    /// Step of the slide-in sequence, from 0 to 5. TweenL and TweenR hold the five left and five
    /// right slot tweens filled in OnInit.
    /// </summary>
    int TweenPosIndex = 0;
    TweenPosition[] TweenR = new TweenPosition[5];
    TweenPosition[] TweenL = new TweenPosition[5];

    /// <summary>
    /// Each tick plays the left and right tweens at TweenPosIndex, so the five pairs start 0.1
    /// seconds apart. Tick 0 also plays the two side tweens, tick 1 loads the background effect,
    /// and the sixth tick unregisters the timer.
    /// </summary>
    void UpDataTweenPos()
    {
        if (TweenPosIndex >= TweenL.Length)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTweenPos);
            return;
        }
       
        TweenL[TweenPosIndex].PlayForward();
        TweenR[TweenPosIndex].PlayForward();
        if (TweenPosIndex == 0)
        {
            mMatchingRunningViewView._TweenPosS.PlayForward();
            mMatchingRunningViewView._TweenPosV.PlayForward();
        }
        if (TweenPosIndex == 1)
        {
            // Arguments after the parent reach LoadEffect1 as data[1..3]: _TweenPosS as the base
            // widget, 1 as the general renderer offset and -1 for parts named "beiguang".
            ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect062", LoadType.Type_FightEffect, LoadEffect1, TextData.Asset_Prefab, mMatchingRunningViewView._effect.transform, mMatchingRunningViewView._TweenPosS.gameObject, 1, -1);
        }
        TweenPosIndex++;
    }

    /// <summary>
    /// Works like LoadEffect, but the base widget and two offsets come from data. A child named
    /// "ZHUAN" is handled two levels deep: each of its children and grandchildren gets a queue with
    /// the general offset, except grandchildren named "beiguang", which get the second offset.
    /// </summary>
    void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform rootTran = go.transform;
        rootTran.SetParent(parent);
        rootTran.localPosition = CommonUtil.V3Zero;
        rootTran.localScale = Vector3.one;
        int cou = rootTran.childCount;
        Transform tran;
        UIEffectQueue queue;
        GameObject basego = data[1] as GameObject;
        int rendererOffset = (int)data[2];
        int rendererzhuanOffset = (int)data[3];
        for (int i = 0; i < cou; i++)
        {
            tran = rootTran.GetChild(i);

            if(tran.name == "ZHUAN")
            {
                int count1 = tran.childCount;
                for (int j = 0; j < count1; j++)
                {
                    Transform tran2 = tran.GetChild(j);
                    queue = tran2.gameObject.AddComponent<UIEffectQueue>();
                    queue.basewidget = basego;
                    queue.rendererOffset = rendererOffset;

                    Transform tran3 = tran.GetChild(j);
                    int count2 = tran3.childCount;
                    for(int z = 0;z < count2;z++)
                    {
                        Transform tran4 = tran3.GetChild(z);
                        if (tran4.name == "beiguang")
                        {
                            queue = tran4.gameObject.AddComponent<UIEffectQueue>();
                            queue.basewidget = basego;
                            queue.rendererOffset = rendererzhuanOffset;
                        }
                        else
                        {
                            queue = tran4.gameObject.AddComponent<UIEffectQueue>();
                            queue.basewidget = basego;
                            queue.rendererOffset = rendererOffset;
                        }
                    }
                }
            }
            else
            {
                queue = tran.gameObject.AddComponent<UIEffectQueue>();
                queue.basewidget = basego;
                queue.rendererOffset = rendererOffset;
            }
            
        }
    }

    /// <summary>
    /// The speed notice lists source and target loads without camps, so the side of source is
    /// inferred. Source is red when the local role is in it and MyisRed is true, or when it is
    /// absent and MyisRed is false. Example: MyisRed false with the local role in source gives
    /// isRed false, so source speeds go to blue slots 5–9 and target speeds to red slots 0–4.
    /// </summary>
    void UpdateProcess(object obj)
    {
        bool isRed = false;
        BcBattleRoomSpeedNotice data = obj as BcBattleRoomSpeedNotice;

        if (MyisRed)
        {
            isRed = false;
            int count = data.sourceUserLoad.Count;
            for(int i = 0;i < count;i++)
            {
                if(data.sourceUserLoad[i].roleId == PlayerInfoManager.Instance.RoleId)
                {
                    isRed = true;
                }
            }
        }
        else
        {
            isRed = true;
            int count = data.sourceUserLoad.Count;
            for (int i = 0; i < count; i++)
            {
                if (data.sourceUserLoad[i].roleId == PlayerInfoManager.Instance.RoleId)
                {
                    isRed = false;
                }
            }
        }

        if(isRed == true)
        {
            for(int i = 0;i < 5;i++)
            {
                if (i < data.sourceUserLoad.Count)
                {
                    mItems[i].SetProcess(data.sourceUserLoad[i].speed, false);
                }
            }
            for (int i = 0; i < 5; i++)
            {
                if (i < data.targetUserLoad.Count)
                {
                    mItems[i + 5].SetProcess(data.targetUserLoad[i].speed, false);
                }
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < data.sourceUserLoad.Count)
                {
                    mItems[i + 5].SetProcess(data.sourceUserLoad[i].speed, false);
                }
            }    
            for (int i = 0; i < 5; i++)
            {
                if (i < data.targetUserLoad.Count)
                {
                    mItems[i].SetProcess(data.targetUserLoad[i].speed, false);
                }
            }
        }
    }

    /// <summary>
    /// Stops the retry and tween timers and clears the per-frame delegate. It also unregisters the
    /// item message handler and all seven listeners, including OnInit's, then clears isOpen so
    /// OnOpen can run again.
    /// </summary>
    public override void OnClose()
    {        
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(RepeatConnect);
        mView.SetUpdateDelegate(null);
        isOpen = false;

        mMathchRunningItemViewData.UnRegistMessageHandler();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTweenPos); 
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_UpdateLoadProcess, UpdateProcess);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_MatchingInitData, InitMatchInfo);
        EventManager.Instance.RemoveEventListener(GameEventDefine.System_Action_ConnectState, OnConnectStateChange);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_MatchingInitData2, InitMatchInfo2); 
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ForceSetBattleOver, ForceBattleOver);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ClearForceSetBattleOver, ClearForceSetBattleOver);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_SetMemberLoadOver, SetMemberLoadOver);

        base.OnClose();
    }

    /// <summary>
    /// Runs OnClose, then destroys each slot proxy and drops the slot array, so mItems is null
    /// afterwards.
    /// </summary>
    public override void OnDestroy()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(RepeatConnect);

        mView.SetUpdateDelegate(null);
        OnClose();

        int count = mItems.Length;

        for (int i = 0; i < count; i++)
        {
            if (mItems[i] == null)
            {
                continue;
            }
            mItems[i].OnDestroy();
            mItems[i] = null;
        }

        mItems = null;


        base.OnDestroy();
        mMatchingRunningViewView = null;
    }
}
