/*
 * Holds the goods rows parsed from JSON and answers lookups by id, type and subtype by scanning
 * mDatas in order and returning the first match. GetDressByID links to DressDataManager: it checks
 * the goods type, then resolves the row's param1 as a dress id. GetGoodParam2 and GetGoodParam3
 * expand ';'-separated lists of goods ids and reorder them by each id's rareLevel, read through
 * GetGoodsQuality on the singleton instance. InitData must run before any lookup.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class GoodsDataManager : FrameBase.Singleton<GoodsDataManager>, IJsonData
{
    public List<Goods> mDatas;
    public List<Goods> mDataType = new List<Goods>();

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Goods>>(text);
    }

    /// <summary>
    /// 通过id获取 时装
    /// </summary>
    public Dress GetDressByID(string id)
    {
        int count = mDatas.Count;
        // GetGoodsType scans the table once and the loop below scans it again. Only type 1 rows go
        // on. Any other type, including the 0 returned for an unknown id, logs an error and
        // returns null.
        if (GetGoodsType(id) != 1)
        {
            Debug.LogError("不是时装" + id);
            return null;
        }
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id == id)
            {
                // param1 of a type 1 row is read as a dress id; a dress that DressDataManager
                // lacks comes back as null.
                return FrameBase.Singleton<DressDataManager>.Instance.GetDressID(mDatas[i].param1);
            }
        }
        return null;
    }

    /// <summary>
    /// 通过道id获取  param1
    /// </summary>
    public string GetGoodParam1(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].param1;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取符文数据
    /// </summary>
    /// <param name="subtype"></param>
    /// <returns></returns>
    public List<Goods> GetRuneBySubType(int subtype)
    {
        List<Goods> temp = new List<Goods>();
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            // Keeps type 11 rows with the requested subType, in table order, in a new list on each
            // call.
            if (mDatas[i].type == 11 && mDatas[i].subType == subtype)
            {
                temp.Add(mDatas[i]);
            }
        }
        return temp;
    }
    
    
    /// <summary>
    /// 获取物品数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<Goods> GetGoodsByType(int type)
    {
        List<Goods> temp = new List<Goods>();
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].type == type)
            {
                temp.Add(mDatas[i]);
            }
        }
        return temp;
    }

    /// <summary>
    /// 通过道具ID获取碎片兑换比
    /// </summary>
    public int GettradeChipProportion(string id)
    {
        int count = mDatas.Count;

        for (int i = 0; i < count; i++)
        {
            // A zero ratio and an unknown id both log an error and return 0, so a result of 0 can
            // mean either case.
            if (mDatas[i].id.Equals(id))
            {
                if (mDatas[i].tradeChipProportion != 0)
                {
                    return (int)mDatas[i].tradeChipProportion;
                }
                else
                {
                    GameDebug.LogError(id + "ID对应碎片兑换0");
                    return 0;
                }
            }
        }
        GameDebug.LogError(id + "ID对应碎片兑换0");
        return 0;
    }

    /// <summary>
    /// Same filter as GetGoodsByType, but it takes type as a float.
    /// </summary>
    public List<Goods> GetAllTypeGoods(float type)
    {
        List<Goods> tempList = new List<Goods>();
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].type == type)
            {
                tempList.Add(mDatas[i]);
            }
        }
        return tempList;
    }

    /// <summary>
    /// 判断物品的大类型
    /// 1:时装碎片;2:符文碎片;3:专属道具;4:时装卷;5:商城道具 ;6:砾石;7:技能单 ;8:金币;9:钻石 ;10:镇宅神兽;11:符文 ;12:镇宅神兽碎片 ;13:事件道具 ;14:钻石;15:金币; 
    /// </summary>
    public int GetGoodsType(string id)
    {
        int count = mDatas.Count;

        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                 // 0 doubles as the not-found result and lies outside the documented 1 to 15
                 // range.
                 return (int)mDatas[i].type;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取类型
    /// </summary>
    public int GetGoodSubType(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return (int)mDatas[i].subType;
            }
        }
        return 0;
    }

    /// <summary>
    /// 通过道id获取 goods
    /// </summary>
    public Goods GetGoodsID(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 根据ID获取物品对应等级
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetGoodItemLv(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return (int)mDatas[i].itemLevel;
            }
        }
        // A miss returns 1 rather than 0, so an unknown id reads as level 1.
        return 1;
    }

    /// <summary>
    /// 通过道id获取 Icon
    /// </summary>
    public string GetGoodsIcon(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].Icon;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// 通过道id获取 Describe
    /// </summary>
    public string GetGoodsDes(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].des;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// 通过道id获取 Quality
    /// </summary>
    public int GetGoodsQuality(string id)
    {

        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // The quality is the row's rareLevel. GetGoodParam2 and GetGoodParam3 sort on it,
                // and 0 means the id was not found.
                return (int)mDatas[i].rareLevel;
            }
        }
        return 0;
    }

    /// <summary>
    /// 通过道id获取 name
    /// </summary>
    public string GetGoodsName(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 通过道id获取 param0
    /// </summary>
    public string[] GetGoodParam0(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // A null or empty param0 returns null, the same as an unknown id; otherwise the
                // fields are split on '|'.
                if (string.IsNullOrEmpty(mDatas[i].param0))
                {
                    return null;
                }
                return mDatas[i].param0.Split('|');
            }
        }
        return null;
    }

    /// <summary>
    /// 过道id获取 param2
    /// 20000000A;
    /// </summary>
    public string[] GetParam2(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Unlike GetGoodParam0, there is no empty check: an empty param2 gives a
                // one-element array holding an empty string.
                return mDatas[i].param2.Split('|');
            }
        }
        return null;
    }

    /// <summary>
    /// 符文分解数据
    /// </summary>
    /// <returns></returns>
    public string GetParam2Rune(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Returns param2 unsplit, for callers that parse it themselves.
                return mDatas[i].param2;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 通过道id获取 param2    
    /// 20000000A;
    /// </summary>
    public string[] GetGoodParam2(string id)
    {
        int count = mDatas.Count;
        int index = 0;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // The array is sized to the number of ';' entries. Five passes then copy entries
                // of quality 1, 2, 3, 4 and 5 in that order, keeping table order within a quality.
                // Example: "A;B;C" with qualities 3, 1, 3 comes out "B", "A", "C". Entries whose
                // quality is not 1 to 5, including ids unknown to the table, are not copied, which
                // leaves null slots at the end.
                string[] goods = new string[mDatas[i].param2.Split(';').Length];

                for (int a = 0; a < mDatas[i].param2.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param2.Split(';')[a]) == 1)
                    {
                        goods[index] = mDatas[i].param2.Split(';')[a];
                        index++;
                    }
                }
                for (int a = 0; a < mDatas[i].param2.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param2.Split(';')[a]) == 2)
                    {
                        goods[index] = mDatas[i].param2.Split(';')[a];
                        index++;
                    }
                }
                for (int a = 0; a < mDatas[i].param2.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param2.Split(';')[a]) == 3)
                    {
                        goods[index] = mDatas[i].param2.Split(';')[a];
                        index++;
                    }
                }
                for (int a = 0; a < mDatas[i].param2.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param2.Split(';')[a]) == 4)
                    {
                        goods[index] = mDatas[i].param2.Split(';')[a];
                        index++;
                    }
                }
                for (int a = 0; a < mDatas[i].param2.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param2.Split(';')[a]) == 5)
                    {
                        goods[index] = mDatas[i].param2.Split(';')[a];
                        index++;
                    }
                }
                index = 0;
                return goods;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过道id获取详细服务器奖励物品
    /// </summary>
    public string[] GetGoodParam3(string id)
    {
        int count = mDatas.Count;
        int index = 0;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Uses the same quality ordering as GetGoodParam2, applied to param3.
                string[] goods = new string[mDatas[i].param3.Split(';').Length];

                for (int a = 0; a < mDatas[i].param3.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param3.Split(';')[a]) == 1)
                    {
                        goods[index] = mDatas[i].param3.Split(';')[a];
                        index++;
                    }
                }
                for (int a = 0; a < mDatas[i].param3.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param3.Split(';')[a]) == 2)
                    {
                        goods[index] = mDatas[i].param3.Split(';')[a];
                        index++;
                    }
                }
                for (int a = 0; a < mDatas[i].param3.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param3.Split(';')[a]) == 3)
                    {
                        goods[index] = mDatas[i].param3.Split(';')[a];
                        index++;
                    }
                }
                for (int a = 0; a < mDatas[i].param3.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param3.Split(';')[a]) == 4)
                    {
                        goods[index] = mDatas[i].param3.Split(';')[a];
                        index++;
                    }
                }
                for (int a = 0; a < mDatas[i].param3.Split(';').Length; a++)
                {
                    if (GoodsDataManager.instance.GetGoodsQuality(mDatas[i].param3.Split(';')[a]) == 5)
                    {
                        goods[index] = mDatas[i].param3.Split(';')[a];
                        index++;
                    }
                }
                index = 0;
                return goods;
            }
        }
        return null;
    }


    /// <summary>
    /// 通过宝箱配置的param4字段 查找物品宝箱  未开启 样式（25000000A,25000000B;25000000-C,25000000-D;25000000-E,25000000-F;25000000-G,25000000-H|数量[;1]）';        
    /// </summary>
    public string GetGoodBoxByParam4Off(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Returns the first ';' segment of param4, which is the unopened form.
                return mDatas[i].param4.Split(';')[0];
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 通过宝箱配置的param4字段 查找物品宝箱  开启后 样式（25000000A,25000000B;25000000-C,25000000-D;25000000-E,25000000-F;25000000-G,25000000-H|数量[;1]）';        
    /// </summary>
    public string GetGoodBoxByParam4Open(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Returns the second ';' segment. A param4 with no ';' throws here, because index
                // 1 does not exist.
                return mDatas[i].param4.Split(';')[1];
            }
        }
        return string.Empty;
    }
}
