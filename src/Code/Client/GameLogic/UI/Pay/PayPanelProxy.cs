/*
 * Drives the top-up panel. OnInit builds the view, its data handler and two scroll-view proxies,
 * wires the exit button and the two tab buttons, and ends by calling OnOpen. OnOpen refreshes both
 * lists and the diamond label, subscribes to three game events, selects tab 1 and replays the
 * entry tweens; OnClose removes the same three listeners. SetBtn switches between the recharge
 * list and the goods list, and the goods tab also asks the server for the shop list. A successful
 * shop purchase is shown through the pay popup's static instance, and a charge-id event passes the
 * static _PayData with player details to the Android pay call.
 */
using UnityEngine;
using System.Collections;
using FrameBase;
using System;
using System.Collections.Generic;
using Protocol;

public class PayPanelProxy : BaseViewProxy
{

    /// <summary>
    /// 菜单访问入口
    /// </summary>
    public static PayData _PayData;
    /// <summary>
    /// Set near the end of OnInit and cleared in OnDestroy, so it is null before the panel is first
    /// built and after it is destroyed.
    /// </summary>
    public static PayPanelProxy Instance;
    /// <summary>
    /// 视图层数据
    /// </summary>
    private PayPanelViewData mPayPanelData;
    private PaySvProxy mpaysvproxy;
    private PayGoodSVProxy mpaygppdsvproxy;

    /// <summary>
    /// 视图脚本
    /// </summary>
    private PayPanelView mPayPanelView;
    /// <summary>
    /// Distinct recharge ids from GlobalMessageHandler.ChargeInfoInit in first-seen order; for
    /// example [3, 5, 3] becomes [3, 5]. Rebuilt by OnOpen and SetSVItem.
    /// </summary>
    public List<int> NowChargeInfo = new List<int>();
    private Queue<GetPayGoods> GetGoodsPreView;

    private PsMonthlyCard Month;
    private PsMonthlyCard Long;

    /// <summary>
    /// Selected tab: -1 none, 1 recharge list, 2 goods list. SetBtn returns early on the same
    /// value, so resetting it to -1 forces a redraw.
    /// </summary>
    private int NowBtn = -1;
    /// <summary>
    /// Reused list passed by reference to the popup in BuyShopPre; cleared before each successful
    /// purchase so it carries just the latest item.
    /// </summary>
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();
    private int MyBuyid;
    public PayPanelProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        // The view must exist before the sub-proxies, because they are initialised on its scroll
        // view objects.
        mView = new PayPanelView(obj);
        mPayPanelView = mView as PayPanelView;

        mPayPanelData = new PayPanelViewData();
        mPayPanelData.RegistMessageHandler();

        mpaysvproxy = new PaySvProxy();
        mpaysvproxy.OnInit(mPayPanelView._payscorllView.gameObject);

        mpaygppdsvproxy = new PayGoodSVProxy();
        mpaygppdsvproxy.OnInit(mPayPanelView._paygoodsv);

        // The background is sized to the screen in UI units: pixel size times the UI manager's
        // factor, rounded up. For example, 1920x1080 with a factor of 0.5 gives 960x540. The local
        // scale is reset to one so that size is not scaled again.
        float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mPayPanelView._bg.height = Mathf.CeilToInt(Screen.height*scalePre);
        mPayPanelView._bg.width = Mathf.CeilToInt(Screen.width * scalePre);
        mPayPanelView._bg.transform.localScale = Vector3.one;

        UIEventListener.Get(mPayPanelView._exitBtn.gameObject).onClick += OnClickExit;
        UIEventListener.Get(mPayPanelView._payrmbbtn.gameObject).onClick += OnClickPayRMB;
        UIEventListener.Get(mPayPanelView._paygoodbtn.gameObject).onClick += OnClickPayGood;





