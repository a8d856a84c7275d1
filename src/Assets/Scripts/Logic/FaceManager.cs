/*
 * Holds the face table, where rows of type 1 are faces and rows of type 2 are avatar frames, and
 * serves id lists, per-id fields and random picks from it. The list methods build a fresh list of
 * ids on each call. Per-id lookups scan for the first match and fall back to an empty string or 0.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using LitJson;

#region Class
[System.Serializable]
public class Face
{
	public string    id;
	public string    face;              //表情ID
	public float     type;              //类型
	public string    icon;              //图片
	public float     lockType;		    //是否锁定：0-无，1-需要购买，2-开放，3-活动
	public string    effect;            //特效预设
	public string    expre;             //表情描述
}
#endregion

public class FaceManager : Singleton<FaceManager>, IJsonData 
{	
	public List<Face> mDatas;     //表情奖励列表


	public  void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<Face>>(text);
	}
	//获取表情列表
	public List<string> GetFace()
	{
		int num = mDatas.Count;
		List<string> FaceList = new List<string>();
		for (int i = 0;i < num; ++i)
		{
			if (mDatas[i].type == 1)
			{
				FaceList.Add(mDatas[i].id);
			}
		}
		return FaceList;
	}
	//获取头像框列表
	public List<string> GetFrame()
	{
		int num = mDatas.Count;
		List<string> FaceList = new List<string>();
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].type == 2)
			{
				FaceList.Add(mDatas[i].id);
			}
		}
		return FaceList;
	}
	public string GetIcon(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].icon;
			}
		}
		return string.Empty;
	}
	public string GetEffect(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].effect;
			}
		}
		return string.Empty;
	}
	public string GetName(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].face;
			}
		}
		return string.Empty;
	}
	public string GetDes(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				return mDatas[i].expre;
			}
		}
		return string.Empty;
	}

	public int GetIDType(string id)
	{
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == id)
			{
				// The cast to int truncates the float type, so 2.0 gives 2. A missing id gives 0.
				return (int)mDatas[i].type;
			}
		}
		return 0;
	}
	//随机表情头像
	public string RandomFace()
	{
		// Builds "face,frame" from one random type-1 id and one random type-2 id, each taken only
		// from rows with lockType 1, for example "3,12". Each pass needs at least one such row,
		// because Random.Range(0, 0) returns 0 and indexing an empty list throws.
		int num = mDatas.Count;
		string res = string.Empty;
		List<string> Reslist = new List<string>();
		for (int i = 0; i < num; ++i )
		{
			if (mDatas[i].type == 1 && mDatas[i].lockType == 1)
				Reslist.Add(mDatas[i].id);
		}
		// Random.Range with int arguments excludes its upper bound, so any index from 0 to Count -
		// 1 can be picked.
		res = Reslist[Random.Range(0, Reslist.Count)] + ",";
		Reslist.Clear();
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].type == 2 && mDatas[i].lockType == 1)
				Reslist.Add(mDatas[i].id);
		}
		res += Reslist[Random.Range(0, Reslist.Count)];
		return res;
	}

}
