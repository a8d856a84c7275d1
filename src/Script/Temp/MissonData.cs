/*
 * Loads mission rows from JSON and serves lookups by id, a filter by group type and a total of
 * liveness points. Every lookup walks mDatas from the start and returns the first row with a
 * matching id. When nothing matches, it falls back to null, an empty string or 0.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

/// <summary>
/// One mission row. Numeric columns arrive as floats and are compared or cast by the manager.
/// </summary>
[System.Serializable]
public class Mission
{

    public string id;

    public string describe;

    public float groupType;

    public float level;

    public string type;

    public string param1;

    public string param2;

    public float liveness;

    public string rewards;

    public float target;

}

public class MissionManager : Singleton<MissionManager>, IJsonData
{
    public List<Mission> mDatas;
    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Mission>>(text);
    }

    public Mission GetMissonByID(string id) {

        for (int i = 0; i < mDatas.Count; i++) {
        
            if (id == mDatas[i].id) {

                return mDatas[i];
            
            }
        }
        // Null when the id is missing, so callers must check before reading fields.
        return null;    
    }

    public float GetTargetByID(string id)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {

            if (id == mDatas[i].id)
            {

                return mDatas[i].target;

            }
        }
        return 0.0f;
    }

    public float GetGroupTypeByID(string id)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {

            if (id == mDatas[i].id)
            {

                return mDatas[i].groupType;

            }
        }
        return 0.0f;
    }

    //任务描述
    public string GetDes(string id) {
        for (int i = 0; i < mDatas.Count; i++)
        {

            if (id == mDatas[i].id)
            {

                return mDatas[i].describe;

            }
        }
        return string.Empty;
    }

    //任务每个计算出活跃
    public int Getliveness(string id) {

        for (int i = 0; i < mDatas.Count; i++)
        {

            if (id == mDatas[i].id)
            {

                // liveness is truncated to int here, while GetAllHyd sums the raw float values.
                return (int)mDatas[i].liveness;

            }
        }
        return 0;
    }

    //奖励
    public string[] getRewards(string id) {
        for (int i = 0; i < mDatas.Count; i++)
        {

            if (id == mDatas[i].id)
            {

                // Rewards are ';'-separated. Returns null when the id is missing.
                return mDatas[i].rewards.Split(';');

            }
        }
        return null;
    }

    //达标计数
    public string GetReachNum(string id) {
        for (int i = 0; i < mDatas.Count; i++)
        {

            if (id == mDatas[i].id)
            {

                // Returns param2 as raw text, which callers must parse.
                return mDatas[i].param2;

            }
        }
        return string.Empty;
    }

    /// <summary>
    /// gtype is compared with the float groupType, so 1 matches a stored 1.0. The new list keeps
    /// table order and is empty when no mission has that group.
    /// </summary>
    public List<Mission> GetMissonList(int gtype = 1) {

        List<Mission> ret = new List<Mission>();

        // i holds the row count as the loop bound, and j is the row index.
        for (int i = mDatas.Count, j = 0; j < i; j++) {
        
            if (mDatas[j].groupType == gtype) {

                ret.Add(mDatas[j]);
                  
            }
        
        }
   
        return ret;
    }

    public float GetAllHyd()
    {
        // Adds every row's liveness regardless of group type: rows with 10, 20 and 15 give 45. An
        // empty table gives 0.
        float allHyd = 0;
        for (int i = 0; i < mDatas.Count; i++)
        {

            allHyd = allHyd + mDatas[i].liveness; ;

        }
        return allHyd;
    }
}
