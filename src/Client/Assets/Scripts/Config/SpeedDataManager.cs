/*
 * Holds speed rows parsed from JSON and returns the first row whose id equals the given id, or
 * null. Equals is called on the argument, so a null id throws as soon as there is a row to
 * compare.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class SpeedDataManager : FrameBase.Singleton<SpeedDataManager>, IJsonData
{
    public List<Speed> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Speed>>(text);
    }
    /// <summary>
    /// 通过id获取 速度数据
    /// </summary>
    public Speed GetItem(string id)
    {

        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (id.Equals(mDatas[i].id))
            {
                return mDatas[i];
            }
        }
        return null;
    }

}
