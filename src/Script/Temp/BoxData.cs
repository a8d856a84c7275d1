/*
 * Loads treasure box rows from JSON and answers lookups by box id. The drop lists in commonDrop
 * and rareDrop are ';'-separated goods ids. GetRare and GetNormal reorder them by the quality that
 * GoodsDataManager reports for each id. param and asset are also delimited strings, and GetValue,
 * GetOffIcon and GetOpenIcon each pick one fixed part of them. InitData must run first because
 * every lookup walks mDatas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using LitJson;

/// <summary>
/// One box row as read from JSON. Every field is kept as a string and parsed by the lookups.
/// </summary>
[System.Serializable]
public class Box {
    public string effectParam;

    /// <summary>
    /// Split on '|'. GetValue reads the part at index 1.
    /// </summary>
    public string param;

    public string name;

    /// <summary>
    /// Holds ';'-separated goods ids, which GetNormal sorts by quality.
    /// </summary>
    public string commonDrop;

    public string id;

    /// <summary>
    /// Holds ';'-separated goods ids, which GetRare sorts by quality.
    /// </summary>
    public string rareDrop;

    /// <summary>
    /// Holds two paths separated by ';'. GetOffIcon reads the first and GetOpenIcon reads the
    /// second.
    /// </summary>
    public string asset;
}

public class BoxManager : Singleton<BoxManager>, IJsonData
{
    public List<Box> mDatas;
    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Box>>(text);
    }

    public string[] GetRare(string id)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // The result has one slot per listed id. It is filled in five passes for qualities
                // 1 to 5, so ids come out sorted by quality and keep their listed order within
                // each quality. Example: "a;b;c" with qualities 3, 1, 3 gives [b, a, c]. An id
                // whose quality is outside 1 to 5 is not copied, which leaves a null slot at the
                // end of the array.
                string[] values = new string[mDatas[i].rareDrop.Split(';').Length];
                int index = 0;
                for (int j = 0; j < mDatas[i].rareDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].rareDrop.Split(';')[j]) == 1)
                    {
                        values[index] = mDatas[i].rareDrop.Split(';')[j];
                        index++;
                    }
                }

                for (int j = 0; j < mDatas[i].rareDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].rareDrop.Split(';')[j]) == 2)
                    {
                        values[index] = mDatas[i].rareDrop.Split(';')[j];
                        index++;
                    }
                }
                for (int j = 0; j < mDatas[i].rareDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].rareDrop.Split(';')[j]) == 3)
                    {
                        values[index] = mDatas[i].rareDrop.Split(';')[j];
                        index++;
                    }
                }
                for (int j = 0; j < mDatas[i].rareDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].rareDrop.Split(';')[j]) == 4)
                    {
                        values[index] = mDatas[i].rareDrop.Split(';')[j];
                        index++;
                    }
                }
                for (int j = 0; j < mDatas[i].rareDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].rareDrop.Split(';')[j]) == 5)
                    {
                        values[index] = mDatas[i].rareDrop.Split(';')[j];
                        index++;
                    }
                }
                index = 0;
                return values;
            }
        }

        // Null means no box has this id. An existing box always yields an array, possibly with
        // trailing null slots.
        return null;
    }

    public string[] GetNormal(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Uses the same quality-ordered fill as GetRare, applied to commonDrop.
                string[] values = new string[mDatas[i].commonDrop.Split(';').Length];
                int index = 0;
                for (int j = 0; j < mDatas[i].commonDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].commonDrop.Split(';')[j])== 1)
                    {
                        values[index] = mDatas[i].commonDrop.Split(';')[j];
                        index  += 1;
                    }
                }

                for (int j = 0; j < mDatas[i].commonDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].commonDrop.Split(';')[j]) == 2)
                    {
                        values[index] = mDatas[i].commonDrop.Split(';')[j];
                        index += 1;
                    }
                }
                for (int j = 0; j < mDatas[i].commonDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].commonDrop.Split(';')[j]) == 3)
                    {
                        values[index] = mDatas[i].commonDrop.Split(';')[j];
                        index += 1;
                    }
                }
                for (int j = 0; j < mDatas[i].commonDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].commonDrop.Split(';')[j]) == 4)
                    {
                        values[index] = mDatas[i].commonDrop.Split(';')[j];
                        index += 1;
                    }
                }
                for (int j = 0; j < mDatas[i].commonDrop.Split(';').Length; j++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].commonDrop.Split(';')[j])== 5)
                    {
                        values[index] = mDatas[i].commonDrop.Split(';')[j];
                        index += 1;
                    }
                }
                index = 0;
                return values;
            }
        }

        return null;
    }
    //金钻数量
    public string GetValue(string id)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Throws IndexOutOfRangeException if param has no '|'. The string "0" is returned
                // only when the id is missing.
                return mDatas[i].param.Split('|')[1];
            }
        }
        return "0";
    }
    //宝箱关闭图片路径
    public string GetOffIcon(string id)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Returns the part before the first ';', so asset "a;b" gives "a".
                return mDatas[i].asset.Split(';')[0];
            }
        }
        return string.Empty;
    }
    public string GetOpenIcon(string id)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Returns the part after the first ';', so asset "a;b" gives "b". Throws
                // IndexOutOfRangeException when asset has no ';'.
                return mDatas[i].asset.Split(';')[1];
            }
        }
        return string.Empty;
    }



}
