/*
 * Recycles SceneFood objects in lists keyed by meta ID, inside a MonoBehaviour singleton. Awake
 * creates the dictionary and caches MapResourceDataManager, and Put, Pop and GetPoolCount all use
 * that dictionary, so Awake must have run first. Put clears an item and parks its transform at
 * DefaultPos. Pop returns the oldest parked item for an ID, or builds a new one from the asset
 * name that MapResourceDataManager gives for that ID.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;

namespace FrameBase
{
    public class PoolManager : SingletonExtendMono<PoolManager>
    {


        //key: mateID
        public Dictionary<string, List<SceneFood>> mHashMap;
        public MapResourceDataManager mJsonMapResource;

        Vector3 DefaultPos = new Vector3(9999, 0, 9999);
        public void ClearAll()
        {
            //清除对象模板池
            mHashMap.Clear();
            // Pop uses this reference whenever it must create an item, so it has to be set again
            // before such a call.
            mJsonMapResource = null;
        }

        public int GetPoolCount(string id)
        {
            if (mHashMap.ContainsKey(id))
            {
                return mHashMap[id].Count;
            }
            return 0;
        }

        protected override void Awake()
        {
            base.Awake();
            mHashMap = new Dictionary<string, List<SceneFood>>();
            mJsonMapResource = Singleton<MapResourceDataManager>.Instance;//此处也可以用读取配置文件等。
        }



        public void Put(SceneFood data)
        {
            // Cleared before the transform check, so an item that is then dropped has still been
            // cleared.
            data.Clear();
            if (data.mTran==null)
            {
                data = null;
                return;
            }
            data.mTran.position = DefaultPos;
            string temp = data.mMetaID;
            // A null meta ID makes the dictionary throw here; the catch logs it and the item is
            // not pooled.
            try
            {
                if (mHashMap.ContainsKey(temp))
                {
                    if (mHashMap[data.mMetaID] == null)
                    {
                        List<SceneFood> jsonObjects = new List<SceneFood>();
                        jsonObjects.Add(data);
                        mHashMap[temp] = jsonObjects;
                    }
                    else
                    {
                        mHashMap[temp].Add(data);
                    }
                }
                else
                {
                    List<SceneFood> jsonObjects = new List<SceneFood>();
                 
                    jsonObjects.Add(data);
                    mHashMap.Add(temp, jsonObjects);

                }
               
            }
            catch (System.Exception)
            {
                Debug.LogError(data.mMetaID + "回收失败");
                
            }
        }

        public SceneFood Pop(string mateID, bool createNew = true)
        {
            SceneFood data;
            if (mHashMap.ContainsKey(mateID))
            {
                List<SceneFood> tmp = mHashMap[mateID];
                if ((tmp != null) && (tmp.Count > 0))
                {
                    // Taking index 0 makes the pool first-in first-out: after Put A and then Put
                    // B, Pop returns A.
                    data = tmp[0];
                    tmp.RemoveAt(0);
                    return data;
                }
            }


            if (!createNew)
            {
                return null;
            }
            string name = mJsonMapResource.GetAssertId(mateID);
            // An empty or missing asset name is only logged; loading still goes ahead with that
            // name.
            if (name == null || name.Length==0)
            {
                GameDebug.LogError(mateID); 
            }
         
            data = new SceneFood();
            data.InitFoodScene(ResourceManager.Instance.LoadResourcesAndInstantiate(name, LoadType.Type_Food, TextData.Asset_Prefab));
            data.mMetaID = mateID;
            return data;


        }
    }
}
