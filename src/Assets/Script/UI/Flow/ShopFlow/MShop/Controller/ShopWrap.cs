/*
 * Drives a wrapped shop list in which each scrolled row shows three Dress entries. The three
 * entries use consecutive ShopPreProxy slots from an array passed to SetData. When enabled,
 * ShopWrap caches the item count and opens or closes slots for up to four rows, so the visible
 * grid matches the data. It then passes a row index to the base Init. UpdateItem fills the pooled
 * row `index` with the data of row `realIndex`. GetItem maps a row number to its three slots.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using FrameBase;

class GetItem
{
    /// <summary>
    /// Shared result buffer: every Setshopre call overwrites it and returns the same array.
    /// </summary>
    public static ShopPreProxy[] mshoppre = new ShopPreProxy[3];
    public GetItem()
    {
        

    }
    /// <summary>
    /// Row i maps to slots 3i, 3i+1 and 3i+2. For example, row 2 gives slots 6 to 8. With MaxSize
    /// rows the array needs at least 3 × MaxSize entries.
    /// </summary>
    public static ShopPreProxy[] Setshopre(int i, ShopPreProxy[] mShoppreproxys)
    {
        mshoppre[0] = mShoppreproxys[3 * i];
        mshoppre[1] = mShoppreproxys[3 * i + 1];
        mshoppre[2] = mShoppreproxys[3 * i + 2];
        return mshoppre;
    }
}
public class ShopWrap : UIWrapContent
{
    private List<Dress> mDatas = new List<Dress>();
    private int Count;
    private int MaxSize = 4;
    private ShopPreProxy[] mShoppreproxys;
    public void InitItemGameObject(int InCount)   //初始化调用函数
    {
        // Row spacing used by the wrap content.
        itemSize = 265;
        // With no data, every slot in the MaxSize rows is closed.
        if (mDatas.Count == 0)
        {
            if (mShoppreproxys != null)
            {
                for (int i = 0; i < MaxSize; i++)
                {
                    GetItem.Setshopre(i, mShoppreproxys)[0].OnClose();
                    GetItem.Setshopre(i, mShoppreproxys)[1].OnClose();
                    GetItem.Setshopre(i, mShoppreproxys)[2].OnClose();
                }
            }

            return;
        }
        #region 更改滚动框长度
        // For up to MaxSize full rows, full rows are opened. In the partial row, the first InCount
        // % 3 slots are opened, and later rows are closed. For example, 7 items open rows 0 and 1,
        // slot 0 of row 2, and nothing in row 3. With more than MaxSize × 3 items, every slot is
        // opened.
        if ((InCount / 3 < MaxSize) || ((InCount / 3 == MaxSize) && (InCount % 3 == 0)))
        {
            for (int i = InCount / 3; i < MaxSize; i++)
            {

                if (i == InCount / 3)
                {
                    for (int j = 0; j < GetItem.Setshopre(i, mShoppreproxys).Length; j++)
                    {

                        if (j < InCount % 3)
                        {

                            GetItem.Setshopre(i, mShoppreproxys)[j].OnOpen();
                        }
                        else
                        {

                            GetItem.Setshopre(i, mShoppreproxys)[j].OnClose();
                        }

                    }
                }
                else
                {
                    for (int j = 0; j < GetItem.Setshopre(i, mShoppreproxys).Length; j++)
                    {

                        GetItem.Setshopre(i, mShoppreproxys)[j].OnClose();

                    }
                }
            }

            for (int i = 0; i < InCount / 3; i++)
            {
                for (int j = 0; j < GetItem.Setshopre(i, mShoppreproxys).Length; j++)
                {

                    GetItem.Setshopre(i, mShoppreproxys)[j].OnOpen();

                }
            }
        }

        else
        {
            for (int i = 0; i < MaxSize; i++)
            {
                for (int j = 0; j < GetItem.Setshopre(i, mShoppreproxys).Length; j++)
                {

                    GetItem.Setshopre(i, mShoppreproxys)[j].OnOpen();

                }

            }
        }
        #endregion

        // Counts from 3 to 5 pass -1. Otherwise the value is the index of the last, possibly
        // partial, row: 7 items give 2, 9 items give 2, and 2 items give 0.
        if (((InCount) / 3 - 1) == 0)
        {
            Init(-1);//初始化滚动框
        }
        else if ((InCount % 3) == 0)
        {
            Init((InCount / 3) - 1);
        }
        else
        {
            Init(InCount / 3);
        }

    }

    /// <summary>
    /// Must be called before the component is enabled; OnEnable reads both values.
    /// </summary>
    public void SetData(List<Dress> data,ShopPreProxy[] mshoppreproxys)
    {
        mDatas = data;
        mShoppreproxys = mshoppreproxys;
    }

    public  void OnEnable()
    {
        if (mDatas == null) return;
        // Count is cached here and read by UpdateItem.
        Count = mDatas.Count;
        InitItemGameObject(Count);
    }

    protected override void  UpdateItem(int index, int realIndex)
    {
        // Rows past the last possible data row are left as they are.
        if (realIndex > Count / 3)
            return;
        // Chooses how many slots to fill from the items left for this row. For example, with Count
        // 8 and realIndex 2, 2×3+1 equals 7, the last index, so two slots open and the third
        // closes. When Count is a multiple of 3 and realIndex equals Count/3, no branch matches.
        if ((realIndex * 3 + 2) <= Count - 1)
        {

            GetItem.Setshopre(index, mShoppreproxys)[0].OnOpen();
            GetItem.Setshopre(index, mShoppreproxys)[1].OnOpen();
            GetItem.Setshopre(index, mShoppreproxys)[2].OnOpen();
            GetItem.Setshopre(index, mShoppreproxys)[0].SetData(mDatas[realIndex * 3]);
            GetItem.Setshopre(index, mShoppreproxys)[1].SetData(mDatas[realIndex * 3 + 1]);
            GetItem.Setshopre(index, mShoppreproxys)[2].SetData(mDatas[realIndex * 3 + 2]);
        } 
        else if ((realIndex * 3 + 1) == Count - 1)
        {

            GetItem.Setshopre(index, mShoppreproxys)[0].OnOpen();
            GetItem.Setshopre(index, mShoppreproxys)[1].OnOpen();
            GetItem.Setshopre(index, mShoppreproxys)[2].OnClose();
            GetItem.Setshopre(index, mShoppreproxys)[0].SetData(mDatas[realIndex * 3]);
            GetItem.Setshopre(index, mShoppreproxys)[1].SetData(mDatas[realIndex * 3 + 1]);
        } 
        else if ((realIndex * 3) == Count - 1)
        {

            GetItem.Setshopre(index, mShoppreproxys)[0].OnOpen();
            GetItem.Setshopre(index, mShoppreproxys)[1].OnClose();
            GetItem.Setshopre(index, mShoppreproxys)[2].OnClose();
            GetItem.Setshopre(index, mShoppreproxys)[0].SetData(mDatas[realIndex * 3]);
        }

    }
}
