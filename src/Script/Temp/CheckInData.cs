/*
 * Loads check-in rows from JSON and returns each row's rewards string split by one of two
 * separators.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;


[System.Serializable]
public class CheckIn
{
    public string id;

    public string rewards;
}

public class CheckInManager : Singleton<CheckInManager>, IJsonData
{
    public List<CheckIn> mDatas;
    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<CheckIn>>(text);
    }

    public string[] GetGoodByOne(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Splits on '|'. GetGoodByTwo splits the same rewards string on ';' instead.
                return mDatas[i].rewards.Split('|');
            }
        }
        // Null when no row has this id.
        return null;
    }

    public string[] GetGoodByTwo(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].rewards.Split(';');
            }
        }
        return null;
    }



}
