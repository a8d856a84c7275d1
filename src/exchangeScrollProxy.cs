/*
 * Manages a fixed pool of 15 exchange item proxies, one per item object in exchangeScrollView.
 * SetData shows one fragment ID per slot in list order and closes the unused slots. OnDestroy
 * destroys the whole pool.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using Protocol;

public class exchangeScrollProxy : BaseViewProxy
{	
	private	exchangeScrollView mexchangeScrollView = null;
	private exchangeScrollViewData mexchangeScrollViewData = null;
    private List<string> mData;
    /// <summary>
    /// One proxy per view item; OnInit fills indices 0 to 14 to match _item0 to _item14.
    /// </summary>
    private ShopExchangeSPPreProxy[] mShopExpres = new ShopExchangeSPPreProxy[15];
    public override void OnInit(GameObject obj)
            {	
  		mView = new exchangeScrollView(obj);
		mexchangeScrollView = mView as exchangeScrollView;
        OnInitItem(mexchangeScrollView._item0,0);
        OnInitItem(mexchangeScrollView._item1, 1);
        OnInitItem(mexchangeScrollView._item2, 2);
        OnInitItem(mexchangeScrollView._item3, 3);
        OnInitItem(mexchangeScrollView._item4, 4);
        OnInitItem(mexchangeScrollView._item5, 5);
        OnInitItem(mexchangeScrollView._item6, 6);
        OnInitItem(mexchangeScrollView._item7, 7);
        OnInitItem(mexchangeScrollView._item8, 8);
        OnInitItem(mexchangeScrollView._item9, 9);
        OnInitItem(mexchangeScrollView._item10, 10);
        OnInitItem(mexchangeScrollView._item11, 11);
        OnInitItem(mexchangeScrollView._item12, 12);
        OnInitItem(mexchangeScrollView._item13, 13);
        OnInitItem(mexchangeScrollView._item14, 14);
        OnOpen();
            }

    private void OnInitItem(GameObject go,int index)
    {
        ShopExchangeSPPreProxy temp = new ShopExchangeSPPreProxy();
        temp.OnInit(go);
        mShopExpres[index] = temp;
    }

    public void SetData(List<string> CanSPList)
    {
        mData = CanSPList;
        int Num = mData.Count;
        // Beyond 15 IDs, only the first 15 are shown and the rest are ignored.
        if (Num > mShopExpres.Length)
        {
            for (int i = 0; i < (mShopExpres.Length) ; i++)
            {
                mShopExpres[i].OnOpen();
                mShopExpres[i].SetData(mData[i]);
            }
        } 
        else
        {
            // For example, 4 IDs open slots 0 to 3 and close slots 4 to 14.
            for (int i = 0; i < Num ; i++)
            {
                mShopExpres[i].OnOpen();
                mShopExpres[i].SetData(mData[i]);
            }
            for (int i = Num; i < (mShopExpres.Length) ; i++)
            {
                mShopExpres[i].OnClose();
            }
        }
    }

    public override void OnOpen()
    {
        base.OnOpen();

        
    }

    public override void OnClose()
    {
        base.OnClose();

       
    }

    /// <summary>
    /// Each pooled proxy is destroyed and released before the base teardown.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        int Num = mShopExpres.Length;
        for (int i = 0; i < Num; ++i)
        {
            
            mShopExpres[i].OnDestroy();
            mShopExpres[i] = null ;
        }
        mShopExpres = null;
        base.OnDestroy();

		mexchangeScrollView = null;
		mexchangeScrollViewData = null;
    }

}
