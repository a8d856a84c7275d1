/*
 * Shows one shop item card and runs its purchase flow. PayGoodPreView fetches the card's widgets
 * by name from the view skin. PayGoodPreProxy fills those widgets from a Shop record in SetData,
 * checks limits and balance when the buy button is clicked, and sends a one-unit buy request once
 * the player confirms. Limit counters are refreshed by three EventManager events; OnOpen
 * subscribes to them and OnClose unsubscribes, so the two calls must stay paired. Per-player
 * counts come from GlobalMessageHandler.ShopGoodsDic and server-wide counts from AllShopGoodsDic,
 * both keyed by the shop id.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class PayGoodPreView : BaseScriptView
{
    public UILabel _name;
    //价格
    public GameObject _costMul;
    public GameObject _costMid;
    public UISprite _costMulSpr;
    public UILabel _costMulHigh;
    public UILabel _costMulLow;
    public UILabel _costMidLab;
    public UISprite _costMidSpr;
    //物品图标
    public UISprite _icon;
    //左下角折扣的表现
    public GameObject _islow;
    //物品限量
    public GameObject _islimite;
    public GameObject _limitebg;
    public UILabel _limitedes;
    public UILabel _limitenum;
    //购买按钮
    public GameObject _buy;
    /// <summary>
    /// Each field is looked up by its own name in _viewSkin and cast with as, so a missing or
    /// mistyped skin entry leaves that field null instead of throwing here.
    /// </summary>
    public PayGoodPreView(GameObject viewObj) : base(viewObj)
    {
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _costMul = _viewSkin.GetSingleProperty("_costMul") as GameObject;
        _costMid = _viewSkin.GetSingleProperty("_costMid") as GameObject;
        _costMulSpr = _viewSkin.GetSingleProperty("_costMulSpr") as UISprite;
        _costMulHigh = _viewSkin.GetSingleProperty("_costMulHigh") as UILabel;
        _costMulLow = _viewSkin.GetSingleProperty("_costMulLow") as UILabel;
        _costMidLab = _viewSkin.GetSingleProperty("_costMidLab") as UILabel;
        _costMidSpr = _viewSkin.GetSingleProperty("_costMidSpr") as UISprite;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _islow = _viewSkin.GetSingleProperty("_islow") as GameObject;
        _islimite = _viewSkin.GetSingleProperty("_islimite") as GameObject;
        _limitebg = _viewSkin.GetSingleProperty("_limitebg") as GameObject;
        _limitedes = _viewSkin.GetSingleProperty("_limitedes") as UILabel;
        _limitenum = _viewSkin.GetSingleProperty("_limitenum") as UILabel;
        _buy = _viewSkin.GetSingleProperty("_buy") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class PayGoodPreViewData : IMessageHandler, IUIData
{
    public PayGoodPreViewData()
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

public class PayGoodPreProxy : BaseViewProxy
{
    private PayGoodPreView mPayGoodPreView;
    private Shop mData;
    /// <summary>
    /// Last server-wide purchase count received for this item; it stays 0 until ReceiveGlobData
    /// finds the id, so the global limit check compares against 0 until then.
    /// </summary>
    int LimNum;
    public PayGoodPreProxy()
        : base()
    {
    }

    /// <summary>
    /// Builds the view, hooks the buy button and subscribes to the refresh events through OnOpen;
    /// SetData must run before any click or event arrives, because every handler reads mData.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new PayGoodPreView(obj);
        mPayGoodPreView = mView as PayGoodPreView;
        UIEventListener.Get(mPayGoodPreView._buy).onClick += OnClickBuy;
        OnOpen();
    }

    void SureBuy()
    {
        // Requests exactly one unit of the current shop id; this is reached only through the
        // confirm button of the popups raised in OnClickBuy.
        Singleton<NetMessageSendManager>.Instance.SendShopBuy(mData.id, 1);
    }

    void OnClickBuy(GameObject go)
    {

        // Checks run in this order: personal limit, global limit, then balance, and the first
        // failure shows its message and stops. Example: with personalNum 3 and ShopGoodsDic
        // holding 3 for this id, the purchase is blocked before any currency is checked.
        if (mData.personalLimit == 1)
        {
            if (GlobalMessageHandler.ShopGoodsDic.ContainsKey(mData.id) && GlobalMessageHandler.ShopGoodsDic[mData.id] >= mData.personalNum)
            {
                PopNotProxy.Instance.SetOneData(TextData.Confirm, "该物品已达购买上限", null);
                return;
            }
        }
        if (mData.gloablLimit != -1)
        {
            // Compares the cached LimNum rather than reading the dictionary, so this block depends
            // on ReceiveGlobData having run for this item.
            if (LimNum >= mData.gloablNum)
            {
                PopNotProxy.Instance.SetOneData(TextData.Confirm, "该物品已达购买上限", null);
                return;
            }
        }
        // currencyType decides which balance is compared with consume: 1 against Money, 2 against
        // Diamond, 3 against Crystal; any other value makes the click do nothing.
        if (mData.currencyType == 1)
        {
            if (Singleton<PlayerInfoManager>.Instance.Money >= mData.consume)
            {
                PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, "是否花费" + mData.consume + "金币购买" + mData.name, SureBuy, null);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.NoMoney);
            }
        }
        else if (mData.currencyType == 2)
        {
            if (Singleton<PlayerInfoManager>.Instance.Diamond >= mData.consume)
            {
                PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, "是否花费" + mData.consume + "点券购买" + mData.name, SureBuy, null);
            }
            else
            {
                // Only a type 2 shortfall offers a next step: confirming opens the pay panel
                // through BuyRMB instead of just showing a tip.
                PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.NoRMB + ",是否购买点券", BuyRMB, null);
            }
        }
        else if (mData.currencyType == 3)
        {
            if (Singleton<PlayerInfoManager>.Instance.Crystal >= mData.consume)
            {
                PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, "是否花费" + mData.consume + "水晶购买" + mData.name, SureBuy, null);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.NoDiamond);
            }
        }
    }

    void BuyRMB()
    {
        PayPanelProxy.Instance.SetBtn(1);
    }

    /// <summary>
    /// Stores the record for the click and event handlers, then lays out the price, icon and limit
    /// badge; it does not read LimNum, so global counts show 0 until an event updates them.
    /// </summary>
    public void SetData(Shop Data)
    {
        mData = Data;
        mPayGoodPreView._name.text = mData.name;
        // A positive currencyValue switches to the two-price layout with the discount marker,
        // showing consume in the high label and currencyValue in the low one; otherwise only
        // consume appears in the single-price layout.
        if (mData.currencyValue > 0)
        {
            mPayGoodPreView._islow.SetActive(true);
            mPayGoodPreView._costMul.SetActive(true);
            mPayGoodPreView._costMid.SetActive(false);
            mPayGoodPreView._costMulHigh.text = mData.consume + "";
            mPayGoodPreView._costMulLow.text = mData.currencyValue + "";
            SetValueSpr(mPayGoodPreView._costMulSpr);
        }
        else
        {
            mPayGoodPreView._islow.SetActive(false);
            mPayGoodPreView._costMul.SetActive(false);
            mPayGoodPreView._costMid.SetActive(true);
            mPayGoodPreView._costMidLab.text = mData.consume + "";
            SetValueSpr(mPayGoodPreView._costMidSpr);
        }
        ChectUpAltas.Intance.GetGoodTypeAltas(mData.goodsId, mPayGoodPreView._icon);

        // The limit badge is hidden only when both limits are -1.
        if (mData.gloablLimit == -1 && mData.personalLimit == -1)
        {
            mPayGoodPreView._islimite.SetActive(false);
        }
        else
        {
            mPayGoodPreView._islimite.SetActive(true);
        }
        if (mData.personalLimit == 1)
        {
            mPayGoodPreView._limitedes.text = "日限量";
            if (GlobalMessageHandler.ShopGoodsDic.ContainsKey(mData.id) == true)
            {
                mPayGoodPreView._limitenum.text = GlobalMessageHandler.ShopGoodsDic[mData.id] + "/" + mData.personalNum;
            }
            else
            {
                mPayGoodPreView._limitenum.text = 0 + "/" + mData.personalNum;
            }
        }
        // This block runs after the personal one, so an item with both limits ends up showing the
        // server-wide text and count. gloablLimit 1 picks the weekly server-wide text and 2 the
        // daily one; any other value keeps whatever the personal block set.
        if (mData.gloablLimit != -1)
        {
            if (mData.gloablLimit == 1)
            {
                mPayGoodPreView._limitedes.text = "周限量(全服)";
                mPayGoodPreView._limitenum.text = 0 + "/" + mData.gloablNum;
            }
            else if (mData.gloablLimit == 2)
            {
                mPayGoodPreView._limitedes.text = "日限量(全服)";
                mPayGoodPreView._limitenum.text = 0 + "/" + mData.gloablNum;
            }
        }

    }

    /// <summary>
    /// Sets the currency icon on whichever price sprite is in use; an unknown currencyType leaves
    /// the sprite's previous name.
    /// </summary>
    void SetValueSpr(UISprite Spr)
    {
        if (mData.currencyType == 1)
        {
            Spr.spriteName = TextData.GetMoney;
        }
        else if (mData.currencyType == 2)
        {
            Spr.spriteName = TextData.GetDiamond;
        }
        else if (mData.currencyType == 3)
        {
            Spr.spriteName = TextData.GetCry;
        }
    }

    /// <summary>
    /// Each call adds the three listeners again and OnClose removes them; SetItem in the list proxy
    /// calls OnOpen every time it fills a card.
    /// </summary>
    public override void OnOpen()
    {
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveGlobData, ReceiveGlobData);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ShopDic, ShopDic);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitBuyGoods, TransmitBuyGoods);
        base.OnOpen();
    }
    /// <summary>
    /// obj is compared by its string form with the shop id, so events for other cards are ignored.
    /// The label shows LimNum plus one without changing LimNum, and the next ReceiveGlobData
    /// overwrites it with the server value.
    /// </summary>
    void TransmitBuyGoods(object obj)
    {
        if (mData.id != obj.ToString())
        {
            return;
        }
        if (mData.gloablLimit != -1)
        {
                mPayGoodPreView._limitenum.text = (LimNum+1) + "/" + mData.gloablNum;
           
        }
    }
    /// <summary>
    /// Only items with a global limit take their count from AllShopGoodsDic. Example: a stored
    /// value of 7 with gloablNum 20 shows 7/20.
    /// </summary>
    void ReceiveGlobData(object obj)
    {
        if (GlobalMessageHandler.AllShopGoodsDic.ContainsKey(mData.id) == true && mData.gloablLimit != -1)
        {
            LimNum = GlobalMessageHandler.AllShopGoodsDic[mData.id];
            mPayGoodPreView._limitenum.text = LimNum + "/" + mData.gloablNum;
        }
    }
    /// <summary>
    /// When the id is present, the personal count is written whatever personalLimit is; when it is
    /// absent, only personally limited items reset to 0 of personalNum.
    /// </summary>
    void ShopDic(object obj)
    {
        if (GlobalMessageHandler.ShopGoodsDic.ContainsKey(mData.id) == true)
        {
            mPayGoodPreView._limitenum.text = GlobalMessageHandler.ShopGoodsDic[mData.id] + "/" + mData.personalNum;
        }
        else if (mData.personalLimit == 1)
        {
            mPayGoodPreView._limitenum.text = 0 + "/" + mData.personalNum;
        }
    }
    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitBuyGoods, TransmitBuyGoods);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveGlobData, ReceiveGlobData);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ShopDic, ShopDic);
        base.OnClose();
    }
    /// <summary>
    /// OnClose runs first so the event listeners are removed before the base teardown and before
    /// the view reference is dropped.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mPayGoodPreView = null;
    }
}
