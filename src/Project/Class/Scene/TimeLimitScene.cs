/*
 * Runs the ITEM room scene. On entry it sets the scene type, registers the scene data handlers and
 * asks the server to enter the room. It then loads the map collision text into
 * BattleCollisionManager, unloads the data asset bundle and starts loading. On exit it re-enables
 * the audio listener on the UI root, clears scene bullets and resets the loading flag before the
 * base exit.
 */
using Protocol;
using FrameBase;
using DG.Tweening;
using UnityEngine;

public class TimeLimitScene : FightSceneBase
{
    #region 场景行为

    protected FightMainProxy mFightMainProxy = null;
    protected BulltinNoticeProxy mBulltinNoticeProxy = null;

    public override void OnEnterScene(object info)
    {
        _SceneType = PsRoomType.ITEM;

        base.OnEnterScene(info);
        
        Singleton<SceneData>.Instance.RegistMessageHandler();

        if (GlobalMessageHandler.BattleReply != null)
        {
            // A pending battle reply supplies the stage id once; clearing it makes later entries
            // send an empty stage id.
            Singleton<NetMessageSendManager>.Instance.SendEnterRoom(Protocol.PsRoomType.ITEM, GlobalMessageHandler.BattleReply.stageId);
            //此场景接入即重连
            GlobalMessageHandler.BattleReply = null;
        }
        else
        {
            Singleton<NetMessageSendManager>.Instance.SendEnterRoom(Protocol.PsRoomType.ITEM, string.Empty);
        }

        //加载地图碰撞点
        var mColliderAsset = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.TimeLimitMapCollider], LoadType.Type_Datas,
              TextData.Asset_Txt) as TextAsset;
        // If the collision asset fails to load, collision data is simply not initialised.
        if (mColliderAsset != null)
        {
            Singleton<BattleCollisionManager>.Instance.InitData(mColliderAsset.ToString());
        }

        SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundleFalse(ResourceManager.AssetHashMap[AssetType.Asset_Datas]);
        Singleton<LoadingManger>.Instance.StartLoading(PsRoomType.ITEM, mSceneManager);
    }

    private void OnLoadOver(UIInfo info)
    {
        Singleton<LoadingManger>.Instance.StartLoading(PsRoomType.ITEM, mSceneManager);
    }

    public override void OnExitScene()
    {
        SingletonExtendMono<UIManager>.Instance.GetUIRoot().gameObject.GetComponent<AudioListener>().enabled = true;
        Singleton<SceneBulletManger>.Instance.Clear();
        _LoadingOver = false;

        base.OnExitScene();
    }

    public override void ClearSceneUIData()
    {
       
        // Closes the naming panel and the main fight UI.
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_NewNamePanel);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_FightMain);
    }
    #endregion
}
