/*
 * Routes each battle message from the server to the scene's managers, mostly by raising
 * EventManager events, and tracks one fight's lifecycle: start, result and result display. Until
 * FightSceneBase._LoadingOver is set, the two start messages only set LoadingManger.EnterBattle
 * and all other messages are queued in FightSceneBase._UnLoadIMessage; once loading is over, each
 * message goes straight to HandleUnLoadMessage. The result popup waits for both the result message
 * and, when a crystal destruction is pending, SetOver, and it appears at most once until Clear
 * resets the fight state. Message registration survives Clear.
 */
using System.Collections;
using System.Collections.Generic;
using FrameBase;
using Protocol;

/// <summary>
/// 战斗消息处理：把服务器的战斗消息交给场景里的各个管理器。
/// 场景加载完成前收到的消息先存进 FightSceneBase._UnLoadIMessage，由 LoadingManger 加载时回放。
/// </summary>
public class SceneData : Singleton<SceneData>, IMessageHandler
{
    // 消息id：1135-1230 按协议文件的顺序编号；1241 起的代码里没有依据，在这里定下
    private const int GcRoomStartId = 1135;
    private const int BcBattleRoomAllLoadOkId = 1137;
    private const int GcPubgJoinId = 1142;
    private const int GcMapElementAppearId = 1201;
    private const int GcMapElementDisappearId = 1202;
    private const int GcMapElementMoveId = 1206;
    private const int GcMapElementUpdateId = 1207;
    private const int GcMapElementEnterId = 1208;
    private const int GcMapElementGrowthId = 1209;
    private const int GcMapElementDeadId = 1211;
    private const int GcMapElementSpeedupId = 1215;
    private const int GcMapBulletUpdateId = 1217;
    private const int GcMapMonsterUpdateId = 1218;
    private const int GcMapBoxUpdateId = 1219;
    private const int GcMapBulletHitId = 1220;
    private const int GcMapElementAttributeUpdateId = 1221;
    private const int GcMapElementStateUpdateId = 1223;
    private const int GcMapEatResourceId = 1226;
    private const int GcMapDropId = 1227;
    private const int GcMapMineHitId = 1228;
    private const int GcServerMoveId = 1230;
    private const int GcRoomJoinId = 1241;
    private const int GcRoomFightResultId = 1242;
    private const int GcBuffChangeId = 1243;
    private const int GcGunGetId = 1244;
    private const int GcGunTimeoutId = 1245;
    private const int GcCircleMoveId = 1246;

    /// <summary>
    /// These ids are registered and unregistered together. A new message needs its id here and a
    /// case in HandleUnLoadMessage; with only the id, the message is received but then ignored.
    /// </summary>
    private static readonly int[] MessageIds = new int[]
    {
        GcRoomStartId, BcBattleRoomAllLoadOkId, GcPubgJoinId,
        GcMapElementAppearId, GcMapElementDisappearId, GcMapElementMoveId, GcMapElementUpdateId,
        GcMapElementEnterId, GcMapElementGrowthId, GcMapElementDeadId, GcMapElementSpeedupId,
        GcMapBulletUpdateId, GcMapMonsterUpdateId, GcMapBoxUpdateId, GcMapBulletHitId,
        GcMapElementAttributeUpdateId, GcMapElementStateUpdateId, GcMapEatResourceId, GcMapDropId,
        GcMapMineHitId, GcServerMoveId, GcRoomJoinId, GcRoomFightResultId, GcBuffChangeId,
        GcGunGetId, GcGunTimeoutId, GcCircleMoveId,
    };

    /// <summary>
    /// 战斗已进行的秒数（战斗界面计时）
    /// </summary>
    public static int sRunningTime = 0;

    /// <summary>
    /// 战斗已开始
    /// </summary>
    public static bool mReadlyStart = false;

    /// <summary>
    /// 水晶被摧毁，摧毁动画播完(SetOver)后才显示结算
    /// </summary>
    public bool mCryStalDestoryToOver = false;

