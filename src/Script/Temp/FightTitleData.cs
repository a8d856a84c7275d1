/*
 * Loads fight title rows from JSON and finds a title's icon from an integer id.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

[System.Serializable]
public class FightTitle
{
    public string id;

    public string name;

    public string icon;

    public float exp;

    public float addRatio;

    public float decRatio;

    public float addScore3v3;

    public float addScore5v5;
}

public class FightTitleManager : Singleton<FightTitleManager>, IJsonData
{
    public List<FightTitle> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<FightTitle>>(text);
    }

    //根据战队等级获取icon名字
    public string GetIcon(int id)
    {
        // The id is compared as text, so 3 matches an id of "3" but not "03". An unknown id gives
        // an empty string.
        string stringid = id.ToString();
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (stringid == mDatas[i].id)
            {
                return mDatas[i].icon;
            }
        }

        return string.Empty;
    }
}
