/*
 * Loads skill rows from JSON and answers lookups by id. Names are stored as two parts joined by
 * '·'. GetName and GetLev split them apart, while GetAllName returns the whole name. Each getter
 * returns the first matching row's value, or an empty string or null when none matches.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;


/// <summary>
/// One skill row. Effect and trigger columns are floats, and asset columns are strings.
/// </summary>
[System.Serializable]
public class Skill
{
    public string id;

    public string name;

    public string des;

    public string icon;

    public float type;

    public float triggerCondition;

    public float skillEffect;

    public float effectParameter1;

    public float effectParameter2;

    public string CastEffect;

    public float CastIsBroadcast;

    public string HitEffect;

    public float HitIsBroadcast;

}


public class SkillManager : Singleton<SkillManager>, IJsonData
{
    public List<Skill> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Skill>>(text);
    }

    public string GetDes(string id)
    {
        for (int i = 0, max = mDatas.Count; i < max; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].des;
            }
        }

        return string.Empty;
    }

    public string GetName(string id)
    {
        for (int i = 0, max = mDatas.Count; i < max; i++)
        {
            if (id == mDatas[i].id)
            {
                // Returns the text before the first '·': a name "X·3" gives "X". A name without
                // '·' is returned whole.
                return mDatas[i].name.Split('·')[0];
            }
        }

        return string.Empty;
    }
    public string GetAllName(string id)
    {
        for (int i = 0, max = mDatas.Count; i < max; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].name;
            }
        }

        return string.Empty;
    }

    public string GetLev(string id)
    {
        for (int i = 0, max = mDatas.Count; i < max; i++)
        {
            if (id == mDatas[i].id)
            {
                // Returns the text after the first '·', so "X·3" gives "3". A name without '·'
                // throws IndexOutOfRangeException.
                return mDatas[i].name.Split('·')[1];
            }
        }

        return string.Empty;
    }

    public Skill GetSkill(string id)
    {
        for (int i = 0, max = mDatas.Count; i < max; i++)
        {
            // Equals is called on the argument, so a null id throws here. The other getters
            // compare with == and simply find no match.
            if (id.Equals(mDatas[i].id))
            {
                return mDatas[i];
            }
        }

        return null;
    }
    public string GetIcon(string id)
    {
        for (int i = 0, max = mDatas.Count; i < max; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].icon;
            }
        }

        return string.Empty;
    }

}
