/*
 * Keeps the weapon table as a list and answers per-id queries by scanning it in order, so the
 * first row with a matching id wins. Misses differ by method: GetItem and GetSoundEffect return
 * null silently. The resource and icon getters log an error and return an empty string, and the
 * two cooldown getters log and return 0.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using FrameBase;

public class GunDataManager : Singleton<GunDataManager>, IJsonData
{
	public List<GunItem> mDatas;

    public string GetSoundEffect(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].soundEffect;
            }
        }
        return null;
    }

	public void InitData(string text)
	{
		// Replaces the whole list; any lookup made before the first call hits a null mDatas and
		// throws.
		mDatas = JsonMapper.ToObject<List<GunItem>>(text);
	}
	public GunItem GetItem(string id)
	{
		int count = mDatas.Count;
		for (int i = 0; i < count; i++)
		{
			if (mDatas[i].id.Equals(id))
			{
				return mDatas[i];
			}
		}
		return null;
	}

    /// <summary>
    /// 获取武器的资源
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetResNameByID(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].assert;
            }
        }
        GameDebug.LogError("not find meta ID = " + id + " in Data");
        return  string.Empty;
    }


    /// <summary>
    /// 获取武器的图标
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetResIconByID(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].icon;
            }
        }
        GameDebug.LogError("not find meta ID = " + id + " in Data");
        return string.Empty;
    }

    /// <summary>
    /// 获取武器的冷却时间
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public float GetGunCD(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // The weapon cooldown comes from durationTime, not from cdTime.
                return mDatas[i].durationTime;
            }
        }
        GameDebug.LogError("not find meta ID = " + id + " in Data");
        return 0;
    }

    /// <summary>
    /// 获取子弹的冷却时间
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public float GetbulletCD(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Reads cdTime from the weapon row with this id, so callers pass a weapon id.
                return mDatas[i].cdTime;
            }
        }
        GameDebug.LogError("not find meta ID = " + id + " in Data");
        return 0;
    }
}
