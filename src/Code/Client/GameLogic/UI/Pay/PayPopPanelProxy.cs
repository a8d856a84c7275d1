/*
 * Shows a reward popup with up to five goods slots. OnInit builds five PayGoodsPreProxy slots from
 * the view's item objects and leaves the popup closed. SetShopData, SetOneData and SetSure each
 * open the popup, choose one or two buttons, store a list of GetPayGoods entries with callbacks,
 * and call SetGetGoods from entry 0. SetGetGoods fills slots from the current entry's Type, then
 * reveals them one by one on a 0.2 second timer. A button press shrinks the popup and runs its
 * callback, and 0.1 seconds later the next entry is shown, or the popup closes once the list is
 * used up.
 */
using UnityEngine;
using FrameBase;
using System;
using System.Collections.Generic;
using Protocol;

public class PayPopPanelProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit; other panels, such as the top-up panel, reach the popup through it.
    /// </summary>
    public static PayPopPanelProxy Instance;
    /// <summary>
    /// 视图层数据
    /// </summary>
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();
    /// <summary>
    /// Index of the next entry SetGetGoods will show; each Set method resets it to 0.
    /// </summary>
    private int PopNum;

    /// <summary>
    /// NumNotes is how many slots the current entry reveals; NumBegin is the next slot to reveal.
    /// </summary>
    private int NumNotes;
    private int NumBegin;

    /// <summary>
    /// Callbacks for the three buttons. OnClose clears them so a later popup cannot fire an earlier
    /// caller's action.
    /// </summary>
    private Action Click1;
    private Action Click2;
    private Action Click3;

    /// <summary>
    /// This nested delegate takes no arguments and returns nothing. Inside this class, the name
    /// Action refers to it rather than System.Action.
    /// </summary>
    public delegate void Action();

    /// <summary>
    /// 视图脚本
    /// </summary>
    private PayPopPanelView mPayPopPanelView;
    /// <summary>
    /// Five fixed slots; index i is built from the view's _item i. Types 2 and 3 cut longer entries
    /// down to five.
    /// </summary>
    private PayGoodsPreProxy[] mGoods;
    private UIPanel thisPanel;
    /// <summary>
    /// Holds the loaded effect prefab, not the spawned instance. Once it is set, OnOpen stops
    /// requesting the load.
    /// </summary>
    private GameObject Q_Effect040;

    /// <summary>
    /// Reusable entries that other code fills and hands back to the Set methods; the top-up panel
    /// uses GetPopGoods0.
    /// </summary>
    public GetPayGoods GetPopGoods0, GetPopGoods1, GetPopGoods2;
    public PayPopPanelProxy()
    {
        
    }

    public override void OnInit(GameObject obj)
    {
        mView = new PayPopPanelView(obj);
        mPayPopPanelView = mView as PayPopPanelView;
        float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mPayPopPanelView._bg.height = Mathf.CeilToInt(Screen.height * scalePre);
        mPayPopPanelView._bg.width = Mathf.CeilToInt(Screen.width * scalePre);
        mPayPopPanelView._bg.transform.localScale = Vector3.one;

        mGoods = new PayGoodsPreProxy[5];
        GetPopGoods0 = new GetPayGoods();
        GetPopGoods1 = new GetPayGoods();
        GetPopGoods2 = new GetPayGoods();
        InitItem(mPayPopPanelView._item0, 0);
        InitItem(mPayPopPanelView._item1, 1);
        InitItem(mPayPopPanelView._item2, 2);
        InitItem(mPayPopPanelView._item3, 3);
        InitItem(mPayPopPanelView._item4, 4);
        UIEventListener.Get(mPayPopPanelView._Btn1).onClick += OnClickBtn1;
        UIEventListener.Get(mPayPopPanelView._Btn2).onClick += OnClickBtn2;
        UIEventListener.Get(mPayPopPanelView._Btn3).onClick += OnClickBtn3;

        Instance = this;
        thisPanel = mPayPopPanelView._this.GetComponent<UIPanel>();
        // The popup starts closed; OnClose also clears callbacks and parks the slots.
        OnClose();
    }
    /// <summary>
    /// Async load callback. data[0] is the parent transform and data[1] the render offset, matching
    /// OnOpen's arguments (effect transform, 1). It spawns the effect under the parent at zero
    /// position and unit scale. Each direct child gets a UIEffectQueue bound to the parent object
    /// with that offset.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform Gloop = data[0] as Transform;
        GameObject effect = GameObject.Instantiate(obj) as GameObject;
        // Storing the source asset marks the load as done for later OnOpen calls.
        Q_Effect040 = obj as GameObject;
        Transform mtrans = effect.transform;
        mtrans.SetParent(Gloop.transform);
        mtrans.localPosition = CommonUtil.V3Zero;
        mtrans.localScale = CommonUtil.V3One;
        int childCount = mtrans.childCount;
        Transform child;
        UIEffectQueue childUIEffect;
        int depth = (int)data[1];
        for (int i = 0; i < childCount; i++)
        {
            child = mtrans.GetChild(i);
            childUIEffect = child.gameObject.AddComponent<UIEffectQueue>();
            childUIEffect.basewidget = Gloop.gameObject;
            childUIEffect.rendererOffset = depth;
        }
    }
    /// <summary>
    /// 商品购买弹窗
    /// </summary>
    /// <param name="data"></param>
    /// <param name="btn2lab"></param>
    /// <param name="btn3lab"></param>
    /// <param name="click2"></param>
    /// <param name="click3"></param>
    public void SetShopData(List<GetPayGoods> data, string btn2lab, string btn3lab, Action click2 = null, Action click3 = null)
    {
        // Two-button form: Btn2 and Btn3 are shown with the given labels and callbacks, and Btn1
        // is hidden.
        OnOpen();
        mPayPopPanelView._Btn2.SetActive(true);
        mPayPopPanelView._Btn3.SetActive(true);
        mPayPopPanelView._Btn1.SetActive(false);
        PopDes = data;
        PopNum = 0;
        mPayPopPanelView._Btn2lab.text = btn2lab;
        mPayPopPanelView._Btn3lab.text = btn3lab;
        Click2 = click2;
        Click3 = click3;
        SetGetGoods();
    }
    /// <summary>
    /// 单按钮弹窗
    /// </summary>
    /// <param name="data"></param>
    /// <param name="btn1lab"></param>
    /// <param name="click1"></param>
    public void SetOneData(List<GetPayGoods> data, string btn1lab, Action click1 = null)
    {
        
        // Single-button form: Btn1 is shown with the given label, and the other two are hidden.
        OnOpen();
        mPayPopPanelView._Btn2.SetActive(false);
        mPayPopPanelView._Btn3.SetActive(false);
        mPayPopPanelView._Btn1.SetActive(true);
        PopDes = data;
        PopNum = 0;
        mPayPopPanelView._Btn1lab.text = btn1lab;
        Click1 = click1;
        SetGetGoods();
    }

    /// <summary>
    /// 展示物品
    /// </summary>
    /// <param name="data"></param>
    /// <param name="click1"></param>
    public void SetSure(List<GetPayGoods> data, Action click1 = null)
    {

        // Same as SetOneData, but Btn1's label text is left as last set.
        OnOpen();
        mPayPopPanelView._Btn2.SetActive(false);
        mPayPopPanelView._Btn3.SetActive(false);
        mPayPopPanelView._Btn1.SetActive(true);
        PopDes = data;
        PopNum = 0;
        Click1 = click1;
        SetGetGoods();
    }
    /// <summary>
    /// The popup shrinks to zero over 0.1 seconds, and UpDataPopGetGoods is scheduled after the
    /// same delay to show the next entry or close. The callback runs at once, and the click sound
    /// plays only when a callback exists. Btn2 and Btn3 behave the same way.
    /// </summary>
    void OnClickBtn1(GameObject go)
    {
        TweenScale scale = TweenScale.Begin(mPayPopPanelView._this, 0.1f, Vector3.zero);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataPopGetGoods, 0, false, false);
        if (Click1 != null)
        {
            Click1();
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        }
        
    }
    void OnClickBtn2(GameObject go)
    {
        TweenScale scale = TweenScale.Begin(mPayPopPanelView._this, 0.1f, Vector3.zero);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataPopGetGoods, 0, false, false);
        if (Click2 != null)
        {
            Click2();
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        }
    }
    void OnClickBtn3(GameObject go)
    {
        TweenScale scale = TweenScale.Begin(mPayPopPanelView._this, 0.1f, Vector3.zero);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataPopGetGoods, 0, false, false);
        if (Click3!=null)
        {
            Click3();
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        }
    }

    /// <summary>
    /// Timer target wrapper, so SetGetGoods and OnClose can remove this exact delegate.
    /// </summary>
    private void UpDataPopGetGoods()
    {
        SetGetGoods();
    }
    /// <summary>
    /// Reveals slot 0 at once by opening it and moving it under the grid. It then registers
    /// UpDataGoods on a 0.2 second timer, which removes itself once NumNotes slots are shown.
    /// </summary>
    private void GoodAni()
    {
        NumBegin = 0;
        mGoods[NumBegin].OnOpen();
        mGoods[NumBegin].mView.gameObject.transform.SetParent(mPayPopPanelView._grid.gameObject.transform);
        mPayPopPanelView._grid.repositionNow = true;
        NumBegin++;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.2f, UpDataGoods, 0, false, false);
    }

    /// <summary>
    /// For example, with NumNotes 3, slot 0 is shown by GoodAni, slots 1 and 2 appear on the next
    /// two ticks, and the third tick removes the timer.
    /// </summary>
    private void UpDataGoods()
    {
        if (NumBegin >= NumNotes)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataGoods, false);
        }
        else
        {
            mGoods[NumBegin].OnOpen();
            mGoods[NumBegin].mView.gameObject.transform.SetParent(mPayPopPanelView._grid.gameObject.transform);
            mPayPopPanelView._grid.repositionNow = true;
            NumBegin++;
        }
    }

    /// <summary>
    /// A pending advance is cancelled first, so a queued UpDataPopGetGoods cannot show an entry
    /// twice.
    /// </summary>
    private void SetGetGoods()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataPopGetGoods, false);
        if (PopNum >= PopDes.Count)
        {
            OnClose();
        }
        else
        {
            // The popup is set to zero scale and tweened to full size over 0.1 seconds.
            mPayPopPanelView._this.transform.localScale = Vector3.zero;

            TweenScale scale = TweenScale.Begin(mPayPopPanelView._this, 0.1f, Vector3.one);
            // Type 1 puts every entry in PopDes on screen at once, using each entry's des and Num.
            if (PopDes[PopNum].Type == 1)
            {
                for (int i = 0; i < PopDes.Count; i++)
                {
                    mGoods[i].SetOneData(PopDes[i].des, PopDes[i].Num, true);
                }

                // After filling, all five slots are closed so GoodAni can reopen them in order;
                // filled slots past NumNotes stay hidden.
                for (int j = 0; j < mGoods.Length; j++)
                {
                    mGoods[j].OnClose();
                }

                NumNotes = PopDes.Count;
                GoodAni();

                PopNum++;
            }
            else if (PopDes[PopNum].Type == 2)
            {

                // Type 2 des holds "metaId|count" pairs separated by ';'. For example,
                // "101|2;205|1" fills two slots, 101 with count 2 and 205 with count 1. With more
                // than five pairs, only the first five are used. Any dress-type item turns on the
                // dress note.
                if (PopDes[PopNum].des.Split(';').Length > 5)
                {
                    for (int i = 0; i < mGoods.Length; i++)
                    {
                        var metaId = PopDes[PopNum].des.Split(';')[i].Split('|')[0];
                        var num =  PopDes[PopNum].des.Split(';')[i].Split('|')[1];
                        mGoods[i].SetData(metaId, num, true);
                        if (Singleton<GoodsDataManager>.Instance.GetGoodsType(metaId) == (int)GoodsType.GoodsType_DRESS)
                        {
                            mPayPopPanelView._dressDes.SetActive(true);
                        }
                    }

                    for (int j = 0; j < mGoods.Length; j++)
                    {
                        mGoods[j].OnClose();
                    }

                    NumNotes = 5;
                    GoodAni();

                }
                else
                {
                    for (int i = 0; i < PopDes[PopNum].des.Split(';').Length; i++)
                    {
                        var metaId = PopDes[PopNum].des.Split(';')[i].Split('|')[0];
                        var num = PopDes[PopNum].des.Split(';')[i].Split('|')[1];
                        mGoods[i].SetData(metaId, num, true);
                        if (Singleton<GoodsDataManager>.Instance.GetGoodsType(metaId) == (int)GoodsType.GoodsType_DRESS)
                        {
                            mPayPopPanelView._dressDes.SetActive(true);
                        }
                    }

                    for (int j = 0; j < mGoods.Length; j++)
                    {
                        mGoods[j].OnClose();
                    }

                    NumNotes = PopDes[PopNum].des.Split(';').Length;
                    GoodAni();
                }
            }
            else if (PopDes[PopNum].Type == 3)
            {
                // Type 3 reads the mgoods list of metaId and count, capped at the five slots.
                if (PopDes[PopNum].mgoods.Count > mGoods.Length)
                {
                    for (int i = 0; i < mGoods.Length; i++)
                    {
                        mGoods[i].SetData(PopDes[PopNum].mgoods[i].metaId, PopDes[PopNum].mgoods[i].count.ToString(), true);
                    }

                    for (int j = 0; j < mGoods.Length; j++)
                    {
                        mGoods[j].OnClose();
                    }

                    NumNotes = mGoods.Length;
                    GoodAni();

                   

                }
                else
                {
                    for (int i = 0; i < PopDes[PopNum].mgoods.Count; i++)
                    {
                        mGoods[i].SetData(PopDes[PopNum].mgoods[i].metaId, PopDes[PopNum].mgoods[i].count.ToString(), true);
                    }

                    for (int j = 0; j < mGoods.Length; j++)
                    {
                        mGoods[j].OnClose();
                    }

                    NumNotes = PopDes[PopNum].mgoods.Count;
                    GoodAni();
                }
               
            }
            else if (PopDes[PopNum].Type == 4)
            {
                // Type 4 fills slots from the mdress list by dress id.
                for (int i = 0; i < PopDes[PopNum].mdress.Count; i++)
                {
                    mGoods[i].SetDressData(PopDes[PopNum].mdress[i].dressId, true);
                }
                for (int j = 0; j < mGoods.Length; j++)
                {
                    mGoods[j].OnClose();
                }
                NumNotes = PopDes[PopNum].mdress.Count;
                GoodAni();
            }
            else if (PopDes[PopNum].Type == 5)
            {
                // Types 5 and 6 give each slot the current entry's des and Num, and reveal one
                // slot per entry in PopDes.
                for (int i = 0; i < PopDes.Count; i++)
                {
                    mGoods[i].SetGetRune(PopDes[PopNum].des, PopDes[PopNum].Num, true);
                }

                for (int j = 0; j < mGoods.Length; j++)
                {
                    mGoods[j].OnClose();
                }

                NumNotes = PopDes.Count;
                GoodAni();
            }
            else if (PopDes[PopNum].Type == 6)
            {
                for (int i = 0; i < PopDes.Count; i++)
                {
                    mGoods[i].SetGetEssence(PopDes[PopNum].des, PopDes[PopNum].Num, true);
                }

                for (int j = 0; j < mGoods.Length; j++)
                {
                    mGoods[j].OnClose();
                }

                NumNotes = PopDes.Count;
                GoodAni();
            }
            
            // After this, PopNum points at the next entry; the Type 1 branch has already advanced
            // it once more.
            PopNum++;
            
        }
    }

    /// <summary>
    /// Wraps one view item object in a slot proxy stored at the given index.
    /// </summary>
    private void InitItem(GameObject obj, int index)
    {
        PayGoodsPreProxy newgoods = new PayGoodsPreProxy();
        newgoods.OnInit(obj);
        mGoods[index] = newgoods;
    }
    /// <summary>
    /// in
    /// </summary>
    public override void OnOpen()
    {
        // The dress note starts hidden until a Type 2 entry turns it on. The sign-in effect is
        // switched off while the popup is open and switched back on in OnClose.
        mPayPopPanelView._dressDes.SetActive(false);
        Singleton<AudioManager>.Instance.PlayAudio("GetGoods");
        if (SignInProxy.Intance != null)
        {
            SignInProxy.Intance.SetEffectStatus(false);
        }
        // Draws the inner panel one depth above the popup root's panel.
        mPayPopPanelView._panel.depth = thisPanel.depth + 1;
        if (Q_Effect040 == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect040", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPayPopPanelView._effect.transform, 1);
        }
        base.OnOpen();
    }

    public override void OnClose()
    {
        Click1 = null;
        Click2 = null;
        Click3 = null;
        for (int i = 0; i < mGoods.Length; i++)
        {
            // Slots are moved out of the grid to the hidden parent, so the next GoodAni adds them
            // back in reveal order.
            mGoods[i].mView.gameObject.transform.SetParent(mPayPopPanelView._NullParent);
            mGoods[i].mView.gameObject.transform.localPosition = Vector3.zero;
            mGoods[i].OnClose();
        }
        if (SignInProxy.Intance != null)
        {
            SignInProxy.Intance.SetEffectStatus(true);
        }
        // Both timers are cancelled so no pending advance or slot reveal fires after closing.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataPopGetGoods, false);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataGoods, false);
        base.OnClose();
    }

    /// <summary>
    /// Closes first to cancel timers and park the slots, then destroys each slot and drops the
    /// array.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();

        for (int i = 0, length = mGoods.Length; i < length; i++)
        {
            mGoods[i].OnDestroy();
            mGoods[i] = null;
        }
        mGoods = null;

        base.OnDestroy();
        mPayPopPanelView = null;
    }

}
