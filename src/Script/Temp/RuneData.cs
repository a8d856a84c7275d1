/*
 * Loads rune rows from JSON and returns one numeric column of a rune as an int, looked up by id.
 * Each getter truncates the float value. Each returns 0 when no row matches, which cannot be told
 * apart from a stored 0.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

[System.Serializable]
public class Rune
{
    public string id;

    public float type;

    public float levelunlock;

    public float num;

    public float goodtype;

}

public class RuneManager : Singleton<RuneManager>, IJsonData
{
    public List<Rune> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Rune>>(text);
    }

    public int GetValue(string id)
    {
        // i holds the row count as the loop bound while j walks the rows. The first row with the
        // id wins.
        for (int i = mDatas.Count, j = 0; j < i; j++)
        {
            if (mDatas[j].id == id)
            {
                return (int)mDatas[j].num;
            }
        }
        return 0;
    }


    public int GetLevelLock(string id)
    {
        for (int i = mDatas.Count, j = 0; j < i; j++)
        {
            if (mDatas[j].id == id)
            {
                // A stored 5.0 comes back as 5, and 5.7 also comes back as 5.
                return (int)mDatas[j].levelunlock;
            }
        }
        return 0;
    }

    public int GetValueType(string id)
    {
        for (int i = mDatas.Count, j = 0; j < i; j++)
        {
            if (mDatas[j].id == id)
            {
                return (int)mDatas[j].goodtype;
            }
        }
        return 0;
    }

    public int GetRuneType(string id)
    {
        for (int i = mDatas.Count, j = 0; j < i; j++)
        {
            if (mDatas[j].id == id)
            {
                return (int)mDatas[j].type;
            }
        }
        return 0;
    }
    
}
