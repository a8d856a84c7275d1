/*
 * Loads text rows from JSON and returns the chinese field of the row with a given id, or null if
 * none matches.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

public class KeyServerDataManager : Singleton<KeyServerDataManager>, IJsonData
{
    public List<KeyServer> mDatas;
    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<KeyServer>>(text);
    }

    public string GetContentByID(string id) {

        for (int i = 0;i < mDatas.Count;i ++) {

            // Equals is called on the row's id, so a null row id throws.
            if (mDatas[i].id.Equals(id)) {

                return mDatas[i].chinese;

            }
        
        }

        return null;
    
    }
}
