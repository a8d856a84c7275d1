/*
 * Loads level rows from JSON and returns a level's reward string or its exp value by level id.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

[System.Serializable]
public class Level {
    public string id;
    public float exp;

    public string reward;
    
}

public class LevelManager : Singleton<LevelManager>, IJsonData {

    public List<Level> mDatas;

    public void InitData(string text) {
        mDatas = JsonMapper.ToObject<List<Level>>(text);
    }


    /// <summary>
    /// The level is matched as a string, unlike GetExp, which takes an int. Returns an empty string
    /// when the level is missing.
    /// </summary>
    public string GetReward(string lv) {

        for (int i = 0; i < mDatas.Count; i++) {
        
            if (lv == mDatas[i].id) {

                return mDatas[i].reward;
            
            }
        
        }
        return string.Empty;
    
    }

    //根据等级获取所需经验
    public float GetExp(int id)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {

            // The int is turned into text before the comparison, so 5 matches id "5". An unknown
            // level gives 0.
            if (id.ToString() == mDatas[i].id)
            {

                return mDatas[i].exp;

            }
        }
        return 0.0f;

    }


}
