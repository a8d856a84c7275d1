/*
 * Drives one rune cell in the crafting book. SetData takes a Dress record, fills the cell's icon,
 * grade sprite, name and one or two property labels, and counts the matching bag runes that are
 * not in the dressing list. The ids it collects stay in SameRunesID until a click, which passes
 * them with the shown texts to RuneBuyOrSellProxy. While the cell is open it listens for
 * Action_TransmiyDreeIDToPre and recounts when the event carries its own Dress id. OnInit must run
 * first because it builds the view every other method reads, and SetData must run before a click
 * or an event because both read mData.
 */
using FrameBase;
using UnityEngine;
using System.Collections.Generic;

public class MakeRunePropertyPresProxy : FrameBase.BaseViewProxy
{
    /// <summary>
    /// Record from the last SetData call; the click handler, the event handler and every fill step
    /// read it.
    /// </summary>
    private Dress mData;
    /// <summary>
    /// Assigned only when RuneProxy.MyRuneItems has an item whose id equals mData.assert, so a
    /// record with no match keeps the value from an earlier SetData.
    /// </summary>
    private Goods MyGood;
    private MakeRunePropertyPresView mMakeRunePropertyPresView;
    /// <summary>
    /// Refilled by GetGoodsRuneNum on each SetData and on each matching event; its Count is what
    /// the _num label shows.
    /// </summary>
    private List<string> SameRunesID = new List<string>();//我拥有的，且没镶嵌的相同符文ID

