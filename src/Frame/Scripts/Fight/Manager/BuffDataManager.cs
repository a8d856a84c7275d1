/*
 * Keeps the buff table as a list and answers lookups by id with linear scans; unknown ids yield
 * null, empty strings or zero. GetMutex turns a buff's mutex text into the ids of every buff whose
 * type it lists. It caches each answer in mMutex, which InitData resets.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using FrameBase;

public class BuffDataManager : FrameBase.Singleton<BuffDataManager>, IJsonData
{
	public List<BuffData> mDatas;
	public Dictionary<string, List<string>> mMutex;
	public float m_WuDiTime = -1;
	/// <summary>
	/// A row matches either type; the default type2 of -1 only matches rows typed -1.
	/// </summary>
	public List<string> GetListIDByType(int type, int type2 = -1) {
		List<string> IDList = new List<string>();
		for (int i = 0, max = mDatas.Count; i < max; i++){
			if (mDatas[i].type == type || mDatas[i].type == type2) {
				IDList.Add(mDatas[i].id);
			}
		}
		return IDList;
	}

	/// <summary>
	/// After the first successful lookup, the cached duration is returned whatever id is passed; an
	/// unfound id returns -1.
	/// </summary>
	public float GetWuDiTime(string id) {
		if (m_WuDiTime == -1) {
			for (int i = 0, max = mDatas.Count; i < max; i++){
				if (mDatas[i].id.Equals(id)) {
						m_WuDiTime = mDatas[i].duration;
						return m_WuDiTime;
				}
			}
		}
		return m_WuDiTime;
	}

	public void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<BuffData>>(text);
		mMutex = new Dictionary<string, List<string>>();
	}

	public List<string> GetMutex(string id)
	{
		if (mMutex.ContainsKey(id))
		{
			return mMutex[id];
		}
		int count = mDatas.Count;
        string mutex = string.Empty ;
		// The loop does not stop at a match, so if ids repeat, the last row's mutex is used.
		for (int i = 0; i < count; i++)
		{
			if (mDatas[i].id.Equals(id))
			{
				mutex = mDatas[i].mutex;
			}
		}
		if (null == mutex || mutex.Length == 0)
		{
			// A null answer is cached too, so later calls return it without scanning.
			mMutex.Add(id, null);
			return null;
		}

		string[] strs = mutex.Split(';');

		int strCount = strs.Length;
		List<string> mut = new List<string>(4);
		for (int i = 0; i < strCount; i++)
		{
			for (int j = 0; j < count; j++)
			{
				// Whole-number types print without decimals, so a mutex of "3;5" collects every
				// buff typed 3 or 5.
				if (mDatas[j].type.ToString().Equals(strs[i]))
				{
					mut.Add(mDatas[j].id);
				}
			}
		}
		mMutex.Add(id,mut);
		return mut;
	}

	public BuffData GetBuffData(string id)
	{
		int count = mDatas.Count;
		for (int i = 0;i< count;i++)
		{
			 if (mDatas[i].id.Equals(id))
			{
				return mDatas[i];
			}
		}
		return null;
	}
	public string GetResID(string id)
	{
		int count = mDatas.Count;
		for (int i = 0; i < count; i++)
		{
			if (mDatas[i].id.Equals(id))
			{
				return mDatas[i].assert;
			}
		}
		return string.Empty;
	}

	public float GetCiTieR()
	{
		string id = "10301";
		int count = mDatas.Count;
		for (int i = 0; i < count; i++)
		{
			if (mDatas[i].id.Equals(id))
			{
				// Parses the second '|' field of effectPro for buff 10301, e.g. "x|2.5" gives 2.5.
				return float.Parse(mDatas[i].effectPro.Split('|')[1]);
			}
		}
		return 0;
	}
	public string GetResName(string id)
	{
		int count = mDatas.Count;
		for (int i = 0; i < count; i++)
		{
			if (mDatas[i].id.Equals(id))
			{
				return mDatas[i].name;
			}
		}
		return string.Empty;
	}
	public int GetDuration(string id)
	{
		int count = mDatas.Count;
		for (int i = 0; i < count; i++)
		{
			if (mDatas[i].id.Equals(id))
			{
				// The cast truncates toward zero, so 2.9 becomes 2.
				return (int)mDatas[i].duration;
			}
		}
		return 0;
	}
}
