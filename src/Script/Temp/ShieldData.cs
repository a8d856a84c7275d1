/*
 * Loads shield rows from JSON and returns the resource name for an id. When no row has the id, it
 * returns a fixed default name.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

public class SheildDataManager : Singleton<SheildDataManager>, IJsonData
{
    public List<SheildItem> mDatas;
    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<SheildItem>>(text);
    }

    public string GetResName(string id) {

       for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].assert;
            }
        }
       return "211001";
    }
}
