/*
 * Loads bullet rows from JSON and looks them up by id. Each getter returns a fixed default when no
 * row matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using LitJson;

public class BulletManager : Singleton<BulletManager>, IJsonData
{
    public List<BulletItem> mDatas;
    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<BulletItem>>(text);
    }

    public BulletItem GetItem(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            // Equals is called on the row's id, so a row with a null id throws here.
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i];
            }
        }
        // Unknown ids fall back to the first row rather than null. This throws if the table is
        // empty.
        return mDatas[0];
    }

    public string GetResName(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].assert;
            }
        }
        return "10001";
    }

    public float GetRadius(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].radius;
            }
        }
        // Default radius returned for any unknown id.
        return 8.0f;
    }

    public string GetHitEffect(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].hitEffect;
            }
        }
        return "11004";
    }
}
