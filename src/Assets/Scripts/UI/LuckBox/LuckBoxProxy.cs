/*
 * Runs a lucky-box screen: it shows a gold box and a crystal box with weekly open limits, plus up
 * to four boxes from the bag that need keys, and plays an opening sequence when the server sends
 * rewards back. OnInit builds the view and child proxies, wires click handlers and calls OnOpen,
 * which subscribes to game events and asks the server for the box list. A click on a box fills the
 * info panel and sets BuyType, and the buy button then sends an open request chosen by that
 * BuyType. ReceiveAward uses the same BuyType to pick icons, starts a chain of timed callbacks
 * that animate the box, and reveals one reward slot per UpDataGoods call.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

public class LuckBoxProxy : BaseViewProxy
{
    private LuckBoxView mLuckBoxView;
    private LuckBoxViewData mLuckBoxViewData;
    private LuckSpPreProxy[] mluckpres;
    /// <summary>
    /// Lists of rare and normal contents for the box in the info panel, filled by SetBoxInfo for
    /// shop boxes and by SetGoods for bag boxes.
    /// </summary>
    private NormalGoodsProxy mNormalGoods;
    private RareGoodsProxy mRareGoods;
    /// <summary>
    /// Set by whichever box was clicked last; both BoxInfoBuyBtn and ReceiveAward branch on it, so
    /// it must still hold that box when the reward arrives.
    /// </summary>
    private BtnType BuyType;
    private string MoneyBoxID;
    private string DiamondBoxID;
    /// <summary>
    /// Weekly open counts from the server; the gold box is capped after 3 opens (count above 2) and
    /// the crystal box after 5 (count above 4).
    /// </summary>
    private int MoneyBoxNum;
    private int DiamondBoxNum;
    private string OpenBoxSpr;
    private string CloseBoxSpr;
    /// <summary>
    /// Last reward message, kept so that UpDataGoods can read one entry per call.
    /// </summary>
    private Protocol.GcBoxOpenReward ReceoveAwards;
    private UILabel[] BagBoxName = new UILabel[4];
    private UILabel[] BagBoxNum = new UILabel[4];
    private UISprite[] BagBoxSpr = new UISprite[4];
    /// <summary>
    /// Index of the next reward slot to reveal; reset to 0 by OpenGetGoodInfo and again once all
    /// are shown.
    /// </summary>
    private int TwennGoodsAniNum;
    /// <summary>
    /// Number of rewards to reveal for the current opening; zeroed when the reveal finishes.
    /// </summary>
    private int GetAward;
    /// <summary>
    /// False while rewards are still being revealed; CloseGetGoodBG ignores clicks until
    /// UpDataGoods sets it true.
    /// </summary>
    private bool BoxCanBtn = false;
    /// <summary>
    /// Target positions for up to five reward slots, filled by ReceiveAward from the v3x constants
    /// according to the reward count.
    /// </summary>
    private Vector3[] V3pos = new Vector3[5]; 
    /// <summary>
    /// Bag entries, holding the list reference taken in OnInit; every key and box lookup in this
    /// class scans it.
    /// </summary>
    private List<Protocol.PsGoodsInfo> Baggoods = new List<Protocol.PsGoodsInfo>();
    /// <summary>
    /// Goods id of the bag box shown in the info panel, set by OnClickBox1 to OnClickBox4.
    /// </summary>
    private string MyBagBox = String.Empty;
    /// <summary>
    /// Slot positions on one row at y 150, spaced 175 apart in x, so centered rows can be built for
    /// both odd and even counts.
    /// </summary>
    private Vector3 v30 =new Vector3(0,150,0);
    private Vector3 v31 =new Vector3(-175,150,0);
    private Vector3 v32 =new Vector3(175,150,0); 
    private Vector3 v33 =new Vector3(-350,150,0);
    private Vector3 v34 =new Vector3(350,150,0);
    private Vector3 v35 =new Vector3(-525,150,0); 
    private Vector3 v36 =new Vector3(525,150,0); 
    private Vector3 v37 =new Vector3(-700,150,0); 
    private Vector3 v38 =new Vector3(700,150,0); 
    /// <summary>
    /// Goods ids of the bag boxes in the four bag slots; an empty string marks an unused slot, and
    /// the slot click handlers ignore those.
    /// </summary>
    private string[] MyBoxID = new string[4];
    private List<Protocol.PsGoodsInfo> BagBoxInfo = new List<Protocol.PsGoodsInfo>();


    public LuckBoxProxy() { }

    /// <summary>
    /// Creates the view and child proxies, caches the four bag slot widgets in arrays so they can
    /// be indexed, wires every click handler, starts loading the effect prefabs and then opens the
    /// screen.
    /// </summary>
    public override void OnInit(GameObject obj)
    {

        mView = new LuckBoxView(obj);
        mLuckBoxView = mView as LuckBoxView;
        mLuckBoxViewData = new LuckBoxViewData();
        // The view data registers message handlers here and unregisters them only in OnDestroy, so
        // they stay live across OnClose and OnOpen.
        mLuckBoxViewData.RegistMessageHandler();
        mNormalGoods=new NormalGoodsProxy();
        mNormalGoods.OnInit(mLuckBoxView._NormalGoods);
        mRareGoods=new RareGoodsProxy();
        mRareGoods.OnInit(mLuckBoxView._RareGoods);
        mluckpres=new LuckSpPreProxy[5];
        InitItem(mLuckBoxView.Item0,0);
        InitItem(mLuckBoxView.Item1,1);
        InitItem(mLuckBoxView.Item2,2);
        InitItem(mLuckBoxView.Item3,3);
        InitItem(mLuckBoxView.Item4,4);
        BagBoxName[0]=mLuckBoxView._BoxName1;
        BagBoxName[1]=mLuckBoxView._BoxName2;
        BagBoxName[2]=mLuckBoxView._BoxName3;
        BagBoxName[3]=mLuckBoxView._BoxName4;
        BagBoxNum[0] = mLuckBoxView._BoxNum1;
        BagBoxNum[1] = mLuckBoxView._BoxNum2;
        BagBoxNum[2] = mLuckBoxView._BoxNum3;
        BagBoxNum[3] = mLuckBoxView._BoxNum4;
        BagBoxSpr[0] = mLuckBoxView._BoxSpr1;
        BagBoxSpr[1] = mLuckBoxView._BoxSpr2;
        BagBoxSpr[2] = mLuckBoxView._BoxSpr3;
        BagBoxSpr[3] = mLuckBoxView._BoxSpr4;
        UIEventListener.Get(mLuckBoxView._Exit).onClick += OnClickExitBtn;
        UIEventListener.Get(mLuckBoxView._MoneyBoxSpr.gameObject).onClick +=OnClickMoneyBox;
        UIEventListener.Get(mLuckBoxView._DiamondBoxSpr.gameObject).onClick +=OnClickDiamondBox;
        UIEventListener.Get(mLuckBoxView._Box1).onClick+=OnClickBox1;
        UIEventListener.Get(mLuckBoxView._Box2).onClick+=OnClickBox2;
        UIEventListener.Get(mLuckBoxView._Box3).onClick+=OnClickBox3;
        UIEventListener.Get(mLuckBoxView._Box4).onClick+=OnClickBox4;
        UIEventListener.Get(mLuckBoxView._BoxInfoBuyBtn).onClick += BoxInfoBuyBtn;
        UIEventListener.Get(mLuckBoxView._CloseGetGoodBG).onClick += CloseGetGoodBG;
        UIEventListener.Get(mLuckBoxView._BoxInfoBox).onClick +=OnClickBoxInfoBox;
        UIEventListener.Get(mLuckBoxView._AddMoneyBtn).onClick +=OnClickAdd;
        UIEventListener.Get(mLuckBoxView._AddDiamondBtn).onClick +=OnClickAdd;
        UIEventListener.Get(mLuckBoxView._AddCryBtn).onClick +=OnClickAdd;

        // Must be set before OnOpen, because OnOpen calls ReceiveBagKeyBox, which reads it.
        Baggoods = GlobalBagManager.BagOther;
        SingletonExtendMono<ResourceManager>.Instance.
            NewLoadResourcesAsync("100000001", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mLuckBoxView._EffectMoneyDefine1.transform, mLuckBoxView.BoxEffect,0 );
        SingletonExtendMono<ResourceManager>.Instance.
            NewLoadResourcesAsync("100000001", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mLuckBoxView._EffectMoneyDefine2.transform, mLuckBoxView.BoxEffect,0 );
        SingletonExtendMono<ResourceManager>.Instance.
            NewLoadResourcesAsync("100000002", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mLuckBoxView._EffectMoneyDefine3_2.transform, mLuckBoxView._EffectMoneyDefine3_1,0,2,3 );

        // Opening is done here as well, so listeners and the server request are active on first
        // show.
        OnOpen();
    }

    /// <summary>
    /// Wraps one reward slot object in a proxy stored at the given index; the five calls in OnInit
    /// fill indices 0 to 4.
    /// </summary>
    private void InitItem(GameObject go, int index)
    {
        LuckSpPreProxy proxy = new LuckSpPreProxy();
        proxy.OnInit(go);
        mluckpres[index] = proxy;
    }


    /// <summary>
    /// Loaded-effect callback: data[0] is the parent, data[1] the base widget, and data[2] to
    /// data[4] are renderer offsets. Each child of the instance gets an effect queue, and its
    /// offset is chosen by child index: children 0 to 2 use data[2], children 5 to 8 and 10 to 13
    /// use data[3], and every other index (3, 4, 9 and 14 onward) uses data[4].
    /// </summary>
    private void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject basewidget2 = GameObject.Instantiate(obj) as GameObject;
        Transform t = basewidget2.transform;
        t.SetParent(parent.transform);
        t.localPosition = CommonUtil.V3Zero;
        t.localScale = new Vector3(540f, 540f, 540f);
        int childCount = t.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = t.GetChild(i);
            UIEffectQueue queue = child.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = data[1] as GameObject;
            // This first read always takes data[2]; each branch below then sets the offset it
            // actually assigns.
            int rendererOffset = (int)data[2];
            if (i == 2)
            {
                rendererOffset = (int)data[2];
                queue.rendererOffset = rendererOffset;
            }
            else if (i == 0 || i == 1)
            {
                rendererOffset = (int)data[2];
                queue.rendererOffset = rendererOffset;
            }
            else if (i == 5 || i == 6 || i == 7 || i == 8 || i == 10 || i == 11 || i == 12 || i == 13)
            {
                rendererOffset = (int)data[3];
                queue.rendererOffset = rendererOffset;
            }
            else
            {
                rendererOffset = (int)data[4];
                queue.rendererOffset = rendererOffset;
            }
        }
    }
    /// <summary>
    /// Same as LoadEffect1, but it keeps unit scale and gives every child the single offset in
    /// data[2].
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject basewidget2 = GameObject.Instantiate(obj) as GameObject;
        Transform t = basewidget2.transform;
        t.SetParent(parent.transform);
        t.localPosition = CommonUtil.V3Zero;
        t.localScale = CommonUtil.V3One;
        int childCount = t.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = t.GetChild(i);
            UIEffectQueue queue = child.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = data[1] as GameObject;
            int rendererOffset = (int)data[2];
            queue.rendererOffset = rendererOffset;
        }
    }

    /// <summary>
    /// Shared by the money, diamond and crystal add buttons; each one opens the pay panel.
    /// </summary>
    private void OnClickAdd(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true, null);
    }

    /// <summary>
    /// Closes both the reward and the info panels at once, with no check on BoxCanBtn.
    /// </summary>
    private void OnClickBoxInfoBox(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mLuckBoxView._GetGoodsBG.SetActive(false);
        mLuckBoxView._BoxInfoBG.SetActive(false);
    }

    /// <summary>
    /// Closes the reward panels only after UpDataGoods has revealed every reward, so a click during
    /// the reveal does nothing.
    /// </summary>
    private void CloseGetGoodBG(GameObject go)
    {
        if (BoxCanBtn == true)
        {
            mLuckBoxView._GetGoodsBG.SetActive(false);
            mLuckBoxView._BoxInfoBG.SetActive(false);
            BoxCanBtn = false;
        }

    }

    /// <summary>
    /// Acts on the box chosen last. Gold and crystal boxes stop once their weekly cap is reached;
    /// otherwise the request is sent only if the player's Money or Crystal covers the price. A bag
    /// box opens when it has no key entry, or when the bag holds at least the needed key count. If
    /// a check fails, a popup is shown above the normal panel and closed after one second.
    /// </summary>
    private void BoxInfoBuyBtn(GameObject go)
    {
        if (BuyType == BtnType.Money)
        {
            if (MoneyBoxNum > 2)
            {
                return;
            }
            else if (Singleton<PlayerInfoManager>.Instance.Money >= int.Parse(Singleton<BoxManager>.Instance.GetValue(MoneyBoxID)))
            {
                Singleton<NetMessageSendManager>.Instance.OpenBox(MoneyBoxID);
            }
            else
            {
                mLuckBoxView._PopNoResouces.SetActive(true);
                // One above the normal panel's depth, so the popup draws on top of it.
                mLuckBoxView._PopNoResoucesPanel.depth = mLuckBoxView._NormalPanel.depth + 1;
                mLuckBoxView._PopNoResoucesLab.text = TextData.NoMoney;
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, ClosePopNoResouces);
            }
        }
        else if (BuyType == BtnType.Diamond)
        {
            if (DiamondBoxNum > 4)
            {
                return;

            }else if( Singleton<PlayerInfoManager>.Instance.Crystal >= int.Parse(Singleton<BoxManager>.Instance.GetValue(DiamondBoxID)))
            {
                Singleton<NetMessageSendManager>.Instance.OpenBox(DiamondBoxID);
            }
            else
            {
                mLuckBoxView._PopNoResouces.SetActive(true);
                mLuckBoxView._PopNoResoucesPanel.depth = mLuckBoxView._NormalPanel.depth + 1;
                mLuckBoxView._PopNoResoucesLab.text = TextData.NoResoures;
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, ClosePopNoResouces);
            }
        }
        else if(BuyType == BtnType.Key)
        {
            // GetKeymetaId returns [key goods id, needed count as text]. Example: for ["k", "2"]
            // with one "k" in the bag, 1 >= 2 fails and the no-key popup shows; with null the box
            // is opened without a key check.
            if (GetKeymetaId(MyBagBox) == null || SetKeyNum(GetKeymetaId(MyBagBox)[0])>= int.Parse(GetKeymetaId(MyBagBox)[1]))
            {
                Singleton<NetMessageSendManager>.Instance.OpenBagBox(MyBagBox);
            }
            else
            {
                mLuckBoxView._PopNoResouces.SetActive(true);
                mLuckBoxView._PopNoResoucesPanel.depth = mLuckBoxView._NormalPanel.depth + 1;
                mLuckBoxView._PopNoResoucesLab.text = TextData.NoKey;
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, ClosePopNoResouces);
            }
        }
    }

    /// <summary>
    /// Removes its own timer entry on the first run, so the popup hides once.
    /// </summary>
    private void ClosePopNoResouces()
    {
        mLuckBoxView._PopNoResouces.SetActive(false);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ClosePopNoResouces);
        
    }
    /// <summary>
    /// Returns the count of the first bag entry with this id, or 0 if the bag has none.
    /// </summary>
    private int SetKeyNum(string id)
    {
            for (int i = 0; i < Baggoods.Count; i++)
            {
                if (Baggoods[i].goodsId == id)
                {
                    return Baggoods[i].goodsCount;
                }
            }
            return 0;
    }
    /// <summary>
    /// Returns the goods name only if the id is present in the bag, and null otherwise.
    /// </summary>
    private string SetKeyName(string id)
    {
        for (int i = 0; i < Baggoods.Count; i++)
        {
            if (Baggoods[i].goodsId == id)
            {
              return Singleton<GoodsDataManager>.Instance.GetGoodsName(id) ;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the key data of a bag box only while that box is in the bag; null means either the
    /// box is absent or its goods data gives null.
    /// </summary>
    private string[] GetKeymetaId(string id)
    {
        for (int i = 0; i < Baggoods.Count; i++)
        {
            if (Baggoods[i].goodsId == id)
            {
                return Singleton<GoodsDataManager>.Instance.GetGoodParam0(id);
            }
        }
        return null;
    }

    /// <summary>
    /// First step of the opening animation: shows the closed sprite, replays the position tween,
    /// and after 0.3 s chains to the rotation tween, which after another 0.6 s swaps in the open
    /// sprite. That is 0.9 s in total, the same delay ReceiveAward uses before it shows the
    /// rewards.
    /// </summary>
    private void SetAniTex()
    {
        mLuckBoxView.BoxSpr.spriteName = CloseBoxSpr;
        mLuckBoxView.BoxSprTwPos.ResetToBeginning();
        mLuckBoxView.BoxSprTwPos.PlayForward();
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f, TweenRotionAni);
    }

    void TweenRotionAni()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(TweenRotionAni);
        mLuckBoxView.BoxSprTwRat.ResetToBeginning();
        mLuckBoxView.BoxSprTwRat.PlayForward();
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.6f, OpenBoxAni);
    }

    void OpenBoxAni()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBoxAni);
        mLuckBoxView.BoxSpr.spriteName = OpenBoxSpr;

    }


    /// <summary>
    /// Maps a goods type 1 to 5 to a frame sprite name; any other type gives an empty string.
    /// </summary>
    private string GetGoodsFrameSpr(int type)
    {
        if (type == 1)
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (type == 2)
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (type == 3)
        {
            return TextData.GetAwardFrameSpr3;
        }
        else if (type == 4)
        {
            return TextData.GetAwardFrameSpr4;
        }
        else if (type == 5)
        {
            return TextData.GetAwardFrameSpr5;
        }
        return String.Empty;
    }

    /// <summary>
    /// Fills the contents lists for a bag box from its goods data, using parameter 2 for rare items
    /// and parameter 3 for normal ones.
    /// </summary>
    void SetGoods()
    {
        string[]Rare= Singleton<GoodsDataManager>.Instance.GetGoodParam2(MyBagBox);
        string[]NormalGoods= Singleton<GoodsDataManager>.Instance.GetGoodParam3(MyBagBox);
        mRareGoods.SetData(Rare);
        mNormalGoods.SetData(NormalGoods);
    }

    /// <summary>
    /// Opens the info panel for bag slot 0 in key mode: it hides the price and description widgets,
    /// shows the key widgets, and sets need and have counts from GetKeymetaId. OnClickBox2 to
    /// OnClickBox4 do the same for slots 1 to 3, except that with no key data they leave the have
    /// label empty instead of showing "0".
    /// </summary>
    private void OnClickBox1(GameObject go)
    {
        if (MyBoxID[0] != String.Empty)
        {
            FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            BuyType = BtnType.Key;
            MyBagBox = MyBoxID[0];
            mLuckBoxView._BoxInfoBG.SetActive(true);
            mLuckBoxView._BoxInfoBoxType.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBuySpr.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBoxKeys.SetActive(true);
            mLuckBoxView._BoxInfoBoxDes.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBoxSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodBoxByParam4Off(MyBagBox);
            // GetKeymetaId scans the bag again on each call here; the result does not change
            // between these calls.
            if (GetKeymetaId(MyBagBox) == null)
            {
                mLuckBoxView._BoxInfoBoxKeyNeed.text = "0";
                mLuckBoxView._BoxInfoBoxKeyNeedSpr.spriteName = "";
                mLuckBoxView._BoxInfoBoxKeyHave.text = "0";
            }
            else
            {
                mLuckBoxView._BoxInfoBoxKeyNeed.text = GetKeymetaId(MyBagBox)[1];
                mLuckBoxView._BoxInfoBoxKeyNeedSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(GetKeymetaId(MyBagBox)[0]);
                mLuckBoxView._BoxInfoBoxKeyHave.text = SetKeyNum(GetKeymetaId(MyBagBox)[0]) + "";
            }
            mLuckBoxView._BoxInfoBuyBtn.gameObject.SetActive(true);
            mLuckBoxView._BoxInfoBuyValue.text = TextData.SetGameMin;
            this.SetGoods();
        }
    }
    private void OnClickBox2(GameObject go)
    {
        if (MyBoxID[1] != String.Empty)
        {
            FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            BuyType = BtnType.Key;
            MyBagBox = MyBoxID[1];
            mLuckBoxView._BoxInfoBG.SetActive(true);
            mLuckBoxView._BoxInfoBoxKeys.SetActive(true);
            mLuckBoxView._BoxInfoBoxDes.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBoxType.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBuySpr.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBoxSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodBoxByParam4Off(MyBagBox);
            if (GetKeymetaId(MyBagBox) == null)
            {
                mLuckBoxView._BoxInfoBoxKeyNeed.text = "0";
                mLuckBoxView._BoxInfoBoxKeyHave.text = "";
                mLuckBoxView._BoxInfoBoxKeyNeedSpr.spriteName = "";
            }
            else
            {
                mLuckBoxView._BoxInfoBoxKeyNeed.text = GetKeymetaId(MyBagBox)[1];
                mLuckBoxView._BoxInfoBoxKeyHave.text = (SetKeyNum(GetKeymetaId(MyBagBox)[0])) + "";
                mLuckBoxView._BoxInfoBoxKeyNeedSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(GetKeymetaId(MyBagBox)[0]);
            }
            mLuckBoxView._BoxInfoBuyBtn.gameObject.SetActive(true);
            mLuckBoxView._BoxInfoBuyValue.text = TextData.SetGameMin;
            this.SetGoods();
        }
    }
    private void OnClickBox3(GameObject go)
    {
        if (MyBoxID[2] != String.Empty)
        {
            FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            BuyType = BtnType.Key;
            MyBagBox = MyBoxID[2];
            mLuckBoxView._BoxInfoBG.SetActive(true);
            mLuckBoxView._BoxInfoBoxKeys.SetActive(true);
            mLuckBoxView._BoxInfoBoxDes.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBoxType.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBuySpr.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBoxSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodBoxByParam4Off(MyBagBox);
            if (GetKeymetaId(MyBagBox) == null)
            {
                mLuckBoxView._BoxInfoBoxKeyNeed.text = "0";
                mLuckBoxView._BoxInfoBoxKeyHave.text = "";
                mLuckBoxView._BoxInfoBoxKeyNeedSpr.spriteName = "";
            }
            else
            {
                mLuckBoxView._BoxInfoBoxKeyNeed.text = GetKeymetaId(MyBagBox)[1];
                mLuckBoxView._BoxInfoBoxKeyHave.text = (SetKeyNum(GetKeymetaId(MyBagBox)[0])) + "";
                mLuckBoxView._BoxInfoBoxKeyNeedSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(GetKeymetaId(MyBagBox)[0]);
            }
            mLuckBoxView._BoxInfoBuyBtn.gameObject.SetActive(true);
            mLuckBoxView._BoxInfoBuyValue.text = TextData.SetGameMin;
            this.SetGoods();
        }
    }
    private void OnClickBox4(GameObject go)
    {
        if (MyBoxID[3] != String.Empty)
        {
            FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            BuyType = BtnType.Key;
            MyBagBox = MyBoxID[3];
            mLuckBoxView._BoxInfoBG.SetActive(true);
            mLuckBoxView._BoxInfoBoxKeys.SetActive(true);
            mLuckBoxView._BoxInfoBoxDes.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBoxType.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBuySpr.gameObject.SetActive(false);
            mLuckBoxView._BoxInfoBoxSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodBoxByParam4Off(MyBagBox);
            if (GetKeymetaId(MyBagBox) == null)
            {
                mLuckBoxView._BoxInfoBoxKeyNeed.text = "0";
                mLuckBoxView._BoxInfoBoxKeyHave.text = "";
                mLuckBoxView._BoxInfoBoxKeyNeedSpr.spriteName = "";
            }
            else
            {
                mLuckBoxView._BoxInfoBoxKeyNeed.text = GetKeymetaId(MyBagBox)[1];
                mLuckBoxView._BoxInfoBoxKeyHave.text = (SetKeyNum(GetKeymetaId(MyBagBox)[0]))+"";
                mLuckBoxView._BoxInfoBoxKeyNeedSpr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(GetKeymetaId(MyBagBox)[0]);
            }
            mLuckBoxView._BoxInfoBuyBtn.gameObject.SetActive(true);
            mLuckBoxView._BoxInfoBuyValue.text = TextData.SetGameMin;
            this.SetGoods();
        }
    }
    /// <summary>
    /// Fills the contents lists for a shop box from BoxManager, unlike SetGoods, which reads bag
    /// goods data.
    /// </summary>
    private void SetBoxInfo(string id)
    {
        string []Rare= Singleton<BoxManager>.Instance.GetRare(id);
        string []NormalGoods= Singleton<BoxManager>.Instance.GetNormal(id);
        mRareGoods.SetData(Rare);
        mNormalGoods.SetData(NormalGoods);
    }

    /// <summary>
    /// Shows the info panel for the gold box unless its weekly cap is reached, in which case
    /// BuyType keeps its previous value. The price uses an NGUI color tag, one color when Money
    /// covers it and another otherwise, with [-] closing the tag.
    /// </summary>
    private void OnClickMoneyBox(GameObject go)
    {
        if (MoneyBoxNum > 2)
        {
            return;
        }
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mLuckBoxView._BoxInfoBuyBtn.gameObject.SetActive(true);
        mLuckBoxView._BoxInfoBG.SetActive(true);
        mLuckBoxView._BoxInfoBoxType.gameObject.SetActive(true);
        mLuckBoxView._BoxInfoBoxType.spriteName = "bx_jinbi";
        mLuckBoxView._BoxInfoBoxSpr.spriteName = mLuckBoxView._MoneyBoxSpr.spriteName;
        mLuckBoxView._BoxInfoBoxDes.gameObject.SetActive(true);
        // Example: after 1 open this reads the progress text followed by "1/3".
        mLuckBoxView._BoxInfoBoxDes.text = TextData.WeekProgress2 + MoneyBoxNum + "/3";
        mLuckBoxView._BoxInfoBoxKeys.SetActive(false);
        SetBoxInfo(MoneyBoxID);
        mLuckBoxView._BoxInfoBuySpr.gameObject.SetActive(true);
        mLuckBoxView._BoxInfoBuySpr.spriteName = "300001";
        if (Singleton<PlayerInfoManager>.Instance.Money >= int.Parse(Singleton<BoxManager>.Instance.GetValue(MoneyBoxID)))
        {
            mLuckBoxView._BoxInfoBuyValue.text = "[3BC34DFF]" + Singleton<BoxManager>.Instance.GetValue(MoneyBoxID) + "[-]";
        }
        else
        {
            mLuckBoxView._BoxInfoBuyValue.text = "[FF060BFF]" + Singleton<BoxManager>.Instance.GetValue(MoneyBoxID) + "[-]";

        }
        // Set only after the panel is filled, so the buy button acts on the gold box from now on.
        BuyType = BtnType.Money;
    }
    /// <summary>
    /// Mirror of OnClickMoneyBox for the crystal box: a cap of 5 opens, a price checked against
    /// Crystal, and its own type and price sprites.
    /// </summary>
    private void OnClickDiamondBox(GameObject go)
    {
        if (DiamondBoxNum > 4)
        {
            return;
        }
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mLuckBoxView._BoxInfoBuyBtn.gameObject.SetActive(true);
        mLuckBoxView._BoxInfoBG.SetActive(true);
        mLuckBoxView._BoxInfoBoxType.gameObject.SetActive(true);
        mLuckBoxView._BoxInfoBoxType.spriteName = "bx_xingxing";
        mLuckBoxView._BoxInfoBoxDes.gameObject.SetActive(true);
        mLuckBoxView._BoxInfoBoxDes.text = TextData.WeekProgress2 + DiamondBoxNum + "/5";
        mLuckBoxView._BoxInfoBoxKeys.SetActive(false);
        SetBoxInfo(DiamondBoxID);
        mLuckBoxView._BoxInfoBuySpr.gameObject.SetActive(true);
        mLuckBoxView._BoxInfoBuySpr.spriteName = "300002";
        if (Singleton<PlayerInfoManager>.Instance.Crystal >= int.Parse(Singleton<BoxManager>.Instance.GetValue(DiamondBoxID)))
        {
            mLuckBoxView._BoxInfoBuyValue.text = "[3BC34DFF]" + Singleton<BoxManager>.Instance.GetValue(DiamondBoxID) + "[-]";
        }
        else
        {
            mLuckBoxView._BoxInfoBuyValue.text = "[FF060BFF]" + Singleton<BoxManager>.Instance.GetValue(DiamondBoxID) + "[-]";

        }
        BuyType = BtnType.Diamond;
    }

    /// <summary>
    /// Subscribes to box list, currency and reward events, and sends the box list request whose
    /// reply reaches ReceiveBox. It then refreshes currency labels, hides the info, reward and
    /// popup panels and rebuilds the bag slots. Every listener added here is removed in OnClose.
    /// </summary>
    public override void OnOpen()
    {
        mLuckBoxView._PopNoResouces.SetActive(false);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveBox, ReceiveBox);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgLotteryBoxList>(1703, false);
        mLuckBoxView._MoneyLab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Money);
        mLuckBoxView._DiaMondLab.text = Singleton<PlayerInfoManager>.Instance.Diamond + "";
        mLuckBoxView._CryLab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Crystal);
        mLuckBoxView._BoxInfoBG.SetActive(false);
        mLuckBoxView._GetGoodsBG.SetActive(false);
        ReceiveBagKeyBox();
        base.OnOpen();
    }

    /// <summary>
    /// Refreshes the three currency labels from PlayerInfoManager when the currency event fires.
    /// </summary>
    private void UpdateMoneyDiamond(object obj)
    {
        mLuckBoxView._MoneyLab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Money);
        mLuckBoxView._DiaMondLab.text = Singleton<PlayerInfoManager>.Instance.Diamond + "";
        mLuckBoxView._CryLab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Crystal);
    }
    /// <summary>
    /// Handles a reward message. It resets all five reward slots, picks centered positions for the
    /// reward count, shows the reward panel, and sets the open and closed icons for the box type in
    /// BuyType. It also refreshes the source: a new box list request for shop boxes, or a rebuild
    /// of the bag slots for key boxes. Then it starts the box animation and schedules the reward
    /// reveal for 0.9 s later.
    /// </summary>
    private void ReceiveAward(object obj)
    {
        var gc = obj as Protocol.GcBoxOpenReward;
        ReceoveAwards = gc;
        Singleton<AudioManager>.Instance.PlayAudio("BoxOpen");
        int arrLength = mluckpres.Length;
        int count = gc.rewards.Count;
        // Only logs when there are more rewards than the five slots.
        if(count>arrLength)
        {
            Debug.LogError("超出界限");
        }
        for(int i = 0; i < arrLength; i++)
        {
            mluckpres[i].OnClose();
        }
        // Rows are centered on x = 0. Example: 3 rewards go to x = -350, 0 and 350; 4 rewards go
        // to -525, -175, 175 and 525, all 350 apart. Counts outside 1 to 5 leave V3pos as it was.
        if( count == 1)
        {
            V3pos[0] = v30;
        }else if( count == 2)
        {
            V3pos[0] = v31;
            V3pos[1] = v32;
        }
        else if (count == 3)
        {
            V3pos[0] = v33;
            V3pos[1] = v30;
            V3pos[2] = v34;
        }
        else if (count == 4)
        {
            V3pos[0] = v35;
            V3pos[1] = v31;
            V3pos[2] = v32;
            V3pos[3] = v36; 
        }
        else if (count == 5)
        {
            V3pos[0] = v37;
            V3pos[1] = v33;
            V3pos[2] = v30;
            V3pos[3] = v34;
            V3pos[4] = v38;
        }
        GetAward = gc.rewards.Count;
        mLuckBoxView._GetGoodInfoBG.SetActive(false);
        mLuckBoxView._BoxInfoBG.SetActive(false);
        mLuckBoxView._GetGoodsBG.SetActive(true);
        if (BuyType == BtnType.Money)
        {
            OpenBoxSpr = Singleton<BoxManager>.Instance.GetOpenIcon(MoneyBoxID);
            CloseBoxSpr = Singleton<BoxManager>.Instance.GetOffIcon(MoneyBoxID);
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgLotteryBoxList>(1703, false);
        }
        else if (BuyType == BtnType.Diamond)
        {
            OpenBoxSpr = Singleton<BoxManager>.Instance.GetOpenIcon(DiamondBoxID);
            CloseBoxSpr = Singleton<BoxManager>.Instance.GetOffIcon(DiamondBoxID);
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgLotteryBoxList>(1703, false);
        }
        else if (BuyType == BtnType.Key)
        {
            OpenBoxSpr = Singleton<GoodsDataManager>.Instance.GetGoodBoxByParam4Open(MyBagBox);
            CloseBoxSpr = Singleton<GoodsDataManager>.Instance.GetGoodBoxByParam4Off(MyBagBox);
            ReceiveBagKeyBox();
        }
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.9f, OpenGetGoodInfo);
        SetAniTex();

    }


    /// <summary>
    /// Runs once, 0.9 s after the reward arrives: it shows the reward info panel, resets the reveal
    /// index and starts the UpDataGoods timer.
    /// </summary>
    private void OpenGetGoodInfo()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenGetGoodInfo);
        mLuckBoxView._GetGoodInfoBG.SetActive(true);
        TwennGoodsAniNum = 0;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.05f, UpDataGoods);
    }
    /// <summary>
    /// Reveals one reward slot per call and removes its own timer only after the last one. Example:
    /// with 3 rewards, calls show slots 0, 1 and 2, and on the third call the index reaches 3, so
    /// BoxCanBtn becomes true and the counters reset. With 0 rewards, the first call finishes at
    /// once.
    /// </summary>
    void UpDataGoods()
    {
        BoxCanBtn = false;
        if (TwennGoodsAniNum < GetAward)
        {
            mluckpres[TwennGoodsAniNum].SetData(ReceoveAwards.rewards[TwennGoodsAniNum].metaId, ReceoveAwards.rewards[TwennGoodsAniNum].count, V3pos[TwennGoodsAniNum]);
            TwennGoodsAniNum++;
        }

        if (TwennGoodsAniNum >= GetAward)
        {
            BoxCanBtn = true;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataGoods);
            TwennGoodsAniNum = 0;
            GetAward = 0;
        }
    }


    /// <summary>
    /// Stores both shop box ids and weekly open counts from the box list reply and updates their
    /// labels. At the cap (3 gold or 5 crystal opens) the label shows the finished text instead of
    /// progress, while the sprite is the closed icon in both cases.
    /// </summary>
    private void ReceiveBox(object obj)
    {
        Protocol.GcLotteryBoxList gc = obj as Protocol.GcLotteryBoxList;
        MoneyBoxID = gc.goldBox.boxId;
        DiamondBoxID = gc.crystalBox.boxId;
        MoneyBoxNum = gc.goldBox.openNum;
        DiamondBoxNum = gc.crystalBox.openNum;
        if (MoneyBoxNum <= 2)
        {
            mLuckBoxView._MoneyBoxOpneNum.text = TextData.WeekProgress2 + MoneyBoxNum + "/3";
            mLuckBoxView._MoneyBoxSpr.spriteName= Singleton<BoxManager>.Instance.GetOffIcon(MoneyBoxID);
        }
        else
        {
            mLuckBoxView._MoneyBoxOpneNum.text = TextData.WeekFinish;
            mLuckBoxView._MoneyBoxSpr.spriteName = Singleton<BoxManager>.Instance.GetOffIcon(MoneyBoxID);
        }

        if (DiamondBoxNum <= 4)
        {
            mLuckBoxView._DiamondBoxOpneNum.text = TextData.WeekProgress2 + DiamondBoxNum + "/5";
            mLuckBoxView._DiamondBoxSpr.spriteName = Singleton<BoxManager>.Instance.GetOffIcon(DiamondBoxID);
        }
        else
        {
            mLuckBoxView._DiamondBoxOpneNum.text = TextData.WeekFinish;
            mLuckBoxView._DiamondBoxSpr.spriteName = Singleton<BoxManager>.Instance.GetOffIcon(DiamondBoxID);
        }

    }

    /// <summary>
    /// Marks all four bag slots as empty before ReceiveBagKeyBox refills them.
    /// </summary>
    void InitMyBoxID()
    {
        for (int i = 0; i < MyBoxID.Length; i++)
        {
            MyBoxID[i] = string.Empty;
        }
    }

    /// <summary>
    /// Rebuilds the four bag slots from bag entries whose goods type is box and whose count is
    /// positive. The first four matches fill slots in bag order, and any further matches get no
    /// slot. Slots past the match count are hidden, and their MyBoxID stays empty, so their clicks
    /// are ignored. Example: with 2 boxes, slots 0 and 1 are shown and slots 2 and 3 are hidden.
    /// </summary>
    void ReceiveBagKeyBox()
    {
        if (BagBoxInfo != null)
        {
            BagBoxInfo.Clear();
        }
        for (int i = 0, MaxLen = Baggoods.Count; i < MaxLen; i++)
        {
            if (Singleton<GoodsDataManager>.Instance.GetGoodsType(Baggoods[i].goodsId) == (int)TongYongBagType.Box&&Baggoods[i].goodsCount>0)
            {
                BagBoxInfo.Add(Baggoods[i]);
            }
        }
        InitMyBoxID();
        int BoxCount = BagBoxInfo.Count;
        int TexLen = BagBoxNum.Length;
        for (int i = 0; i < BoxCount; i++)
        {
            if (i < TexLen)
            {
                MyBoxID[i] = BagBoxInfo[i].goodsId;
                BagBoxSpr[i].gameObject.SetActive(true);
                BagBoxName[i].text = Singleton<GoodsDataManager>.Instance.GetGoodsName(BagBoxInfo[i].goodsId);
                BagBoxNum[i].text = BagBoxInfo[i].goodsCount + "";
                BagBoxSpr[i].spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(BagBoxInfo[i].goodsId);
            }
        }
        for (int i = BagBoxInfo.Count; i < BagBoxNum.Length; i++)
        {
            BagBoxSpr[i].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Asks UIManager to close this screen.
    /// </summary>
    private void OnClickExitBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_LuckBox);
    }

    /// <summary>
    /// Removes every timer this class schedules and all three event listeners, so no callback
    /// reaches the view after the screen closes.
    /// </summary>
    public override void OnClose()
    {
        BagBoxInfo.Clear();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataGoods);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenGetGoodInfo);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ClosePopNoResouces);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBoxAni);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(TweenRotionAni);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveBox, ReceiveBox);
        base.OnClose();
    }

    /// <summary>
    /// Calls OnClose first, so timers and listeners are gone before the child proxies are destroyed
    /// and the view references are nulled.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        // Paired with RegistMessageHandler in OnInit, which only this teardown undoes.
        mLuckBoxViewData.UnRegistMessageHandler();
        mNormalGoods.OnDestroy();
        mRareGoods.OnDestroy();
        int len = mluckpres.Length;
        for ( int  i = 0; i < len; i++)
        {
            mluckpres[i].OnDestroy();
            mluckpres[i] = null;
        }
        mluckpres = null;
        base.OnDestroy();
        mLuckBoxView = null; 
        mLuckBoxViewData = null;
    }
}
