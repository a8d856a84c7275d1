/*
 * Enters and leaves the 5v5 fight map. On entering it sets the scene type, clears all UI, and runs
 * the shared fight setup in the base class, which finds mSceneManager. It then loads the map's
 * collision data if the text asset exists, and finally starts loading with that manager, so
 * base.OnEnterScene has to come before StartLoading.
 */
using Protocol;
using FrameBase;
using UnityEngine;

/// <summary>
/// 5v5战斗场景 (BattleMap)
/// </summary>
public class FightScene : FightSceneBase
{
    /// <summary>
    /// 进入战斗场景
    /// </summary>
    /// <param name="info">Info.</param>
    public override void OnEnterScene(object info)
    {
        _SceneType = PsRoomType.FIGHT;
        SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        base.OnEnterScene(info);

        // 初始化碰撞数据
        var asset = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.FightMapCollider], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
        if (null != asset)
        {
            Singleton<BattleCollisionManager>.Instance.InitData(asset.ToString());
        }
        Singleton<LoadingManger>.Instance.StartLoading(PsRoomType.FIGHT, mSceneManager);
    }

    /// <summary>
    /// 退出战斗场景
    /// </summary>
    public override void OnExitScene()
    {
        Singleton<SceneBulletManger>.Instance.Clear();

        // Reset so that messages arriving before the next fight has loaded are buffered by
        // SceneData instead of being handled.
        _LoadingOver = false;
        base.OnExitScene();
    }

    public override void ClearSceneUIData()
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_NewNamePanel);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_TeamFightMain);
    }
}
