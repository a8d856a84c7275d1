/*
 * Preloads scene resources before play starts. Init takes the item list from PreLoadManager and
 * runs PreloadingLoad as a coroutine on the GameManager instance. The coroutine keeps the items
 * that match the scene type, puts bullets, landmines and guns into their scene managers, and
 * registers audio clips. It then sets PreLoadingOver and sends the preloading-over event.
 * PreLoadMoreSceneObjectByType separately fills PoolManager with food objects for type 4 items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

///<summary>
///场景预加载管理器
///</summary>
public class ScenePreLoadingManager : Singleton<ScenePreLoadingManager>, ISceneManger
{
    #region 成员变量
    //是否预加载完成
    public bool PreLoadingOver = false;

    //临时wait缓存
    private WaitForSeconds shortWait100 = new WaitForSeconds(0.1f);
    private WaitForSeconds shortWait50 = new WaitForSeconds(0.05f);
    private WaitForSeconds shortWait10 = new WaitForSeconds(0.01f);
    #endregion

    #region 接口方法
    //添加事件监听
    public void InitEventListener()
    {

    }

    //设置场景根节点
    public void SetRoot(Transform root)
    {

    }

    //清理场景数据
    public void Clear()
    {

    }

    //初始化
    public void Init(int type)
    {
        PreLoadManager preLoadMgr = Singleton<PreLoadManager>.Instance;
        List<PreLoadItem> listItem = preLoadMgr.GetPreLoadItems();
        // The coroutine runs on the GameManager instance, so Init returns at once and the loading
        // is spread over later frames.
        SingletonExtendMono<GameManager>.Instance.StartCoroutine(PreloadingLoad(listItem, type));
    }

    /// <summary>
    /// 根据敌人预加载更多的资源对象，以及资源
    /// </summary>
    public void PreLoadMoreSceneObjectByType(int type)
    {
        PreLoadManager preLoadMgr = Singleton<PreLoadManager>.Instance;
        List<PreLoadItem> listItem = preLoadMgr.GetPreLoadItems();
        PreLoadItem pli = null;
        int nLen = listItem.Count;
        GameObject obj = null;
        // Only type 4 does any work here; types 3, 7 and any other value leave the pools
        // unchanged.
        if (type == 3)
        {
        }
        else if (type == 4)
        {
            for (int i = 0; i < nLen; ++i)
            {
                pli = listItem[i];
                if (pli.Type != type)
                {
                    continue;
                }
                // Food objects are loaded by pli.param1, not pli.id, while pli.id becomes the
                // pooled item's mMetaID.
                obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(pli.param1, LoadType.Type_Food, TextData.Asset_Prefab);
                if (obj == null)
                {
                    // A null load ends the whole loop, so every later item of this type is not
                    // pooled either.
                    break;
                }
                SceneFood item = new SceneFood();
                item.InitFoodScene(obj);
                item.mMetaID = pli.id;
                SingletonExtendMono<PoolManager>.Instance.Put(item);
            }
        }
        else if (type == 7)
        {
        }
    }

    //带进度的预加载
    IEnumerator PreloadingLoad(List<PreLoadItem> data, int sceneType)
    {
        int nLen = data.Count;
        int i = 0;
        PreLoadItem pli = null;
        int count = 0;
        int type = -1;
        GameObject obj = null;
        while (true)
        {
            // The completion check runs before indexing, so an empty list sets PreLoadingOver and
            // sends the event on the first step.
            if (i >= nLen)
            {
                PreLoadingOver = true;
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_PreloadingOver, null);
                break;
            }
            pli = data[i];
            //预加载场地资源
            if (sceneType == 0)
            {
                if (pli.SceneType != 1)
                {
                    ++i;
                    continue;
                }
            }
            else if (sceneType == 1)
            {
                if (pli.SceneType2 != 1)
                {
                    ++i;
                    continue;
                }
            }
            type = (int)pli.Type;
            count = (int)pli.Count;
            switch (type)
            {
                case 0:
                    break;
                case 1://子弹，
                    SceneBulletManger sbm = Singleton<SceneBulletManger>.Instance;
                    obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(pli.id, LoadType.Type_Bullet, TextData.Asset_Prefab);
                    //对地雷类型的子弹特殊处理
                    if (pli.param1.Equals("2"))
                    {
                        obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(pli.id, LoadType.Type_Bullet, TextData.Asset_Prefab);
                        // The landmine is parented under the bullet root and pooled through
                        // RecycleLandmin as a SceneFood. The break skips the Bullet component
                        // setup below.
                        obj.transform.parent = sbm.Root;
                        SceneFood landmine = new SceneFood();
                        landmine.InitFoodScene(obj);
                        landmine.mMetaID = pli.id;
                        sbm.RecycleLandmin(landmine);
                        break;
                    }
                    obj.transform.parent = sbm.Root;
                    // A normal bullet uses pli.id as both its meta id and its resource id.
                    Bullet bt = obj.AddComponent<Bullet>();
                    bt.SetMeateID(pli.id);
                    bt.SetResID(pli.id);
                    sbm.RecycleBullet(bt);
                    break;
                case 2:
                    SceneGunManager sgm = Singleton<SceneGunManager>.Instance;
                    // Count only gates creation, so any positive value makes exactly one gun; for
                    // example, Count 3 still pools one.
                    if (count > 0)
                    {
                        obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(pli.id, LoadType.Type_Food, TextData.Asset_Prefab);
                        SceneGun item = new SceneGun();
                        item.mMateID = pli.id;
                        item.mItemObj = obj;
                        sgm.PutGun(item);
                    }
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    AudioManager am = Singleton<AudioManager>.Instance;
                    //先加音效文件
                    if (!am.CheckAudioClip(pli.id))
                    {
                        // Only the "BlackMusic" id is loaded as an mp3 asset; every other audio id
                        // is loaded as ogg.
                        if (pli.id.Equals("BlackMusic"))
                        {
                            UnityEngine.Object audiojj = SingletonExtendMono<ResourceManager>.Instance.LoadResources(pli.id, LoadType.Type_Audio, TextData.Asset_Mp3);
                            am.AddAudioClip(pli.id, audiojj as AudioClip);
                        }
                        else
                        {
                            UnityEngine.Object audiojj = SingletonExtendMono<ResourceManager>.Instance.LoadResources(pli.id, LoadType.Type_Audio, TextData.Asset_Ogg);
                            am.AddAudioClip(pli.id, audiojj as AudioClip);
                        }

                    }
                    break;
            }
            ++i;
            //残留问题- -，只加载0关场景时别添加进度
            if (sceneType == 1)
            {
                // For sceneType 1 the kept items add no progress and do not yield, so they all
                // load within one frame.
                continue;
            }
            // Each kept item adds 15 divided by the full list length, skipped items included. For
            // example, 30 items give 0.5 each and at most 15 in total.
            Singleton<LoadingManger>.Instance.LoadPorcess += (float)15 / data.Count;
            yield return null;
        }
        yield return null;
        // The audio asset bundle is released only after the completion event and one more frame.
        SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundleFalse(ResourceManager.AssetHashMap[AssetType.Asset_Audio]);
    }
    #endregion
}
