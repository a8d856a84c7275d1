/*
 * Loads the cumulative login prize table from a JSON array and answers per-field lookups by
 * numeric ID. InitData replaces mDatas with the parsed rows. Every getter turns its int argument
 * into a string, scans the rows in order and returns the named field of the first row whose id
 * matches, or an empty string if none does. mDatas is null until InitData runs, so InitData must
 * be called before any getter.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using LitJson;

#region Class
/// <summary>
/// LitJson fills each field from the JSON key with the same name, so renaming a field stops it from
/// loading.
/// </summary>
[System.Serializable]
public class LoginPrize
{
	public string    Showtype;               //展示类型
	public string	 ItemType;               //道具类型
	public string    items;                  //道具
	public string    chooseItems;            //选择奖励
	public string    id;                     //ID
	public string    Des;                    //描写
}
#endregion

public class LoginPrizeManager : Singleton<LoginPrizeManager>, IJsonData
{
	public List<LoginPrize>      mDatas;      //累积登陆奖励配置表


	public  void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<LoginPrize>>(text);
	}

    // 依据ID 找到道具
    public  string GetItems(int id)
	{
		// The match is plain string equality, so 7 finds "7" but not "07" or " 7".
		string str = id.ToString();
		int num = mDatas.Count;
		for (int i = 0; i < num; ++i)
		{
			if (mDatas[i].id == str)
			{
				return mDatas[i].items;
			}
		}
		// An empty string comes back both for a missing row and for a row whose field is empty.
		return string.Empty;
	}

    //返回Des描写
    public string GetDes(int id)
    {
        string str = id.ToString();
        int num = mDatas.Count;
        for (int i = 0; i < num; ++i)
        {
            if (mDatas[i].id == str)
            {
                return mDatas[i].Des;
            }
        }
        return string.Empty;
    }

    //返回选择奖励
    public string GetChooseItems(int id)
    {
        string str = id.ToString();
        int num = mDatas.Count;
        for (int i = 0; i < num; ++i)
        {
            if (mDatas[i].id == str)
            {
                return mDatas[i].chooseItems;
            }
        }
        return string.Empty;
    }

    //返回道具类型
    public string GetItemType(int id)
    {
        string str = id.ToString();
        int num = mDatas.Count;
        for (int i = 0; i < num; ++i)
        {
            if (mDatas[i].id == str)
            {
                return mDatas[i].ItemType;
            }
        }
        return string.Empty;
    }

    //返回展示类型
    public string GetShowType(int id)
    {
        string str = id.ToString();
        int num = mDatas.Count;
        for (int i = 0; i < num; ++i)
        {
            if (mDatas[i].id == str)
            {
                return mDatas[i].Showtype;
            }
        }
        return string.Empty;
    }
}
