/*
 * Loads right rows from JSON and returns a row's notice or param string by id. A missing id gives
 * an empty string.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

[System.Serializable]
public class Right
{
    public string id;

    public string name;

    public float type;

    public string param;

    public string notice;
}

public class RightManager : Singleton<RightManager>, IJsonData
{
    public List<Right> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Right>>(text);
    }

    //解锁提示信息
    public string GetNotice(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].notice;
            }
        }

        return string.Empty;
    }

    //解锁等级
    public string GetLevel(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Returns param as unparsed text, so callers convert it to a number themselves.
                return mDatas[i].param;
            }
        }

        return string.Empty;
    }
}
