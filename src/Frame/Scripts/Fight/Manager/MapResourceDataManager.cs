/*
 * Indexes the map object table by id, keeping each row in mMapDatas and its assert text, split on
 * ';', in mAsserts. InitData drops the parsed list once both dictionaries are filled, so later
 * reads go through the dictionaries, and an unknown id throws KeyNotFoundException. GetAssertId
 * returns the only asset when there is one and otherwise picks one at random.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using FrameBase;

public class MapResourceDataManager : Singleton<MapResourceDataManager>,IJsonData
{

    public List<MapItem> mDatas;
    public Dictionary<string,MapItem> mMapDatas;
    public Dictionary<string, string[]> mAsserts;
	
    

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<MapItem>>(text);
        if (null == mMapDatas)
        {
            mMapDatas = new Dictionary<string, MapItem>();
        }
        else
        {
            mMapDatas.Clear();
        }

        if (null == mAsserts)
        {
			mAsserts = new Dictionary<string, string[]>();
        }
        else
        {
            mAsserts.Clear();
        }

        MapItem item = null;
        for (int i = 0; i < mDatas.Count; i++)
        {
            item = mDatas[i];
            string assert = item.assert;
			// Text without ';' becomes a one-element array; a duplicate id makes Add throw.
			mAsserts.Add(item.id,assert.Split(';'));
            mMapDatas.Add(item.id,item);
        }
        mDatas = null;
    }

	public float GetSubType(string id)
	{
		return mMapDatas[id].subType;

	}

    public string GetParam2(string id)
    {
        return mMapDatas[id].param2;

    }

    public string GetParam1(string id)
    {
        return mMapDatas[id].param1;

    }

    /// <summary>
    /// 获得缩放
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
	public float GetScaleById(string id)
	{
		return mMapDatas[id].scale;
	}
	/// <summary>
	/// 获得资源ID
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public string GetAssertId(string id)
	{
		string[] strs = mAsserts[id];
		if (strs.Length == 1)
		{
            return strs[0];
		}
		else
		{
			int count = strs.Length;
            // Unity's integer Random.Range excludes the upper bound, so three assets give index 0,
            // 1 or 2.
            int randomIndex = Random.Range(0, count);
            return strs[randomIndex];
		}
	}

    public string[] GetAssertIdAll(string id)
    {
        string[] strs = mAsserts[id];
        return strs;
    }
}
