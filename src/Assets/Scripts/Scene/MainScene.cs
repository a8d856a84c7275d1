/*
 * Prepares the main menu. It resets the room type, clears the UI, reloads asset bundle state after
 * an update, loads the main scene bundle, rebuilds scene builds, queues the notice and goods
 * pop-ups and shows the menu.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class MainScene : BaseScene
{
    public override void OnEnterScene(object info)
    {
        SceneName = "MainScene";


        FightSceneBase._SceneType = PsRoomType.ROOM_TYPE_UNKNOW;
        UIManager.Instance.ClearAll(false);
        UIManager.Instance.ClearLaterUI();
        // Runs once per update: the flag is cleared at the end of this block, so later entries
        // skip the forced bundle reload and shader setup.
        if (GameConfig.isUpdate)
	    {


            ResourceManager.Instance.ForceClearAllAssetBundle();
        ResourceManager.Instance.InitManifest();
        ResourceManager.Instance.LoadGameNeedResources();

        ResourceManager.Instance.InitShader();
        GameConfig.isUpdate = false;
	    }
        ResourceManager.Instance.LoadMainSceneAssetBundle();
        // The data bundle is unloaded only after the main scene bundle has been requested.
        ResourceManager.Instance.UnLoadAssetBundle("datas.assetbundle");
        SceneInitManager sceneInit = GameObject.FindObjectOfType<SceneInitManager>();
        if (sceneInit != null)
        {
            sceneInit.InitBuild();
        }
        UIManager.Instance.ShowPopUI<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice);
        UIManager.Instance.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);

        UIManager.Instance.ShowUI<MenuViewProxy>(UI_SkinID.UI_Menu, UIAnchorType.Center, false, true, null);


        if (BackstageLoading.Instance == null)
        {
            GameManager.Instance.gameObject.AddComponent<BackstageLoading>();
        }
    }

    public override void OnExitScene()
    {

        AudioManager.Instance.PlayStopAudio(AudioType.BlackAudio);
        SceneData.Instance.Clear();
        ResourceManager.Instance.Clear();

        string nextScene = GameSceneManager.Instance.getNextSceneName();
        // Both branches clear all UI with true, so the guide type does not change the result.
        if (GuideProxy.Instance != null && GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
        {
            UIManager.Instance.ClearAll(true);
        }
        else
        {
            UIManager.Instance.ClearAll(true);
        }
        base.OnExitScene();
    }

    public static bool SetAgain = false;

}
