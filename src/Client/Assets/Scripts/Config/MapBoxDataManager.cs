/*
 * Holds map box rows parsed from JSON and looks them up by id, returning the first match. Each
 * getter has its own miss value: null for the row and the resource id, -1 for hp and 27 for the
 * collision radius. Callers can therefore tell a missing hp from a real one, but they receive a
 * usable radius either way.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System;

public class MapBoxDataManager : FrameBase.Singleton<MapBoxDataManager>, IJsonData
{
    public List<MapBoxData> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<MapBoxData>>(text);
    }

    /// <summary>
    /// 通过道id获取 宝箱数据
    /// </summary>
    public MapBoxData GetMapBoxData(string id)
    {
        int count = mDatas.Count;
        for(int i = 0;i<count;i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 通过id获得资源ID
    /// </summary>
    public string GetResID(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // The resource id is the row's assert field.
                return mDatas[i].assert;
            }
        }
        return null;
    }
    /// <summary>
    /// 通过id获得最大血量
    /// </summary>
    public float GetMaxHp(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].hp;
            }
        }
        return -1f;
    }
    /// <summary>
    /// 通过id获得碰撞半径
    /// </summary>
    public float GetR(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].radius;
            }
        }
        return 27f;
    }
   
}