    /// <summary>
    /// Makes RegistMessageHandler run its loop only once until UnRegistMessageHandler clears the
    /// flag.
    /// </summary>
    private bool mRegisted = false;
    /// <summary>
    /// Set by FightResult or FightResultPubg and read through GetFightOver.
    /// </summary>
    private bool mFightOver = false;
    /// <summary>
    /// Makes ShowFightResult open a popup at most once per fight.
    /// </summary>
    private bool mResultShow = false;
    /// <summary>
    /// Holds the result until it can be shown. It is also handed to whichever result popup opens.
    /// </summary>
    private GcRoomFightResult mResult = null;

    public SceneData()
    {
    }

    public void RegistMessageHandler()
    {
        //每场战斗开始时都会注册，只注册一次
        if (mRegisted)
        {
            return;
        }
        mRegisted = true;
        for (int i = 0; i < MessageIds.Length; i++)
        {
            CommunicationCenter.Instance.RegistMessageHandler(MessageIds[i], this);
        }
    }

    public void UnRegistMessageHandler()
    {
        // Cleared first, so the next RegistMessageHandler registers every id again.
        mRegisted = false;
        for (int i = 0; i < MessageIds.Length; i++)
        {
            CommunicationCenter.Instance.UnRegistMessageHandler(MessageIds[i], this);
        }
    }

    public void HandleMessage(object message, int id)
    {
        //进入房间的回复到了，加载流程才能开始处理缓存的消息
        if (id == GcRoomJoinId || id == GcMapElementEnterId || id == GcPubgJoinId)
        {
            // Set for any of these three replies, whether or not loading has finished.
            Singleton<LoadingManger>.Instance.mCanSendRoomStart = true;
        }

        // After loading, every message is handled immediately. Before that, the two start messages
        // are not queued and only set EnterBattle, so they are never replayed from the queue.
        if (FightSceneBase._LoadingOver)
        {
            HandleUnLoadMessage(message, id);
        }
        else if (id == GcRoomStartId || id == BcBattleRoomAllLoadOkId)
        {
            //加载完成时再开始战斗
            Singleton<LoadingManger>.Instance.EnterBattle = true;
        }
        else
        {
            // Appended to the end, so the queue keeps the order in which messages arrived.
            FightSceneBase._UnLoadIMessage.Add(new UnLoadIMessage(message, id));
        }
    }

