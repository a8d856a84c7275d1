/*
 * Drives one recharge offer in the shop. SetData shows a Charge's diamonds, price, icon, bonus
 * text and popular mark. A click on the buy button fills the shared PayPanelProxy._PayData order
 * and raises Action_TransmitchargeId. An offer counts as a first purchase unless
 * GlobalMessageHandler.ChargeInfoInit lists its id in rechargeId, and SetData and the click decide
 * this the same way. SetData must run before any click, since the click reads the Charge it
 * stored.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class PayPreProxy : FrameBase.BaseViewProxy
{
    private PayPreView mPayPreView;
    /// <summary>
    /// Charge last passed to SetData; the buy click builds its order from it.
    /// </summary>
    private Charge mData;

    public PayPreProxy() {}

        public override void OnInit(GameObject obj)
    {
        mView = new PayPreView(obj);

        mPayPreView = mView as PayPreView;

        UIEventListener.Get(mPayPreView._BuyBtn.gameObject).onClick += OnClickBuyBtn;
        OnOpen();
    }
    public void SetData(Charge data)
    {
        mData = data;

        this.mPayPreView._getrmbLab.text = data.diamond + "";
        // rmb is divided by 100 and truncated for display, so 600 shows ¥6 and 650 also shows ¥6.
        this.mPayPreView._costrmbLab.text = "¥" + (int)(data.rmb / 100.0f);
        bool isFirst = true;

        if (GlobalMessageHandler.ChargeInfoInit != null)
        {
            // id is a string parsed as a decimal integer; int.Parse throws FormatException if it
            // is not one.
            if (GlobalMessageHandler.ChargeInfoInit.rechargeId.Contains(int.Parse(mData.id)))
            {
                isFirst = false;
            }
        }

        mPayPreView._goodspr.spriteName = data.icon;
        mPayPreView._goodspr.MakePixelPerfect();

        mPayPreView._goodsDes.gameObject.SetActive(true);
        mPayPreView._goodsgive.gameObject.SetActive(true);
        // A first purchase prefers firstExtraGift and falls back to extraGift, while a repeat
        // purchase uses only extraGift; when no positive gift applies, both bonus labels are
        // hidden.
        if (isFirst)
        {
            if (data.firstExtraGift > 0)
            {
                mPayPreView._goodsDes.text = "首次购买";
                mPayPreView._goodsgive.text = "送" + data.firstExtraGift;
            }
            else if (data.extraGift > 0)
            {
                mPayPreView._goodsDes.text = "额外奖励";
                mPayPreView._goodsgive.text = "送" + data.extraGift;
            }
            else
            {
                mPayPreView._goodsDes.gameObject.SetActive(false);
                mPayPreView._goodsgive.gameObject.SetActive(false);
            }
        }
        else
        {
            if (data.extraGift > 0)
            {
                mPayPreView._goodsDes.text = "额外奖励";
                mPayPreView._goodsgive.text = "送" + data.extraGift;
            }
            else
            {
                mPayPreView._goodsDes.gameObject.SetActive(false);
                mPayPreView._goodsgive.gameObject.SetActive(false);
            }
        }
        

        if (data.recommend == 1)
        {
            mPayPreView._isPopular.gameObject.SetActive(true);
        }
        else
        {
            mPayPreView._isPopular.gameObject.SetActive(false);
        }
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }
    private void OnClickBuyBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        // Creates the shared order object on first use so the fields below can be written.
        if (PayPanelProxy._PayData == null)
        {
            PayPanelProxy._PayData = new PayData();

        }
        bool isFirst = true;

        if (GlobalMessageHandler.ChargeInfoInit == null)
        {
            isFirst = true;
        }
        else
        {
            if (GlobalMessageHandler.ChargeInfoInit.rechargeId.Contains(int.Parse(mData.id)))
            {
                isFirst = false;

            }
            else
            {
                isFirst = true;
            }
        }



        PayPanelProxy._PayData.productid = mData.id;
        // productDes and productname both receive the same base text; productDes is then extended
        // below.
        PayPanelProxy._PayData.productDes =
        PayPanelProxy._PayData.productname = "充值" + mData.diamond + "点券";
        // price takes the raw rmb value, not the value divided by 100 that the label shows.
        PayPanelProxy._PayData.price = (int)mData.rmb;
        PayPanelProxy._PayData.IsFirst = isFirst;

        // On a first purchase, firstExtraGift is appended whatever its value; otherwise extraGift
        // is appended only when it is positive.
        if (isFirst)
        {
            PayPanelProxy._PayData.productDes += ",首次购买赠送" + mData.firstExtraGift + "点券";
        }
        else
        {
            if (mData.extraGift > 0)
            {
                PayPanelProxy._PayData.productDes += ",赠送" + mData.extraGift + "点券";
            }
        }
         

        // The event carries no payload, so the order must be fully written to
        // PayPanelProxy._PayData before this dispatch.
        FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitchargeId,null);

        
    }

    public override void OnClose()
    {
        base.OnClose();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        mPayPreView = null;
    }

    
}
