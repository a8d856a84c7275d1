/*
 * Holds activity rows parsed from JSON and finds them by id with a linear scan that stops at the
 * first match. GetActivity hands back the row object itself, or null. The ByIDGet helpers return
 * one string field, or an empty string.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using LitJson;

#region Class
[System.Serializable]
public class Activity
{
	public string    name;
	public string    icon;
	public string    id;
	public string    desc;
	public string    taskIds;
	public string    rootPos;
	public string    closePos;
	public string    btnPos;
	public string    showUI;
	public string    pngSize;
}
#endregion

public class ActivityManager : Singleton<ActivityManager>, IJsonData 
{	
	public List<Activity>     mDatas;      //配置表


	public  void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<Activity>>(text);
	}
	public Activity GetActivity(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i];
			}
		}
		return null;
	}

	public string ByIDGetName(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].name;
			}
		}
		return string.Empty;
	}
	public string ByIDGetDes(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].desc;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns taskIds exactly as stored, as one raw string that is not split.
	/// </summary>
	public string ByIDGetMissonPre(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].taskIds;
			}
		}
		return string.Empty;
	}
}
