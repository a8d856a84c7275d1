/*
 * Builds the fight scene from the placement data in mAssetData: world buildings first, then the
 * grid cells. LoadStaticMap or LoadAllMap stores the callback and starts LoadStaticBuild, which
 * loads the world builds asynchronously one after another through LoadWorldOver and calls the
 * callback with -1 when done. StartAllMap then loads one grid cell per call and reports through
 * the callback. LoadMap and StartLoadMap load every cell without that per-call hand-off.
 * mCurLoadIndex is the next cell to load, and mLoadMap records finished cell indices, each with
 * value -1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FrameBase;

public class FightSceneInitManager : MonoBehaviour
{
    public NewSceneAsset mAssetData;

    public GameObject mTowerRoot;
    public GameObject mStaticRoot;
    public GameObject mWorldRoot;
    public GameObject[] mChildRoots;

    public GameObject mFoodsRoot;
    public GameObject mSnakesRoot;
    public GameObject mEffectsRoot;
    public GameObject mBulletsRoot;

    private int mCurLoadIndex;
    private BattleGridLoadOver mCallBack;

    private Dictionary<int, int> mLoadMap = new Dictionary<int, int>();

    /// <summary>
    /// data[0] is the index of this world build. The next build is requested only after this one is
    /// placed, so builds load strictly in list order.
    /// </summary>
    void LoadWorldOver(GameObject obj, params object[] data)
    {
        GameObject build = obj;
        int index = (int)data[0];
        NewSceneBuild sb = mAssetData._WorldBuilds[index];
        Transform tran = build.transform;
        tran.parent = mWorldRoot.transform;
        tran.localEulerAngles = sb._rotate;
        tran.localScale = sb._scale;
        tran.position = sb._pos;
        MeshRenderer mr = build.GetComponent<MeshRenderer>();
        mr.lightmapIndex = sb._lightmapIndex;
        mr.lightmapScaleOffset = sb._lightmapScaleOffset;
        // The two base buildings also move FactoryGameObject's red and blue base points to their
        // position, raised to height 35.
        if (mAssetData._WorldBuilds[index]._prefabName.Equals("H_CSD"))
        {
            FactoryGameObject.Instance.mRedBasePoint = sb._pos;
            FactoryGameObject.Instance.mRedBasePoint.y = 35f;
        }
        else if (mAssetData._WorldBuilds[index]._prefabName.Equals("L_CSD"))
        {
            FactoryGameObject.Instance.mBuleBasePoint = sb._pos;
            FactoryGameObject.Instance.mBuleBasePoint.y = 35f;

        }
        // For example, with three world builds: index 0 finishes and 1 is requested, then 2 is
        // requested, and after 2 finishes the callback receives -1.
        if ((++index) < mAssetData._WorldBuilds.Count)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(mAssetData._WorldBuilds[index]._prefabName, LoadType.Type_Build, LoadWorldOver, TextData.Asset_Prefab, index);
        }
        else
        {
            mCallBack(-1);
        }

    }

    /// <summary>
    /// Instantiates every building of one grid cell under mChildRoots[mapIndex], so the child roots
    /// are indexed like _Map. With staticBatching the objects are combined under that root and the
    /// coroutine waits 0.05 s; otherwise it waits one frame. mLoadMap.Add throws if the cell was
    /// already recorded.
    /// </summary>
    IEnumerator LoadBuild(int mapIndex, BattleGridLoadOver func, bool staticBatching)
    {
        MapGrid Grid = mAssetData._Map[mapIndex];
        List<NewSceneBuild> list = Grid._sceneBuilds;
        int Count = list.Count;
        GameObject build = null;
        Transform root = mChildRoots[mapIndex].transform;
        GameObject[] builds = new GameObject[Count];
        for (int i = 0; i < Count; i++)
        {
            NewSceneBuild sb = list[i];
            build = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(sb._prefabName, LoadType.Type_Build, TextData.Asset_Prefab);
            Transform tran = build.transform;
            tran.parent = root;
            tran.localEulerAngles = sb._rotate;
            tran.localScale = sb._scale;
            tran.position = sb._pos;
            MeshRenderer mr = build.GetComponent<MeshRenderer>();
            mr.lightmapIndex = sb._lightmapIndex;
            mr.lightmapScaleOffset = sb._lightmapScaleOffset;
            builds[i] = build;
        }
        if (staticBatching)
        {
            StaticBatchingUtility.Combine(builds, root.gameObject);
            yield return new WaitForSeconds(0.05f);
        }
        else
        {
            yield return null;
        }
        mCurLoadIndex++;
        mLoadMap.Add(mapIndex, -1);
        // func receives the index of the cell just built; mCurLoadIndex has already been
        // incremented by this point.
        func(mapIndex);
    }


    public void LoadStaticBuild()
    {
        if (mAssetData != null)
        {
            int count = mAssetData._WorldBuilds.Count;
            if (count > 0)
            {
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(mAssetData._WorldBuilds[0]._prefabName, LoadType.Type_Build, LoadWorldOver, TextData.Asset_Prefab, 0);
                return;
            }
        }
        // With no asset data or no world builds, the stored callback, if any, is called at once
        // with -1.
        if (mCallBack != null)
            mCallBack(-1);
    }

    public void LoadStaticMap(BattleGridLoadOver func)
    {
        mCallBack = func;
        LoadStaticBuild();
    }

    /// <summary>
    /// Starts a coroutine for every non-empty cell in the same frame. Each one calls mCallBack with
    /// its own cell index when it finishes, so mCallBack must already be set.
    /// </summary>
    public void LoadMap()
    {
        mCurLoadIndex = 0;
        int count = mAssetData._Map.Count;
        for (int i = 0; i < count; i++)
        {
            if (mAssetData._Map[i]._sceneBuilds.Count > 0)
            {
                StartCoroutine(LoadBuild(i));
            }
        }
    }

    public void StartLoadMap()
    {
        // Stops once every cell index is in mLoadMap. An empty cell is recorded without loading,
        // and the next cell is tried immediately.
        if (mLoadMap.Count >= mAssetData._Map.Count)
        {
            return;
        }
        MapGrid Grid = mAssetData._Map[mCurLoadIndex];
        List<NewSceneBuild> list = Grid._sceneBuilds;
        if (list.Count > 0)
        {
            StartCoroutine(LoadBuild());
        }
        else
        {
            mLoadMap.Add(mCurLoadIndex, -1);
            mCurLoadIndex++;
            StartLoadMap();
        }
    }

    public void LoadAllMap(BattleGridLoadOver func)
    {
        mCallBack = func;
        mCurLoadIndex = 0;
        LoadStaticBuild();
    }

    public void StartAllMap(bool staticBatch = true)
    {
        // Empty cells are not recorded in mLoadMap: the index advances and the callback receives
        // the new index, while a loaded cell reports its own index. For example, loading cell 0
        // reports 0, then an empty cell 1 reports 2.
        if (mCurLoadIndex >= mAssetData._Map.Count)
        {
            return;
        }
        MapGrid Grid = mAssetData._Map[mCurLoadIndex];
        List<NewSceneBuild> list = Grid._sceneBuilds;
        if (list.Count > 0)
        {
            StartCoroutine(LoadBuild(mCurLoadIndex, mCallBack, staticBatch));
        }
        else
        {
            mCurLoadIndex++;
            mCallBack(mCurLoadIndex);
        }
    }






    /// <summary>
    /// Combine(root) batches every static child under root. The cell is recorded before the
    /// coroutine yields one frame.
    /// </summary>
    IEnumerator LoadBuild(int index)
    {
        Debug.Log(index);
        MapGrid Grid = mAssetData._Map[index];
        List<NewSceneBuild> list = Grid._sceneBuilds;
        int Count = list.Count;
        GameObject build = null;
        Transform root = mChildRoots[index].transform;
        for (int i = 0; i < Count; i++)
        {
            NewSceneBuild sb = list[i];
            build = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(sb._prefabName, LoadType.Type_Build, TextData.Asset_Prefab);
            Transform tran = build.transform;
            tran.parent = root;
            tran.localEulerAngles = sb._rotate;
            tran.localScale = sb._scale;
            tran.position = sb._pos;
            MeshRenderer mr = build.GetComponent<MeshRenderer>();
            mr.lightmapIndex = sb._lightmapIndex;
            mr.lightmapScaleOffset = sb._lightmapScaleOffset;
        }
        StaticBatchingUtility.Combine(root.gameObject);

        mLoadMap.Add(index, -1);

        yield return null;
        mCurLoadIndex++;



        mCallBack(index);
    }

    /// <summary>
    /// Loads the cell at mCurLoadIndex one building per frame, batches them, then advances and
    /// calls StartLoadMap to continue with the next cell. mCurLoadIndex must not change while this
    /// runs, because it is read again after the loop.
    /// </summary>
    IEnumerator LoadBuild()
    {
        MapGrid Grid = mAssetData._Map[mCurLoadIndex];
        List<NewSceneBuild> list = Grid._sceneBuilds;
        int Count = list.Count;
        GameObject build = null;
        Transform root = mChildRoots[mCurLoadIndex].transform;
        GameObject[] builds = new GameObject[Count];
        for (int i = 0; i < Count; i++)
        {
            NewSceneBuild sb = list[i];
            build = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(sb._prefabName, LoadType.Type_Build, TextData.Asset_Prefab);
            Transform tran = build.transform;
            tran.parent = root;
            tran.localEulerAngles = sb._rotate;
            tran.localScale = sb._scale;
            tran.position = sb._pos;
            MeshRenderer mr = build.GetComponent<MeshRenderer>();
            mr.lightmapIndex = sb._lightmapIndex;
            mr.lightmapScaleOffset = sb._lightmapScaleOffset;
            builds[i] = build;
            yield return null;

        }
        StaticBatchingUtility.Combine(builds, root.gameObject);
        mLoadMap.Add(mCurLoadIndex, -1);

        yield return null;
        mCurLoadIndex++;
        StartLoadMap();
    }
}
