/*
 * Keeps the tower table as a list and finds rows by id with a linear scan; the first match wins.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using FrameBase;

public class TowerDataManager : Singleton<TowerDataManager>,IJsonData
{
	public List<ToweItem> mDatas;

	public void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<ToweItem>>(text);
	}

	/// <summary>
	/// Returns 0 for an unknown id.
	/// </summary>
	public float GetMaxHpByID(string id)
	{
		int count = mDatas.Count;
		for (int i = 0; i < count; i++)
		{
			if (mDatas[i].id.Equals(id))
			{
				return mDatas[i].hp;
			}
		}
		return 0;
	}
    /// <summary>
    /// 根据metaid获取防御塔数据
    /// </summary>
    /// <param name="metaid"></param>
    /// <returns></returns>
    public ToweItem GetTowerItem(string metaid)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(metaid))
            {
                return mDatas[i];
            }
        }
        return null;
    }
}
