/*
 * Keeps the rune page rows parsed from a JSON array and looks up fields by id string. Numeric
 * lookups return 0 and string lookups return an empty string when no row matches.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using LitJson;

#region Class
[System.Serializable]
public class RunePage
{
	public string    id;
	public string    num;                  //玩家附带符文数量
	public float     levelunlock;          //关卡解锁
	public float     goodtype;             //商城类型
}
#endregion

public class RunePageManager : Singleton<RunePageManager>, IJsonData 
{	
	public List<RunePage>     mDatas;      //商城配置表


	public  void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<RunePage>>(text);
	}

	/// <summary>
	/// A stored goodtype of 0 and a missing id both give 0, so callers can't tell them apart.
	/// </summary>
	public float GetGoodTypeByID(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].goodtype;
			}
		}
		return 0;
	}
	public string GetNumByID(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].num;
			}
		}
		return string.Empty;
	}
	public float GetLvLockByID(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].levelunlock;
			}
		}
		return 0;
	}
	public int GetNum()
	{
		return mDatas.Count;
	}
}
