/*
 * Holds two JSON-loaded tables. BackstageLoadingManager only stores its rows. levelQuestManager
 * stores rank rows whose id also serves as the minimum player level for that rank.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using LitJson;

#region Class
[System.Serializable]
public class levelQuest
{
	public string    id;
	public string    describe;                  //排行榜显示名称
	public string    leveId;                    //关卡ID
	public string    misId1;                    //里程碑1ID
	public string    misId2;
	public string    misId3;
}
[System.Serializable]
public class BackstageLoadingItem
{
	public string    id;
	public float     Type;                  //类型
}
#endregion

public class BackstageLoadingManager : Singleton<BackstageLoadingManager>, IJsonData
{
	public List<BackstageLoadingItem> mDatas;


	public void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<BackstageLoadingItem>>(text);
	}
}

public class levelQuestManager : Singleton<levelQuestManager>, IJsonData
{
	public List<levelQuest> mDatas;     //比赛段位列表


	public  void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<levelQuest>>(text);
	}

    /// <summary>
    /// Returns a new array holding the same row objects, so editing a row changes the table but
    /// resizing the array does not.
    /// </summary>
    public levelQuest[] GetAlllevelQuest()
    {
        int num = mDatas.Count;
        levelQuest[] qq = new levelQuest[num];
        for (int i = 0; i < num; ++i)
        {
            qq[i] = mDatas[i];
        }
        return qq;
    }
    
    /// <summary>
    /// Treats the ids as ascending level thresholds and returns the index i with id[i] &lt;= Level
    /// &lt; id[i+1]. A level of 1 or below gives 0, and the last index is returned once the scan
    /// reaches it. With ids 1, 5, 10: Level 7 gives 1 and Level 12 gives 2. An empty table gives 0.
    /// </summary>
    public int GetCurrentRankByLv()
    {
        int rank = 0;
        int num = mDatas.Count;
        for (int i = 0; i < num; ++i)
        {
            if (i < num - 1)
            {
                if (PlayerInfoManager.Instance.Level <= 1)
                {
                    rank = 0;
                    return rank;
                }
                else if (PlayerInfoManager.Instance.Level >= int.Parse(mDatas[i].id) &&
                    PlayerInfoManager.Instance.Level < int.Parse(mDatas[i + 1].id))
                {
                    rank = i;
                    return rank;
                }
            }
            else
                return num - 1;
        }
        return rank;
    }
}
