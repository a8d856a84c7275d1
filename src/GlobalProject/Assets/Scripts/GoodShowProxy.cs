/*
 * Drives a popup that describes one item. SetData looks up the item's name, description, icon and
 * held count, places the popup near the mouse and opens it; SetOver closes it. The held count
 * comes from a different bag list or player total depending on the item's type, and only type 11
 * shows a rank sprite. OnInit builds the view, records ratios from the actual screen to a 1920 by
 * 1080 reference, stores the proxy in Instance and starts the popup closed.
 */
using UnityEngine;
using FrameBase;

public class GoodShowProxy : BaseViewProxy
{
    private GoodShowView mGoodShowView;
    private GoodShowViewData mGoodShowViewData;
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so it is null before initialisation and after
    /// destruction.
    /// </summary>
    public static GoodShowProxy Instance;

    /// <summary>
    /// 基础分辨率
    /// </summary>
    private float offx = 1;
    /// <summary>
    /// Reference-to-screen ratio: on a 1280 by 720 screen, offx and offy are both 1.5.
    /// </summary>
    private float offy = 1;

    private Vector3 pos = new Vector3();
    public GoodShowProxy()
    {
    }
    public override void OnInit(GameObject obj)
    {
        mView = new GoodShowView(obj);
        mGoodShowView = mView as GoodShowView;
        offx = 1920f / Screen.width;
        offy = 1080f / Screen.height;
        Instance = this;
        OnClose();
    }

    /// <summary>
    /// 设置物品稀有等级
    /// </summary>
    /// <param name="id"></param>
    void SetRuneRank(string id)
    {
        // Levels 1 to 5 each pick a sprite; any other level leaves the sprite from the previous
        // item.
        switch(GoodsDataManager.Instance.GetGoodItemLv(id))
        {
            case 1:
                {
                    mGoodShowView._runeRank.spriteName = TextData.RuneGrade1;
                }
                break;
            case 2:
                {
                    mGoodShowView._runeRank.spriteName = TextData.RuneGrade2;
                }
                break;
            case 3:
                {
                    mGoodShowView._runeRank.spriteName = TextData.RuneGrade3;
                }
                break;
            case 4:
                {
                    mGoodShowView._runeRank.spriteName = TextData.RuneGrade4;
                }
                break;
            case 5:
                {
                    mGoodShowView._runeRank.spriteName = TextData.RuneGrade5;
                }
                break;
        }
    }

    void SetNum(string id)
    {
        int type = GoodsDataManager.Instance.GetGoodsType(id);
        int num = 0;

        switch(type)
        {
            // Type 1 yields -1, which hides the count label below.
            case 1:
                num = -1;
                break;
            // These types are counted from BagOther, summing every entry with the same id, so
            // split stacks add up.
            case 2:
            case 5:
            case 7:
            case 8:
            case 10:
            case 12:
            case 13:
                for(int i =0;i<GlobalBagManager.BagOther.Count;i++)
                {
                    if(GlobalBagManager.BagOther[i].goodsId==id)
                    {
                        num += GlobalBagManager.BagOther[i].goodsCount;
                    }
                }
                break;
            case 3:
                for(int i = 0;i<GlobalBagManager.BagSp.Count;i++)
                {
                    if(GlobalBagManager.BagSp[i].goodsId == id)
                    {
                        num += GlobalBagManager.BagSp[i].goodsCount;
                    }
                }
                break;
            case 4:
                // Currency ids are compared as strings and the totals are cast to int; an id not
                // listed here keeps 0.
                if(id == "202001")
                {
                    num = (int)PlayerInfoManager.Instance.Money;
                }else if(id == "202002")
                {
                    num = (int)PlayerInfoManager.Instance.Diamond;
                }else if(id =="202003")
                {
                    num = (int)PlayerInfoManager.Instance.Crystal;
                } else if (id == "202006")//精华
                {
                    num = (int)PlayerInfoManager.Instance.Essence;
                }else if(id =="202007")
                {
                    num = (int)PlayerInfoManager.Instance.Love;
                }
                break;
            case 6:
                num = PlayerInfoManager.Instance.Exp;
                break;
            case 11:
                for(int i =0;i<GlobalBagManager.BagRune.Count;i++)
                {
                    if(GlobalBagManager.BagRune[i].goodsId == id)
                    {
                        num += (int)GlobalBagManager.BagRune[i].goodsCount;
                    }
                }
                break;
        }
        if (type == 11)
        {
            mGoodShowView._runeRank.gameObject.SetActive(true);
            SetRuneRank(id);
        }
        else
        {
            mGoodShowView._runeRank.gameObject.SetActive(false);
        }

        // A count of 0 is still shown; the -1 from type 1 hides the label. Types not handled in
        // the switch show 0.
        if (num>=0)
        {
            mGoodShowView._Num.gameObject.SetActive(true); ;
            mGoodShowView._Num.text = num + string.Empty;
        }
        else
        {
            mGoodShowView._Num.gameObject.SetActive(false);
        }
    }


    public void SetData(string id)
    {
        // An empty id returns at once, leaving the popup as it was.
        if(id == string.Empty)
        {
            return;
        }

        SetNum(id);

        ChectUpAltas.Intance.GetGoodTypeAltas(id, mGoodShowView._icon);
        mGoodShowView._name.text = GoodsDataManager.Instance.GetGoodsName(id);
        mGoodShowView._des.text = GoodsDataManager.Instance.GetGoodsDes(id);
        // Mouse pixels become offsets from the screen centre in reference units, shifted left by
        // an eighth of the screen width. On a 1920 by 1080 screen (offx 1), mouse x 1500 gives
        // 1500 - 960 - 240 = 300. Mouse x 400 gives -800, which is below -400, so the fallback
        // uses 400 - 274 = 126 and places the popup to the right of the cursor.
        pos.x = Input.mousePosition.x * offx - (Screen.width / 2) * offx - Screen.width / 8;
        pos.y = Input.mousePosition.y * offy - (Screen.height / 2) * offy;

        if(pos.x<-400)
        {
            pos.x = Input.mousePosition.x * offx - (Screen.width / 7) * offx;
        }
        mGoodShowView._this.transform.localPosition = pos;

        OnOpen();
    }

    public void SetOver()
    {
        OnClose();
    }

    public override void OnOpen()
    {
        // The panel is raised to one above the current pop-up depth unless it already equals it;
        // for example, pop-up depth 10 and panel depth 5 become 11.
        if (mGoodShowView._panel.depth != UIManager.Instance.GetShowPopUIDepth())
            mGoodShowView._panel.depth = UIManager.Instance.GetShowPopUIDepth() + 1;

        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// Clears the static Instance along with the view references.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        mGoodShowView = null;
        mGoodShowViewData = null;
        Instance = null;
    }
}
