/*
 * Loads the prefabs listed in BackstageLoadingManager's list one at a time, each request starting
 * only from the previous one's completion callback with the next index. Awake loads six fight
 * bundles and starts the first chain, LoadRes, at index 0; ReLoadPubgBuild and ReLoadMatchBuild
 * start chains at the first entry of type 2 or type 4. Ending a chain sets its m_Loading…Over flag
 * and loads the snake bundles; most end paths also unload the bullets and builds bundles and fire
 * mLoadingOverCallBack, clearing it so it runs once. The chains share mCurIndex, mItem and the
 * callback field.
 */
using FrameBase;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 后台数据加载器
/// </summary>
public class BackstageLoading : SingletonExtendMono<BackstageLoading>
{
    public delegate void BackstageLoadingCallBack();
    
    /// <summary>
    /// Its order decides the load order; each chain walks it by index.
    /// </summary>
    protected List<BackstageLoadingItem> mDatas;

    protected int                        mCurIndex;
    /// <summary>
    /// Captured once in Awake; entries added to the list later are never reached by any chain.
    /// </summary>
    protected int                        mAllIndex;

    BackstageLoadingItem                 mItem;

    public bool m_LoadingBaseOver = false;
    public bool m_LoadingMatchOver = false;
    public bool m_LoadingPubgOver = false;

    public   BackstageLoadingCallBack mLoadingOverCallBack;


    protected override void Awake()
    {
        base.Awake();
        
        mDatas = Singleton<BackstageLoadingManager>.Instance.mDatas;

        mAllIndex = mDatas.Count;
        mCurIndex = 0;
        // Bullets and builds are unloaded again when a chain ends; the other four bundles stay
        // loaded.
        SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle("bullets.assetbundle");
        SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle("bulletsbase.assetbundle");
        SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle("builds.assetbundle");
        SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle("buildsbase.assetbundle");
        SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle("foods.assetbundle");
        SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle("foodsbase.assetbundle");
        // StartCoroutine runs the body up to its first yield at once, so the first request goes
        // out during Awake. An empty list makes mDatas[0] throw.
        StartCoroutine(LoadRes(0));
    }

