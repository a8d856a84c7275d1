/*
 * Pools gun, landmine and shield display objects as SceneGun entries, with one list per string
 * key. Each getter takes the first pooled entry for its key, or builds a new one by loading and
 * instantiating the prefab named by the matching data table. PutGun hides an entry at
 * CommonUtil.V3Out and appends it to the list for its mMateID. Guns are keyed by resource name,
 * while landmines and shields are keyed by meta id. Each new entry stores that same key, so PutGun
 * returns it to the list it came from.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// One pooled object and the key of the pool list it belongs to; mItemObj is null when the resource
/// name is empty.
/// </summary>
public class SceneGun
{
    public GameObject mItemObj;
    public string mMateID;
}

public class SceneGunManager : FrameBase.Singleton<SceneGunManager>, ISceneManger
{
    Dictionary<string, List<SceneGun>> mGunMap;
    Transform mRoot;

    public SceneGunManager()
    {
        mGunMap = new Dictionary<string, List<SceneGun>>();
    }

    public void SetRoot(Transform root)
    {
        mRoot = root;
    }

    /// <summary>
    /// A null entry is ignored. A missing or null list for the key is created first.
    /// </summary>
    public void PutGun(SceneGun gun)
    {
        if (gun == null)
        {
            return;
        }

        if (gun.mItemObj != null)
        {
            gun.mItemObj.transform.position = CommonUtil.V3Out;
        }

        if (mGunMap.ContainsKey(gun.mMateID))
        {
            if (mGunMap[gun.mMateID] == null)
            {
                mGunMap[gun.mMateID] = new List<SceneGun>();
            }
            mGunMap[gun.mMateID].Add(gun);
        }
        else
        {
            List<SceneGun> list = new List<SceneGun>();
            list.Add(gun);
            mGunMap.Add(gun.mMateID, list);
        }
    }

    public SceneGun GetGunByMetaID(string metaID)
    {
        // The meta id is turned into a resource name before the lookup, so meta ids that map to
        // the same name share one list.
        string resName = Singleton<GunDataManager>.Instance.GetResNameByID(metaID);
        if (mGunMap.ContainsKey(resName))
        {
            List<SceneGun> list = mGunMap[resName];
            if (list != null && list.Count > 0)
            {
                SceneGun gun = list[0];
                // Entries are always taken from the front of the list.
                mGunMap[resName].RemoveAt(0);
                return gun;
            }
        }

        SceneGun tgun = new SceneGun();
        tgun.mMateID = resName;
        if (resName.Length > 0)
        {
            tgun.mItemObj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(resName, LoadType.Type_Food, TextData.Asset_Prefab);
        }
        else
        {
            tgun.mItemObj = null;
        }
        return tgun;
    }

    public SceneGun GetLandmineMetaID(string metaID)
    {
        if (mGunMap.ContainsKey(metaID))
        {
            List<SceneGun> list = mGunMap[metaID];
            if (list != null && list.Count > 0)
            {
                SceneGun gun = list[0];
                mGunMap[metaID].RemoveAt(0);
                return gun;
            }
        }

        // Unlike guns, the resource name is looked up only when the pool for this meta id is
        // empty.
        string resName = (Singleton<JsonManager>.Instance.GetJsonDataByType(JsonData_Type.Landmine) as LandmineDataManager).GetBackResName(metaID);
        SceneGun tgun = new SceneGun();
        tgun.mMateID = metaID;
        if (resName.Length > 0)
        {
            tgun.mItemObj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(resName, LoadType.Type_Food, TextData.Asset_Prefab);
        }
        else
        {
            tgun.mItemObj = null;
        }
        return tgun;
    }

    public SceneGun GetShiledMetaID(string metaID)
    {
        if (mGunMap.ContainsKey(metaID))
        {
            List<SceneGun> list = mGunMap[metaID];
            if (list != null && list.Count > 0)
            {
                SceneGun gun = list[0];
                mGunMap[metaID].RemoveAt(0);
                return gun;
            }
        }

        string resName = (Singleton<JsonManager>.Instance.GetJsonDataByType(JsonData_Type.Sheild) as SheildDataManager).GetResName(metaID);
        SceneGun tgun = new SceneGun();
        tgun.mMateID = metaID;
        if (resName.Length > 0)
        {
            tgun.mItemObj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(resName, LoadType.Type_Food, TextData.Asset_Prefab);
        }
        else
        {
            tgun.mItemObj = null;
        }
        return tgun;
    }

    public void InitEventListener()
    {

    }

    /// <summary>
    /// Only forgets the pooled entries; their objects are not destroyed here.
    /// </summary>
    public void Clear()
    {
        mGunMap.Clear();
    }
}
