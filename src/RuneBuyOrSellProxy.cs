/*
 * Runs a dialog for buying or selling some number of one kind of rune. SetData fills the labels
 * from strings the caller passes in, takes the list of owned rune IDs, parses the unit buy and
 * sell prices, and then opens the view. The add and sub buttons change ValueNum and recompute both
 * totals as count times unit price. Buy and sell each check CanBtn first, then check funds or the
 * owned count, send a network request and clear CanBtn. After that, further clicks show a busy tip
 * until OnOpen sets CanBtn again.
 */
using FrameBase;
using System.Collections.Generic;
using UnityEngine;
using Protocol;

public class RuneBuyOrSellProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so other code can reach the live dialog through it.
    /// </summary>
    public static RuneBuyOrSellProxy Instance;

    /// <summary>
    /// Receives NowgoodID whenever a buy or sell request is sent; stays empty until the first
    /// request.
    /// </summary>
    public string SellOrBuy = string.Empty;

    RuneBuyOrSellView mRuneBuyOrSellView;
    public int ValueNum;
    public int SellValue;
    /// <summary>
    /// Guards against duplicate requests: OnOpen sets it true, and sending a buy or sell sets it
    /// false.
    /// </summary>
    public bool CanBtn;

    /// <summary>
    /// IDs of the owned runes of this kind, as passed to SetData; its count is the owned amount,
    /// and the whole list is sent on sell.
    /// </summary>
    List<string> pres;

    string NowgoodID;
    int BuySingleValue;
    int SellSingleValue;
    public override void OnInit(GameObject obj)
    {
        mView = new RuneBuyOrSellView(obj);
        mRuneBuyOrSellView = mView as RuneBuyOrSellView;
        
        // Sizes the background to the screen in scaled UI units, e.g. a scale of 0.5 on a 1920 by
        // 1080 screen gives 960 by 540.
        float pre = UIManager.Instance.GetScalePre();
        mRuneBuyOrSellView._bg.height = Mathf.CeilToInt(Screen.height * pre);
        mRuneBuyOrSellView._bg.width = Mathf.CeilToInt(Screen.width * pre);

        UIEventListener.Get(mRuneBuyOrSellView._buy.gameObject).onClick += OnClickBuy;
        UIEventListener.Get(mRuneBuyOrSellView._sell.gameObject).onClick += OnClickSell;
        UIEventListener.Get(mRuneBuyOrSellView._firstexit).onClick += OnClickFirstExit;

        UIEventListener.Get(mRuneBuyOrSellView._add).onClick += OnClickAdd;
        UIEventListener.Get(mRuneBuyOrSellView._sub).onClick += OnClickSub;

        // Instance is registered before OnClose, so the dialog starts hidden until SetData calls
        // OnOpen.
        Instance = this;
        OnClose();
    }

    void OnClickFirstExit(GameObject go)
    {
        OnClose();
    }

    void OnClickAdd(GameObject go)
    {
        // No upper limit here; the buy and sell handlers check whether the total can be paid or is
        // owned. With a unit buy price of 30, going from 2 to 3 shows 90.
        ValueNum = ValueNum + 1;

        mRuneBuyOrSellView._NumValue.text = ValueNum + string.Empty;
        mRuneBuyOrSellView._buyValue.text = (ValueNum * BuySingleValue) + string.Empty;
        mRuneBuyOrSellView._sellValue.text = (ValueNum * SellSingleValue) + string.Empty;

    }
    void OnClickSub(GameObject go)
    {
        // The count never drops below 1; at 1 a tip is shown and nothing changes.
        if (ValueNum > 1)
        {
            ValueNum = ValueNum - 1;

            mRuneBuyOrSellView._NumValue.text = ValueNum + string.Empty;
            mRuneBuyOrSellView._buyValue.text = (ValueNum * BuySingleValue) + string.Empty;
            mRuneBuyOrSellView._sellValue.text = (ValueNum * SellSingleValue) + string.Empty;
        }
        else
        {
            TipsProxy.Instance.SetData("最小数量");
        }
    }

    void OnClickBuy(GameObject go)
    {
        if (CanBtn)
        {
            // Essence must cover unit price times count, e.g. a price of 30 and a count of 4 need
            // at least 120.
            if (PlayerInfoManager.Instance.Essence >= (BuySingleValue * ValueNum))
            {
                SellOrBuy = NowgoodID;
                NetMessageSendManager.Instance.SendDressBuy(NowgoodID, ValueNum);
                CanBtn = false;
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.RuneNoEssence);
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }
    void OnClickSell(GameObject go)
    {
        if(CanBtn)
        {
            // Needs at least one owned rune and no more than are owned, e.g. with 3 owned, counts
            // 1 to 3 pass and 4 shows the tip.
            if (pres.Count > 0 && pres.Count >= ValueNum)
            {
                SellOrBuy = NowgoodID;
                // The total is stored before the request is sent, e.g. a unit sell price of 10 and
                // a count of 3 give 30.
                SellValue = (SellSingleValue * ValueNum);
                NetMessageSendManager.Instance.SendRuneSell(pres, ValueNum);
                CanBtn = false;
            }
            else
            {
                TipsProxy.Instance.SetData("没有足够符文拆解");
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }

    /// <summary>
    /// des2 defaults to empty, which hides the second description label.
    /// </summary>
    public void SetData(List<string> RuneNums, string goodID,string name,string icon,string grade,string buyvalue,string sellvalue,string des1,string des2 = "")
    {
        pres = RuneNums;
        NowgoodID = goodID;
        mRuneBuyOrSellView._Num.text = pres.Count + string.Empty ;
        mRuneBuyOrSellView._name.text = name;
        mRuneBuyOrSellView._icon.spriteName = icon;
        mRuneBuyOrSellView._grade.spriteName = grade;

        mRuneBuyOrSellView._buyValue.text = buyvalue;
        // int.Parse throws on text that is not an integer, so buyvalue and sellvalue must be plain
        // digits.
        BuySingleValue = int.Parse(buyvalue);

        mRuneBuyOrSellView._sellValue.text = sellvalue;
        SellSingleValue = int.Parse(sellvalue);

        mRuneBuyOrSellView._des1.text = des1;

        if (des2 == string.Empty)
        {
            mRuneBuyOrSellView._des2.gameObject.SetActive(false);
        }
        else
        {
            mRuneBuyOrSellView._des2.gameObject.SetActive(true);
            mRuneBuyOrSellView._des2.text = des2;
        }

        // With no owned runes the sell button is greyed, but a click still reaches OnClickSell,
        // which shows the not-enough tip.
        if (RuneNums.Count == 0)
        {
            mRuneBuyOrSellView._sell.spriteName = TextData.EveryBoxNoNum;
            mRuneBuyOrSellView._SellLab.color = ColorConvertTool.Intance.HexToColor(TextData.SellRuneGrayColor);
        }
        else
        {
            mRuneBuyOrSellView._sell.spriteName = TextData.LanBtn;
            mRuneBuyOrSellView._SellLab.color = ColorConvertTool.Intance.HexToColor(TextData.SellRuneBlueColor);
        }

        // OnOpen resets the count to 1 and re-enables the buttons, so each SetData starts a fresh
        // transaction.
        OnOpen();
    }
    public override void OnOpen()
    {
        // Only a VIP level above 0 shows the quantity controls; other players stay at a count of
        // 1.
        if (PlayerInfoManager.Instance.VipLv > 0)
        {
            mRuneBuyOrSellView._add.SetActive(true);
            mRuneBuyOrSellView._sub.SetActive(true);
            mRuneBuyOrSellView._NumBG.SetActive(true);
            mRuneBuyOrSellView._NoVip.SetActive(false);
        }
        else
        {
            mRuneBuyOrSellView._add.SetActive(false);
            mRuneBuyOrSellView._sub.SetActive(false);
            mRuneBuyOrSellView._NumBG.SetActive(false);
            mRuneBuyOrSellView._NoVip.SetActive(true);
        }
        CanBtn = true;
        // SetData already wrote the unit prices into the total labels, and those match this count
        // of 1.
        ValueNum = 1;
        mRuneBuyOrSellView._NumValue.text = ValueNum + string.Empty;
        base.OnOpen();
    }
    public override void OnClose()
    {
        base.OnClose();
    }
    public override void OnDestroy()
    {
        OnClose();
        Instance = null;
        base.OnDestroy();
        mRuneBuyOrSellView = null;
    }
}
