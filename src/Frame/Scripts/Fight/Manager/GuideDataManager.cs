/*
 * Groups guide rows by their GuideType, truncated to int, into lists that keep table order.
 * InitData rebuilds the grouping in place.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using FrameBase;

public class GuideDataManager : Singleton<GuideDataManager>,IJsonData
{
	public Dictionary<int,List<GuideItem>> mMapDatas;//引导数据, 键是 GuideType
	public void InitData(string text)
	{
		List<GuideItem> list = JsonMapper.ToObject<List<GuideItem>>(text);
		if (null == mMapDatas)
		{
			mMapDatas = new Dictionary<int, List<GuideItem>>();
		}
		else
		{
			mMapDatas.Clear();
		}
		GuideItem itemTemp = null;
		int typeValue = -1;
		for (int i = 0; i < list.Count; i++)
		{
			itemTemp = list[i];
			typeValue = (int)itemTemp.GuideType;
			if (mMapDatas.ContainsKey(typeValue))
			{
				mMapDatas[typeValue].Add(itemTemp);
			}
			else
			{
				List<GuideItem> dataList = new List<GuideItem>();
				dataList.Add(itemTemp);
				mMapDatas.Add(typeValue, dataList);
			}
		}

		list = null;
	}

	/// <summary>
	/// Returns the stored list itself, so changes made by callers alter the cached data; returns
	/// null when no row has that type.
	/// </summary>
	public List<GuideItem> GetGuideList(GuideType gtype)
	{
		if (mMapDatas.ContainsKey((int)gtype))
		{
			return mMapDatas[(int)gtype];
		}
		return null;

	}
}
