// Base of the fight scenes: the fight state the fight code shares, and the enter/exit common to every fight map.
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// The static fields are shared by every fight scene and outlive scene changes. They keep their
/// values until reset, for example by FightScene.OnExitScene for _LoadingOver and by
/// SceneData.Clear for _UnLoadIMessage.
/// </summary>
public abstract class FightSceneBase : BaseFightScene
{
    /// <summary>
    /// 玩家选择的战斗模式
    /// </summary>
    public static PsRoomType _FightType = PsRoomType.ROOM_TYPE_UNKNOW;

    /// <summary>
    /// 当前战斗场景的类型
    /// </summary>
    public static PsRoomType _SceneType = PsRoomType.ROOM_TYPE_UNKNOW;

    /// <summary>
    /// 加载完成前收到的战斗消息，加载后由LoadingManger交给SceneData处理
    /// </summary>
    public static List<UnLoadIMessage> _UnLoadIMessage = new List<UnLoadIMessage>();

    /// <summary>
    /// 战斗场景是否加载完成
    /// </summary>
    public static bool _LoadingOver = false;

    /// <summary>
    /// 玩家段位，决定水晶和防御塔的血量护盾
    /// </summary>
    public static Belt sBelt;

    protected FightSceneInitManager mSceneManager;

    protected NewSceneAsset mNewSceneAsset;

    public override void OnEnterScene(object info)
    {
        // The scene camera and FightSceneInitManager are looked up in the scene that is already
        // loaded. Each scene manager is given its root (and, for food, the grid) from
        // mSceneManager before its event listeners start.
        SingletonExtendMono<ResourceManager>.Instance.LoadFightSceneAssetBundle();
        Singleton<CamerManager>.Instance.SceneEffectManager.Init();
        Singleton<CamerManager>.Instance.SceneCamera = GameObject.FindGameObjectWithTag("SceneCamera").GetComponent<Camera>();

        mSceneManager = GameObject.FindObjectOfType<FightSceneInitManager>();
        mNewSceneAsset = mSceneManager.mAssetData;
        // The belt is chosen from the player's grade score once, each time a fight scene is
        // entered.
        sBelt = Singleton<BeltManager>.Instance.GetBelt(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore);

        Singleton<SceneSnakeManager>.Instance.SetRoot(mSceneManager.mSnakesRoot.transform);
        Singleton<SceneSnakeManager>.Instance.InitEventListener();

        Singleton<SceneFoodManager>.Instance.SetRoot(mSceneManager.mFoodsRoot.transform);
        Singleton<SceneFoodManager>.Instance.InitGrid(mNewSceneAsset._Grid);
        Singleton<SceneFoodManager>.Instance.InitEventListener();

        Singleton<SceneBulletManger>.Instance.SetRoot(mSceneManager.mBulletsRoot.transform);
        Singleton<SceneBulletManger>.Instance.InitEventListener();

        Singleton<SceneEffectManager>.Instance.SetRoot(mSceneManager.mEffectsRoot.transform);
    }

    public override void OnExitScene()
    {
        // The per-fight managers are cleared before the base exit. Scene bullets are cleared by
        // FightScene itself rather than here.
        Singleton<SceneSnakeManager>.Instance.Clear();
        Singleton<SceneFoodManager>.Instance.Clear();
        Singleton<SceneGunManager>.Instance.Clear();
        Singleton<SceneEffectManager>.Instance.Clear();
        Singleton<HpHudManager>.Instance.Clear();
        //自己的蛇带走了听器，还给UI
        SingletonExtendMono<UIManager>.Instance.GetUIRoot().gameObject.GetComponent<AudioListener>().enabled = true;
        base.OnExitScene();
    }

    /// <summary>
    /// 战斗结束时关闭本场景的战斗界面
    /// </summary>
    public abstract void ClearSceneUIData();
}
