/*
 * Recycles a pool of six rank rows inside an NGUI wrap list. SetData hands over the rank entries,
 * the row proxies and the board type, and OnEnable reads the entry count and opens only as many
 * rows as there are entries. As rows scroll, UpdateItem fills pooled row index with entry
 * realIndex and a one-based rank. When the last loaded entry comes into view and the count is a
 * whole multiple of 20, it asks the server once for the next 20 entries of the same board.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
public class RankListWrap : UIWrapContent
{
    int Count;
    /// <summary>
    /// Pool size; the proxies array passed to SetData must hold at least this many rows.
    /// </summary>
    int MaxSize = 6;
    /// <summary>
    /// Allows one page request per OnEnable: it is set false when a request goes out, and only
    /// OnEnable sets it back.
    /// </summary>
    bool CanSendJudge = true;
    RankPreProxy[] mranklistpres;
    List<Protocol.PsRoleRankInfo> mDatas;
    RankData mRankType;
    public RankListWrap()
    {

    }

    /// <summary>
    /// With InCount 4, rows 4 and 5 are closed, rows 0 to 3 are opened and Init gets 3; with 0
    /// entries all rows close and Init is skipped.
    /// </summary>
    public void InitItemGameObject(int InCount)
    {
        itemSize = 100;
        if (InCount < MaxSize)
        {
            for (int i = InCount; i < MaxSize; i++)
            {
                mranklistpres[i].mView.Close();
            }
            for (int j = 0; j < InCount; j++)
            {
                mranklistpres[j].mView.Open();
            }
        }
        else
        {
            for (int k = 0; k < MaxSize; k++)
            {
                mranklistpres[k].mView.Open();
            }
        }
        if (InCount > 0)
        {
            Init(InCount - 1);
        }
    }

	
	/// <summary>
	/// Does nothing until SetData has supplied the rows.
	/// </summary>
	public void CloseAllPre()
	{
        if (mranklistpres == null)
        {
            return;
        }
		for(int i=0;i<MaxSize;i++)
		{
			mranklistpres[i].mView.Close();
		}
	}
	
	
    /// <summary>
    /// Only stores the references; the rows are laid out when OnEnable runs.
    /// </summary>
    public void SetData(List<Protocol.PsRoleRankInfo> data, RankPreProxy[] proxys, RankData mrankType)
    {
        mRankType = mrankType;
        mDatas = data;
        mranklistpres = proxys;
    }

    /// <summary>
    /// Unity calls this when the component is enabled, so new data takes effect on the next enable;
    /// without data it returns at once.
    /// </summary>
    public void OnEnable()
    {
        if (mDatas == null)
        {
            return;
        }
        
        CanSendJudge = true;
        Count = mDatas.Count;
        InitItemGameObject(Count);
    }

    protected override void UpdateItem(int index, int realIndex)
    {
        // Indices past the loaded entries leave the pooled row untouched.
        if (realIndex >= Count)
        {
            return;
        }
        if (realIndex == Count - 1)
        {
            // With Count 20, showing entry 19 requests entries 20 to 39, while a count such as 35
            // sends nothing. Each board type maps to a day or all-time group and a ranking kind,
            // and a type with no case sends nothing.
            if (CanSendJudge && Count % 20 == 0)
            {
                CanSendJudge = false;
                switch (mRankType)
                {
                    case RankData.DWNOW:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_LADDER, 0, Count, Count + 19);
                        break;
                    case RankData.DWHISTORY:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_LADDER, 0, Count, Count + 19);
                        break;
                    case RankData.JSPWNOW:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_BATTLE55_WIN, 0, Count, Count + 19);
                        break;
                    case RankData.JSPWHISTORY:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_BATTLE55_WIN, 0, Count, Count + 19);
                        break;
                    case RankData.JSDZNOW:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_BATTLE33_WIN, 0, Count, Count + 19);
                        break;
                    case RankData.JSDZHISTORY:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_BATTLE33_WIN, 0, Count, Count + 19);
                        break;
                    case RankData.JSXSNOW:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_LIMITED_WIN, 0, Count, Count + 19);
                        break;
                    case RankData.JSXSHISTORY:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_LIMITED_WIN, 0, Count, Count + 19);
                        break;
                    case RankData.lENGTHNOW:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_LIMITED_LENGTH, 0, Count, Count + 19);
                        break;
                    case RankData.lENGTHHISTORY:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_LIMITED_LENGTH, 0, Count, Count + 19);
                        break;
                    case RankData.POPULARYNOW:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_FLOWER, 0, Count, Count + 19);
                        break;
                    case RankData.POPULARYHISTORY:
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_FLOWER, 0, Count, Count + 19);
                        break;
                    case RankData.RUNEHISTORY:
                       Debug.Log("发送符文排行榜");
                        Singleton<NetMessageSendManager>.Instance.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_RUNE_LEVEL, 0, Count, Count + 19);
                        break;
                }

            }
            // The rank shown is realIndex + 1, so entry 0 appears as rank 1.
            mranklistpres[index].SetData(mDatas[realIndex], realIndex + 1, mRankType);
        }
        else
        {
            mranklistpres[index].SetData(mDatas[realIndex], realIndex + 1, mRankType);
        }
    }
}
