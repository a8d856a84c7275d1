/*
 * Loads monthly card rows from JSON and looks them up by id. The reward and privilege columns are
 * ';'-separated strings, offered both raw and split into arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

/// <summary>
/// One monthly card row. immediateReward, dayReward and privilege are ';'-separated lists.
/// </summary>
[System.Serializable]
public class MonthlyCard
{
    public string id;

    public string name;

    public float rmb;

    public string immediateReward;

    public string dayReward;

    public string privilege;
}

public class MonthlyCardManager : Singleton<MonthlyCardManager>, IJsonData
{
    public List<MonthlyCard> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<MonthlyCard>>(text);
    }
    public float GetRmb(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].rmb;
            }
        }

        // Gives 0 for a missing id, the same result as a card priced at 0.
        return 0.0f;
    }

    public MonthlyCard GetMonthlyCard(string id) {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i];
            }
        }
        
        return null;
    }

    /// <summary>
    /// Returns the raw dayReward text. GetDayAward returns the same column split on ';'.
    /// </summary>
    public string GetDaystring(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].dayReward;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the raw immediateReward text. GetImmediateAward returns the same column split on
    /// ';'.
    /// </summary>
    public string GetImmediastring(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].immediateReward;
            }
        }

        return string.Empty;
    }

    public string[] GetImmediateAward(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // "a;b" gives [a, b]. A missing id gives null rather than an empty array.
                return mDatas[i].immediateReward.Split(';');
            }
        }

        return null;
    }
    /// <summary>
    /// Privileges come back as ';'-separated parts. Returns null when no card has this id.
    /// </summary>
    public string[] Getprivilege(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].privilege.Split(';');
            }
        }

        return null;
    }

    public string[] GetDayAward(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].dayReward.Split(';');
            }
        }

        return null;
    }

}
