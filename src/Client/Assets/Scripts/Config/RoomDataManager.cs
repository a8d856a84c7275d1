/*
 * Holds room rows parsed from JSON, keyed by a numeric id stored as a string, and serves per-room
 * settings. The eat-time methods read only the row with id "6" and parse its UnityStartTime as
 * ';'-separated "start|end" hour pairs. The revive getters map a Protocol.PsRoomType to the id
 * strings "1" through "5" before scanning. GetRoom and GetRoomTime instead use the numeric value
 * of their argument directly. InitData must run before any lookup.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class RoomDataManager : FrameBase.Singleton<RoomDataManager>, IJsonData
{
    public List<Room> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Room>>(text);
    }

    /// <summary>
    /// 获取 炫迈可以使用的时间段
    /// </summary>
    public string GetEatCanTimeDes()
    {
        int count = mDatas.Count;
        string str = string.Empty;

        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals("6"))
            {
                // A null or empty UnityStartTime means no restriction: the description is the
                // fixed all-day text, and GetEatCanOpen returns true.
                if (string.IsNullOrEmpty(mDatas[i].UnityStartTime))
                {
                    return "全天开放";
                }
                string[] timeSplit = mDatas[i].UnityStartTime.Split(';');

                foreach (string time in timeSplit)
                {
                    // Each pair becomes one line: "8|12;18|22" gives "8:00~12:00\n18:00~22:00\n".
                    // A pair without '|' or with non-numeric hours makes the index or int.Parse
                    // throw.
                    int timeStart = int.Parse(time.Split('|')[0]);
                    int timeEnd = int.Parse(time.Split('|')[1]);
                    str += (timeStart + ":00~" + timeEnd + ":00\n");
                }
            }
        }
        // If no row has id "6", the result is an empty string.
        return str;
    }
    /// <summary>
    /// 查看 是否在时间范围
    /// </summary>
    public bool GetEatCanOpen(int time)
    {
        int count = mDatas.Count;

        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals("6"))
            {
                if (string.IsNullOrEmpty(mDatas[i].UnityStartTime))
                {
                    return true;
                }
                string[] timeSplit = mDatas[i].UnityStartTime.Split(';');

                for (int j = 0; j < timeSplit.Length; j++)
                {
                    int timeStart = int.Parse(timeSplit[j].Split('|')[0]);
                    int timeEnd = int.Parse(timeSplit[j].Split('|')[1]);
                    // The end hour is exclusive: with "8|12", times 8 through 11 are open and 12
                    // is not.
                    if (time >= timeStart && time < timeEnd)
                    {
                        return true;
                    }
                }
            }
        }
        // Also false when no row has id "6".
        return false;
    }
    /// <summary>
    /// 获得  地图类型  
    /// </summary>
    public Room GetRoom(Protocol.PsRoomType id)
    {
        // A row is found only when the enum's integer value, written as text, equals a row id.
        string temp = ((int)id).ToString();
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(temp))
            {
                return mDatas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获得 地图 Time
    /// </summary>
    /// <returns></returns>
    public int GetRoomTime(int id)
    {
        // string.Format gives the same decimal text as ToString. expireTime is truncated to int,
        // and 0 is the miss value.
        string temp = string.Format("{0}", id);
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(temp))
            {
                return (int)mDatas[i].expireTime;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取 复活基础时间
    /// </summary>
    public float GetRoomReviveBaseCD(Protocol.PsRoomType id)
    {
        string tempType = string.Empty;
        if (id == Protocol.PsRoomType.ENDLESS)
        {
            tempType = "1";
        }
        else if (id == Protocol.PsRoomType.TIME_LIMIT)
        {
            tempType = "2";
        }
        else if (id == Protocol.PsRoomType.ITEM)
        {
            tempType = "3";
        }
        else if (id == Protocol.PsRoomType.MATCH)
        {
            tempType = "4";
        }
        else if (id == Protocol.PsRoomType.FIGHT)
        {
            tempType = "5";
        }
        // A room type outside these five leaves tempType empty. That matches no row unless a row
        // has an empty id, so 0 comes back.
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(tempType))
            {
                return mDatas[i].reviveBaseCd;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取 复活基础比例
    /// </summary>
    public float GetRoomReviveRatio(Protocol.PsRoomType id)
    {
        string tempType = string.Empty;
        if (id == Protocol.PsRoomType.ENDLESS)
        {
            tempType = "1";
        }
        else if (id == Protocol.PsRoomType.TIME_LIMIT)
        {
            tempType = "2";
        }
        else if (id == Protocol.PsRoomType.ITEM)
        {
            tempType = "3";
        }
        else if (id == Protocol.PsRoomType.MATCH)
        {
            tempType = "4";
        }
        else if (id == Protocol.PsRoomType.FIGHT)
        {
            tempType = "5";
        }
        // Uses the same type-to-id mapping as GetRoomReviveBaseCD; 0 on a miss.
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(tempType))
            {
                return mDatas[i].reviveRatio;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取 复活基础间隔
    /// </summary>
    /// <returns></returns>
    public float GetRoomtimeStep(Protocol.PsRoomType id)
    {
        string tempType = string.Empty;
        if (id == Protocol.PsRoomType.ENDLESS)
        {
            tempType = "1";
        }
        else if (id == Protocol.PsRoomType.TIME_LIMIT)
        {
            tempType = "2";
        }
        else if (id == Protocol.PsRoomType.ITEM)
        {
            tempType = "3";
        }
        else if (id == Protocol.PsRoomType.MATCH)
        {
            tempType = "4";
        }
        else if (id == Protocol.PsRoomType.FIGHT)
        {
            tempType = "5";
        }
        // Uses the same type-to-id mapping as GetRoomReviveBaseCD; 0 on a miss.
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id.Equals(tempType))
            {
                return mDatas[i].timeStep;
            }
        }
        return 0;
    }
}
