/*
 * Keeps the dress rows parsed from JSON and answers lookups by id, asset name, tab, level and
 * quality. Every lookup walks mDatas in order and returns the first matching row, so with
 * duplicate ids the earlier row wins; a miss returns null, string.Empty, 0 or false depending on
 * the method. Several fields pack per-level values into ';'-separated strings, and the level-based
 * getters pick the entry at level-1, treating level 0 as 1. InitData must be called first, since
 * every method reads mDatas.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class DressDataManager : FrameBase.Singleton<DressDataManager>, IJsonData
{
    public List<Dress> mDatas;

    /// <summary>
    /// Shared result buffer for GetDressType: every call clears and refills this same list and
    /// returns it, so a caller still holding an earlier result sees it change on the next call.
    /// </summary>
    public List<Dress> mDataType = new List<Dress>();

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Dress>>(text);
    }

    /// <summary>
    /// 皮肤还是特效
    /// </summary>
    /// <returns><c>true</c>, if skin, <c>false</c> otherwise.</returns>
    public bool IsSkin(string id)
    {
        // Only the first row with a matching id decides: type 1 gives true and any other type
        // gives false. An unknown id also gives false, so the result does not separate a missing
        // id from a non-skin.
        int count = mDatas.Count;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                if (mDatas[i].type == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// 获取符文数据
    /// </summary>
    public List<Dress> GetRuneByLv(float lv)
    {
        // Collects every type 0 row whose level equals lv exactly, in table order, into a new list
        // on each call.
        List<Dress> temp = new List<Dress>();
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].type == 0 && mDatas[i].level == lv)
            {
                temp.Add(mDatas[i]);
            }
        }
        return temp;
    }
    /// <summary>
    /// 获取idAsset
    /// </summary>
    public string GetIDByAsset(string asset)
    {
        int count = mDatas.Count;

        for (int i = 0; i < mDatas.Count; i++)
        {
            // Reverse of GetItemIDByID, from asset name to id. assert must be non-null on every
            // row scanned before the match, since Equals is called on it.
            if (mDatas[i].assert.Equals(asset))
            {
                return mDatas[i].id;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// 获取
    /// </summary>
    public string GetItemIDByID(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Returns the row's assert field, the inverse of GetIDByAsset.
                return mDatas[i].assert;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取idAsset
    /// </summary>
    public Dress GetDressByAsset(string asset)
    {
        int count = mDatas.Count;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].assert.Equals(asset))
            {
                return mDatas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 时装兑换碎片ID
    /// </summary>
    /// <param name="id"></param>
    public string GetDressSuiPianID(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // Keeps only the text before the first '|': obtainParam "A|5" gives "A", and with
                // no '|' the whole string comes back.
                return mDatas[i].obtainParam.Split('|')[0];
            }
        }
        return string.Empty;

    }
    /// <summary>
    /// type : 1对应皮肤 ...2对应特效 ...3对应头衔
    /// </summary>
    /// <param name="id"></param>
    public int GetDressIdType(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                // type is truncated to int; 0 doubles as the not-found result.
                return (int)mDatas[i].type;
            }
        }
        return 0;
    }
    /// <summary>
    /// 时装ID对应 table 'obtain_param' 字段值 
    /// </summary>
    public string GetDressobtainParam(string DressID)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id == DressID)
            {
                return mDatas[i].obtainParam;
            }
        }
        return string.Empty;
    }
    public string[] GetDressSuiPianID()
    {
        // Two passes: the first counts rows with obtainType 2 to size the array exactly, and the
        // second copies their obtainParam in table order. Unlike the overload taking an id, the
        // strings are returned unsplit.
        int length = 0;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].obtainType == 2)
            {
                length++;
            }
        }
        string[] temp = new string[length];
        int index = 0;

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].obtainType == 2)
            {
                temp[index] = mDatas[i].obtainParam;
                index++;
            }
        }
        return temp;
    }

    /// <summary>
    /// 时装ID对应等级
    /// </summary>
    public int GetDressLv(string dressID)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id == dressID)
            {
                return (int)mDatas[i].level;
            }
        }
        return 0;
    }

    /// <summary>
    /// 根据时装碎片ID查询对应的时装ID
    /// </summary>
    public string BySpIdGetDressId(string SpId)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            // Rows whose obtainType is not 2 are skipped before any split. The match takes the
            // first ';' segment, then the part before '|': obtainParam "S1|10;X" yields "S1",
            // which is compared with SpId.
            if (mDatas[i].obtainType == 2 && mDatas[i].obtainParam.Split(';')[0].Split('|')[0] == SpId)
            {
                return mDatas[i].id;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取品质
    /// </summary>
    public int GetDressQun(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return (int)mDatas[i].quality;
            }
        }
        return 0;
    }
    /// <summary>
    /// 获取名称
    /// </summary>
    public string GetDressName(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].name;
            }
        }
        return string.Empty;
    }


    /// <summary>
    /// 获取ICON
    /// </summary>
    public string GetDressIcon(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return mDatas[i].icon;
            }
        }
        // A miss returns null here, whereas GetDressName returns string.Empty.
        return null;
    }

    /// <summary>
    /// 时装获取类型
    /// </summary>
    public int GetDressObtype(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id.Equals(id))
            {
                return (int)mDatas[i].obtainType;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取idAsset
    /// </summary>
    public Dress GetDressID(string id)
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
    /// 时装列表根据标签和是否永久获取
    /// </summary>
    public List<Dress> GetDressListByTypeAndTime(float tab, bool isLong)
    {
        List<Dress> temp = new List<Dress>();
        // isLong selects rows whose expireTime is -1; otherwise it selects rows with any other
        // expireTime. Both branches also require the same tab and show == 1.
        if (isLong)
        {
            for (int i = 0; i < mDatas.Count; i++)
            {
                if (tab == mDatas[i].tab && mDatas[i].expireTime == -1 && mDatas[i].show == 1)
                {
                    temp.Add(mDatas[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < mDatas.Count; i++)
            {
                if (tab == mDatas[i].tab && mDatas[i].expireTime != -1 && mDatas[i].show == 1)
                {
                    temp.Add(mDatas[i]);
                }
            }
        }

        return temp;
    }

    /// <summary>
    /// 时装列表根据标签
    /// </summary>
    public List<Dress> GetDressType(float tab)
    {
        if (mDataType != null)
        {
            mDataType.Clear();
        }
        // Five passes, one per quality 1 through 5, so rows come out grouped by ascending quality
        // and in table order within a quality. Rows whose quality lies outside 1 to 5 are not
        // included.
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (tab == mDatas[i].tab && mDatas[i].quality == 1)
            {
                mDataType.Add(mDatas[i]);
            }
        }
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (tab == mDatas[i].tab && mDatas[i].quality == 2)
            {
                mDataType.Add(mDatas[i]);
            }
        }
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (tab == mDatas[i].tab && mDatas[i].quality == 3)
            {
                mDataType.Add(mDatas[i]);
            }
        }
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (tab == mDatas[i].tab && mDatas[i].quality == 4)
            {
                mDataType.Add(mDatas[i]);
            }
        }
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (tab == mDatas[i].tab && mDatas[i].quality == 5)
            {
                mDataType.Add(mDatas[i]);
            }
        }
        return mDataType;
    }

    /// <summary>
    /// 通过Tid获取 一条
    /// </summary>
    public Dress GetDress(string id)
    {
        int count = mDatas.Count;
        Dress dress = null;
        for (int i = 0; i < count; i++)
        {
            dress = mDatas[i];
            if (dress.id.Equals(id))
            {
                // Gives the same result as GetDressID.
                return mDatas[i];
            }
        }
        return null;
    }

    public string GetSpeedEffect(string id, int level)
    {
        int count = mDatas.Count;
        Dress dress = null;
        // Level 0 is treated as level 1, so callers without a level get the first entry.
        if (level == 0)
        {
            level = 1;
        }
        for (int i = 0; i < count; i++)
        {
            dress = mDatas[i];
            if (dress.id.Equals(id))
            {
                // When the row's level exceeds 1, assert holds one ';'-separated entry per level:
                // assert "e1;e2;e3" with level 2 gives "e2". A level beyond the entry count makes
                // the index throw. A single-level row returns assert whole and ignores level.
                if (dress.level > 1)
                {
                    return mDatas[i].assert.Split(';')[level - 1];
                }
                return mDatas[i].assert;
            }
        }
        // Null means no row has this id.
        return null;
    }

    /// <summary>
    /// for GetSkinID
    /// </summary>
    /// <returns>The skin I.</returns>
    /// <param name="text">Text.</param>
    /// <param name="level">Level.</param>
    public string GetSkinID(string text, int level)
    {
        // Pure string helper that does not read mDatas. Example: text "s1;s2" with level 0 becomes
        // level 1 and gives "s1"; level 3 gives index 2, which is not below 2, so the result is
        // null.
        if (text == null || text.Length == 0)
        {
            return null;
        }
        string[] skinsArray = text.Split(';');
        int skinCount = skinsArray.Length;

        if (skinCount == 0)
        {
            return null;
        }
        if (level == 0)
        {
            level = 1;
        }
        if (level - 1 >= skinCount)
        {
            return null;
        }
        return skinsArray[level - 1];
    }

    /// <summary>
    /// for GetSkinEffectID
    /// </summary>
    /// <returns>The skin effect I.</returns>
    /// <param name="text">Text.</param>
    /// <param name="level">Level.</param>
    public string GetSkinEffectID(string text, int level)
    {
        if (text == null || text.Length == 0)
        {
            return null;
        }
        string[] effectsArray = text.Split(';');
        int effectCount = effectsArray.Length;

        if (effectCount == 0)
        {
            return null;
        }
        if (level == 0)
        {
            level = 1;
        }
        if (level - 1 >= effectCount)
        {
            return null;
        }
        string effectID = effectsArray[level - 1];

        // A one-character entry yields null: with text "fx1;x", level 2 returns null and level 1
        // returns "fx1".
        if (effectID.Length == 1)
        {
            return null;
        }
        return effectID;
    }

    /// <summary>
    /// 获取技能ID
    /// </summary>
    public string GetSkillID(string id, int level)
    {
        int count = mDatas.Count;
        if (level == 0)
        {
            level = 1;
        }
        Dress dress = null;
        for (int i = 0; i < count; i++)
        {
            dress = mDatas[i];
            if (dress.id.Equals(id))
            {
                // Uses the same per-level picking as GetSpeedEffect, applied to skillId.
                if (dress.level > 1)
                {
                    return mDatas[i].skillId.Split(';')[level - 1];
                }
                return mDatas[i].skillId;
            }
        }
        // A missing id logs the id and level and returns the string "-1" rather than null, so a
        // null check does not catch a miss.
        Debug.LogError("snakeID = " + id + "    snakeSkinLevel = " + level);
        return "-1";
    }
}
