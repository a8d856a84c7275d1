/*
 * Loads liveness thresholds from JSON and builds an array that starts with 0 followed by each
 * row's threshold in table order. The array-based methods rebuild that array on every call. The
 * sprite getters find a row whose threshold equals a given number exactly.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

[System.Serializable]
public class Liveness {
    public string id;
    public float threshold;
    public string rewards;

    public string boxStateSpr;

}

public class LivenessManager : Singleton<LivenessManager>, IJsonData {

    public List<Liveness> mDatas;

    public void InitData(string text) {
        mDatas = JsonMapper.ToObject<List<Liveness>>(text);
    }

    //获取所有完成时活跃数
    public int[] GetOpneBoxNeed()
    {
        // With thresholds 20, 50, 100 the result is [0, 20, 50, 100]. Thresholds are cast to int,
        // which drops fractions.
        int[] aar = new int[mDatas.Count + 1];
        aar[0] = 0;

        for (int i = 0; i < mDatas.Count; i++)
        {
            aar[i + 1] = (int)mDatas[i].threshold;
        }
       
        return aar;
    }

    public int GetOpneBoxNum(int Num)
    {
        int[] aar = new int[mDatas.Count + 1];
        aar[0] = 0;

        for (int i = 0; i < mDatas.Count; i++)
        {
            aar[i + 1] = (int)mDatas[i].threshold;
        }

        for (int i = 0; i < aar.Length; i++)
        {

            // Returns aar[Num] for Num from 0 to the row count, so Num 2 gives 50 in the example
            // above. A negative or larger Num falls through to the last threshold.
            if (Num == i)
            {

                return aar[i];
            }
        }

        return aar[mDatas.Count];
    }

    //获取当前需要的活跃数
    public int GetOpneBoxNeed(int Num)
    {
        int[] aar = new int[mDatas.Count + 1];
        aar[0] = 0;

        for (int i = 0; i < mDatas.Count; i++)
        {
            aar[i + 1] = (int)mDatas[i].threshold;
        }

        for (int i = 0; i < aar.Length; i++)
        {
            // Checked first on each pass, so a value equal to the last threshold yields one past
            // it instead of reading beyond the array. With thresholds 20, 50, 100: 0 gives 20, 50
            // gives 100 and 100 gives 101. A value of 30 matches nothing and also gives 101. An
            // empty table builds [0], so 0 returns 1.
            if (Num == aar[mDatas.Count])
            {
                return aar[mDatas.Count] + 1;
            }

            if (aar[i] == Num)
            {
                return aar[i + 1];
            }
        }

        return aar[mDatas.Count] + 1;
    }

    //开启时图片路径
    public string GetBoxOpenStateSpr(float number)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {
            // Uses exact float comparison against the threshold. The '|'-separated boxStateSpr
            // holds the closed sprite at index 0 and the open sprite at index 1.
            if (number == mDatas[i].threshold)
            {
                return mDatas[i].boxStateSpr.Split('|')[1];
            }
        }

        return string.Empty;
    }

    //未开启时图片路径
    public string GetBoxCloseStateSpr(float number)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (number == mDatas[i].threshold)
            {
                return mDatas[i].boxStateSpr.Split('|')[0];
            }
        }

        return string.Empty;
    }


}
