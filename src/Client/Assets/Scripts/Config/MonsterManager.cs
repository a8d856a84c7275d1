/*
 * Holds monster rows parsed from JSON and returns a monster's hp truncated to int by id, or 0 when
 * the id is absent; InitData must run first.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class MonsterManager : FrameBase.Singleton<MonsterManager>, IJsonData
{
    public List<MonsterData> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<MonsterData>>(text);
    }

    public int GetMaxHpById(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return (int)mDatas[i].hp;
            }
        }
        return 0;
    }
}
