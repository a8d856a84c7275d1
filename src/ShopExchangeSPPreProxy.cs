/*
 * Previews one exchangeable item and lets the player toggle an exchange of held units for it.
 * SetData records the item id, the count needed per exchange and the count held. It also fills the
 * quality frame, name, icon and a "held/needed" label. Clicking the frame toggles a selection
 * marker and dispatches Action_ExchangeCanSP with a "count,id" payload, where the count is negated
 * on deselection. OnOpen clears the marker each time the panel opens.
 */
using UnityEngine;
using FrameBase;

public class ShopExchangeSPPreProxy : BaseViewProxy
{
    private ShopExchangeSPPreView mShopExchangeSPPreView;
    
    /// <summary>
    /// This stays empty until SetData runs, and clicks are ignored while it is empty.
    /// </summary>
    private string ID = string.Empty;//当前商品ID

    private int HaveCount;//当前拥有数
    private int ExchangeCount;//兑换所需数

    public ShopExchangeSPPreProxy()
    {

    }

    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new ShopExchangeSPPreView(obj);
        mShopExchangeSPPreView = mView as ShopExchangeSPPreView;
        UIEventListener.Get(mShopExchangeSPPreView._quntary.gameObject).onClick += OnClickQun;
        this.OnClose();
    }

    //兑换机械之心
    void OnClickQun(GameObject go)
    {
        if (ID == string.Empty)
        {
            return;
        }
        // Integer division gives the number of whole exchanges covered. For example, 25 held with
        // 10 needed gives 2, which is sent as "2,id" when selecting and "-2,id" when deselecting.
        int Num = HaveCount / ExchangeCount;
        if (mShopExchangeSPPreView._Clickthis.activeInHierarchy)
        {
            mShopExchangeSPPreView._Clickthis.SetActive(false);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ExchangeCanSP, -Num+ ","+ID);
        }
        else
        {
            if (Num >=1)
            {
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ExchangeCanSP, Num + "," + ID);
                mShopExchangeSPPreView._Clickthis.SetActive(true);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.NotEnoughSp);
            }
        }
    }

    //设置预览数据
    public void SetData(string id)
    {
        ID = id;
        ExchangeCount = GoodsDataManager.Instance.GettradeChipProportion(ID);
        mShopExchangeSPPreView._quntary.spriteName = Setqun(GoodsDataManager.Instance.GetGoodsQuality(ID));
        mShopExchangeSPPreView._name.text = GoodsDataManager.Instance.GetGoodsName(ID);
        mShopExchangeSPPreView._itemSpr.spriteName = GoodsDataManager.Instance.GetGoodsIcon(ID);
        HaveCount = GetSPNum(ID);
        mShopExchangeSPPreView._num.text = HaveCount + "/" + ExchangeCount;
    }

    //获得已有机械之心数
    int GetSPNum(string id)
    {
        // Returns the count of the first bag entry whose goodsId matches, or 0 when none does.
        int have = GlobalBagManager.BagSp.Count;
        int num = 0;
        for (int i = 0; i < have; i++)
        {
            if (GlobalBagManager.BagSp[i].goodsId == id)
            {
                num = GlobalBagManager.BagSp[i].goodsCount;
                break;
            }
        }
        return num;
    }

    /// <summary>
    /// Qualities 1 and 2 share the same frame sprite, and any other value returns an empty string.
    /// </summary>
    string Setqun(int Num)
    {
        string page = string.Empty;
        switch (Num)
        {
            case 1:
                page = TextData.ExchangeFrameSpr2;//品尼亚蓝
                break;
            case 2:
                page = TextData.ExchangeFrameSpr2;//品尼亚蓝
                break;
            case 3:
                page = TextData.ExchangeFrameSpr3;//品尼亚紫
                break;
            case 4:
                page = TextData.ExchangeFrameSpr4;//品尼亚橙
                break;
            case 5:
                page = TextData.ExchangeFrameSpr5;//品尼亚天
                break;
        }
        return page;
    }

    public override void OnOpen()
    {

        mShopExchangeSPPreView._Clickthis.SetActive(false);
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        this.OnClose();
        base.OnDestroy();
        mShopExchangeSPPreView = null;
    }
}
