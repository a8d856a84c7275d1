/*
 * Loads preload rows from JSON and hands the list out as a whole.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

[System.Serializable]
public class PreLoadItem {

    public string id;

    public float Type;

    public float Count;

    public float SceneType;

    public float SceneType2;

    public string param1;
}

public class PreLoadManager : Singleton<PreLoadManager>, IJsonData
{
    public List<PreLoadItem> mDatas;
    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<PreLoadItem>>(text);
    }

    public List<PreLoadItem> GetPreLoadItems() {
        // Returns the manager's own list, not a copy, so any change the caller makes to it changes
        // the loaded data. The list is null until InitData runs.
        return mDatas;
    }
}
