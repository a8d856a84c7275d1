/*
 * Returns a random city name for display, chosen evenly from a fixed list of thirty, through one
 * lazily made shared instance.
 */
using UnityEngine;

/// <summary>
/// 机器人蛇没有地区，随机给一个城市显示
/// </summary>
public class RandomCity
{
    private static RandomCity mIntance;

    private string[] mCitys = new string[]
    {
        "北京", "上海", "广州", "深圳", "天津", "重庆", "成都", "杭州", "武汉", "南京",
        "西安", "长沙", "郑州", "沈阳", "青岛", "苏州", "厦门", "大连", "济南", "哈尔滨",
        "长春", "福州", "昆明", "合肥", "南昌", "南宁", "贵阳", "太原", "石家庄", "兰州",
    };

    public static RandomCity Intance
    {
        get
        {
            if (mIntance == null)
            {
                mIntance = new RandomCity();
            }
            return mIntance;
        }
    }

    public string GetRandonCity()
    {
        // Integer Random.Range excludes its upper bound, so the index runs from 0 to 29.
        return mCitys[Random.Range(0, mCitys.Length)];
    }
}
