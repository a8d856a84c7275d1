/*
 * Manages the recharge list. OnInit builds a PayPreProxy for each of the twelve fixed item objects
 * in PaySvView and fetches all charges from ChargeManager once. SetItem pairs charges with slots
 * in order. OnDestroy closes the list and destroys every child proxy before the base teardown.
 */
using UnityEngine;

public class PaySvProxy : FrameBase.BaseViewProxy
{
    private PaySvView mPaySvView;
    
    PayPreProxy[] mpaypres;


    Charge[] charges;

    public PaySvProxy() { }

        public override void OnInit(GameObject obj)
    {
        mView = new PaySvView(obj);

        mPaySvView = mView as PaySvView;

        // Slot index matches the item number, so _item5 becomes mpaypres[5] and later shows
        // charges[5].
        mpaypres = new PayPreProxy[12];
        InitItem(mPaySvView._item0, 0);
        InitItem(mPaySvView._item1, 1);
        InitItem(mPaySvView._item2, 2);
        InitItem(mPaySvView._item3, 3);
        InitItem(mPaySvView._item4, 4);
        InitItem(mPaySvView._item5, 5);
        InitItem(mPaySvView._item6, 6);
        InitItem(mPaySvView._item7, 7);
        InitItem(mPaySvView._item8, 8);
        InitItem(mPaySvView._item9, 9);
        InitItem(mPaySvView._item10, 10);
        InitItem(mPaySvView._item11, 11);
        charges = FrameBase.Singleton<ChargeManager>.Instance.GetAllCharge();
        OnOpen();
    }

    void InitItem(GameObject obj,int index)
    {
        PayPreProxy proxy = new PayPreProxy();
        proxy.OnInit(obj);
        mpaypres[index] = proxy;
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public void SetItem()
    {
        // Slot i shows charge i and the remaining slots are closed, so 8 charges fill slots 0 to 7
        // and hide 8 to 11; the list assumes at most 12 charges.
        for (int i = 0; i < charges.Length; i++)
        {
            mpaypres[i].OnOpen();
            mpaypres[i].SetData(charges[i]);
        }
        for (int i = charges.Length; i < mpaypres.Length; i++)
        {
            mpaypres[i].OnClose();
        }
    }

    public override void OnClose()
    {
        base.OnClose();
    }
    public override void OnDestroy()
    {
        OnClose();
        // Each child proxy is destroyed and its slot cleared before the base teardown runs.
        for (int i = 0, max = mpaypres.Length; i < max; ++i)
        {
            mpaypres[i].OnDestroy();
            mpaypres[i] = null;
        }
        mpaypres = null;

        base.OnDestroy();
        mPaySvView = null;
    }

    
}
