/*
 * Drives a set of NGUI popups that show goods the player has gained. The preview proxy animates
 * one item card from a fixed start to a caller-given position and chooses what it shows by the
 * goods type. Type 3 items get either a fragment progress bar or a surplus label, each updated
 * again after a one-second delay. Type 1 items open the shop popup once the card's tween ends. The
 * normal and rare list proxies spread an id array over fixed pools of item slots. The rune popup
 * class only binds its widgets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using FrameBase;
using Protocol;

//X3道具单个预览
public class LuckSpPreView : BaseScriptView
{
    public UISprite _icon;
    
    public UISprite _quality;
    
    public UILabel  _name;

    public UILabel _SpNum;
    public UISprite _Progress;
    public GameObject _proBG;

    public UILabel _RedueLab;
    /// <summary>
    /// Each widget is fetched by name from the view skin; because of the `as` casts, a missing
    /// entry or one of another type leaves the field null.
    /// </summary>
    public LuckSpPreView(GameObject viewObj) : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _quality = _viewSkin.GetSingleProperty("_quality") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _SpNum = _viewSkin.GetSingleProperty("_SpNum") as UILabel;
        _Progress = _viewSkin.GetSingleProperty("_Progress") as UISprite;
        _proBG = _viewSkin.GetSingleProperty("_proBG") as GameObject;
        _RedueLab = _viewSkin.GetSingleProperty("_RedueLab") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}


/// <summary>
/// Its message handler methods are empty, so this class registers for and reacts to no messages.
/// </summary>
public class LuckSpPreViewData : IMessageHandler, IUIData
{
    public LuckSpPreViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message,int id)
    {

    }
}

/// <summary>
/// SetData is the entry point: it fills the card, sets up the fragment display and calls OnOpen.
/// OnInit must have run, and LoadEffect1 must have created effectSp, before any type 3 item is set.
/// </summary>
public class LuckSpPreProxy : BaseViewProxy
{
    private LuckSpPreView mLuckSpPreView;

    /// <summary>
    /// Pairs each press with one release, so GoodShowProxy gets one SetData and one SetOver per
    /// touch.
    /// </summary>
    private bool FirPress;
    /// <summary>
    /// Created asynchronously by LoadEffect1. SetData moves it under the progress background or the
    /// surplus label and keeps it hidden until the delayed callback shows it.
    /// </summary>
    private GameObject effectSp;

    /// <summary>
    /// Target local position for the open tween, stored by SetData before OnOpen uses it.
    /// </summary>
    private Vector3 ToPos;
    public LuckSpPreProxy() : base()
    {
    }

    public override void  OnInit(GameObject obj)
    {
        mView = new LuckSpPreView(obj);
        mLuckSpPreView = mView as LuckSpPreView;

        // The progress background transform and the value 1 reach LoadEffect1 as data[0] and
        // data[1].
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect015", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mLuckSpPreView._proBG.transform,1);
        UIEventListener.Get(mLuckSpPreView._icon.gameObject).onPress += OnPressIcon;
        // Starts hidden; the card only appears when SetData calls OnOpen.
        OnClose();
    }
    void OnPressIcon(GameObject go, bool press)
    {
        // Shows the item detail for ThisId on the first press, ignoring repeated press events
        // until a release arrives.
        if(press && !FirPress)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(ThisId);
        }
        if(!press && FirPress)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    /// <summary>
    /// Parents the instantiated effect at zero offset and unit scale. It then gives each direct
    /// child a UIEffectQueue bound to the parent widget, so the effect's draw order follows that
    /// widget.
    /// </summary>
    void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;

        effectSp = GameObject.Instantiate(obj) as GameObject;
        Transform t = effectSp.transform;
        t.SetParent(parent.transform);
        t.localPosition = CommonUtil.V3Zero;
        t.localScale = CommonUtil.V3One;
        int child = t.childCount;
        for (int i = 0; i < child; i++)
        {
            Transform p = t.GetChild(i);
            UIEffectQueue queue = p.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = parent.gameObject;
            // Here this is the 1 passed from OnInit.
            queue.rendererOffset = (int)data[1];
        }


    }
    /// <summary>
    /// Maps a quality value to a frame sprite name: 1 and 2 share Spr2, 3 to 5 map to Spr3 to Spr5,
    /// and any other value gives an empty sprite name.
    /// </summary>
    string GetGoodsFrameSpr(int type)
    {
        switch (type)
        {
            case 1:
                return TextData.GetAwardFrameSpr2;
            case 2:
                return TextData.GetAwardFrameSpr2;
            case 3:
                return TextData.GetAwardFrameSpr3;
            case 4:
                return TextData.GetAwardFrameSpr4;
            case 5:
                return TextData.GetAwardFrameSpr5;

        }
        return string.Empty;
    }
    public override void OnOpen()
    {
        // SetData first places the card at (0,-220,0) with zero scale; these 0.2 s tweens move it
        // to ToPos and grow it to full size.
        TweenPosition t = TweenPosition.Begin(mView.gameObject, 0.2f, ToPos);
        TweenScale s = TweenScale.Begin(mView.gameObject, 0.2f, Vector3.one);
        t.AddOnFinished(OverEvent);
        base.OnOpen();
    }
    void OverEvent()
    {
        // Runs when the position tween ends; only goods of type 1 schedule the shop popup, 0.2 s
        // later.
        if (Singleton<GoodsDataManager>.Instance.GetGoodsType(ThisId) == 1)
        {
            //添加跳转逻辑
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.2f, OpenPopShop, 0, false, false);
        }
    }
    /// <summary>
    /// Callback for a freshly loaded shop popup, which passes it the current item id.
    /// </summary>
    void LoadOver(UIInfo ui)
    {
        PopShopProxy.Instance.SetGetIDData(ThisId);
    }
    void OpenPopShop()
    {


        // Removing its own timer event makes the scheduled call run once.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenPopShop);

        // If the shop popup has no instance yet it is loaded and receives the id through LoadOver;
        // otherwise the existing instance gets the id at once.
        if (PopShopProxy.Instance == null)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop, LoadOver);
        }
        else
        {
            PopShopProxy.Instance.SetGetIDData(ThisId);
        }
    }
    /// <summary>
    /// Bag fragment and dress lists, read from GlobalBagManager on each SetData call.
    /// </summary>
    List<PsGoodsInfo> MygoodsSuiPian;
    List<PsDressInfo> MyDressList;
    string ThisId;

    /// <summary>
    /// Fragment count needed for the current level, cached by SetData for SetSp's text and fill
    /// ratio.
    /// </summary>
    int AllSui;
    /// <summary>
    /// count is how many were just gained; above 1 it is appended to the name as " X" plus the
    /// count.
    /// </summary>
    public void SetData(string id, int count, Vector3 pos)
    {
        ToPos = pos;
        MygoodsSuiPian = GlobalBagManager.BagSp;
        MyDressList= GlobalBagManager.DressList;
        mLuckSpPreView._quality.spriteName = GetGoodsFrameSpr(Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id));
        ChectUpAltas.Intance.GetGoodTypeAltas(id, mLuckSpPreView._icon);
        if (count > 1)
        {
            mLuckSpPreView._name.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(id) + " X" + count;
        }
        else
        {
            mLuckSpPreView._name.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(id);
        }
        mView.gameObject.transform.localPosition = new Vector3(0, -220, 0);
        mView.gameObject.transform.localScale = Vector3.zero;
        ThisId = id;
        // Type 3 goods show one of two layouts: a surplus label if JudgeFull holds, otherwise the
        // progress bar. All other types hide both.
        if (Singleton<GoodsDataManager>.Instance.GetGoodsType(id) == 3)
        {
            if (JudgeFull(id))
            {
                mLuckSpPreView._proBG.SetActive(false);
                mLuckSpPreView._RedueLab.gameObject.SetActive(true);
                // Shows the owned fragment total minus the amount just gained, e.g. 8 owned and 3
                // gained gives 5. EffectSPOpen1 replaces it with 8 one second later.
                mLuckSpPreView._RedueLab.text = "已冗余" + (GetSpNum(id) - count) + "碎片";
                effectSp.SetActive(false);
                effectSp.transform.SetParent(mLuckSpPreView._RedueLab.transform);
                effectSp.transform.localPosition = CommonUtil.V3Zero;
                effectSp.transform.localScale = CommonUtil.V3One;
                // A one-second timer later updates the label to the full total and shows the
                // effect.
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, EffectSPOpen1, 0, false, false);
            }
            else
            {
                mLuckSpPreView._proBG.SetActive(true);
                mLuckSpPreView._RedueLab.gameObject.SetActive(false);
                effectSp.SetActive(false);
                effectSp.transform.SetParent(mLuckSpPreView._proBG.transform);
                effectSp.transform.localPosition = CommonUtil.V3Zero;
                effectSp.transform.localScale = CommonUtil.V3One;
                // Computed before SetSp, which divides by it.
                AllSui = GetGoodSpNum(id);
                // Draws the bar without the new fragments. EffectSPOpen redraws it with them after
                // one second, so the player sees the gain.
                SetSp(id, count);
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, EffectSPOpen, 0, false, false);
            }
        }
        else
        {
            mLuckSpPreView._proBG.SetActive(false);
            mLuckSpPreView._RedueLab.gameObject.SetActive(false);
        }

        OnOpen();
    }
    /// <summary>
    /// Finds the dress this fragment belongs to in the owned dress list. A dress whose configured
    /// level is 1 counts as full. Above 1, it is full once the owned level reaches that value. A
    /// dress that is not owned gives false.
    /// </summary>
    bool JudgeFull(string id)
    {
        string DSID = Singleton<DressDataManager>.Instance.BySpIdGetDressId(id);
        for (int i = 0, max = MyDressList.Count; i < max; i++)//获得图鉴的碎片
        {
            if (MyDressList[i].dressId == DSID)
            {
                // A configured level of 0 only logs an error, and the search goes on through the
                // list.
                if (Singleton<DressDataManager>.Instance.GetDressLv(DSID) == 0)
                {
                    Debug.LogError(id + "碎片ID" + DSID + "DreessID");
                }
                else if (Singleton<DressDataManager>.Instance.GetDressLv(DSID) == 1)//1级碎片已加满
                {
                    return true;
                }
                else if (Singleton<DressDataManager>.Instance.GetDressLv(DSID) > 1)//非一级碎片
                {
                    if (MyDressList[i].level < Singleton<DressDataManager>.Instance.GetDressLv(DSID))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Timer callback for the surplus layout: it shows the current fragment total with no
    /// deduction, then shows the effect.
    /// </summary>
    void EffectSPOpen1()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(EffectSPOpen1); 
        mLuckSpPreView._RedueLab.text = "已冗余" + GetSpNum(ThisId) + "碎片";
        effectSp.SetActive(true);
    }
    /// <summary>
    /// Timer callback for the progress layout: it calls SetSp with goodcount 0, so the bar counts
    /// every owned fragment.
    /// </summary>
    void EffectSPOpen()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(EffectSPOpen);
        SetSp(ThisId);
        effectSp.SetActive(true);
    }
    /// <summary>
    /// Adds up goodsCount over every bag entry with this id; if there is none the result is 0.
    /// </summary>
    int GetSpNum(string id)
    {
        int MyMax = MygoodsSuiPian.Count;
        int MySuiNum = 0;
        for (int i = 0; i < MyMax; i++)//本地数量
        {
            if (MygoodsSuiPian[i].goodsId == id)
            {
                MySuiNum += MygoodsSuiPian[i].goodsCount;
            }
        }
        return MySuiNum;
    }
    /// <summary>
    /// Uses the owned dress level, or 1 when the dress is not owned; if several entries match, the
    /// last one wins.
    /// </summary>
    int GetGoodSpNum(string id)//获得总数量
    {
        string DSID= Singleton<DressDataManager>.Instance.BySpIdGetDressId(id);
        string NeedList = Singleton<DressDataManager>.Instance.GetDressobtainParam(DSID);
        int max= MyDressList.Count;
        int MyLv = 1;
        for (int i = 0; i < max; i++)
        {
            if (MyDressList[i].dressId == DSID)
            {
                MyLv = (int)MyDressList[i].level;
            }
        }
        // The parameter is parsed as ';'-separated entries of '|'-separated fields, and the level
        // picks the entry. For example, "a|10;b|20" at level 2 picks "b|20", which returns 20. A
        // level beyond the entry count, or a non-numeric field, throws.
        return int.Parse(NeedList.Split(new char[] { ';' })[MyLv - 1].Split(new char[] { '|' })[1]);
    }
    /// <summary>
    /// Writes "owned minus goodcount / AllSui" and the matching fill ratio. For example, 12 owned,
    /// goodcount 3 and AllSui 20 gives "9/20" and 0.45. The later call with goodcount 0 gives
    /// "12/20" and 0.6.
    /// </summary>
    void SetSp(string id, int goodcount=0)
    {
        int MyMax = MygoodsSuiPian.Count;
        bool isMy = false;
        for (int i = 0; i < MyMax; i++)//本地数量
        {
            if (MygoodsSuiPian[i].goodsId == id)
            {
                if(AllSui==0)
                {
                    // Only logs the id when the needed total is 0.
                    Debug.Log(id);
                }
                isMy = true;
                mLuckSpPreView._SpNum.text = (MygoodsSuiPian[i].goodsCount- goodcount).ToString() + "/" + AllSui;
                mLuckSpPreView._Progress.fillAmount = (float)(MygoodsSuiPian[i].goodsCount- goodcount) / (float)AllSui;
            }
        }
        // If no bag entry matches, goodcount alone is used as the owned amount.
        if (!isMy)
        {
            mLuckSpPreView._SpNum.text = goodcount + "/" + AllSui;
            mLuckSpPreView._Progress.fillAmount = (float)goodcount/ (float)AllSui;
        }
    }
    public override void OnClose()
    {
        // Cancels a shop popup that is still pending, so it does not open after the card has
        // closed.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenPopShop);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        mLuckSpPreView = null;
    }
}
//============================================================================================================================================================================

public class NormalGoodsView : BaseScriptView
{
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
    public GameObject _item12;
    public GameObject _item13;
    public GameObject _item14;
    public GameObject _item15;
    public GameObject _item16;
    public GameObject _item17;
    public GameObject _item18;
    public GameObject _item19;
    public UIScrollView _scrollview;

    public NormalGoodsView(GameObject viewObj) : base(viewObj)
    {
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
        _item12 = _viewSkin.GetSingleProperty("_item12") as GameObject;
        _item13 = _viewSkin.GetSingleProperty("_item13") as GameObject;
        _item14 = _viewSkin.GetSingleProperty("_item14") as GameObject;
        _item15 = _viewSkin.GetSingleProperty("_item15") as GameObject;
        _item16 = _viewSkin.GetSingleProperty("_item16") as GameObject;
        _item17 = _viewSkin.GetSingleProperty("_item17") as GameObject;
        _item18 = _viewSkin.GetSingleProperty("_item18") as GameObject;
        _item19 = _viewSkin.GetSingleProperty("_item19") as GameObject;
        _scrollview = _viewSkin.GetSingleProperty("_scrollview") as UIScrollView;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class NormalGoodsViewData : IMessageHandler, IUIData
{
    public NormalGoodsViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message,int id)
    {

    }
}

/// <summary>
/// Owns a pool of 20 GoodsProxy slots tied to the view's _item0 to _item19 objects. SetData opens
/// and fills as many of them as there are ids.
/// </summary>
public class NormalGoodsProxy : BaseViewProxy
{
    private NormalGoodsView mNormalGoodsView;
    GoodsProxy[] mGoods;

    public NormalGoodsProxy() : base()
    {
    }

    public override void  OnInit(GameObject obj)
    {
        mView = new NormalGoodsView(obj);
        mNormalGoodsView = mView as NormalGoodsView;
        // The pool size matches the twenty item fields; InitItem fills every index.
        mGoods = new GoodsProxy[20];
        InitItem(mNormalGoodsView._item0, 0);
        InitItem(mNormalGoodsView._item1, 1);
        InitItem(mNormalGoodsView._item2, 2);
        InitItem(mNormalGoodsView._item3, 3);
        InitItem(mNormalGoodsView._item4, 4);
        InitItem(mNormalGoodsView._item5, 5);
        InitItem(mNormalGoodsView._item6, 6);
        InitItem(mNormalGoodsView._item7, 7);
        InitItem(mNormalGoodsView._item8, 8);
        InitItem(mNormalGoodsView._item9, 9);
        InitItem(mNormalGoodsView._item10, 10);
        InitItem(mNormalGoodsView._item11, 11);
        InitItem(mNormalGoodsView._item12, 12);
        InitItem(mNormalGoodsView._item13, 13);
        InitItem(mNormalGoodsView._item14, 14);
        InitItem(mNormalGoodsView._item15, 15);
        InitItem(mNormalGoodsView._item16, 16);
        InitItem(mNormalGoodsView._item17, 17);
        InitItem(mNormalGoodsView._item18, 18);
        InitItem(mNormalGoodsView._item19, 19);
       
        OnOpen();
    }
    void InitItem(GameObject obj , int index)
    {
        GoodsProxy item = new GoodsProxy();
        item.OnInit(obj);
        mGoods[index] = item;      
    }
    /// <summary>
    /// Each id is passed to one slot in order. With more than 20 ids, only the first 20 are shown
    /// and the scroll view is not reset. Otherwise the unused slots are closed and the scroll view
    /// is reset.
    /// </summary>
    public void SetData(string[] strs)
    {
        if (strs.Length > mGoods.Length)
        {
            for (int i = 0; i < mGoods.Length; i++)
            {
                mGoods[i].OnOpen();
                mGoods[i].SetData(strs[i]);

            }
        }
        else
        {
            for (int i = 0; i < strs.Length; i++)
            {
                mGoods[i].OnOpen();
                mGoods[i].SetData(strs[i]);
            }
            for (int k = strs.Length; k < mGoods.Length; k++)
            {
                mGoods[k].OnClose();
            }
            mNormalGoodsView._scrollview.ResetPosition();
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

    public override void OnDestroy()
    {
        // Closes the view, then destroys and clears every slot before the base teardown.
        OnClose();
        for (int i = 0, max = mGoods.Length; i < max; i++)
        {
            mGoods[i].OnDestroy();
            mGoods[i] = null;
        }
        mGoods = null;
        base.OnDestroy();
        mNormalGoodsView = null;
    }
}
//============================================================================================================================================================================

public class RareGoodsView : BaseScriptView
{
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
    public GameObject _item12;
    public GameObject _item13;
    public GameObject _item14;
   
    public UIScrollView _scrollview;
    public UIGrid _grid;
    
    public RareGoodsView(GameObject viewObj) : base(viewObj)
    {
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
        _item12 = _viewSkin.GetSingleProperty("_item12") as GameObject;
        _item13 = _viewSkin.GetSingleProperty("_item13") as GameObject;
        _item14 = _viewSkin.GetSingleProperty("_item14") as GameObject;
        _scrollview = _viewSkin.GetSingleProperty("_scrollview") as UIScrollView;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class RareGoodsViewData : IMessageHandler, IUIData
{
    public RareGoodsViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message,int id)
    {

    }
}

/// <summary>
/// Same slot pool as the normal goods list, but with 15 slots. It also restores the scroll view's
/// position after each fill.
/// </summary>
public class RareGoodsProxy : BaseViewProxy
{
    private RareGoodsView mRareGoodsView;
    GoodsProxy[] mGoods;

    /// <summary>
    /// Scroll view local position saved in OnOpen, which OnInit calls once at startup, and put back
    /// by SetData.
    /// </summary>
    Vector3 ScrollPos;
    public RareGoodsProxy() : base()
    {
    }

    public override void  OnInit(GameObject obj)
    {
        mView = new RareGoodsView(obj);
        mRareGoodsView = mView as RareGoodsView;
        mGoods = new GoodsProxy[15];
        InitItem(mRareGoodsView._item0, 0);
        InitItem(mRareGoodsView._item1, 1);
        InitItem(mRareGoodsView._item2, 2);
        InitItem(mRareGoodsView._item3, 3);
        InitItem(mRareGoodsView._item4, 4);
        InitItem(mRareGoodsView._item5, 5);
        InitItem(mRareGoodsView._item6, 6);
        InitItem(mRareGoodsView._item7, 7);
        InitItem(mRareGoodsView._item8, 8);
        InitItem(mRareGoodsView._item9, 9);
        InitItem(mRareGoodsView._item10, 10);
        InitItem(mRareGoodsView._item11, 11);
        InitItem(mRareGoodsView._item12, 12);
        InitItem(mRareGoodsView._item13, 13);
        InitItem(mRareGoodsView._item14, 14);
       
        OnOpen();
    }
    void InitItem(GameObject obj , int index)
    {
        GoodsProxy item = new GoodsProxy();
        item.OnInit(obj);
        mGoods[index] = item;      
    }
    /// <summary>
    /// With more than 15 ids, only the first 15 are used; otherwise the leftover slots are closed.
    /// </summary>
    public void SetData(string[] strs)
    {
        if (strs.Length > mGoods.Length)
        {
            for (int i = 0; i < mGoods.Length; i++)
            {
                mGoods[i].OnOpen();
                mGoods[i].SetData(strs[i]);
               
            }
        }
        else
        {
            for (int i = 0; i < strs.Length; i++)
            {
                mGoods[i].OnOpen();
                mGoods[i].SetData(strs[i]);               
            }
            for (int k = strs.Length; k < mGoods.Length; k++)
            {
                mGoods[k].OnClose();
            }
           
        }
        // Both branches end here: the scroll is reset, the grid is marked for repositioning, the
        // clip offset is zeroed and the saved position is restored, so each new list starts from
        // the same view.
        mRareGoodsView._scrollview.ResetPosition();
       mRareGoodsView._grid.repositionNow = true;
        mRareGoodsView._scrollview.panel.clipOffset = Vector2.zero;
        mRareGoodsView._scrollview.transform.localPosition = ScrollPos;
    }
    public override void OnOpen()
    {
        // Records the position before the base open. A later SetData returns the scroll view to
        // this spot.
        ScrollPos = mRareGoodsView._scrollview.transform.localPosition;
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();

    }

    public override void OnDestroy()
    {
        // Each slot is destroyed and its reference cleared before the base teardown.
        OnClose();
        for (int i = 0, max = mGoods.Length; i < max; i++)
        {
            mGoods[i].OnDestroy();
            mGoods[i] = null;
        }
        mGoods = null;
        base.OnDestroy();
        mRareGoodsView = null;
    }
}
//============================================================================================================================================================================

public class PopGetRuneView : BaseScriptView
{
    public UISprite _bg;
    public UIGrid _grid;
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
    public GameObject _PopAll;
    public UISprite _hightrankSpr;
    public UISprite _hightrank;
    public UILabel _hightrankname;
    public GameObject _sureBtn;
    public GameObject _goonbtn;
    public UILabel _goonbtnLab;
    public GameObject _EffectBG;

    public UISprite _aginspr;
    public UILabel _aginvalue;
    public TweenAlpha _TexTween;

    public UISprite _bg2;
    public UITexture _bg3;
    /// <summary>
    /// Looks up the widgets for the rune popup; this class only binds them and has no proxy logic
    /// of its own.
    /// </summary>
    public PopGetRuneView(GameObject viewObj) : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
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
        _PopAll = _viewSkin.GetSingleProperty("_PopAll") as GameObject;
        _hightrankSpr = _viewSkin.GetSingleProperty("_hightrankSpr") as UISprite;
        _hightrank = _viewSkin.GetSingleProperty("_hightrank") as UISprite;
        _hightrankname = _viewSkin.GetSingleProperty("_hightrankname") as UILabel;
        _sureBtn = _viewSkin.GetSingleProperty("_sureBtn") as GameObject;
        _goonbtn = _viewSkin.GetSingleProperty("_goonbtn") as GameObject;
        _goonbtnLab = _viewSkin.GetSingleProperty("_goonbtnLab") as UILabel;
        _EffectBG = _viewSkin.GetSingleProperty("_EffectBG") as GameObject;

        _aginspr = _viewSkin.GetSingleProperty("_aginspr") as UISprite;
        _aginvalue = _viewSkin.GetSingleProperty("_aginvalue") as UILabel;
        _TexTween = _viewSkin.GetSingleProperty("_TexTween") as TweenAlpha;

        _bg2 = _viewSkin.GetSingleProperty("_bg2") as UISprite;
        _bg3 = _viewSkin.GetSingleProperty("_bg3") as UITexture;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
/// <summary>
/// As with the other data classes, the message handler methods are empty.
/// </summary>
public class PopGetRuneViewData : IMessageHandler, IUIData
{
    public PopGetRuneViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message,int id)
    {

    }
}
