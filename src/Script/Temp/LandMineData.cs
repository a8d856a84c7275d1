/*
 * Loads landmine rows from JSON and answers per-id queries for scale, resource names, cooldown and
 * use count. InitData sits between the getters but must still run before any of them. The
 * resource-name getters fall back to fixed names both when the id is missing and when the matching
 * row's field is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using LitJson;

public class LandmineDataManager : Singleton<LandmineDataManager>, IJsonData
{
    public List<LandmineItem> mDatas;

    public float GetScale(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].scale;
            }
        }

        // Unknown ids keep a neutral scale of 1.
        return 1.0f;
    }

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<LandmineItem>>(text);
    }

    public LandmineItem GetLandmineItem(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Runs the same scan as GetLandmineItem, reduced to whether any row has the id.
    /// </summary>
    public bool JudgeHaveID(string id) {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return true;
            }
        }
        return false;
    
    }
    public string GetResName(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // An empty assert is treated like a missing row. A null assert would throw on
                // Length.
                if (mDatas[i].assert.Length == 0) {

                    return "200010";
                }

                return mDatas[i].assert;

            }
        }
        return "200010";
    }
    public string GetBackResName(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Applies the same empty-field fallback as GetResName to itemAssert, with its own
                // default.
                if (mDatas[i].itemAssert.Length == 0)
                {

                    return "211001";
                }

                return mDatas[i].itemAssert;

            }
        }
        return "211001";
    }
    public float GetMineCd(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].coolDown;

            }
        }
        return 0.0f;
    }

    //地雷总消耗品数
    public int GetUseCount(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // The float column is truncated toward zero, so 2.9 becomes 2.
                return (int)mDatas[i].num;

            }
        }
        return 0;
    }
}
