/*
 * Runs the popup that reveals what a lottery draw returned. A single draw shows one large
 * highlighted reward. A multi-draw fills up to ten cell proxies and opens them one at a time on a
 * timer. SetData starts a run, and SetPoSui stages the highlight and its recolored burst effect.
 * The timed callbacks OpenRuneName, OpenBtnOrGoOn and UpDataTime then move the run forward until
 * the confirm and continue buttons appear. BugJudge is the shared gate: SetData clears it and only
 * the end of a run or OnInit sets it again, so a SetData call that arrives mid-animation is
 * dropped.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopGetRuneProxy :  BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so it points at the live proxy only between those
    /// two calls.
    /// </summary>
    public static PopGetRuneProxy Instance;
    /// <summary>
    /// Builds the view and its ten cells, loads textures and effects, reads draw prices, then
    /// closes the popup so it starts hidden until SetData opens it.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new PopGetRuneView(obj);
        mPopGetRuneView = mView as PopGetRuneView;
        // Children of the burst effect with these names are collected in LoadEffect and recolored
        // per reward subtype; the list must be filled before that asynchronous load completes.
        ChangeTexs.Add("Object001");
        ChangeTexs.Add("Object002");
        ChangeTexs.Add("Object003");
        ChangeTexs.Add("Object004");
        ChangeTexs.Add("Object005");
        ChangeTexs.Add("Object006");
        ChangeTexs.Add("Object007");
        ChangeTexs.Add("Object008");
        ChangeTexs.Add("Plane002");
        // Slots 0 to 9 map one-to-one onto the ten-element Items array.
        OnInitItem(mPopGetRuneView._item0, 0);
        OnInitItem(mPopGetRuneView._item1, 1);
        OnInitItem(mPopGetRuneView._item2, 2);
        OnInitItem(mPopGetRuneView._item3, 3);
        OnInitItem(mPopGetRuneView._item4, 4);
        OnInitItem(mPopGetRuneView._item5, 5);
        OnInitItem(mPopGetRuneView._item6, 6);
        OnInitItem(mPopGetRuneView._item7, 7);
        OnInitItem(mPopGetRuneView._item8, 8);
        OnInitItem(mPopGetRuneView._item9, 9);
        // SetPoSui applies these textures by subtype: TexBlue for 1, TexGreen for 2 and TexRed for
        // 3.
        TexBlue =SingletonExtendMono<ResourceManager>.Instance.LoadResources("fw_lan", LoadType.Type_UITex, TextData.Asset_Png) as Texture;
        TexRed =SingletonExtendMono<ResourceManager>.Instance.LoadResources("fw_hong", LoadType.Type_UITex, TextData.Asset_Png) as Texture;
        TexGreen =SingletonExtendMono<ResourceManager>.Instance.LoadResources("fw_lv", LoadType.Type_UITex, TextData.Asset_Png) as Texture;
        UIEventListener.Get(mPopGetRuneView._sureBtn).onClick += OnClickSureBtn;
        UIEventListener.Get(mPopGetRuneView._goonbtn).onClick += OnClickGoonBtn;
        UIEventListener.Get(mPopGetRuneView._hightrankSpr.gameObject).onPress += OnPressHigh;
        Instance = this;
        // Key "1" holds the one-draw price and currency type, and key "2" holds the ten-draw ones.
        // They are read once here, so later changes in LotteryManager do not show until the proxy
        // is initialised again.
        OneValue = LotteryManager.Instance.GetValue("1");
        TenValue = LotteryManager.Instance.GetValue("2");
        OneType = LotteryManager.Instance.GetCurrent("1");
        TenType = LotteryManager.Instance.GetCurrent("2");
        // Opens the gate so the first SetData call is accepted.
        BugJudge = true;
        float adjustviewscale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        // CeilToInt rounds a fractional size up, for example 1366 × 0.75 = 1024.5 becomes 1025, so
        // the backgrounds never fall a pixel short of the scaled screen.
        int adjustWidth = Mathf.CeilToInt(Screen.width * adjustviewscale);
        int adjustHeight = Mathf.CeilToInt(Screen.height * adjustviewscale);
        mPopGetRuneView._bg.height = adjustHeight;
        mPopGetRuneView._bg.width = adjustWidth;
        mPopGetRuneView._bg.transform.localScale = Vector3.one;
        mPopGetRuneView._bg2.height = adjustHeight;
        mPopGetRuneView._bg2.width = adjustWidth;
        mPopGetRuneView._bg2.transform.localScale = Vector3.one;
        mPopGetRuneView._bg3.height = adjustHeight;
        mPopGetRuneView._bg3.width = adjustWidth;
        mPopGetRuneView._bg3.transform.localScale = Vector3.one;
        // Both effects are parented under the highlight sprite and arrive through callbacks, which
        // is why later code null-checks Blue, Gold and PoSui.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect039", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mPopGetRuneView._hightrankSpr.transform,-1);
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect038", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPopGetRuneView._hightrankSpr.transform,3);
        OnClose();
    }
    /// <summary>
    /// Records that a press opened the detail view, so a release only hides a view this proxy
    /// actually showed.
    /// </summary>
    bool FirPress = false;
    /// <summary>
    /// Holding the highlight icon shows details for SingleID, but only once CanPress allows it;
    /// releasing hides them again.
    /// </summary>
    void OnPressHigh(GameObject go,bool press)
    {
        if (press && !FirPress && CanPress)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(SingleID);
        }
        if (!press && FirPress)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    GameObject Q_Effect039;
    /// <summary>
    /// Expects the effect's first child to be the blue variant and its second the gold one, and
    /// ignores any further children.
    /// </summary>
    void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        if (obj == null)
            return;
        Transform parent = data[0] as Transform;

        Q_Effect039 = (GameObject.Instantiate(obj) as GameObject);
        Transform tr = Q_Effect039.transform;
        tr.SetParent(parent.transform);
        tr.localPosition = CommonUtil.V3Zero;
        tr.localScale = CommonUtil.V3One;
        int count = tr.childCount;
        UIEffectQueue uEffectQueue;
        // OnInit passes -1 here, so these particles use that offset from the highlight sprite's
        // render order.
        int rendererIndex = (int)data[1];
        for (int i = 0; i < count; i++)
        {
            if (i == 0)
            {
                Blue = tr.GetChild(i).gameObject;
                int count2 = Blue.transform.childCount;
                for (int j = 0; j < count2; j++)
                {
                    Transform child = Blue.transform.GetChild(j);
                    child.localScale = Vector3.one;
                    uEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
                    uEffectQueue.basewidget = parent.gameObject;
                    uEffectQueue.rendererOffset = rendererIndex;
                }
            }
            else if (i == 1)
            {
                Gold = tr.GetChild(i).gameObject;
                int count2 = Gold.transform.childCount;
                for (int j = 0; j < count2; j++)
                {
                    Transform child = Gold.transform.GetChild(j);
                    child.localScale = Vector3.one;
                    uEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
                    uEffectQueue.basewidget = parent.gameObject;
                    uEffectQueue.rendererOffset = rendererIndex;
                }
            }
        }
        // Both variants stay hidden until SetPoSui picks one by reward level.
        Blue.SetActive(false);
        Gold.SetActive(false);
    }

    void OnInitItem(GameObject go, int index)
    {
        PopRunePresProxy proxy = new PopRunePresProxy();
        proxy.OnInit(go);
        Items[index] = proxy;
    }
    PopRunePresProxy[] Items = new PopRunePresProxy[10];
    /// <summary>
    /// Closes every cell before closing the popup so no cell stays open on its own.
    /// </summary>
    void OnClickSureBtn(GameObject go)
    {
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].OnClose();
        }
        OnClose();
    }
    void OnClickGoonBtn(GameObject go)
    {
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].OnClose();
        }
        // The continue callback must run before OnClose, because OnClose sets Click1 to null.
        if (Click1 != null)
        {
            Click1();
        }
        OnClose();
    }
    GameObject Q_Effect040;

    /// <summary>
    /// Every direct child of the background effect gets the same render offset from data[1], which
    /// is 2 from OnOpen.
    /// </summary>
    void LoadEffectNormal(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        Q_Effect040 = (GameObject.Instantiate(obj) as GameObject);
        Transform tr = Q_Effect040.transform;
        tr.SetParent(parent.transform);
        tr.localPosition = CommonUtil.V3Zero;
        tr.localScale = CommonUtil.V3One;
        int count = tr.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = tr.GetChild(i);
            UIEffectQueue uEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
            uEffectQueue.basewidget = parent.gameObject;
            uEffectQueue.rendererOffset = (int)data[1];
        }
    }
    List<string> ChangeTexs = new List<string>();
    List<GameObject> texs = new List<GameObject>();
    /// <summary>
    /// Sets up the burst effect (PoSui). It remembers the children to recolor and gives each part a
    /// render offset relative to the highlight sprite.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        PoSui = (GameObject.Instantiate(obj) as GameObject);
        Transform tr = PoSui.transform;
        tr.SetParent(parent.transform);
        tr.localPosition = CommonUtil.V3Zero;
        tr.localScale = CommonUtil.V3One;

        // Assumes the prefab nests its parts two levels down, under the first child of the first
        // child.
        Transform Poeff = PoSui.transform.GetChild(0).GetChild(0);

        int count = Poeff.childCount;
        int rendererIndex = (int)data[1];
        UIEffectQueue uEffectQueue;
        for (int i = 0; i < count; i++)
        {
            Transform child = Poeff.GetChild(i);
            // This check runs before the name branches, so a listed child is collected whatever
            // special handling follows.
            if (ChangeTexs.Contains(child.name))
            {
                texs.Add(child.gameObject);
            }
            // For this node the offset goes on each of its children rather than on the node
            // itself.
            if (child.name == "xingaaa")
            {
                int count2 = child.childCount;
                for (int j = 0; j < count2; j++)
                {
                    Transform child2 = child.GetChild(j);
                    uEffectQueue = child2.gameObject.AddComponent<UIEffectQueue>();
                    uEffectQueue.basewidget = parent.gameObject;
                    uEffectQueue.rendererOffset = rendererIndex;
                }
                continue;
            }
            else if (child.name == "beiguang")
            {
                uEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
                uEffectQueue.basewidget = parent.gameObject;
                uEffectQueue.rendererOffset = -1;
                continue;
            }
            uEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
            uEffectQueue.basewidget = parent.gameObject;
            uEffectQueue.rendererOffset = rendererIndex;

            
        }
    }


    #region Spres
    /// <summary>
    /// Maps levels 1 to 5 to rank sprite names; any other level gives an empty name.
    /// </summary>
    string ByLvToSpr(int lev)
    {
        if (lev == 1)
            return TextData.RuneGrade1;
        else if (lev == 2)
            return TextData.RuneGrade2;
        else if (lev == 3)
            return TextData.RuneGrade3;
        else if (lev == 4)
            return TextData.RuneGrade4;
        else if(lev ==5)
            return TextData.RuneGrade5;

        return string.Empty;
    }
    /// <summary>
    /// Returns the count of the first bag entry whose id matches, or 0 when none does.
    /// </summary>
    int GetGoodsByBag(string id)
    {
        int Count = GlobalBagManager.BagOther.Count;
        for (int i = 0; i < Count; i++)
        {
            if (GlobalBagManager.BagOther[i].goodsId == id)
                return GlobalBagManager.BagOther[i].goodsCount;
        }
        return 0;
    }
    /// <summary>
    /// A draw-specific item in the bag takes priority and is shown with a cost of 1. Otherwise the
    /// currency icon is chosen by type "1", "2" or "3" and the stored price is shown. An unknown
    /// type keeps the previous icon but still updates the price.
    /// </summary>
    void SetAginSprAndLab(bool issingle)
    {
        if (issingle)
        {
            if(GetGoodsByBag(OneCurrencyID) >0)
            {
                mPopGetRuneView._aginspr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(OneCurrencyID);
                mPopGetRuneView._aginvalue.text = 1 + string.Empty;
            }
            else
            {
                if (OneType == "1")
                {
                    mPopGetRuneView._aginspr.spriteName = TextData.GetMoney;
                }
                else if (OneType == "2")
                {
                    mPopGetRuneView._aginspr.spriteName = TextData.GetDiamond;
                }
                else if (OneType == "3")
                {
                    mPopGetRuneView._aginspr.spriteName = TextData.GetCry;
                }
                mPopGetRuneView._aginvalue.text = OneValue + string.Empty;
            }
            
        }
        else
        {
            if (GetGoodsByBag(TenCurrencyID) > 0)
            {
                mPopGetRuneView._aginspr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(TenCurrencyID);
                mPopGetRuneView._aginvalue.text = 1 + string.Empty;
            }
            else
            {
                if (TenType == "1")
                {
                    mPopGetRuneView._aginspr.spriteName = TextData.GetMoney;
                }
                else if (TenType == "2")
                {
                    mPopGetRuneView._aginspr.spriteName = TextData.GetDiamond;
                }
                else if (TenType == "3")
                {
                    mPopGetRuneView._aginspr.spriteName = TextData.GetCry;
                }
                mPopGetRuneView._aginvalue.text = TenValue + string.Empty;
            }
        }
       
    }
    #endregion
    bool IsSingle = true;
    string OneCurrencyID = "205001";
    string TenCurrencyID = "205002";
    /// <summary>
    /// Starts a reveal run for the drawn goods; GoOn becomes the continue-button callback.
    /// </summary>
    public void SetData(List<PsSimpleGoods> goods, bool sisingle, Action GoOn)
    { 
        // Drops the call unless the previous run has finished and set the gate again.
        if (BugJudge)
        {
            BugJudge = false;
        }
        else
        {
            return;
        }
        OnOpen();
        PopGoods = goods;
        IsSingle = sisingle;
        Click1 = GoOn;
        int num = PopGoods.Count;
        // Cells and the highlight cannot be pressed until the run ends.
        CanPress = false;
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].SetCanPress(CanPress);
        }
        mPopGetRuneView._sureBtn.SetActive(false);
        mPopGetRuneView._goonbtn.SetActive(false);
        SetAginSprAndLab(IsSingle);
        if (IsSingle)
        {
            
            mPopGetRuneView._PopAll.SetActive(false);
            SetPoSui(0);
        }
        else
        {
            int count = PopGoods.Count;

            if (count > Items.Length) 
            {
                Debug.LogError("超出10" + PopGoods.Count);
            }
            for (int i = 0; i < count; i++)
            {
                Items[i].SetData(PopGoods[i]);
            }
            // GoodCount is the index of the next cell to open. HaveShowCount -1 means no reward
            // has had its highlight shown yet.
            GoodCount = 0;
            HaveShowCount = -1;
            mPopGetRuneView._PopAll.SetActive(true);
            mPopGetRuneView._hightrankSpr.gameObject.SetActive(false);
            // The first cell opens after 0.35 s. UpDataTime keeps being called by this event until
            // it removes the event itself.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.35f, UpDataTime, 0, false, false);
        }
    }
    bool CanPress = true;
    string SingleID = string.Empty;
    /// <summary>
    /// Hides the old burst and, in multi mode, the cell effects, then shows PopGoods[index] as the
    /// large highlight. Name and buttons appear later through timed callbacks.
    /// </summary>
    void SetPoSui(int index)
    {
        if (PoSui != null)
        {
            PoSui.SetActive(false);
        }
        if (!IsSingle)
        {
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].SetEffectStatus(false);
            }
        }
        mPopGetRuneView._hightrankSpr.gameObject.SetActive(true);
        mPopGetRuneView._hightrankSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(PopGoods[index].metaId);
        SingleID = PopGoods[index].metaId;
        mPopGetRuneView._hightrankname.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(PopGoods[index].metaId);
        mPopGetRuneView._hightrank.spriteName = ByLvToSpr(Singleton<GoodsDataManager>.Instance.GetGoodItemLv(PopGoods[index].metaId));
        if(Singleton<GoodsDataManager>.Instance.GetGoodsIcon(PopGoods[index].metaId) == string.Empty)
        {
            Debug.LogError("抽奖没有图片+" + PopGoods[index].metaId);
        }
        int havelevel = Singleton<GoodsDataManager>.Instance.GetGoodItemLv(PopGoods[index].metaId);
        // Rewards above level 3 also queue a broadcast notice built from the player name and the
        // item name.
        if (havelevel > 3)
        {
            Debug.Log("符文大于3");
            BulltinNoticeProxy.Instance.queueone.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID("keyNotice302").Replace("{0}", "[57BAFFFF]" + Singleton<PlayerInfoManager>.Instance.Name + "[-]").Replace("{1}", "[EDF015FF]" + mPopGetRuneView._hightrankname.text + "[-]"));
            BulltinNoticeProxy.Instance.TweenNoticeOne();
        }
        int typesub = Singleton<GoodsDataManager>.Instance.GetGoodSubType(PopGoods[index].metaId);
        // Subtypes 1, 2 and 3 differ only in the texture applied to the collected parts; any other
        // subtype shows no burst.
        if (typesub == 1)
        {
            for (int i = 0, imax = texs.Count; i < imax; i++)
            {
                texs[i].GetComponent<MeshRenderer>().material.mainTexture = TexBlue;

            }
            if (PoSui != null)
            {
                PoSui.SetActive(true);
            }
            if (Blue != null && Gold != null)
            {
                // Level 5 shows the gold variant and every other level shows the blue one.
                if (havelevel == 5)
                {
                    Blue.SetActive(false);
                    Gold.SetActive(true);
                }
                else
                {
                    Blue.SetActive(true);
                    Gold.SetActive(false);
                }
            }
        }
        else if (typesub == 2)
        {
            for (int i = 0, imax = texs.Count; i < imax; i++)
            {
                texs[i].GetComponent<MeshRenderer>().material.mainTexture = TexGreen;
            }
            if (PoSui != null)
            {
                PoSui.SetActive(true);
            }
            if (Blue != null && Gold != null)
            {
                if (havelevel == 5)
                {
                    Blue.SetActive(false);
                    Gold.SetActive(true);
                }
                else
                {
                    Blue.SetActive(true);
                    Gold.SetActive(false);
                }
            }
        }
        else if (typesub == 3)
        {
            for (int i = 0, imax = texs.Count; i < imax; i++)
            {
                texs[i].GetComponent<MeshRenderer>().material.mainTexture = TexRed;

            }
            if (PoSui != null)
            {
                PoSui.SetActive(true);
            }
            if (Blue != null && Gold != null)
            {
                if (havelevel == 5)
                {
                    Blue.SetActive(false);
                    Gold.SetActive(true);
                }
                else
                {
                    Blue.SetActive(true);
                    Gold.SetActive(false);
                }
            }
        }else
            Debug.Log("没有SubType类型" + PopGoods[0].metaId);

        mPopGetRuneView._hightrankname.gameObject.SetActive(false);
        // The name is revealed after 1.2 s and the next step comes after 2.2 s, so the name always
        // appears first.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2.2f, OpenBtnOrGoOn, 0, false, false);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1.2f, OpenRuneName, 0, false, false);
    }
    /// <summary>
    /// Removes its own event so it fires once per highlight.
    /// </summary>
    void OpenRuneName()
    {
        if (IsSingle)
            AudioManager.Instance.PlayAudio("GetRuneAudio");
        else
            AudioManager.Instance.PlayAudio("GetGoods");

        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenRuneName, false);
        mPopGetRuneView._hightrankname.gameObject.SetActive(true);
    }
    /// <summary>
    /// Moves the guide forward only if it is still at step 4 of the OpenCJRune guide when the 0.5 s
    /// delay ends.
    /// </summary>
    void GuiJudge()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GuiJudge, false);
        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune,4))
        {
            GuideProxy.Instance.NextStep();
        }   
    }
    /// <summary>
    /// In single mode this ends the run: it shows the buttons and sets the gate again. In multi
    /// mode it hides the highlight and resumes revealing cells.
    /// </summary>
    void OpenBtnOrGoOn()
    {
        if (IsSingle)
        {
            CanPress = true;
            mPopGetRuneView._sureBtn.SetActive(true);
            mPopGetRuneView._goonbtn.SetActive(true);
            mPopGetRuneView._goonbtnLab.text = "再抽1次";
            BugJudge = true;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBtnOrGoOn, false);
            if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune,4))
            {
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, GuiJudge, 0, false, false);
            }  
        }
        else
        {
            mPopGetRuneView._hightrankSpr.gameObject.SetActive(false);
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].SetEffectStatus(true);
            }
            // Called right away so the cell whose highlight was just shown opens without waiting.
            // HaveShowCount equals GoodCount now, so it is not highlighted a second time.
            UpDataTime();
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.35f, UpDataTime, 0, false, false);
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBtnOrGoOn, false);
        }
    }
    int GoodCount;
    int HaveShowCount;
    /// <summary>
    /// Each tick opens one cell, except that a reward of level 3 or more first pauses for its
    /// highlight. Trace with levels [1,4,2]: the first tick opens cell 0. The second tick sees
    /// level 4, pauses and calls SetPoSui(1). OpenBtnOrGoOn then opens cell 1, and the next tick
    /// opens cell 2. The tick after that finds GoodCount 3 equal to the goods count and finishes
    /// the run.
    /// </summary>
    void UpDataTime()
    {
       
        // Run finished: the buttons appear, the gate opens again, and the cells become pressable.
        if (GoodCount >= PopGoods.Count)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
            CanPress = true;
            mPopGetRuneView._sureBtn.SetActive(true);
            mPopGetRuneView._goonbtn.SetActive(true);
            mPopGetRuneView._goonbtnLab.text = "再抽10次";
            BugJudge = true;
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].SetCanPress(CanPress);
            }
            return;
        }
        int havelevel = Singleton<GoodsDataManager>.Instance.GetGoodItemLv(PopGoods[GoodCount].metaId);
        if (havelevel >= 3 && HaveShowCount != GoodCount)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
            SetPoSui(GoodCount);
            HaveShowCount = GoodCount;
            return;
        }
        if (GoodCount >= Items.Length)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
        }
        Items[GoodCount].OnOpen();
        mPopGetRuneView._grid.repositionNow = true;
        GoodCount++;
    }
    /// <summary>
    /// False until OnInit sets it, so SetData does nothing before initialisation.
    /// </summary>
    bool BugJudge = false;
    /// <summary>
    /// Loads the background effect only if it has not arrived yet, then replays the entrance tween
    /// from its start.
    /// </summary>
    public override void OnOpen()
    {
        if (Q_Effect040 == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect040", LoadType.Type_UnFightEffect, LoadEffectNormal, TextData.Asset_Prefab, mPopGetRuneView._EffectBG.transform, 2);
        }
        mPopGetRuneView._TexTween.ResetToBeginning();
        mPopGetRuneView._TexTween.PlayForward();
        base.OnOpen();
    }
    /// <summary>
    /// Cancels all four timed callbacks so none of them acts on a closed popup, and drops the
    /// continue callback.
    /// </summary>
    public override void OnClose()
    {
        Click1 = null;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBtnOrGoOn, false);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenRuneName, false);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GuiJudge,false);
        base.OnClose();
    }
    /// <summary>
    /// Closes first to cancel pending timers, then destroys the cells and clears the static
    /// Instance.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        for (int i = 0, imax = Items.Length; i < imax; i++)
        {
            Items[i].OnDestroy();
            Items[i] = null;
        }
        Items = null;
        Instance = null;
        base.OnDestroy();
        mPopGetRuneView = null;
    }
    #region OtherStr
    /// <summary>
    /// Uses the nested Action delegate declared below, which hides System.Action inside this class.
    /// </summary>
    Action Click1;
    private PopGetRuneView mPopGetRuneView;
    #endregion
    #region OtherValue
    /// <summary>
    /// Price shown on the continue button when no draw item is in the bag.
    /// </summary>
    int OneValue;
    int TenValue;
    string OneType;
    string TenType;
    #endregion
    #region OtherGameObject
    /// <summary>
    /// Blue and Gold are the two highlight effect variants; PoSui is the recolorable burst.
    /// </summary>
    GameObject Blue;
    GameObject Gold;
    GameObject PoSui;
    #endregion
    #region OtherList
    List<PsSimpleGoods> PopGoods;
    #endregion
    #region OtherTexture
    Texture TexBlue;
    Texture TexRed;
    Texture TexGreen;
    #endregion
    /// <summary>
    /// This nested delegate is the type both SetData's GoOn parameter and Click1 use.
    /// </summary>
    public delegate void Action();
}