    public MakeRunePropertyPresProxy() 
    {
    }
  
    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new MakeRunePropertyPresView(obj); 
        // The typed reference kept here is the one every other method uses to reach the widgets.
        mMakeRunePropertyPresView = mView as MakeRunePropertyPresView;
        // The whole cell root is the click target, not a single button inside it.
        UIEventListener.Get(mMakeRunePropertyPresView._this).onClick += OnClickThis;
        // OnInit ends by opening the cell, so the event listener is registered as soon as the cell
        // is built, even before any SetData.
        OnOpen();

    }

    private void OnClickThis(GameObject go)
    {
        // The two-property layout is detected from the second label's active state, which
        // SetProperties sets; when that label is hidden an empty string is sent instead of its old
        // text.
        if (mMakeRunePropertyPresView._properties2.gameObject.activeInHierarchy)
        {
            // obtainParam and param3 are split on '|' and element 1 is taken, so each needs at
            // least one '|' or the index throws IndexOutOfRangeException.
            RuneBuyOrSellProxy.Instance.SetData(SameRunesID, mData.id, mData.name, mData.icon, mMakeRunePropertyPresView._lv.spriteName, mData.obtainParam.Split('|')[1], MyGood.param3.Split('|')[1], mMakeRunePropertyPresView._properties1.text, mMakeRunePropertyPresView._properties2.text);
        }
        else
        {
            RuneBuyOrSellProxy.Instance.SetData(SameRunesID, mData.id, mData.name, mData.icon, mMakeRunePropertyPresView._lv.spriteName, mData.obtainParam.Split('|')[1], MyGood.param3.Split('|')[1], mMakeRunePropertyPresView._properties1.text, string.Empty);
        }


        //验证逻辑

        List<string> yanid = new List<string>();
        string Str = string.Empty;
        bool hass = false;
        yanid.Clear();
        // Joins the ids with commas into Str and flags hass on a repeat; for ids a, b, a, Str
        // becomes "a,b,a" and hass becomes true.
        for (int i = 0; i < SameRunesID.Count; i++)
        {
            if (i == 0)
            {
                Str += SameRunesID[i];
            }
            else
            {
                Str = Str + "," + SameRunesID[i];
            }
            if (yanid.Contains(SameRunesID[i]))
            {
                hass = true;
            }
            else
            {
                yanid.Add(SameRunesID[i]);
            }
        }
        if (hass)
        {
            Debug.LogError("有重复ID");
        }

    }


    /// <summary>
    /// mData is stored before the other steps because ByLvToSpr, SetProperties and GetGoodsRuneNum
    /// all read it.
    /// </summary>
    public  void SetData(Dress data)
    {
        SameRunesID.Clear();
        mData = data;
        mMakeRunePropertyPresView._runespr.spriteName = data.icon;
        mMakeRunePropertyPresView._lv.spriteName = ByLvToSpr();
        mMakeRunePropertyPresView._name.text = data.name;
        SetProperties();
        GetGoodsRuneNum();
    }


    /// <summary>
    /// Scans all of RuneProxy.MyRuneItems; if several items match, the last one sets MyGood and the
    /// labels. One id in param2 shows one label at font 24, two ids show both at font 21, and any
    /// other count only logs an error and leaves the labels as they were.
    /// </summary>
    private void SetProperties()//设置属性
    {
        int len = RuneProxy.MyRuneItems.Count;
        for (int i = 0; i < len; i++)
        {
            if ( RuneProxy.MyRuneItems[i].id == mData.assert)
            {
                MyGood = RuneProxy.MyRuneItems[i];
                string[] zhi = RuneProxy.MyRuneItems[i].param2.Split(';');
                if (zhi.Length == 1)
                {
                    mMakeRunePropertyPresView._properties2.gameObject.SetActive(false);
                    mMakeRunePropertyPresView._properties1.text = RuneDataContrast.GetPropertyByID(zhi[0]);
                    mMakeRunePropertyPresView._properties1.fontSize = 24;
                }
                else if (zhi.Length == 2)
                {
                    mMakeRunePropertyPresView._properties2.gameObject.SetActive(true);
                    mMakeRunePropertyPresView._properties1.text = RuneDataContrast.GetPropertyByID(zhi[0]);
                    mMakeRunePropertyPresView._properties2.text = RuneDataContrast.GetPropertyByID(zhi[1]);
                    mMakeRunePropertyPresView._properties1.fontSize = 21;
                    mMakeRunePropertyPresView._properties2.fontSize = 21;
                }
                else
                {
                    UnityEngine.Debug.LogError(RuneProxy.MyRuneItems[i].id + "没有Param2?");
                }
                
            }
        }
    }

    /// <summary>
    /// Levels 1 to 5 map to TextData grade sprites; any other level gives an empty sprite name.
    /// </summary>
    private string ByLvToSpr()
    {
        if (mData.level == 1)
        {
            return TextData.RuneGrade1;
        }
        if (mData.level == 2)
        {
            return TextData.RuneGrade2;
        }
        if (mData.level == 3)
        {
            return TextData.RuneGrade3;
        }
        if (mData.level == 4)
        {
            return TextData.RuneGrade4;
        }
        if (mData.level == 5)
        {
            return TextData.RuneGrade5;
        }
        return string.Empty;
    }

    /// <summary>
    /// With three bag runes of this goodsId, one of them in DressingRuneList, SameRunesID ends with
    /// two ids and the label reads "2".
    /// </summary>
    private void GetGoodsRuneNum()
    {
        int len = GlobalBagManager.BagRune.Count;
        SameRunesID.Clear();
        for (int i = 0; i < len; i++)
        {
            if (GlobalBagManager.BagRune[i].goodsId == mData.assert && !GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id))
            {
                SameRunesID.Add(GlobalBagManager.BagRune[i].id);
            }
        }
        mMakeRunePropertyPresView._num.text = SameRunesID.Count + string.Empty;
    }


    /// <summary>
    /// The payload is compared by its ToString with mData.id, so only the cell that shows that rune
    /// recounts.
    /// </summary>
    private void TransmiyDreeIDToPre(object obj)
    {
        if (obj.ToString() == mData.id)
        {
            GetGoodsRuneNum();
        }
    }


    public override void OnOpen()
    {
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmiyDreeIDToPre, TransmiyDreeIDToPre);
        base.OnOpen();
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmiyDreeIDToPre, TransmiyDreeIDToPre);
        base.OnClose();
    }


    public override void OnDestroy()
    {
        // OnClose runs first so the event listener is gone before base teardown; the view
        // reference is cleared last.
        OnClose();
        base.OnDestroy();
        mMakeRunePropertyPresView = null;
    }

}
