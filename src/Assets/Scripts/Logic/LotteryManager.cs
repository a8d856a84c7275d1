/*
 * Holds the lottery table and answers cost, currency and guarantee questions for one lottery id.
 * Guarantee counts come from six ascending thresholds, ctrlNum1 to ctrlNum6, followed by a
 * repeating cycle, ctrlCycle. All of these are stored as strings and parsed with int.Parse, which
 * throws on non-numeric text.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using LitJson;

#region Class
[System.Serializable]
public class Lottery
{
	public string    id;
	public float     type;            //抽奖卡的类型
	public string    currency;        //抽奖花费的类型
	public string    cost;            //花费
	public string    item;            //抽奖卡的ID
	public string    itemCost;        //抽奖卡转化成的类型
	public string    normDrop;        //普通掉落ID
	public string	 spclDrop;        //保底掉落ID
	public string    ctrlCycle;       //保底周期
	public string	 ctrlNormDrop;    //普通保底的ID
	public string    ctrlSpclDrop;    //特殊保底的ID
	public string    ctrlNum1;        //抽奖推荐1保底揭晓点
	public string    ctrlDrop1;       //抽奖推荐1的ID
	public string    ctrlDropExtra1;  //抽奖推荐1的额外的数量
	public string    ctrlNum2;
	public string    ctrlDrop2;
	public string    ctrlDropExtra2;
	public string    ctrlNum3;
	public string    ctrlDrop3;
	public string    ctrlDropExtra3;
	public string    ctrlNum4;
	public string    ctrlDrop4;
	public string    ctrlDropExtra4;
	public string    ctrlNum5;
	public string    ctrlDrop5;
	public string    ctrlDropExtra5;
	public string    ctrlNum6;
	public string    ctrlDrop6;
	public string    ctrlDropExtra6;
}
#endregion

public class LotteryManager : Singleton<LotteryManager>, IJsonData
{	
	public List<Lottery>     mDatas;      //抽奖表


	public void InitData( string text )
	{
		mDatas = JsonMapper.ToObject<List<Lottery>>(text);
	}
    //获取距离下次保底有多少次
    public int GetctrlNum(string id, int Curr)
	{
		// Returns how many more draws Curr needs to reach the next threshold, or 0 when Curr sits
		// exactly on one. With thresholds 10,20,30,40,50,60 and cycle 15: Curr 0 gives 10, 3 gives
		// 7, 10 gives (20-10)%10 = 0, 12 gives 8, 65 gives 15-5 = 10 and 75 gives 0. The modulo
		// changes the result only at a threshold, where it turns a full segment length into 0.
		int[] num = new int[6];
		int Sum = mDatas.Count;
		int Cycle = GetNum(id);
		// The loop never breaks, so when several rows share the id, the last row's thresholds are
		// the ones used.
		for (int i = 0; i < Sum; ++i)
		{
			if (mDatas[i].id == id)
			{
				num[0] = int.Parse(mDatas[i].ctrlNum1);
				num[1] = int.Parse(mDatas[i].ctrlNum2);
				num[2] = int.Parse(mDatas[i].ctrlNum3);
				num[3] = int.Parse(mDatas[i].ctrlNum4);
				num[4] = int.Parse(mDatas[i].ctrlNum5);
				num[5] = int.Parse(mDatas[i].ctrlNum6);
			}
		}
		if (Curr < num[0])
		{
			// Curr 0 is handled on its own because (num[0] - 0) % num[0] would give 0 instead of
			// the full first gap.
			if (Curr == 0)
				return num[0];
			else
				return (num[0] - Curr) % (num[0]);
		}
		else if (Curr >= num[0] && Curr < num[1])
		{
			return (num[1] - Curr) % (num[1] - num[0]);
		}
		else if (Curr >= num[1] && Curr < num[2])
		{
			return (num[2] - Curr) % (num[2] - num[1]);
		}
		else if (Curr >= num[2] && Curr < num[3])
		{
			return (num[3] - Curr) % (num[3] - num[2]);
		}
		else if (Curr >= num[3] && Curr < num[4])
		{
			return (num[4] - Curr) % (num[4] - num[3]);
		}
		else if (Curr >= num[4] && Curr < num[5])
		{
			return (num[5] - Curr) % (num[5] - num[4]);
		}
		else
		{
			if ((Curr - num[5]) % Cycle == 0)
				return 0;
			else
				return Cycle - (Curr - num[5]) % Cycle;
		}
		
	}
    public int GetNum(string id)
	{
		int Sum = mDatas.Count;
		for (int i = 0; i < Sum; ++i)
		{
			if (mDatas[i].id == id)
			{
				return int.Parse(mDatas[i].ctrlCycle);
			}
		}
		return 0;
	}
    public string GetCurrent(string id)
    {
        int Sum = mDatas.Count;
        for (int i = 0; i < Sum; ++i)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].currency;
            }
        }
        return string.Empty;
    }
    public int GetValue(string id)
    {
        int Sum = mDatas.Count;
        for (int i = 0; i < Sum; ++i)
        {
            if (mDatas[i].id == id)
            {
                return int.Parse(mDatas[i].cost);
            }
        }
        return 0;
    }
}