        // Published only after the view, the data handler and both sub-proxies are ready.
        Instance = this;
     
      
        mPayPanelView._add.SetActive(false);
        // Opening here makes the listeners, tab state and tweens apply from the first show.
        OnOpen();
    }

    /// <summary>
    /// Rebuilds the distinct id list the same way OnOpen does and refreshes only the recharge list.
    /// Unlike OnOpen it has no null check, so ChargeInfoInit must already be received.
    /// </summary>
    public void SetSVItem()
    {
      
        NowChargeInfo.Clear();
        for (int i = 0; i < GlobalMessageHandler.ChargeInfoInit.rechargeId.Count; i++)
        {
            
                if (!NowChargeInfo.Contains(GlobalMessageHandler.ChargeInfoInit.rechargeId[i]))
                {
                    NowChargeInfo.Add(GlobalMessageHandler.ChargeInfoInit.rechargeId[i]);
                }
            
        }

        mpaysvproxy.SetItem();
    }

    //付费
    void OnClickPayRMB(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetBtn(1);
    }

    //购买
    void OnClickPayGood(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetBtn(2);
    }

    /// <summary>
    /// Highlights the chosen tab by swapping sprites and depths. The active button gets depth 2 and
    /// its label 3, while the inactive button gets -3 and its label -2, so the active pair draws on
    /// top. Only the matching scroll view and check mark are shown. Values other than 1 or 2 only
    /// update NowBtn.
    /// </summary>
    public void SetBtn(int btn)
    {
        if (NowBtn == btn)
            return;
        NowBtn = btn;
        if (NowBtn == 1)
        {
            mPayPanelView._payscorllView.SetActive(true);
            mPayPanelView._paygoodsv.SetActive(false);

            mPayPanelView._payrmbbtn.spriteName = TextData.PayrmbDown;
            mPayPanelView._payrmbbtn.depth = 2;
            
            mPayPanelView._payrmblab.depth = 3;
            mPayPanelView._payrmbok.SetActive(true);

            mPayPanelView._paygoodbtn.spriteName = TextData.PayBtnUp;
            mPayPanelView._paygoodbtn.depth = -3;
           
            mPayPanelView._paygoodlab.depth = -2;
            mPayPanelView._paygoodok.SetActive(false);
        }
        else if (NowBtn == 2)
        {
            // Each switch to the goods tab requests the shop list again; the repeat guard above
            // stops a resend while tab 2 is already selected.
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgGloablShopList>(1617, false);
            mPayPanelView._payscorllView.SetActive(false);
            mPayPanelView._paygoodsv.SetActive(true);

            mPayPanelView._payrmbbtn.spriteName = TextData.PayBtnUp;
            mPayPanelView._payrmbbtn.depth = -3;

            mPayPanelView._payrmblab.depth = -2;
            mPayPanelView._payrmbok.SetActive(false);

            mPayPanelView._paygoodbtn.spriteName = TextData.PaygoodDown;
            mPayPanelView._paygoodbtn.depth = 2;  

            mPayPanelView._paygoodlab.depth = 3;
            mPayPanelView._paygoodok.SetActive(true);
        }
            
    }

    //退出
    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_PayPanel);
    }

    /// <summary>
    /// in
    /// </summary>
    public override void OnOpen()
    {
        // Without this reset, reopening while the last tab was 1 would make the SetBtn(1) call
        // below return early and skip the tab setup.
        NowBtn = -1;
        mpaysvproxy.SetItem();
        mpaygppdsvproxy.SetItem();
        mPayPanelView._diamondLab.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;

        // OnClose removes these same three listeners.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitchargeId, TransmitchargeId);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_BuyShopPre, BuyShopPre);

        SetBtn(1);

        // Both tweens are rewound so the entry animation plays in full on every open.
        mPayPanelView._TweenPos.ResetToBeginning();
        mPayPanelView._TweenPos.PlayForward();

        mPayPanelView._bgTween.ResetToBeginning();
        mPayPanelView._bgTween.PlayForward();

        // Rebuilt on each open; if no charge info has arrived yet, the list stays empty.
        NowChargeInfo.Clear();
        if (GlobalMessageHandler.ChargeInfoInit != null)
        {
            for (int i = 0; i < GlobalMessageHandler.ChargeInfoInit.rechargeId.Count; i++)
            {
                if (!NowChargeInfo.Contains(GlobalMessageHandler.ChargeInfoInit.rechargeId[i]))
                {
                    NowChargeInfo.Add(GlobalMessageHandler.ChargeInfoInit.rechargeId[i]);
                }
            }
        }
            

        base.OnOpen();
    }



    /// <summary>
    /// Handles a shop purchase reply. It first closes the PopNotProxy popup. On ret 0 it fills the
    /// popup's reusable GetPopGoods0 entry with Type 2 and the bought item's goods string, then
    /// shows it with SetSure. Any other ret is only logged with its code.
    /// </summary>
    private void BuyShopPre(object obj)
    {
        var msg = obj as GcShopBuy;
        PopNotProxy.Instance.OnClose();
        if (msg.ret == 0)
        {
            if (PopDes != null)
            {
                PopDes.Clear();
            }
            PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
            PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<ShopDataManager>.Instance.GetShopGoodInfo(msg.shopMetaId);
            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
            PayPopPanelProxy.Instance.SetSure(PopDes);
        }
        else
        {
            Debug.LogError(msg.ret + "错误码");
        }

    }
    /// <summary>
    /// The event payload is ignored; the diamond count is cast to int for the platform call.
    /// </summary>
    private void TransmitchargeId(object obj)
    {
        AndroidPlatform._intance.Pay(_PayData, (int)Singleton<PlayerInfoManager>.Instance.Diamond,
                                        GameConfig.serverID,"官方服务器", Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.Name
                            , Singleton<PlayerInfoManager>.Instance.Level, Singleton<PlayerInfoManager>.Instance.Vip);
    }
    /// <summary>
    /// Re-reads the diamond count from PlayerInfoManager rather than from the event argument.
    /// </summary>
    private void UpdateMoneyDiamond(object obj)
    {
        mPayPanelView._diamondLab.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;
    }
    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_BuyShopPre, BuyShopPre);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitchargeId, TransmitchargeId);
        base.OnClose();
    }

    /// <summary>
    /// OnClose runs first so the three event listeners are gone before the sub-proxies and the view
    /// are torn down.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnClose();
        mPayPanelData.UnRegistMessageHandler();
        mpaysvproxy.OnDestroy();
        mpaygppdsvproxy.OnDestroy();
        Instance = null;
        base.OnDestroy();
        mPayPanelView = null;
    }
}
