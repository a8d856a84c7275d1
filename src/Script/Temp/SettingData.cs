/*
 * Loads key and value settings from JSON and reads a value by its key.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

[System.Serializable]
public class Setting
{
    public string id;

    public string key;

    public string value;
}

public class SettingManager : Singleton<SettingManager>, IJsonData
{
    public List<Setting> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Setting>>(text);
    }

    public string GetValueByKey(string key) {
        for (int i = 0; i < mDatas.Count; i++)
        {
            // Matches on key, not on id. The first row with that key wins, and a missing key gives
            // an empty string.
            if (key == mDatas[i].key)
            {
                return mDatas[i].value;
            }
        }

        return string.Empty;
    }
}
