/*
 * Loads gift rows from JSON and returns a row or one of its fields by id. GetGiftData compares
 * with Equals on the row's id, while the other lookups use ==. Each lookup returns null, an empty
 * string or 0 when the id is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

public class GiftManager : Singleton<GiftManager>, IJsonData
{
    public List<GiftData> mDatas;
    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<GiftData>>(text);
    }

    public GiftData GetGiftData(string id) {

        for (int i = 0; i < mDatas.Count; i++)
        {
            // Equals is called on each row's id, so a null row id throws here, unlike the ==
            // comparisons below.
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i];
            }
        }
        return null;
    
    }

    public float GetGiftCurrency(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].currency;
            }
        }
        return 0.0f;
    }

    public string GetGiftItemID(string id) {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].itemMetaId;
            }
        }
        return string.Empty;
    }

    public string GetGiftID(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                // Returns the given id when a row exists and an empty string otherwise, so callers
                // can use it as an existence check.
                return mDatas[i].id;
            }
        }
        return string.Empty;
    }
    public float GetGiftPrice(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].price;
            }
        }
        // Missing ids give 0, the same result as a gift priced at 0.
        return (0.0f);
    }

    public float GetGiftcharm(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].charm;
            }
        }
        return (0.0f);
    }

}
