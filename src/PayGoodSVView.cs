/*
 * Holds six shop item cards inside a scroll view and fills them from the shop list. During OnInit,
 * PayGoodSVProxy creates one PayGoodPreProxy per named item slot and reads the shop array from
 * ShopDataManager. SetItem later opens and fills one card per shop entry and closes the rest.
 * OnDestroy tears down every card before the proxy itself.
 */
using FrameBase;
using UnityEngine;

public class PayGoodSVView : BaseScriptView
{
    public UIScrollView _sv;
    public UIGrid _grid;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;

    public PayGoodSVView(GameObject viewObj)
        : base(viewObj)
    {
        _sv = _viewSkin.GetSingleProperty("_sv") as UIScrollView;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class PayGoodSVViewData : IMessageHandler, IUIData
{
    public PayGoodSVViewData()
    {
    }

    public void RegistMessageHandler()
    {

    }
    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message, int id)
    {

    }

}

public class PayGoodSVProxy : BaseViewProxy
{
    private PayGoodSVView mPayGoodSVView;
    private PayGoodSVViewData mPayGoodSVViewData;
    private Shop[] shops;
    /// <summary>
    /// One card proxy per item slot, and each index matches the _item number.
    /// </summary>
    PayGoodPreProxy[] pres = new PayGoodPreProxy[6];
    public PayGoodSVProxy()
        : base()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new PayGoodSVView(obj);
        mPayGoodSVView = mView as PayGoodSVView;
        OnOpen();
        OnInitItem(0, mPayGoodSVView._item0);
        OnInitItem(1, mPayGoodSVView._item1);
        OnInitItem(2, mPayGoodSVView._item2);
        OnInitItem(3, mPayGoodSVView._item3);
        OnInitItem(4, mPayGoodSVView._item4);
        OnInitItem(5, mPayGoodSVView._item5);
        // The shop array is read only here, so SetItem always shows this snapshot and must not run
        // before OnInit.
        shops = Singleton<ShopDataManager>.Instance.GetShop();
    }

    void OnInitItem(int index, GameObject go)
    {
        PayGoodPreProxy pre = new PayGoodPreProxy();
        pre.OnInit(go);
        pres[index] = pre;
    }

    /// <summary>
    /// Expects at most six shops, one per slot. Example: four shops open and fill slots 0 to 3, and
    /// slots 4 and 5 are closed.
    /// </summary>
    public void SetItem()
    {
        for (int i = 0; i < shops.Length; i++)
        {
            pres[i].OnOpen();
            pres[i].SetData(shops[i]);
        }
        for (int i = shops.Length; i < pres.Length; i++)
        {
            pres[i].OnClose();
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
    /// Every slot must already exist from OnInit, since each entry is destroyed without a null
    /// check.
    /// </summary>
    public override void OnDestroy()
    {
        for (int i = pres.Length, index = 0; index < i; index++)
        {
            pres[index].OnDestroy();
            pres[index] = null;
        }
        pres = null;
        OnClose();
        base.OnDestroy();
        mPayGoodSVView = null;
        mPayGoodSVViewData = null;
    }
}