    /// <summary>
    /// 处理一条战斗消息（加载完成后直接处理，加载时由LoadingManger回放）
    /// </summary>
    public void HandleUnLoadMessage(object data, int id)
    {
        EventManager eventManager = Singleton<EventManager>.Instance;
        // Ids without a case fall through and are ignored.
        switch (id)
        {
            case GcRoomStartId:
            case BcBattleRoomAllLoadOkId:
                // Either start message starts the fight; ForceStartGame ignores whichever comes
                // second.
                ForceStartGame();
                break;
            case GcRoomJoinId:
                eventManager.DispachEvent(GameEventDefine.Action_ShowFightTime, data);
                break;
            case GcPubgJoinId:
                GcPubgJoin pubgJoin = data as GcPubgJoin;
                // The player count goes out as its own event before the whole join message is
                // passed to the circle setup.
                eventManager.DispachEvent(GameEventDefine.Action_EatCNum, pubgJoin.num);
                eventManager.DispachEvent(GameEventDefine.Action_InitPubgSphere, pubgJoin);
                break;
            case GcCircleMoveId:
                eventManager.DispachEvent(GameEventDefine.Action_PubgSphereMove, data);
                break;
            case GcMapElementAppearId:
                ElementAppear(data as GcMapElementAppear);
                break;
            case GcMapElementDisappearId:
                ElementDisappear(data as GcMapElementDisappear);
                break;
            case GcMapElementMoveId:
                //服务器转来了移动，自己的蛇可以发下一次移动（往返时间用来修正和显示网络延迟）
                SnakeSelf.sGetMsgTime = UnityEngine.Time.realtimeSinceStartup;
                SnakeSelf.sCanSendMoveMsg = true;
                // The move event is raised after the timing flags are set, so its listeners
                // already see the updated values.
                eventManager.DispachEvent(GameEventDefine.Action_SnakeMove, data);
                break;
            case GcMapElementUpdateId:
                eventManager.DispachEvent(GameEventDefine.Action_SnakeRelive, data);
                break;
            case GcMapElementGrowthId:
                eventManager.DispachEvent(GameEventDefine.Action_SnakeGrowth, data);
                break;
            case GcMapElementDeadId:
                eventManager.DispachEvent(GameEventDefine.Action_SnakeDie, data);
                break;
            case GcMapElementSpeedupId:
                eventManager.DispachEvent(GameEventDefine.Action_SnakeSpeed, data);
                break;
            case GcMapBulletUpdateId:
                eventManager.DispachEvent(GameEventDefine.Action_SnakeBullet, data);
                break;
            case GcMapMonsterUpdateId:
                // Only the monsters list is dispatched, not the whole message, so listeners of
                // this event get the same payload as from ElementAppear.
                eventManager.DispachEvent(GameEventDefine.Action_CreateSnakeMonster, (data as GcMapMonsterUpdate).monsters);
                break;
            case GcMapBoxUpdateId:
                eventManager.DispachEvent(GameEventDefine.Action_SetMoveBox, data);
                break;
            case GcMapBulletHitId:
                eventManager.DispachEvent(GameEventDefine.Action_BulletHit, data);
                break;
            case GcMapElementAttributeUpdateId:
                ElementAttributeUpdate(data as GcMapElementAttributeUpdate);
                break;
            case GcMapElementStateUpdateId:
                ElementStateUpdate(data as GcMapElementStateUpdate);
                break;
            case GcMapEatResourceId:
                eventManager.DispachEvent(GameEventDefine.Action_DestoryTools, data);
                break;
            case GcMapDropId:
                eventManager.DispachEvent(GameEventDefine.Action_DropTools, data);
                break;
            case GcMapMineHitId:
                eventManager.DispachEvent(GameEventDefine.Action_MineHit, data);
                break;
            case GcServerMoveId:
                eventManager.DispachEvent(GameEventDefine.Action_FixedPlayPos, data);
                break;
            case GcBuffChangeId:
                eventManager.DispachEvent(GameEventDefine.Action_SnakeBuff, data);
                break;
            case GcGunGetId:
                eventManager.DispachEvent(GameEventDefine.Action_GetTools, data);
                // Listeners of Action_GetTools receive the message before GetTools attaches the
                // tool to the snake.
                GetTools(data as GcGunGet);
                break;
            case GcGunTimeoutId:
                eventManager.DispachEvent(GameEventDefine.Action_GunTimeOut, data);
                break;
            case GcRoomFightResultId:
                FightResult(data as GcRoomFightResult);
                break;
        }
    }

    // Hands a list the message carries on to its listeners when it holds anything.
    private static void DispachIfAny(int eventType, ICollection list)
    {
        // Empty lists are not dispatched, so listeners never receive a zero-count list; the list
        // itself must not be null.
        if (list.Count > 0)
        {
            Singleton<EventManager>.Instance.DispachEvent(eventType, list);
        }
    }

    private void ElementAppear(GcMapElementAppear data)
    {
        // Snakes are dispatched before FollowSelfSnake runs, and FollowSelfSnake then asks
        // SceneSnakeManager for the self snake.
        DispachIfAny(GameEventDefine.Action_CreateSnake, data.roles);
        FollowSelfSnake(data.roles);
        DispachIfAny(GameEventDefine.Action_CreateSnakeMonster, data.monsters);
        DispachIfAny(GameEventDefine.Action_CreateTower, data.towers);
        DispachIfAny(GameEventDefine.Action_CreateCrystal, data.crystals);
        DispachIfAny(GameEventDefine.Action_CreateBox, data.boxs);
        DispachIfAny(GameEventDefine.Action_CreateFood, data.foods);
        DispachIfAny(GameEventDefine.Action_CreateTools, data.items);
        DispachIfAny(GameEventDefine.Action_CreateLandmine, data.mines);
        DispachIfAny(GameEventDefine.Action_BulletCreate, data.bullets);
    }

    /// <summary>
    /// 自己的蛇创建出来，镜头就跟着它（死后复活时由SnakeSelf.OnRevive再跟上）
    /// </summary>
    private void FollowSelfSnake(List<PsMapRole> roles)
    {
        // Compares each role's element id with the player's RoleId, and the camera is set only
        // once even if the id appears twice.
        string selfId = Singleton<PlayerInfoManager>.Instance.RoleId;
        for (int i = 0; i < roles.Count; i++)
        {
            if (roles[i].element.elementId.Equals(selfId))
            {
                CameraFollow._Instance.SetSnakePos(Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase(), true);
                return;
            }
        }
    }

