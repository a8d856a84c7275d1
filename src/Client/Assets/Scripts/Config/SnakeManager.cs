/*
 * Holds snake rows parsed from JSON and answers by id. GetInitLengthById truncates initLength to
 * int and returns 0 on a miss. GetSuckBlood returns bloodSuckingRatio, or 1 on a miss. InitData
 * must run first.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class SnakeManager : FrameBase.Singleton<SnakeManager>, IJsonData
{
    public List<SnakeJsonData> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<SnakeJsonData>>(text);
    }

    public int GetInitLengthById(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return (int)mDatas[i].initLength;
            }
        }
        return 0;
    }

    public float GetSuckBlood(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].bloodSuckingRatio;
            }
        }
        return 1;
    }
}
