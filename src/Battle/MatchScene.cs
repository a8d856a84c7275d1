/*
 * Sets up and tears down the 3v3 match battle scene. On entry it sets the room type, starts the
 * bullet manager's event listeners and clears all UI before the base entry runs. It then loads the
 * 3v3 map collider text into the collision manager and starts loading. On exit it clears bullets
 * and resets the loading flag before the base exit runs.
 */
using Protocol;
using FrameBase;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 3v3战斗场景
/// </summary>
public class MatchScene : FightSceneBase
{
    /// <summary>
    /// 进入战斗场景
    /// </summary>
    /// <param name="info">Info.</param>
    public override void OnEnterScene(object info)
    {
        _SceneType = PsRoomType.MATCH;
        Singleton<SceneBulletManger>.Instance.InitEventListener();
        SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        base.OnEnterScene(info);

        // 初始化碰撞数据

        var asset = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.FightMap3V3MapCollider], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
        // If the collider asset is not found, collision setup is skipped without error and loading
        // still starts.
        if (null != asset)
        {
            Singleton<BattleCollisionManager>.Instance.InitData(asset.ToString());
        }
        Singleton<LoadingManger>.Instance.StartLoading(PsRoomType.MATCH, mSceneManager);
    }
    /// <summary>
    /// 退出战斗场景
    /// </summary>
    public override void OnExitScene()
    {
        Singleton<SceneBulletManger>.Instance.Clear();

        _LoadingOver = false;
        base.OnExitScene();
    }
    public override void ClearSceneUIData()
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_NewNamePanel);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_TeamFightMain);
    }
}