    IEnumerator LoadRes(int index)
    {
        
        mItem = mDatas[index];
        // Type 1 loads as a bullet and type 3 as food; a type 2 entry ends this chain through
        // LoadResourceFinish's null-object path. Any other type starts no load, so no callback
        // arrives and m_LoadingBaseOver stays false.
        if(mItem.Type == 1f)
        {
             SingletonExtendMono < ResourceManager>.Instance.NewLoadResourcesAsync(mDatas[index].id,
                FrameBase.LoadType.Type_Bullet, LoadResourceFinish, TextData.Asset_Prefab, index);
        }
        else if (mItem.Type == 2f)
        {
            LoadResourceFinish(null, null);
        }
        else if (mItem.Type == 3f)
        {
            SingletonExtendMono< ResourceManager>.Instance.NewLoadResourcesAsync(mDatas[index].id,
                FrameBase.LoadType.Type_Food, LoadResourceFinish, TextData.Asset_Prefab, index);

        }
        yield return null;
    }
    IEnumerator LoadRes2(int index)
    {
        mItem = mDatas[index];
        // Any entry that is not type 2 ends this chain at once, setting m_LoadingPubgOver without
        // firing mLoadingOverCallBack. For types [1, 3, 2, 2, 4], ReLoadPubgBuild starts at index
        // 2, loads 2 and 3, and index 4 lands in the else branch.
        if (mItem.Type == 2f)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(mDatas[index].id,
                FrameBase.LoadType.Type_Build, LoadResourceFinish2, TextData.Asset_Prefab, index);
        }
        else
        {
            m_LoadingPubgOver = true;
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_Snake]);
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_SnakeOtherTex]);
            SingletonExtendMono<ResourceManager>.Instance.LoadResources("200001", FrameBase.LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
            SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("bullets.assetbundle");
            SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("builds.assetbundle");
        }
        yield return null;
    }

    IEnumerator LoadRes3(int index)
    {
        mItem = mDatas[index];
        // Only type 4 entries load; any other entry stops the chain with m_LoadingMatchOver still
        // false.
        if (mItem.Type == 4f)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(mDatas[index].id,
                LoadType.Type_Build, LoadResourceFinish3, TextData.Asset_Prefab, index);
        }
        yield return null;
    }
    public void ReLoadPubgBuild()
    {
        // If the list has no type 2 entry, mCurIndex keeps its previous value and LoadRes2 ends
        // the chain at that entry straight away.
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].Type == 2f )
            {
                mCurIndex = i;
                break;
            }
        }
        StartCoroutine(LoadRes2(mCurIndex));
    }
    public void ReLoadMatchBuild()
    {
        // If the list has no type 4 entry, mCurIndex keeps its previous value and LoadRes3 starts
        // no load there.
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].Type == 4f)
            {
                mCurIndex = i;
                break;
            }
        }
        StartCoroutine(LoadRes3(mCurIndex));
    }
       
    private void LoadResourceFinish(UnityEngine.Object obj, params object[] data)
    {
        // A null object, as passed for a type 2 entry, ends the base chain without unloading the
        // bullets and builds bundles.
        if (obj == null)
        {
            m_LoadingBaseOver = true;
            if (mLoadingOverCallBack != null)
            {
                mLoadingOverCallBack();
                mLoadingOverCallBack = null;
            }
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_Snake]);
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_SnakeOtherTex]);
            return;
        }
        // data[0] holds the index LoadRes passed as the trailing argument; the next entry is
        // requested until the index reaches mAllIndex.
        int index = (int)data[0];
        index++;
        if (index>= mAllIndex)
        {
            m_LoadingBaseOver = true;
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_Snake]);
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_SnakeOtherTex]);
            SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("bullets.assetbundle");
            SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("builds.assetbundle");
            if (mLoadingOverCallBack != null)
            {
                mLoadingOverCallBack();
                mLoadingOverCallBack = null;
            }
        }
        else
        {
            StartCoroutine(LoadRes(index));
        }
    }
    private void LoadResourceFinish2(UnityEngine.Object obj, params object[] data)
    {
        // Unlike LoadResourceFinish this ignores obj, so a null result still advances to the next
        // entry.
        int index = (int)data[0];
        index++;
        if (index >= mAllIndex)
        {
            m_LoadingPubgOver = true;
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_Snake]);
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_SnakeOtherTex]);
            SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("bullets.assetbundle");
            SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("builds.assetbundle");

            if (mLoadingOverCallBack != null)
            {
                mLoadingOverCallBack();
                mLoadingOverCallBack = null;
            }
        }
        else
        {
            StartCoroutine(LoadRes2(index));
        }
    }

    private void LoadResourceFinish3(UnityEngine.Object obj, params object[] data)
    {
        int index = (int)data[0];
        index++;
        if (index >= mAllIndex)
        {
            m_LoadingMatchOver = true;
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_Snake]);
            SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle(ResourceManager.AssetHashMap[AssetType.Asset_SnakeOtherTex]);
            SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("bullets.assetbundle");
            SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("builds.assetbundle");
            // Only the match chain loads this second skin prefab.
            SingletonExtendMono<ResourceManager>.Instance.LoadResources("200001", FrameBase.LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
            SingletonExtendMono<ResourceManager>.Instance.LoadResources("101012_Snake", FrameBase.LoadType.Type_SnakeSkin, TextData.Asset_Prefab);

            if (mLoadingOverCallBack != null)
            {
                mLoadingOverCallBack();
                mLoadingOverCallBack = null;
            }
        }
        else
        {
            StartCoroutine(LoadRes3(index));
        }
    }
}