    private void ElementDisappear(GcMapElementDisappear data)
    {
        DispachIfAny(GameEventDefine.Action_DestoryPlayer, data.roles);
        DispachIfAny(GameEventDefine.Action_DestoryMonster, data.monsters);
        // Towers and boxes both go to the same destroy event.
        DispachIfAny(GameEventDefine.Action_DestoryFightObject, data.towers);
        DispachIfAny(GameEventDefine.Action_DestoryFightObject, data.boxs);
        DispachIfAny(GameEventDefine.Action_DestoryLandmine, data.mines);
    }

    /// <summary>
    /// 建筑（塔、水晶、宝箱）的属性交给FactoryGameObject，其余交给蛇
    /// </summary>
    private void ElementAttributeUpdate(GcMapElementAttributeUpdate data)
    {
        EventManager eventManager = Singleton<EventManager>.Instance;
        // The count is read once, before the loop.
        int count = data.psMapElementAttributeUpdate.Count;
        PsMapElementAttributeUpdate update = null;
        for (int i = 0; i < count; i++)
        {
            update = data.psMapElementAttributeUpdate[i];
            // For example, an update whose elementType is CRYSTAL goes to Action_UpdateAttribute,
            // while one for a snake or monster goes to Action_SnakeElementAttribute.
            if (IsBuild(update.elementType))
            {
                eventManager.DispachEvent(GameEventDefine.Action_UpdateAttribute, update);
            }
            else
            {
                eventManager.DispachEvent(GameEventDefine.Action_SnakeElementAttribute, update);
            }
        }
    }

