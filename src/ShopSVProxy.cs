/*
 * Runs the shop's scrolling dress list. ShopSVView pulls the scroll view, grid, ShopWrap, twelve
 * item slots and four bag rows from the skin, and ShopSVProxy wraps each item slot in its own
 * ShopPreProxy. SetData takes the catalog list for one type and builds the owned list from the
 * bag. SetItem then hands the active list and the slot proxies to ShopWrap, shows one bag row per
 * three dresses, resets scrolling, and sends a dress to ShopProxy for the detail view.
 * ShopSVViewData implements the message and UI data interfaces with empty bodies.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;

public class ShopSVView : BaseScriptView
{

    public UIScrollView _scrollview;
    public UIGrid _grid;
    public ShopWrap _wrap;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;
    public GameObject _item6;
    public GameObject _item7;
    public GameObject _item8;
    public GameObject _item9;
    public GameObject _item10;
    public GameObject _item11;
    public GameObject _bag1;
    public GameObject _bag2;
    public GameObject _bag3;
    public GameObject _bag4;

    public ShopSVView(GameObject viewObj)
        : base(viewObj)
    {
        // Each part is looked up by name in the skin; a part of the wrong type becomes null
        // through the "as" cast.
        _scrollview = _viewSkin.GetSingleProperty("_scrollview") as UIScrollView;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _wrap = _viewSkin.GetSingleProperty("_wrap") as ShopWrap;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
        _item7 = _viewSkin.GetSingleProperty("_item7") as GameObject;
        _item8 = _viewSkin.GetSingleProperty("_item8") as GameObject;
        _item9 = _viewSkin.GetSingleProperty("_item9") as GameObject;
        _item10 = _viewSkin.GetSingleProperty("_item10") as GameObject;
        _item11 = _viewSkin.GetSingleProperty("_item11") as GameObject;
        _bag1 = _viewSkin.GetSingleProperty("_bag1") as GameObject;
        _bag2 = _viewSkin.GetSingleProperty("_bag2") as GameObject;
        _bag3 = _viewSkin.GetSingleProperty("_bag3") as GameObject;
        _bag4 = _viewSkin.GetSingleProperty("_bag4") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class ShopSVViewData : IMessageHandler, IUIData
{
    public ShopSVViewData() { }

    public void RegistMessageHandler() { }

    public void UnRegistMessageHandler() { }

    public void HandleMessage(object message, int id)
    {
    }
}

public class ShopSVProxy : BaseViewProxy
{
    ShopSVView mShopSVView;
    /// <summary>
    /// One preview proxy per item slot, where the index matches _item0 through _item11.
    /// </summary>
    ShopPreProxy[] mshoppreproxys;//物品
    /// <summary>
    /// Catalog dresses of the current type, listed when clickHave is false.
    /// </summary>
    List<Dress> goods = new List<Dress>();
    /// <summary>
    /// Owned dresses of the current type, rebuilt on every SetData.
    /// </summary>
    List<Dress> MyGoods = new List<Dress>();
    /// <summary>
    /// Bag rows _bag1 through _bag4; SetItem shows one row per three dresses.
    /// </summary>
    GameObject[] Gmaes;
    bool clickHave = false;
    /// <summary>
    /// Owned dress of the current type flagged as equipped. If several are flagged, the last one
    /// found in the bag wins.
    /// </summary>
    Dress MyDressing;
    public ShopSVProxy()
    {

    }
    /// <summary>
    /// All twelve slot proxies are created here, and each subscribes to dress selection in its own
    /// OnInit; SetItem later passes this array to the wrap.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new ShopSVView(obj);
        mShopSVView = mView as ShopSVView;
        mshoppreproxys = new ShopPreProxy[12];
        Gmaes = new GameObject[4];
        Gmaes[0] = mShopSVView._bag1;
        Gmaes[1] = mShopSVView._bag2;
        Gmaes[2] = mShopSVView._bag3;
        Gmaes[3] = mShopSVView._bag4;
        InitItem(mShopSVView._item0, 0);
        InitItem(mShopSVView._item1, 1);
        InitItem(mShopSVView._item2, 2);
        InitItem(mShopSVView._item3, 3);
        InitItem(mShopSVView._item4, 4);
        InitItem(mShopSVView._item5, 5);
        InitItem(mShopSVView._item6, 6);
        InitItem(mShopSVView._item7, 7);
        InitItem(mShopSVView._item8, 8);
        InitItem(mShopSVView._item9, 9);
        InitItem(mShopSVView._item10, 10);
        InitItem(mShopSVView._item11, 11);
        OnOpen();
    }
    void InitItem(GameObject obj, int index)
    {
        ShopPreProxy proxy = new ShopPreProxy();
        proxy.OnInit(obj);
        mshoppreproxys[index] = proxy;
    }
    /// <summary>
    /// Picks the owned list or the catalog list by clickHave, gives it to the wrap, sizes the bag
    /// rows, resets the scroll position, and chooses which dress the detail view shows.
    /// </summary>
    void SetItem()
    {
        //先设置包
        int Length = 0;
        if (clickHave)
        {
            Length = MyGoods.Count;
            mShopSVView._wrap.SetData(MyGoods, mshoppreproxys);
        }
        else
        {
            Length = goods.Count;
            mShopSVView._wrap.SetData(goods, mshoppreproxys);
        }
            
        // Shows one row per three dresses, rounded up and capped at four. For example, 7 dresses
        // gives 7/3+1 = 3 rows, 12 gives 4, 0 gives none, and 15 stops after the fourth row.
        if (Length % 3 == 0)
        {
            for (int i = 0; i < Length / 3; ++i)
            {
                if (i < Gmaes.Length)
                {
                    Gmaes[i].SetActive(true);
                }
                else
                {
                    break;
                }

            }
            //关闭没有的
            for (int i = Length / 3; i < Gmaes.Length; ++i)
            {
                Gmaes[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < Length / 3 + 1; ++i)
            {
                if (i < Gmaes.Length)
                {
                    Gmaes[i].SetActive(true);
                }
                else
                {
                    break;
                }
            }
            //关闭没有的
            for (int i = Length / 3 + 1; i < Gmaes.Length; ++i)
            {
                Gmaes[i].SetActive(false);
            }

        }
        // Turning enabled off then on makes Unity run the wrap's OnDisable and OnEnable after its
        // data has changed.
        mShopSVView._wrap.enabled = false;
        mShopSVView._wrap.enabled = true;
        //部分重置
        mShopSVView._scrollview.ResetPosition();
        mShopSVView._grid.repositionNow = true;
        // The equipped dress goes to ShopInfo whichever list is active. Otherwise the first dress
        // of the active list is sent, or null for an empty owned list; an empty catalog list sends
        // nothing.
        if(MyDressing != null)
        {
            ShopProxy.Instance.ShopInfo(MyDressing);
        }
        else if (clickHave)
        {
            if (MyGoods.Count > 0)
            {
                ShopProxy.Instance.ShopInfo(MyGoods[0]);
            }
            else
            {
                ShopProxy.Instance.ShopInfo(null);
            }

        }
        else
        {
            if (goods != null && goods.Count > 0)
            {
                ShopProxy.Instance.ShopInfo(goods[0]);
            }

        }
        
    }
    /// <summary>
    /// Rebuilds the owned list from bag entries whose dress id maps to type. Short-term mode
    /// (isLong false) keeps entries with expireTime &gt; 0, and long mode keeps entries with
    /// expireTime == 0, so a negative expireTime appears in neither. SetItem runs at the end to
    /// redraw.
    /// </summary>
    public void SetData(List<Dress> kindsgoods, bool ClickHave, int type,bool isLong)
    {
        goods = kindsgoods;
        clickHave = ClickHave;
        MyGoods.Clear();
        int lenthG = goods.Count;
        int lenth = GlobalBagManager.DressList.Count;
        MyDressing = null;
        for (int i = 0; i < lenth; ++i)
        {
            if (Singleton<DressDataManager>.Instance.GetDressIdType(GlobalBagManager.DressList[i].dressId) == type)
            {
                if(isLong == false)
                {
                    if (GlobalBagManager.DressList[i].expireTime > 0)
                    {
                        Dress DressC = Singleton<DressDataManager>.Instance.GetDress(GlobalBagManager.DressList[i].dressId);
                        MyGoods.Add(DressC);
                        if (GlobalBagManager.DressList[i].dressing == Protocol.IsChecked.Checked)
                        {
                            MyDressing = DressC;
                        }
                    }
                }
                else
                {
                    if (GlobalBagManager.DressList[i].expireTime == 0)
                    {
                        Dress DressC = Singleton<DressDataManager>.Instance.GetDress(GlobalBagManager.DressList[i].dressId);
                        MyGoods.Add(DressC);
                        if (GlobalBagManager.DressList[i].dressing == Protocol.IsChecked.Checked)
                        {
                            MyDressing = DressC;
                        }
                    }
                }
            }
        }
        SetItem();
    }
    public override void OnOpen()
    {

        base.OnOpen();
    }
    public override void OnClose()
    {
        base.OnClose();
    }
    public override void OnDestroy()
    {
        OnClose();
        // Each slot proxy's OnDestroy removes its selection listener before the array is dropped.
        for (int i = 0, len = mshoppreproxys.Length; i < len; ++i)
        {
            mshoppreproxys[i].OnDestroy();
            mshoppreproxys[i] = null;
        }
        mshoppreproxys = null;
        base.OnDestroy();
        mShopSVView = null;
    }
}
