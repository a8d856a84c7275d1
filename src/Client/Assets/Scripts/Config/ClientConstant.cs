/*
 * Holds FightSetting key/value rows parsed from JSON by InitData and answers lookups by a linear
 * scan that returns the first match. InitData must run before any getter, since mDatas stays null
 * until then. The float getters parse the matched value with float.Parse and fall back to fixed
 * defaults when no row matches.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System;

public class ClientConstant : FrameBase.Singleton<ClientConstant>, IJsonData
{
    public List<FightSetting> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<FightSetting>>(text);
    }

    public string GetValue(string index)
    {
        // Matches on the row's id field, whereas the float getters below match on key; returns
        // null when no row matches.
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(index))
            {
                return mDatas[i].value;
            }
        }
        return null;
    }
    /// <summary>
    /// 获取生物体半径
    /// </summary>
    public float GetSnakeR(string key)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].key.Equals(key))
            {
                return float.Parse(mDatas[i].value);
            }
        }
        return 2.5f;
    }

    /// <summary>
    /// 获取相机调整高度
    /// </summary>
    public float GetCameraH(string key)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].key.Equals(key))
            {
                return float.Parse(mDatas[i].value);
            }
        }
        return 360f;
    }
    /// <summary>
    /// 相机纠正偏移量
    /// </summary>
    public float GetCameraOffH(string key)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].key.Equals(key))
            {
                return float.Parse(mDatas[i].value);
            }
        }
        return 100f;
    }
}