    /// <summary>
    /// 建筑的状态交给FactoryGameObject，其余的（地图道具）交给SceneFoodManager
    /// </summary>
    private void ElementStateUpdate(GcMapElementStateUpdate data)
    {
        if (IsBuild(data.elementType))
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateFactoryBuff, data);
        }
        else
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateToolsState, data);
            //蛇的地雷、护盾用完：地雷缩没，护盾飞回家
            SnakeBase snake = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(data.elementId);
            for (int i = 0; snake != null && i < data.removes.Count; i++)
            {
                // Only mine and shield removals reach the snake; any other removed state travels
                // only in the event.
                if (data.removes[i] == PsStateType.STATE_MINEUSABLE || data.removes[i] == PsStateType.STATE_SHIELD)
                {
                    snake.SetTools(null, data.removes[i]);
                }
            }
        }
    }

    /// <summary>
    /// 捡到道具：自己的交给战斗界面的地雷按钮（不是地雷就隐藏），地雷、护盾挂到蛇身上
    /// </summary>
    private void GetTools(GcGunGet data)
    {
        if (data.elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
        {
            // Only the self player's pickup updates the battle UI's landmine count.
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetLandmineCount, data.gunMetaId);
        }
        SnakeBase snake = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(data.elementId);
        if (snake == null)
        {
            return;
        }
        // The landmine table is checked first, so an id found in both tables is attached as a
        // mine. An id found in neither attaches nothing.
        if (Singleton<LandmineDataManager>.Instance.JudgeHaveID(data.gunMetaId))
        {
            snake.SetTools(data.gunMetaId, PsStateType.STATE_MINEUSABLE);
        }
        else if (Singleton<SheildDataManager>.Instance.mDatas.Exists(item => item.id == data.gunMetaId))
        {
            snake.SetTools(data.gunMetaId, PsStateType.STATE_SHIELD);
        }
    }

    private bool IsBuild(PsElementType type)
    {
        // Towers, crystals and boxes are treated as buildings; every other element type counts as
        // a snake or map item.
        return type == PsElementType.TOWER || type == PsElementType.CRYSTAL || type == PsElementType.BOX;
    }

    /// <summary>
    /// 战斗开始：关掉加载界面，蛇开始移动
    /// </summary>
    public void ForceStartGame()
    {
        // Both start messages can reach this method, so only the first call runs. The flag is
        // reset only by Clear.
        if (mReadlyStart)
        {
            return;
        }
        mReadlyStart = true;
        SingletonExtendMono<UIManager>.Instance.ClearLaterUI();
        Singleton<SceneSnakeManager>.Instance.SetNewSnakeStateToMove();
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_StartMove, null);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateAllHp, null);
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.BlackAudio, "BlackMusic");
        Singleton<CamerManager>.Instance.SceneEffectManager.SetStart(0.5f);
    }

    public bool GetFightOver()
    {
        return mFightOver;
    }

    private void FightResult(GcRoomFightResult result)
    {
        // The result is kept even when showing it has to wait, so SetOver or FightResultPubg can
        // show it later.
        mResult = result;
        mFightOver = true;
        //排行榜停在结束时
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateRankAll, null);
        if (!mCryStalDestoryToOver)
        {
            // With a crystal destruction pending, showing the result is left to SetOver.
            ShowFightResult();
        }
    }

    /// <summary>
    /// 水晶摧毁动画播完
    /// </summary>
    public void SetOver()
    {
        // If the animation finishes before the result has arrived, only the flag is cleared, and
        // FightResult shows the result when it arrives.
        mCryStalDestoryToOver = false;
        if (mResult != null)
        {
            ShowFightResult();
        }
    }

    /// <summary>
    /// 吃鸡里自己死了或只剩自己：战斗对自己结束，结果到了就显示
    /// </summary>
    public void FightResultPubg()
    {
        // The fight is marked over right away. If the result arrives later, FightResult shows it
        // unless a crystal destruction is pending.
        mFightOver = true;
        if (mResult != null)
        {
            ShowFightResult();
        }
    }

    private void ShowFightResult()
    {
        // Guards against SetOver, FightResult and FightResultPubg each reaching this method in the
        // same fight.
        if (mResultShow)
        {
            return;
        }
        mResultShow = true;
        // Snakes are set idle and cached while the scene still holds them, and the current scene
        // (which must be a FightSceneBase for the cast) closes its fight UI before the popup
        // opens.
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SnakeToIdle, null);
        //结算界面的玩家条目从这场战斗的蛇取性别和是否机器人
        CacheSnake.Intance.SetData(Singleton<SceneSnakeManager>.Instance.mSnakeBaseMap);
        (SingletonExtendMono<GameSceneManager>.Instance.GetCurScene() as FightSceneBase).ClearSceneUIData();

        UIManager uiManager = SingletonExtendMono<UIManager>.Instance;
        // ITEM and PUBG rooms always get the limited-mode popup, whatever the camps. Otherwise
        // team.winCamp is compared with the self snake's camp; for example, winCamp 1 and self
        // camp 1 opens FightVicProxy.
        if (mResult.type == PsRoomType.ITEM || mResult.type == PsRoomType.PUBG)
        {
            uiManager.ShowPopUI<LimitFightOverProxy>(UI_SkinID.UI_LimiteFightOver, LoadResultOver);
        }
        else if (mResult.team.winCamp == Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp)
        {
            uiManager.ShowPopUI<FightVicProxy>(UI_SkinID.UI_VicPre, LoadResultOver);
        }
        else
        {
            uiManager.ShowPopUI<FightDefeProxy>(UI_SkinID.UI_DefePre, LoadResultOver);
        }
    }

    private void LoadResultOver(UIInfo info)
    {
        // Whichever popup opens receives the same stored result.
        info.m_ViewBaseProxy.OnInitData(mResult);
    }

    /// <summary>
    /// 离开战斗时清掉这场战斗的状态（消息注册保留）
    /// </summary>
    public void Clear()
    {
        // mRegisted is not touched, so the message handlers stay registered and the next
        // RegistMessageHandler returns early.
        mFightOver = false;
        mResultShow = false;
        mResult = null;
        mCryStalDestoryToOver = false;
        // The static fields are reset here too, along with the shared message queue, so nothing
        // from this fight carries over to the next one.
        mReadlyStart = false;
        sRunningTime = 0;
        FightSceneBase._UnLoadIMessage.Clear();
        // Cleared so the next fight waits for its own join reply before LoadingManger can go on.
        Singleton<LoadingManger>.Instance.mCanSendRoomStart = false;
    }
}
