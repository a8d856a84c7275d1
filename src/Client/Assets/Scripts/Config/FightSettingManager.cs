/*
 * Holds fight setting rows as key/value strings parsed from JSON and derives the two team spawn
 * points from them. GetHomePos reads "redBornPoint" for type 0 and "blueBornPoint" for any other
 * type, and caches the parsed point in mRedPos or mBluePos.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class FightSettingManager : FrameBase.Singleton<FightSettingManager>, IJsonData
{
    public List<FightSetting> mDatas;
    public Vector3 mRedPos = CommonUtil.V3Zero;
    public Vector3 mBluePos = CommonUtil.V3Zero;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<FightSetting>>(text);
    }

    /// <summary>
    /// 出生点
    /// </summary>
    public Vector3 GetHomePos(int type)
    {
        if (type == 0)
        {
            // The zero vector marks a point that is not yet parsed. The value "120;-80" sets x to
            // 120 and z to -80 and leaves y at 0. A point that parses to (0,0) is read again on
            // every call. A missing key yields string.Empty, and int.Parse then throws.
            if (mRedPos == CommonUtil.V3Zero)
            {
                string[] temp = GetDataByKey("redBornPoint").Split(';');
                mRedPos.x = int.Parse(temp[0]);
                mRedPos.z = int.Parse(temp[1]);
            }
            return mRedPos;
        }
        else
        {
            if (mBluePos == CommonUtil.V3Zero)
            {
                string[] temp = GetDataByKey("blueBornPoint").Split(';');
                mBluePos.x = int.Parse(temp[0]);
                mBluePos.z = int.Parse(temp[1]);
            }
            return mBluePos;
        }
    }

    /// <summary>
    /// 水晶大小
    /// </summary>
    public string GetCrystalR(string key)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].key.Equals(key))
            {
                return mDatas[i].value;
            }
        }
        // GetCrystalR returns null on a miss, while GetDataByKey returns string.Empty.
        return null;
    }

    /// <summary>
    /// 通过key你GetValue
    /// </summary>
    public string GetDataByKey(string key)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].key.Equals(key))
            {
                return mDatas[i].value;
            }
        }
        return string.Empty;
    }
}
