/*
 * Drives the loading of a battle scene as a chain of steps polled on a timer: StartLoading resets
 * the state and registers CheckStep, which runs a step's loader once whenever NextLoadStep moves
 * away from _LoadStep. Callbacks then advance NextLoadStep through UI, Build, PreLoad,
 * HandleMessage and Over. The main battle panel's load callback requests Build, the map grid
 * callbacks request PreLoad, the preloading-over event requests HandleMessage, and a coroutine
 * applies the server messages buffered in FightSceneBase._UnLoadIMessage before requesting Over.
 * Progress is kept in LoadPorcess and reported to the server only when _SendProcessMessage is set.
 * For ITEM and PUBG rooms, distant snakes are queued and created one at a time, nearest first,
 * after loading ends.
 */
using FrameBase;
using Protocol;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LoadingManger : Singleton<LoadingManger>
{
    /// <summary>
    /// The declaration order is not the run order: the callbacks move through UI, Build, PreLoad,
    /// HandleMessage and Over, and None only marks that no step has run yet.
    /// </summary>
    public  enum LoadStep
    {
        None,
        UI,
        PreLoad,
        Build,
        HandleMessage,
        Over
    }
    /// <summary>
    /// Scene builder handed to StartLoading or found by Init; it loads the map and supplies the
    /// asset data cached in _NewSceneAsset.
    /// </summary>
    private  FightSceneInitManager   _SceneManager = null;

    private  NewSceneAsset _NewSceneAsset = null;

    /// <summary>
    /// Number of map cells whose load callbacks must arrive before PreLoad is requested: grid side
    /// squared for fight rooms, or the map entries that have buildings for ITEM rooms.
    /// </summary>
    private int _AllGridCount = 0;
    /// <summary>
    /// Per-cell callbacks received so far in MapGridLoadOver; StartLoading resets it to zero.
    /// </summary>
    private int _ReadlyCount = 0;

    /// <summary>
    /// Step whose loader last ran. CheckStep compares it with NextLoadStep, so each change of
    /// NextLoadStep runs a loader only once.
    /// </summary>
    public  LoadStep _LoadStep = LoadStep.None;
    public LoadStep NextLoadStep = LoadStep.UI;

    /// <summary>
    /// One-shot flag: the next write to LoadPorcess may report progress to the server, and that
    /// write clears it again.
    /// </summary>
    private bool _SendProcessMessage = false;

    private float _Porcess = 0;

	private WaitForSeconds shortWait50 = new WaitForSeconds(0.2f);
    /// <summary>
    /// Shared 0.01 second wait; one instance is reused for each yield in the message coroutines.
    /// </summary>
    private WaitForSeconds shortWait10 = new WaitForSeconds(0.01F);

    private PsRoomType _RoomType;
    /// <summary>
    /// Snakes from appear messages that were too far from the player to create during loading;
    /// CheckSnakeLoad drains this list one entry at a time.
    /// </summary>
    public List<PsMapRole> mSnakeData = new List<PsMapRole>();

    /// <summary>
    /// 得到管理的控制vi
    /// </summary>
    /// <returns></returns>
    public FightSceneInitManager GetSceneInitManger()
    {
        return _SceneManager;
    }
    /// <summary>
    /// Loading percentage. Writes of 100 or more are stored as 100. When _SendProcessMessage is
    /// set, the value is sent once as an int, except in replay (BattleReply set) or in PUBG rooms.
    /// Example: with the flag set, writing 75 sends 75 and clears the flag, so a later write of 80
    /// sends nothing.
    /// </summary>
    public float LoadPorcess
    {
        get { return _Porcess; }
        set 
        { 
            _Porcess = value;
            if (_Porcess >= 100)
            {
                _Porcess = 100;
            }
            if (_SendProcessMessage)
            {
                if(GlobalMessageHandler.BattleReply == null && _RoomType != PsRoomType.PUBG)
                FrameBase.Singleton<NetMessageSendManager>.Instance.SendLoadingProcess((int)_Porcess);
                // Cleared even when the send was skipped for replay or PUBG, so each setting of
                // the flag covers exactly one write.
                _SendProcessMessage = false;
            }         
        }
    }
    /// <summary>
    /// Final start for ITEM and PUBG rooms, called from LoadOver directly or after the delay
    /// scheduled there. It clears the replay reply, drops the preloading listener added in
    /// LoadPreLoad, and sends CgRoomStart with true only for PUBG.
    /// </summary>
    private void ItemStart()
    {
        // Must come before BattleReply is cleared on the next line; only replays init the scene
        // effect manager here.
        if (GlobalMessageHandler.BattleReply != null)
        {
            //摄像机做震动后处理
            Singleton<CamerManager>.Instance.SceneEffectManager.Init();
        }
        GlobalMessageHandler.BattleReply = null;
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_PreloadingOver, PreLoadingOver);
        if(_RoomType == PsRoomType.PUBG)
        {
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgRoomStart>((int)CgRoomStart.ID, true);
        }
        else
        {
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgRoomStart>((int)CgRoomStart.ID, false);
        }
        // Unregisters the timed call that LoadOver may have scheduled for this method.
        SingletonExtendMono <TimeEventManger>.Instance.RemoveTimeEvent(ItemStart);
    }
    /// <summary>
    /// Runs once, when the chain reaches Over. It marks the scene as loaded and stops the CheckStep
    /// polling, then starts the game in a way that depends on the room type and on whether a replay
    /// is running.
    /// </summary>
    private void LoadOver()
    {
        GameDebug.Log("LoadOver");
        FightSceneBase._LoadingOver = true;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CheckStep);
        if(_RoomType == PsRoomType.ITEM || _RoomType == PsRoomType.PUBG)
        {
            // mETime is set ahead of now only by HandleServerMessage in replay mode: start time
            // plus the longest queued snake length / 30, with integer division. Example: a longest
            // snake of 300 gives a 10 second window; if loading ended 4 seconds in, ItemStart runs
            // 6 seconds later.
            if (mETime > Time.realtimeSinceStartup)
            {
                SingletonExtendMono <TimeEventManger>.Instance.AddTimeEvent(mETime - Time.realtimeSinceStartup, ItemStart);
                // Reset so that a later load does not reuse the old deadline.
                mETime = 0;
            }
            else
            {
                ItemStart();
            }           
        }
        else if (GlobalMessageHandler.BattleReply != null)
        {
            // Replay of a team fight: the main panel hidden in LoadUIOver is shown again before
            // the forced start, and the reference is then dropped.
            mTeamFightMainProxy.mView.gameObject.SetActive(true);
            mTeamFightMainProxy = null;
            Singleton<SceneData>.Instance.ForceStartGame();
            GlobalMessageHandler.BattleReply = null;
        }
        else
        {
            // Live team fight: tells the server the room can start, and forces the local start
            // only if EnterBattle was set.
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgRoomStart>((int)CgRoomStart.ID, true);
            if (EnterBattle)
            {
                Singleton<SceneData>.Instance.ForceStartGame();           
            }         
        }       
    }
    /// <summary>
    /// Starts scene preloading with mode 1 for ITEM and PUBG rooms and mode 0 for FIGHT and MATCH
    /// rooms. PreLoadingOver, called on the preloading-over event, moves the chain on. Other room
    /// types register no listener here.
    /// </summary>
    private void LoadPreLoad()
    {    
        if(_RoomType == PsRoomType.ITEM || _RoomType == PsRoomType.PUBG)
        {
            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_PreloadingOver, PreLoadingOver);
            Singleton<ScenePreLoadingManager>.Instance.Init(1);
        }
        else if(_RoomType == PsRoomType.FIGHT || _RoomType == PsRoomType.MATCH)
        {
            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_PreloadingOver, PreLoadingOver);
            Singleton<ScenePreLoadingManager>.Instance.Init(0);         
        }    
    }

    /// <summary>
    /// LoadAllCount and LoadCurCount size and index the room's configured UI list; LoadPre is each
    /// UI's share of the 15 percent given to the UI step.
    /// </summary>
    private int LoadAllCount;
    private int LoadCurCount;
    private float LoadPre = 0;
    /// <summary>
    /// Shows one UI, chosen from the room's configured list at index LoadCurCount, with the same
    /// anchors and callback as LoadUI. For rooms other than ITEM, FIGHT and MATCH the choice stays
    /// UI_AllCard, which no case handles, so nothing is shown.
    /// </summary>
    private void AnysLoadUI()
    {
        if (LoadCurCount >= LoadAllCount)
        {
            NextLoadStep = LoadStep.Build;
        }
        UI_SkinID i = UI_SkinID.UI_AllCard;
        if (_RoomType == PsRoomType.ITEM)
        {
            i = GameConfig.ITEMUI[LoadCurCount];
        }
        else if (_RoomType == PsRoomType.FIGHT || _RoomType == PsRoomType.MATCH)
        {
            i = GameConfig.TEAMUI[LoadCurCount];
        }
        switch (i)
        {
            case UI_SkinID.UI_JoyStick:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowUI<JoyStickProxy>(UI_SkinID.UI_JoyStick, UIAnchorType.BottomLeft, false, false, LoadUIOver);
                    break;    
                }
            case UI_SkinID.UI_Dead:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<DeadProxy>(UI_SkinID.UI_Dead, LoadUIOver);
                    break;
                }
            case UI_SkinID.UI_BulltinNotice:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice, LoadUIOver);
                    break;
                }
            case UI_SkinID.UI_TipSpr:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsSprProxy>(UI_SkinID.UI_TipSpr, LoadUIOver);
                    break;
                }
            case UI_SkinID.UI_SetGame:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<SetGameProxy>(UI_SkinID.UI_SetGame, LoadUIOver);
                    break;
                }
            case UI_SkinID.UI_EffectPanel:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<UIEffectProxy>(UI_SkinID.UI_EffectPanel, LoadUIOver);
                    break;
                }
            case UI_SkinID.UI_FightMain:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowUI<FightMainProxy>(UI_SkinID.UI_FightMain, UIAnchorType.Center, false, true, LoadUIOver);
                    break;
                }
            case UI_SkinID.UI_TeamFightMain:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowUI<TeamFightMainProxy>(UI_SkinID.UI_TeamFightMain, UIAnchorType.Center, false, true, LoadUIOver);
                    break;
                }
            case UI_SkinID.UI_NewNamePanel:
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<NamePanelProxy>(UI_SkinID.UI_NewNamePanel, LoadUIOver);
                    break;
                }
        }
    }
    /// <summary>
    /// Requests every battle panel for the room type at once. Each load reports to LoadUIOver,
    /// which closes the panels meant to start hidden and requests the Build step when the main
    /// panel arrives.
    /// </summary>
    private void LoadUI()
    {
        LoadPorcess = 0;
        LoadCurCount = 0;
        if(_RoomType == PsRoomType.ITEM)
        {
            LoadAllCount = GameConfig.ITEMUI.Length;
        }
        else if(_RoomType == PsRoomType.FIGHT || _RoomType == PsRoomType.MATCH)
        {
            LoadAllCount = GameConfig.TEAMUI.Length;
        }
        // Share of the 15 percent UI band for each configured UI. Example: 6 entries give 2.5, but
        // LoadUIOver adds (int)LoadPre, so each callback adds 2. PUBG rooms don't set LoadAllCount
        // here and keep its earlier value.
        LoadPre = 15f / LoadAllCount;
        // The joystick goes bottom right only with fight buttons UP and a fixed joystick;
        // otherwise it goes bottom left.
        if (GameConfig.GameFightButtonType == GameConfig.FightButtonType.UP && GameConfig.GameJoystickType == GameConfig.JoystickType.Fixed)
        {
            SingletonExtendMono<UIManager>.Instance.ShowUI<JoyStickProxy>(UI_SkinID.UI_JoyStick, UIAnchorType.BottomRight, false, false, LoadUIOver);
        }
        else
        {
            SingletonExtendMono<UIManager>.Instance.ShowUI<JoyStickProxy>(UI_SkinID.UI_JoyStick, UIAnchorType.BottomLeft, false, false, LoadUIOver);
        }
        // Each room type gets its own main panel (FightMain, FightEat or TeamFightMain) plus
        // popups. Dead, SetGame and TipSpr are closed again in LoadUIOver as soon as they load.
        if (_RoomType == PsRoomType.ITEM)
        {     
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NamePanelProxy>(UI_SkinID.UI_NewNamePanel, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<UIEffectProxy>(UI_SkinID.UI_EffectPanel, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowUI<FightMainProxy>(UI_SkinID.UI_FightMain, UIAnchorType.Center, false, true, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<DeadProxy>(UI_SkinID.UI_Dead, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<SetGameProxy>(UI_SkinID.UI_SetGame, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsSprProxy>(UI_SkinID.UI_TipSpr, LoadUIOver);
        }
        else if(_RoomType == PsRoomType.PUBG)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NamePanelProxy>(UI_SkinID.UI_NewNamePanel, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<UIEffectProxy>(UI_SkinID.UI_EffectPanel, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowUI<FightEatProxy>(UI_SkinID.UI_FightEat, UIAnchorType.Center, false, true, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsSprProxy>(UI_SkinID.UI_TipSpr, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<SetGameProxy>(UI_SkinID.UI_SetGame, LoadUIOver);
        }
        else if (_RoomType == PsRoomType.FIGHT || _RoomType == PsRoomType.MATCH)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NamePanelProxy>(UI_SkinID.UI_NewNamePanel, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<DeadProxy>(UI_SkinID.UI_Dead, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<UIEffectProxy>(UI_SkinID.UI_EffectPanel, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowUI<TeamFightMainProxy>(UI_SkinID.UI_TeamFightMain, UIAnchorType.Center, false, true, LoadUIOver);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsSprProxy>(UI_SkinID.UI_TipSpr, LoadUIOver);
        }
    }
    /// <summary>
    /// Joystick control on the loaded joystick's ball, set in LoadUIOver.
    /// </summary>
    public JoyStickContol mJoyStickContol;
    /// <summary>
    /// Load callback for every panel requested by LoadUI. Depending on the skin ID, it wires the
    /// joystick, closes the popups that start hidden, or binds the minimap, radar and HUD root to
    /// the main panel and requests Build. Build is requested by the main panel's callback alone,
    /// without waiting for the other panels.
    /// </summary>
    private void LoadUIOver(UIInfo info)
    {

        switch (info.m_SkinID)
        {
            case UI_SkinID.UI_JoyStick:
                {
                    JoyStickView winView = info.m_ViewBaseProxy.mView as JoyStickView;
                    mJoyStickContol = winView._ball.GetComponent<JoyStickContol>();
                    // Reuses a control already on the ball and adds one only if none is there.
                    if (mJoyStickContol == null)
                    {
                        mJoyStickContol = winView._ball.AddComponent<JoyStickContol>();
                    }
                    mJoyStickContol.OnInitContoll(winView);
                    mJoyStickContol.SetType();
                    break;
                }
            case UI_SkinID.UI_Dead:
                {
                    info.m_ViewBaseProxy.OnClose();
                    break;
                }
            case UI_SkinID.UI_SetGame:
                {
                    info.m_ViewBaseProxy.OnClose();
                    break;
                }
            case UI_SkinID.UI_TipSpr:
                {
                    info.m_ViewBaseProxy.OnClose();
                    break;
                }
            // The three main panels share one branch; which proxy type is cast depends on
            // _RoomType, not on the skin ID.
            case UI_SkinID.UI_FightMain:
            case UI_SkinID.UI_TeamFightMain:
            case UI_SkinID.UI_FightEat:
                {
                    if (_RoomType == PsRoomType.ITEM)
                    {
                        FightMainProxy proxy = info.m_ViewBaseProxy as FightMainProxy;
                        Singleton<SceneSnakeManager>.Instance.InitMapProxy(proxy.GetMiniMapProxy());
                        // 血条挂载
                        Singleton<HpHudManager>.Instance.SetRoot(proxy.GetHudPanel().transform);
                        NextLoadStep = LoadStep.Build;
                    }
                    else if (_RoomType == PsRoomType.PUBG)
                    {
                        FightEatProxy proxy = info.m_ViewBaseProxy as FightEatProxy;
                        Singleton<SceneSnakeManager>.Instance.InitMapProxy(proxy.GetMiniMapProxy());
                        // 血条挂载
                        Singleton<HpHudManager>.Instance.SetRoot(proxy.GetHudPanel().transform);
                        NextLoadStep = LoadStep.Build;
                    }
                    else if (_RoomType == PsRoomType.FIGHT || _RoomType == PsRoomType.MATCH)
                    {
                        mTeamFightMainProxy = info.m_ViewBaseProxy as TeamFightMainProxy;
                        Singleton<SceneSnakeManager>.Instance.InitMapProxy(mTeamFightMainProxy.GetMiniMapProxy());
                        Singleton<SceneSnakeManager>.Instance.InitRadarProxy(mTeamFightMainProxy.GetRadarProxy());
                        // 血条挂载
                        Singleton<HpHudManager>.Instance.SetRoot(mTeamFightMainProxy.GetHudPanel().transform);
                        NextLoadStep = LoadStep.Build;
                        // Only team rooms report progress at this point; the next LoadPorcess
                        // write sends it.
                        _SendProcessMessage = true;
                        // In replay the main panel stays hidden until LoadOver shows it again.
                        if (GlobalMessageHandler.BattleReply != null)
                        {
                            mTeamFightMainProxy.mView.gameObject.SetActive(false);
                        }
                        // Releases the UI, UI texture and atlas bundles through ResourceManager
                        // once the team main panel is set up.
                        SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundleFalse(ResourceManager.AssetHashMap[AssetType.Asset_UI]);
                        SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundleFalse(ResourceManager.AssetHashMap[AssetType.Asset_UITex]);
                        SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundleFalse(ResourceManager.AssetHashMap[AssetType.Asset_Altas]);
                    }
                    break;
                }
        }
        // Progress moves here only in FIGHT and MATCH rooms, by the truncated per-UI share from
        // LoadUI.
        if(_RoomType == PsRoomType.FIGHT || _RoomType == PsRoomType.MATCH)
        LoadPorcess += (int)LoadPre;
    }
    /// <summary>
    /// Guards the one-time Action_LoadCallBack registration in StartLoading.
    /// </summary>
    private bool mInit = false;
    /// <summary>
    /// Gate for the HandleMessage step: CheckStep leaves that step pending, and retries it on each
    /// call, until this is true.
    /// </summary>
    public bool mCanSendRoomStart = false;
    /// <summary>
    /// Team main panel kept from LoadUIOver so that LoadOver can show it again after a replay load.
    /// </summary>
    TeamFightMainProxy mTeamFightMainProxy;
    /// <summary>
    /// 得到建筑的位置索引
    /// </summary>
    /// <param name="campType"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public MapTower GetTowerData(PsCampType campType, int type)
    {
        int count = _NewSceneAsset._WorldTowers.Count;
        MapTower mTower = null;
        if (campType == PsCampType.CAMP_BLUE)
        {
            for (int i = 0; i < count; i++)
            {
                mTower = _NewSceneAsset._WorldTowers[i];
                if (mTower._prefabName.Contains("L") && mTower._locPosType == type && !mTower._prefabName.Contains("SJ"))
                {
                    return mTower;
                }
            }
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                mTower = _NewSceneAsset._WorldTowers[i];
                if (mTower._prefabName.Contains("H") && mTower._locPosType == type && !mTower._prefabName.Contains("SJ"))
                {
                    return mTower;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 得到水晶的数据
    /// </summary>
    /// <param name="campType"></param>
    /// <returns></returns>
    public MapTower GetCrystalData(PsCampType campType)
    {
        int count = _NewSceneAsset._WorldTowers.Count;
        MapTower mTower = null;
        if (campType == PsCampType.CAMP_BLUE)
        {
            for (int i = 0; i < count; i++)
            {
                mTower = _NewSceneAsset._WorldTowers[i];
                if (mTower._prefabName.Contains("SJ") && mTower._prefabName.Contains("L"))
                {
                    return mTower;
                }
            }
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                mTower = _NewSceneAsset._WorldTowers[i];
                if (mTower._prefabName.Contains("SJ") && mTower._prefabName.Contains("H"))
                {
                    return mTower;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Both branches start the same static map load. Only ITEM, PUBG, MATCH and FIGHT rooms start
    /// it, and MapGridLoadOver receives its callbacks.
    /// </summary>
    private void LoadBuild()
    {
        if(_RoomType == PsRoomType.ITEM || _RoomType == PsRoomType.PUBG)
        {
            _SceneManager.LoadStaticMap(MapGridLoadOver);
        }    
        if(_RoomType == PsRoomType.MATCH || _RoomType == PsRoomType.FIGHT)
        {
            _SceneManager.LoadStaticMap(MapGridLoadOver);
        }
    }
    /// <summary>
    /// Load callback that closes a panel as soon as it has loaded.
    /// </summary>
    private void LoadOverClose(UIInfo info)
    {
        info.m_ViewBaseProxy.OnClose();
    }
    /// <summary>
    /// Map load callback. Index -1 is handled apart from the per-cell callbacks. The cell callbacks
    /// count up in _ReadlyCount until _AllGridCount is reached, which sets progress to 75 and
    /// requests PreLoad.
    /// </summary>
    private void MapGridLoadOver(int index)
    {
        // For -1, ITEM rooms load the map and, when no cell has buildings, go straight to PreLoad,
        // since there is nothing to count towards. PUBG starts the map with false and requests
        // PreLoad at once. Other rooms start it with true and wait for the cell callbacks.
        if(index == -1)
        {
            if (_RoomType == PsRoomType.ITEM)
            {
                _SceneManager.LoadMap();
                if (_AllGridCount == 0)
                {
                    NextLoadStep = LoadStep.PreLoad;
                }
            }
            else
            {
                if (_RoomType != PsRoomType.PUBG)
                {
                    _SceneManager.StartAllMap(true);
                }
                else
                {
                    _SceneManager.StartAllMap(false);
                    NextLoadStep = LoadStep.PreLoad;
                }
            }
        }
        else
        {
            _ReadlyCount++;
            // Reaching the count ends the build step. PUBG rooms leave the send flag unset, so
            // their 75 is not reported.
            if (_ReadlyCount >= _AllGridCount)
            {
                if(_RoomType != PsRoomType.PUBG)
                {
                    _SendProcessMessage = true;
                }
                LoadPorcess = 75;
                NextLoadStep = LoadStep.PreLoad;
            }
            else
            {
                // Per-cell progress uses integer division of 60 percent by the cell count.
                // Example: _Grid 4 gives 16 cells and 60 / 16 = 3 per cell; with _Grid 8, 60 / 64
                // = 0, so progress stays put until the last cell sets 75. This branch checks the
                // scene-wide FightSceneBase._FightType and calls StartAllMap again on each cell
                // callback.
                if(FightSceneBase._FightType != PsRoomType.ITEM)
                {
                    LoadPorcess += 60 / _AllGridCount;
                    if(_RoomType != PsRoomType.PUBG)
                    {
                        _SceneManager.StartAllMap(true);
                    }
                    else
                    {
                        _SceneManager.StartAllMap(false);
                    }
                }          
            }
        }      
    }

    /// <summary>
    /// Coroutine for FIGHT and MATCH rooms that applies the messages buffered during loading to
    /// SceneData. Handled entries are set to null rather than removed, so indexes stay valid across
    /// the passes; the list is cleared at the end, before Over is requested.
    /// </summary>
    IEnumerator HandleMatchServerMessage()
    {
		SceneData sd = Singleton<SceneData>.Instance;

        int Count = FightSceneBase._UnLoadIMessage.Count;
        UnLoadIMessage msg = null;
        // Each message is worth 10 / Count percent; for example, 20 buffered messages give 0.5
        // each.
        float Pre = 10f / Count;

        //采集总信息总数
        int count = 0;
        // Battle status is applied first, before any element. Entries are not null-checked in this
        // pass, so the list must hold no nulls at the start.
        for (int i = 0; i < Count; i++)
        {
            msg = FightSceneBase._UnLoadIMessage[i];

            if (msg.id == (int)GcBattleStatus.ID)
            {
                sd.HandleUnLoadMessage(msg.data, msg.id);    
                FightSceneBase._UnLoadIMessage[i] = null;
                count++;
            }
        }
        //采集自己的位置信息
        for (int i = 0; i < Count; i++)
        {
            msg = FightSceneBase._UnLoadIMessage[i];
            // Single-role appear messages are applied now. Appear messages with several roles are
            // left for the next pass, but every appear message adds to count.
            if (msg != null && msg.id == (int)GcMapElementAppear.ID)
            {
                GcMapElementAppear gm = msg.data as GcMapElementAppear;
                if (gm.roles != null)
                {
                    if (gm.roles.Count == 1)
                    {
                        sd.HandleUnLoadMessage(msg.data, msg.id);
                        FightSceneBase._UnLoadIMessage[i] = null;
                    }
                }
                count++;
            }
        }
        // Progress for the messages handled or counted so far; multi-role appear messages are
        // counted here and again when they are handled later.
        LoadPorcess += count * Pre;
        List<PsMapRole> SnakeData = new List<PsMapRole>();
        Count = FightSceneBase._UnLoadIMessage.Count;
        for (int i = 0; i < Count; i++)
        {
            msg = FightSceneBase._UnLoadIMessage[i];
            if (msg == null)
            {
                continue;
            }

            sd.HandleUnLoadMessage(msg.data, msg.id);
            LoadPorcess += Pre;
            FightSceneBase._UnLoadIMessage[i] = null;

            // Live loads wait 0.01 s between messages; replays apply them all within one frame.
            if (GlobalMessageHandler.BattleReply == null)
            {
                yield return shortWait10;  //重放模式 需要一气呵成
            } 
        }
        FightSceneBase._LoadingOver = true;
        // A replay tells the server to start here, after all buffered messages have been applied.
        if (GlobalMessageHandler.BattleReply != null)
        {
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgRoomStart>((int)CgRoomStart.ID, true);
        }
        if (GlobalMessageHandler.BattleReply == null)
        {
            // Count is re-read after the waits above, so entries appended to the list during those
            // waits are also applied, this time without waiting.
            Count = FightSceneBase._UnLoadIMessage.Count;
            for (int i = 0; i < Count; i++)
            {
                msg = FightSceneBase._UnLoadIMessage[i];
                if (msg == null)
                {
                    continue;
                }
                sd.HandleUnLoadMessage(msg.data, msg.id);
                FightSceneBase._UnLoadIMessage[i] = null;
                LoadPorcess += Pre;
            }
        }
        // Forces a final 100 write with the send flag set (the setter skips the send in replay)
        // before the buffer is cleared and Over is requested.
        _SendProcessMessage = true;
        LoadPorcess = 100;
        
       FightSceneBase._UnLoadIMessage.Clear();
        NextLoadStep = LoadStep.Over;
        yield return null;
    }

    /// <summary>
    /// Coroutine for ITEM and PUBG rooms. It first applies the local player's own appear message,
    /// the battle status and the static map spawns, waiting frame by frame until the player's snake
    /// exists. It then applies the rest, creating only the snakes near the player and queuing the
    /// distant ones in mSnakeData.
    /// </summary>
    IEnumerator HandleServerMessage()
    {
		SceneData sd = Singleton<SceneData>.Instance;
        int Count = FightSceneBase._UnLoadIMessage.Count;
        UnLoadIMessage msg = null;
        Vector2 SelfPos = CommonUtil.V2Zero;
        for (int i = 0; i < Count; i++)
        {
            msg = FightSceneBase._UnLoadIMessage[i];

            if (msg.id == (int)GcMapElementAppear.ID)
            {
                GcMapElementAppear gm = msg.data as GcMapElementAppear;
                if (gm.roles != null)
                {
                    // Own snake: an appear message with exactly one role whose element id equals
                    // the local RoleId. Its position becomes SelfPos for the distance checks
                    // below.
                    if (gm.roles.Count == 1 && gm.roles[0].element.elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
                    {
                        PsMapRole role = gm.roles[0];
                        SelfPos.x = role.element.x;
                        SelfPos.y = role.element.y;
                        FightSceneBase._UnLoadIMessage[i] = null;
                        sd.HandleUnLoadMessage(msg.data, msg.id);
                    }
                }
            }
            else if (msg.id == (int)GcBattleStatus.ID)
            {
                sd.HandleUnLoadMessage(msg.data, msg.id);
            }
            else if (msg.id == (int)GcStaticMapEntitySpawn.ID)
            {
                FightSceneBase._UnLoadIMessage[i] = null;
                sd.HandleUnLoadMessage(msg.data, msg.id);
            }
        }
        // If the own snake doesn't exist yet, the scan repeats each frame, re-reading Count so
        // that newly buffered messages are searched too, until SceneSnakeManager reports the
        // snake.
        if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase() == null)
        {
            yield return null;
            while (true)
            {
                Count = FightSceneBase._UnLoadIMessage.Count;
                for (int i = 0; i < Count; i++)
                {
                    msg = FightSceneBase._UnLoadIMessage[i];
                    if (msg != null && msg.id == (int)GcMapElementAppear.ID)
                    {
                        GcMapElementAppear gm = msg.data as GcMapElementAppear;
                        if (gm.roles != null)
                        {
                            if (gm.roles.Count == 1 && gm.roles[0].element.elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
                            {
                                PsMapRole role = gm.roles[0];
                                SelfPos.x = role.element.x;
                                SelfPos.y = role.element.y;
                                FightSceneBase._UnLoadIMessage[i] = null;
                                sd.HandleUnLoadMessage(msg.data, msg.id);
                                break;
                            }
                        }
                    }
                }
                if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase() != null)
                {
                    break;
                }
                yield return null;
            }
        }
        // Uses the Count from the last scan. Moves, bullets, attack links, prop creation and
        // pickup, and CgAppear are left in place for the final pass, so they are applied after the
        // snakes are spawned.
        for (int i = 0; i < Count; i++)
        {
            msg = FightSceneBase._UnLoadIMessage[i];
            if (msg == null || msg.id == (int)CgAppear.ID || msg.id == (int)GcPropCreate.ID || msg.id == (int)GcPropPickup.ID || msg.id == (int)GcAttackLink.ID || msg.id == (int)GcBulletFire.ID || msg.id == (int)GcMapElementMoveNotify.ID)
            {
                continue;
            }
            FightSceneBase._UnLoadIMessage[i] = null;
            if (msg.id == (int)GcMapElementAppear.ID)
            {
                GcMapElementAppear gm = msg.data as GcMapElementAppear;
                if (GlobalMessageHandler.BattleReply != null)
                {
                    // Replays skip appear messages with no roles; the entry is already nulled, so
                    // they are dropped.
                    if (gm.roles.Count == 0)
                    {
                        continue;
                    }
                }
                int len = gm.roles.Count;
                Vector2 enemyPos = CommonUtil.V2Zero;
                // Creation radius is 100 units, or 400 in PUBG. Example: with self at (0,0), a
                // role at (60,80) is at distance 100 and is created now, while one at (60,81) is
                // queued.
                int maxdis = 100;
                if(_RoomType == PsRoomType.PUBG)
                {
                    maxdis = 400;
                }
                for (int j = 0; j < len; j++)
                {
                    PsMapRole role = gm.roles[j];
                    enemyPos.x = role.element.x;
                    enemyPos.y = role.element.y;
                    if (Vector2.Distance(enemyPos, SelfPos) <= maxdis)
                    {
                        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CreateSnake3, role);
                        continue;
                    }
                    else
                    {
                        mSnakeData.Add(gm.roles[j]);
                    }
                }
                // SceneData then receives the message with an empty role list; each role was
                // either dispatched or queued above.
                gm.roles.Clear();
                // Replays sort the queue longest first, set mETime from the longest snake's length
                // for LoadOver's delayed start, and show a status text on the loading panel. Live
                // loads clear mETime.
                if(GlobalMessageHandler.BattleReply != null)
                {
                    mSnakeData.Sort(Compare);
                    mSTime = Time.realtimeSinceStartup;
                    mETime = mSnakeData.Count > 0 ? mSTime + mSnakeData[0].snake.length / 30 : mSTime;
                    ItemLoadingProxy loadProxy = SingletonExtendMono<UIManager>.Instance.GetLaterUI().m_ViewBaseProxy as ItemLoadingProxy;
                    loadProxy.SetInfo("数据同步中...请耐心等待");
                }
                else
                {
                    mETime = 0;
                }
            }
            sd.HandleUnLoadMessage(msg.data, msg.id);
        }
        // Final pass applies the entries skipped above, in list order.
        for (int i = 0; i < Count; i++)
        {
            msg = FightSceneBase._UnLoadIMessage[i];
            if (msg == null)
            {
                continue;
            }
            sd.HandleUnLoadMessage(msg.data, msg.id);
        }
        NextLoadStep = LoadStep.Over;
        FightSceneBase._LoadingOver = true;
        FightSceneBase._UnLoadIMessage.Clear();
        // After a short wait, the queued snakes begin their one-by-one creation.
        yield return shortWait10;
        if(mSnakeData.Count > 0)
        {
            CheckSnakeLoad();
        }
    }
    /// <summary>
    /// Creates the next queued snake. It drops the PUBG snakes that SceneSnakeManager reports dead,
    /// picks the queued snake nearest the player, and dispatches Action_CreateSnake2 for it.
    /// LoadSnakeCallBack removes that entry and calls this again, so snakes are created one at a
    /// time, nearest first, until the queue is empty.
    /// </summary>
    private void CheckSnakeLoad()
    {
        if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase() == null)
        {
            // Without the player's snake there is no reference point, so the queue is left as it
            // is.
            return;
        }
        Vector3 selfPos = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase().mPos;
        Vector2 v1 = CommonUtil.V2Zero;
        Vector2 v2 = CommonUtil.V2Zero;
        // The 3D position maps onto the 2D map plane as x and z.
        v1.x = selfPos.x;
        v1.y  = selfPos.z;
        int count = mSnakeData.Count;
        // Starting bound for the nearest search; if every distance is at least this large, index 0
        // is chosen.
        float temDis = 1000000;
        int temIndex = 0;
        float dis = 0;
        PsMapRole tem = null;
        if(_RoomType == PsRoomType.PUBG)
        {
            // Removes entries without advancing the index, so the entry that slides into place is
            // also checked.
            while (temIndex< count)
            {
                tem = mSnakeData[temIndex];
                if (Singleton<SceneSnakeManager>.Instance.CheckPubgDie(tem.element.elementId))
                {
                    mSnakeData.RemoveAt(temIndex);
                    count--;
                }
                else
                {
                    temIndex++;
                }
            }
            temIndex = 0;
        }
        count = mSnakeData.Count;
        if(count == 0)
        {
            return;
        }
        Dictionary<string, PsElementMove> mLoadingSnakeMove = Singleton<SceneSnakeManager>.Instance.mLoadingSnakeMove;
        PsElementMove sm = null;
        for (int i = 0; i < count; i++)
        {        
            tem = mSnakeData[i];
            // The latest position seen during loading, if any, is preferred to the position in the
            // appear message.
            if(mLoadingSnakeMove.ContainsKey(tem.element.elementId))
            {
                sm = mLoadingSnakeMove[tem.element.elementId];
                v2.x = sm.x; v2.y = sm.y;
            }
            else
            {
                v2.x = tem.element.x; v2.y = tem.element.y;
            }
            dis = Vector2.Distance(v1, v2);
            if(dis < temDis)
            {
                temDis = dis;
                temIndex = i;
            }
        }
        // mCurLoad must still point at this entry when the load callback removes it, so mSnakeData
        // must not change in between.
        mCurLoad = temIndex;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CreateSnake2, mSnakeData[mCurLoad]);
    }
    /// <summary>
    /// Sort order for mSnakeData, longer snakes first. Example: lengths 50 and 200 sort as 200 then
    /// 50; equal lengths compare as 0.
    /// </summary>
    public int Compare(PsMapRole a, PsMapRole b)
    {
        int l1 = a.snake.length;
        int l2 = b.snake.length;
        if (l1 > l2)
        {
            return -1;
        }
        else if (l1 < l2)
        {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// Registered once for Action_LoadCallBack; removes the snake just created and starts the next.
    /// </summary>
    private void LoadSnakeCallBack(object obj)
    {
        mSnakeData.RemoveAt(mCurLoad);
        CheckSnakeLoad();
    }
    /// <summary>
    /// Handler for the end of preloading. It reports 90 percent and asks the server to enter the
    /// map: PubgJoin for PUBG, CgMapElementEnter for the other non-ITEM rooms. It then requests
    /// HandleMessage, which in replays waits for the member info flag to allow it.
    /// </summary>
    private void PreLoadingOver(object obj)
    {
        _SendProcessMessage = true;
        LoadPorcess = 90;
        if (FightSceneBase._FightType != PsRoomType.ITEM)
        {
            if (FightSceneBase._FightType == PsRoomType.PUBG)
            {
                Singleton<NetMessageSendManager>.Instance.SendPubgJoin();               
            }
            else
            {
                Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgMapElementEnter>((int)CgMapElementEnter.ID, true);
            }     
        }
        if (_RoomType == PsRoomType.PUBG)
        {
            ItemLoadingProxy loadProxy = SingletonExtendMono<UIManager>.Instance.GetLaterUI().m_ViewBaseProxy as ItemLoadingProxy;
            loadProxy.SetInfo("等待进入");
        }
        // Replays of non-ITEM rooms check a member info flag first; if it is false, CheckState is
        // started instead of moving on directly.
        if (GlobalMessageHandler.BattleReply != null && FightSceneBase._FightType != PsRoomType.ITEM)
        {
            if (FightSceneBase._FightType == PsRoomType.PUBG)
            {
                if (EatChinkenViewData.sGetMemberInfo)
                {
                    NextLoadStep = LoadStep.HandleMessage;
                }
                else
                {
                    SingletonExtendMono<GameManager>.Instance.StartCoroutine(CheckState());
                }
            }
            else
            {
                if (MathchRunningItemViewData.sGetMemberInfo)
                {
                    NextLoadStep = LoadStep.HandleMessage;
                }
                else
                {
                    SingletonExtendMono<GameManager>.Instance.StartCoroutine(CheckState());
                }
            }
        }
        else
        {
            NextLoadStep = LoadStep.HandleMessage;
        }
    }
    /// <summary>
    /// Polls each frame while MathchRunningItemViewData.sGetMemberInfo is true. Once it reads
    /// false, it sends CgMapElementEnter for rooms other than PUBG and requests HandleMessage. If
    /// the flag is already false, this happens on the first pass.
    /// </summary>
    IEnumerator CheckState()
    {
        while (true)
        {
            if (MathchRunningItemViewData.sGetMemberInfo)
            {
                yield return null;
            }
            else
            {
                if(_RoomType != PsRoomType.PUBG)
                Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgMapElementEnter>((int)CgMapElementEnter.ID, true);
                NextLoadStep = LoadStep.HandleMessage;
                break;
            }
        }
    }
    /// <summary>
    /// 开始加载数据流程_LoadType 代表需要加载食用功能的boss模块0-不需要加载，1-需要加载普通模块，
    /// </summary>
    private int _LoadType = 0;
    /// <summary>
    /// Read by LoadOver in live FIGHT and MATCH loads to force the game start; StartLoading resets
    /// it to false.
    /// </summary>
    public bool EnterBattle = false;
    /// <summary>
    /// 加载的时候需要什么等
    /// </summary>
    /// <param name="sceneInitManager"></param>
    public void StartLoading(PsRoomType RoomType, FightSceneInitManager sceneInitManager )
    {
        // Resets the state for a new load and starts polling CheckStep. Since CheckStep acts only
        // on a difference, setting NextLoadStep to UI restarts the chain whenever _LoadStep is not
        // already UI, for example when it is Over from the previous load.
        EnterBattle = false;
        _SceneManager = sceneInitManager;
        _ReadlyCount = 0;
        _NewSceneAsset = _SceneManager.mAssetData;
        int ii = _NewSceneAsset._Map.Count;
        _RoomType = RoomType;
        NextLoadStep = LoadStep.UI;
        // ITEM rooms count only the map entries with buildings as cells; other rooms use the grid
        // side squared, so _Grid 4 gives 16 cells. Only non-ITEM rooms reset the progress and the
        // send flag here.
        if (_RoomType == PsRoomType.ITEM)
        {
            _LoadType = 0;
            _AllGridCount = 0;
            for (int a = 0; a < ii; a++)
            {
                if (_NewSceneAsset._Map[a]._sceneBuilds.Count > 0)
                {
                    _AllGridCount++;
                }
            }
            mCurLoad = 0;
            mSnakeData.Clear();
        }
        else
        {
            mCurLoad = 0;
            LoadPorcess = 0;
            _AllGridCount = _SceneManager.mAssetData._Grid * _SceneManager.mAssetData._Grid;
            _SendProcessMessage = false;
            _LoadType = 1;
            mSnakeData.Clear();
        }
        // mInit keeps the load callback from being registered again on later loads.
        if (!mInit)
        {
            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_LoadCallBack, LoadSnakeCallBack);
            mInit = true;
        }
        // CheckStep stays registered until LoadOver removes it.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1, CheckStep);
    }

    /// <summary>
    /// Polled step dispatcher: when NextLoadStep differs from _LoadStep, it records the new step
    /// and runs its loader once. HandleMessage is the exception: until mCanSendRoomStart is true,
    /// _LoadStep isn't updated, so the check repeats on every call.
    /// </summary>
    private void CheckStep()
    {
        if( NextLoadStep != _LoadStep )
        {
            switch (NextLoadStep)
            {
                case LoadStep.UI:
                    _LoadStep = NextLoadStep;
                    LoadUI();
                    break;
                case LoadStep.PreLoad:
                    _LoadStep = NextLoadStep;
                    LoadPreLoad();
                    break;
                case LoadStep.Build:
                    _LoadStep = NextLoadStep;
                    LoadBuild();
                    break;
                case LoadStep.HandleMessage:
                    if (mCanSendRoomStart)
                    {
                        _LoadStep = NextLoadStep;
                        // ITEM and PUBG rooms use the proximity-based message pass; other rooms
                        // use the match version. Both coroutines run on GameManager.
                        if (_RoomType == PsRoomType.ITEM || _RoomType == PsRoomType.PUBG)
                        {
                            SingletonExtendMono<GameManager>.Instance.StartCoroutine(HandleServerMessage());
                        }
                        else
                        {
                            SingletonExtendMono<GameManager>.Instance.StartCoroutine(HandleMatchServerMessage());
                        }
                    }
                    break;
                case LoadStep.Over:
                    _LoadStep = NextLoadStep;
                    LoadOver();
                    break;
            }
        }
    }
    /// <summary>
    /// Binds to the FightSceneInitManager found in the scene and caches its asset data, so the
    /// tower and length queries work without StartLoading.
    /// </summary>
    public void Init()
    {
        _SceneManager = GameObject.FindObjectOfType<FightSceneInitManager>() as FightSceneInitManager;
        _NewSceneAsset = _SceneManager.mAssetData;
    }

    /// <summary>
    /// Reads _MaxLength from the cached scene asset, so StartLoading or Init must have run first.
    /// </summary>
    public int GetSceneLength()
    {
        return _NewSceneAsset._MaxLength;
    }

    /// <summary>
    /// Realtime seconds at which a replay's snake queue was built, and at which ItemStart may run;
    /// set in HandleServerMessage and read in LoadOver.
    /// </summary>
    public float mSTime;
    public float mETime;

    /// <summary>
    /// Index in mSnakeData of the snake whose creation was last dispatched.
    /// </summary>
    private int mCurLoad = 0;
};
