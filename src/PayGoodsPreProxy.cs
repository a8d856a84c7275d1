/*
 * Drives a single item-preview tile: OnInit binds the view, hooks a press listener on the goods
 * sprite and calls OnOpen, after which one of the Set* methods fills icon, quality frame, grade
 * and label for a goods item, rune, essence or dress. Every setter records GoodID, which the press
 * handler and the delayed callbacks read later. Effect prefabs load asynchronously, and the loader
 * callbacks store them in the fields effectSp, Q_Effect044 and Star. For goods of type 3, SetData
 * also shows a fragment count or slider, then schedules EffectSPOpen or EffectSPOpen1 through
 * TimeEventManger to refresh the numbers and show effectSp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;
using Object = UnityEngine.Object;

public class PayGoodsPreProxy : BaseViewProxy
{
    PayGoodsPreView mPayGoodsPreView;
    public PayGoodsPreProxy()
    {
    }
    public override void OnInit(GameObject obj)
    {
        mView = new PayGoodsPreView(obj);
        mPayGoodsPreView = mView as PayGoodsPreView;
        // Only the goods sprite receives press events, so a long press anywhere else on the tile
        // does nothing.
        UIEventListener.Get(mPayGoodsPreView._GoodsSpr.gameObject).onPress += OnPressThis;
        // This replaces the empty list from the field initializer; GetGoodSpNum and JudgeFull
        // search MyDress by dressId.
        MyDress = GlobalBagManager.DressList;
        OnOpen();
    }

    private List<PsDressInfo> MyDress = new List<PsDressInfo>();

    GameObject Q_Effect044 = null;
    /// <summary>
    /// Set on the first press-down and cleared on release, so repeated press-down events while held
    /// call GoodShowProxy.SetData only once.
    /// </summary>
    bool FirPress = false;
    /// <summary>
    /// 长按效果
    /// </summary>
    /// <param name="go"></param>
    /// <param name="press"></param>
    private void OnPressThis(GameObject go, bool press)
    {
        if (press && !FirPress)
        {
            FirPress = true;

            // Uses whichever GoodID the last Set* call stored, so the tile must be filled before
            // it is pressed.
            GoodShowProxy.Instance.SetData(GoodID);
        }
        if (!press)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    GameObject effectSp = null;
    GameObject Star = null;
    /// <summary>
    /// Load callback for "Q_Effect015": data[0] is the parent transform and data[1] the boxed int
    /// offset passed to the loader (1 here). The instance is left inactive until EffectSPOpen or
    /// EffectSPOpen1 moves it and activates it.
    /// </summary>
    private void LoadEffect1(Object obj, params object[] data)
    {
        Transform tran = data[0] as Transform;
        effectSp = Object.Instantiate(obj) as GameObject;
        Transform tran1 = effectSp.transform;
        tran1.SetParent(tran.transform);
        tran1.localPosition = CommonUtil.V3Zero;
        tran1.localScale = CommonUtil.V3One;
        int count = tran1.childCount;
        int len = (int)data[1];
        // Each direct child gets a UIEffectQueue tied to the parent widget with rendererOffset =
        // data[1]; grandchildren get no component.
        for (int i = 0; i < count; i++)
        {

            Transform kk = tran1.GetChild(i);
            UIEffectQueue uiEffect = kk.gameObject.AddComponent<UIEffectQueue>();
            uiEffect.basewidget = tran.gameObject;
            uiEffect.rendererOffset = len;
        }
        effectSp.SetActive(false);


    }
    /// <summary>
    /// Load callback for "Q_Effect044"; it stores the instance in Q_Effect044, and the Set* methods
    /// check that field to skip loading again.
    /// </summary>
    private void LoadEffect(Object obj, params object[] data)
    {
        Transform tran = data[0] as Transform;
        GameObject k = Object.Instantiate(obj) as GameObject;
        Q_Effect044 = k;
        Transform tran1 = k.transform;
        tran1.SetParent(tran.transform);
        tran1.localPosition = CommonUtil.V3Zero;
        tran1.localScale = CommonUtil.V3One;
        int count = tran1.childCount;
        int len = (int)data[1];
        for (int i = 0; i < count; i++)
        {

            Transform kk = tran1.GetChild(i);
            UIEffectQueue uiEffect = kk.gameObject.AddComponent<UIEffectQueue>();
            uiEffect.basewidget = tran.gameObject;
            uiEffect.rendererOffset = len;
        }
    }
    /// <summary>
    /// Load callback for "100000026", requested by OnOpen with offset 3, so its children get
    /// rendererOffset 3 instead of 1.
    /// </summary>
    private void LoadEffect2(Object obj, params object[] data)
    {

        Transform tran = data[0] as Transform;
        Star = Object.Instantiate(obj) as GameObject;
        Transform tran1 = Star.transform;
        tran1.SetParent(tran.transform);
        tran1.localPosition = CommonUtil.V3Zero;
        tran1.localScale = CommonUtil.V3One;

        int count = tran1.childCount;
        int len = (int)data[1];
        for (int i = 0; i < count; i++)
        {
            Transform kk = tran1.GetChild(i);
            UIEffectQueue uiEffect = kk.gameObject.AddComponent<UIEffectQueue>();
            uiEffect.basewidget = tran.gameObject;
            uiEffect.rendererOffset = len;
        }
    }
    private bool CreatEffect = false;
    /// <summary>
    /// Shows a fixed goods id with the quality-5 frame; des is a template whose "{0}" is replaced
    /// by num, e.g. des "Get {0}" with num "50" gives "Get 50".
    /// </summary>
    public void SetOneData(string des, string num, bool isRffec = false)
    {
        CreatEffect = isRffec;
        GoodID = "202002";
        mPayGoodsPreView._IsSpBG.SetActive(false);
        mPayGoodsPreView._reduceLab.gameObject.SetActive(false);
        mPayGoodsPreView._grade.gameObject.SetActive(false);
        // Unlike the other setters, this uses the atlas overload that takes a leading 4 before the
        // sprite and id.
        ChectUpAltas.Intance.GetGoodTypeAltas(4, mPayGoodsPreView._GoodsSpr, GoodID);
        mPayGoodsPreView._quality.gameObject.SetActive(true);
        mPayGoodsPreView._quality.spriteName = TextData.GetAwardFrameSpr5;
        mPayGoodsPreView._desLab.text = des.Replace("{0}", num);

        if (Q_Effect044 == null)
        {
            ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect044", LoadType.Type_UnFightEffect, LoadEffect
            , TextData.Asset_Prefab, mPayGoodsPreView._quality.transform, 1);
        }

    }
    /// <summary>
    /// Maps a quality id string to a frame sprite: "1" and "2" both give frame 2, "3" to "5" give
    /// their own frame, and any other value falls back to frame 2.
    /// </summary>
    private string GetGrameQuality(string id)
    {
        if (id == "1")
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (id == "2")
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (id == "3")
        {
            return TextData.GetAwardFrameSpr3;
        }
        else if (id == "4")
        {
            return TextData.GetAwardFrameSpr4;
        }
        else if (id == "5")
        {
            return TextData.GetAwardFrameSpr5;
        }
        else
            return TextData.GetAwardFrameSpr2;
    }
    /// <summary>
    /// 是否是符文碎片
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    bool JudgeGoodType(string id)
    {
        var goodstype = GoodsDataManager.Instance.GetGoodsType(id);
        if (goodstype == 3)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 背包符文持有量
    /// </summary>
    /// <returns></returns>
    int GetBagGoodsNum(string id)
    {
        int count = GlobalBagManager.BagSp.Count;
        for (int i = 0; i < count; i++)
        {
            if (GlobalBagManager.BagSp[i].goodsId == id)
            {
                if (GlobalBagManager.BagSp[i].goodsCount == 0)
                {
                    Debug.LogError(id + "数量是0?");
                    for (int p = 0; p < count; p++)
                    {
                        Debug.LogError(GlobalBagManager.BagSp[p].goodsId + "碎片背包详细信息" + GlobalBagManager.BagSp[p].goodsCount);
                    }
                }
                return GlobalBagManager.BagSp[i].goodsCount;
            }
        }
        Debug.LogError(id + "没有数量");
        for (int i = 0; i < count; i++)
        {
            Debug.LogError(GlobalBagManager.BagSp[i].goodsId + "碎片背包详细信息");
        }
        return 0;
    }
    /// <summary>
    /// 符文碎片持有量
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int GetSpNum(string id)
    {
        int count = GlobalBagManager.BagSp.Count;
        int num = 0;
        for (int i = 0; i < count; i++)
        {
            if (GlobalBagManager.BagSp[i].goodsId == id)
            {
                num += GlobalBagManager.BagSp[i].goodsCount;
            }
        }
        return num;
    }
    /// <summary>
    /// 碎片上限
    /// </summary>
    int GetGoodSpNum(string id)
    {
        string dreeID = DressDataManager.Instance.BySpIdGetDressId(id);
        string kk = DressDataManager.Instance.GetDressobtainParam(dreeID);
        var Go = MyDress.Count;
        int lv = 0;
        // No break, so if several owned entries share the dressId the last one's level is used.
        for (int i = 0; i < Go; i++)
        {
            if (MyDress[i].dressId == dreeID)
            {
                lv = (int)MyDress[i].level;
            }
        }
        if (lv >= kk.Split(';').Length)
        {
            Debug.LogError(id + "/" + dreeID);
        }
        return int.Parse(kk.Split(';')[lv].Split('|')[1]);
    }
    /// <summary>
    /// True when the linked dress is owned and at its configured level: configured level 1 means
    /// owned is enough, and above 1 the owned level must reach it (config 3, owned 2 gives false).
    /// A configured level 0 is logged and skipped, and an unowned dress gives false.
    /// </summary>
    bool JudgeFull(string id)
    {
        var KK = DressDataManager.Instance.BySpIdGetDressId(id);
        var GG = MyDress.Count;
        for (int j = 0; j < GG; j++)
        {
            if (MyDress[j].dressId == KK)
            {
                if (DressDataManager.Instance.GetDressLv(KK) == 0)
                {
                    Debug.LogError(id + "碎片ID" + KK + "DreessID");
                    continue;
                }
                else
                 if (DressDataManager.Instance.GetDressLv(KK) == 1)
                {
                    return true;
                }
                else if (DressDataManager.Instance.GetDressLv(KK) > 1)
                {
                    if (MyDress[j].level < DressDataManager.Instance.GetDressLv(KK))
                    {
                        return false;
                    }
                    return true;
                }
            }
        }
        return false;

    }
    /// <summary>
    /// Fills the tile from goods config: a grade badge for type 11, quality frame, and name plus "X
    /// " and num. Type 3 goods also get the fragment display chosen by JudgeFull.
    /// </summary>
    public  void SetData(string id, string num, bool isRffec = false)
    {
        CreatEffect = isRffec;
        GoodID = id;
        if (GoodsDataManager.Instance.GetGoodsType(GoodID) == 11)
        {
            mPayGoodsPreView._grade.gameObject.SetActive(true);
            GetRuneLV(GoodID);
        }
        else
        {
            mPayGoodsPreView._grade.gameObject.SetActive(false);
        }

        ChectUpAltas.Intance.GetGoodTypeAltas(id, mPayGoodsPreView._GoodsSpr);
        mPayGoodsPreView._quality.gameObject.SetActive(true);
        // The quality number is turned into a string so GetGrameQuality can map it.
        mPayGoodsPreView._quality.spriteName = GetGrameQuality(GoodsDataManager.Instance.GetGoodsQuality(id).ToString());
        mPayGoodsPreView._desLab.text = GoodsDataManager.Instance.GetGoodsName(id) + "X " + num;
        if (JudgeGoodType(id))
        {
            if (JudgeFull(id))
            {
                mPayGoodsPreView._IsSpBG.SetActive(false);
                mPayGoodsPreView._reduceLab.gameObject.SetActive(true);
                // An existing effectSp is hidden and reused; only when none exists yet is a new
                // one loaded under _IsSpBG.
                if (effectSp != null)
                {
                    effectSp.SetActive(false);
                }
                else
                {
                    ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect015", LoadType.Type_UnFightEffect, LoadEffect1
          , TextData.Asset_Prefab, mPayGoodsPreView._IsSpBG.transform, 1);
                }
                // This text is set again by EffectSPOpen1 when the time event fires.
                mPayGoodsPreView._reduceLab.text = "已冗余" + GetSpNum(id) + "碎片";
                // EffectSPOpen1 later moves effectSp onto _reduceLab and shows it; if the load has
                // not finished by then, effectSp is null and only the text is refreshed.
                TimeEventManger.Instance.AddTimeEvent(1, EffectSPOpen1);
            }
            else
            {
                mPayGoodsPreView._IsSpBG.SetActive(true);
                mPayGoodsPreView._reduceLab.gameObject.SetActive(false);
                if (effectSp != null)
                {
                    effectSp.SetActive(false);
                }
                else
                {
                    ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect015", LoadType.Type_UnFightEffect, LoadEffect1
          , TextData.Asset_Prefab, mPayGoodsPreView._IsSpBG.transform, 1);
                }
                // Shows the count before this gain first: bag 12, num "2", cap 20 gives "10/20",
                // and the slider below gives 0.5; EffectSPOpen later changes these to "12/20" and
                // 0.6.
                mPayGoodsPreView._text.text = (GetBagGoodsNum(GoodID) -int.Parse(num)) + "/" + GetGoodSpNum(GoodID);
                TimeEventManger.Instance.AddTimeEvent(1, EffectSPOpen);
                mPayGoodsPreView._SpHaveSlider.fillAmount = (float)(GetBagGoodsNum(id) - int.Parse(num)) / (float)GetGoodSpNum(id);
            }
        }
        else
        {
            mPayGoodsPreView._IsSpBG.SetActive(false);
            mPayGoodsPreView._reduceLab.gameObject.SetActive(false);
        }
        if (Q_Effect044 == null)
        {
            ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect044", LoadType.Type_UnFightEffect, LoadEffect
            , TextData.Asset_Prefab, mPayGoodsPreView._quality.transform, 1);
        }
    }
    /// <summary>
    /// Unregisters itself before doing any work, then shows the full bag count against the cap and
    /// attaches effectSp under _IsSpBG.
    /// </summary>
    void EffectSPOpen()
    {
        TimeEventManger.Instance.RemoveTimeEvent(EffectSPOpen);
        mPayGoodsPreView._text.text = GetBagGoodsNum(GoodID) + "/" + GetGoodSpNum(GoodID);
        mPayGoodsPreView._SpHaveSlider.fillAmount = (float)GetBagGoodsNum(GoodID) / GetGoodSpNum(GoodID);
        if (effectSp != null)
        {
            effectSp.transform.SetParent(mPayGoodsPreView._IsSpBG.transform);
            effectSp.transform.localPosition = CommonUtil.V3Zero;
            effectSp.transform.localScale = CommonUtil.V3One;
            effectSp.SetActive(true);
        }
    }
    /// <summary>
    /// Same pattern as EffectSPOpen, but it refreshes the summed count from GetSpNum and attaches
    /// effectSp under _reduceLab.
    /// </summary>
    void EffectSPOpen1()
    {
        TimeEventManger.Instance.RemoveTimeEvent(EffectSPOpen1);
        mPayGoodsPreView._reduceLab.text = "已冗余" + GetSpNum(GoodID) + "碎片";
        if (effectSp != null)
        {
            effectSp.transform.SetParent(mPayGoodsPreView._reduceLab.transform);
            effectSp.transform.localPosition = CommonUtil.V3Zero;
            effectSp.transform.localScale = CommonUtil.V3One;
            effectSp.SetActive(true);
        }

    }

    /// <summary>
    /// Levels 1 to 5 choose a rune-grade sprite; any other level leaves the previous spriteName on
    /// _grade.
    /// </summary>
    private void GetRuneLV(string id)
    {
        switch (GoodsDataManager.Instance.GetGoodItemLv(id))
        {
            case 1:
                mPayGoodsPreView._grade.spriteName = TextData.RuneGrade1;
                break;
            case 2:
                mPayGoodsPreView._grade.spriteName = TextData.RuneGrade2;
                break;
            case 3:
                mPayGoodsPreView._grade.spriteName = TextData.RuneGrade3;
                break;
            case 4:
                mPayGoodsPreView._grade.spriteName = TextData.RuneGrade4;
                break;
            case 5:
                mPayGoodsPreView._grade.spriteName = TextData.RuneGrade5;
                break;
        }
    }
    /// <summary>
    /// 获得符文的展示
    /// </summary>
    /// <param name="id">符文的ID</param>
    /// <param name="Num">数量</param>
    /// <param name="isRffec">是否开启特效</param>
    public void SetGetRune(string id, string Num, bool isRffec = false)
    {
        CreatEffect = isRffec;
        // The id given here is a dress id; its config's assert field becomes GoodID, and that id
        // drives the icon, grade and press preview.
        var k = DressDataManager.Instance.GetDressID(id);
        GoodID = k.assert;
        ChectUpAltas.Intance.GetGoodTypeAltas(GoodID, mPayGoodsPreView._GoodsSpr);
        // Sets spriteName directly after the atlas lookup, so the tile shows the goods icon of
        // GoodID.
        mPayGoodsPreView._GoodsSpr.spriteName = GoodsDataManager.Instance.GetGoodsIcon(GoodID);
        mPayGoodsPreView._grade.gameObject.SetActive(true);
        GetRuneLV(GoodID);
        mPayGoodsPreView._IsSpBG.SetActive(false);
        mPayGoodsPreView._reduceLab.gameObject.SetActive(false);
        mPayGoodsPreView._quality.gameObject.SetActive(false);
        // int.Parse throws on a non-numeric Num; the " X" suffix is added only when the count is
        // above 1.
        int counr = int.Parse(Num);
        if (counr > 1)
        {
            mPayGoodsPreView._desLab.text = DressDataManager.Instance.GetDressName(id) + " X" + Num;
        }
        else
        {
            mPayGoodsPreView._desLab.text = DressDataManager.Instance.GetDressName(id);
        }
        if (Q_Effect044 == null)
        {
            ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect044", LoadType.Type_UnFightEffect, LoadEffect
            , TextData.Asset_Prefab, mPayGoodsPreView._quality.transform, 1);
        }
    }
    /// <summary>
    /// 设置宝石碎片的展示
    /// </summary>
    /// <param name="des"></param>
    /// <param name="num"></param>
    /// <param name="isRffec"></param>
    public void SetGetEssence(string des, string num, bool isRffec = false)
    {
        // Here des is used as the goods id, not as a description text.
        GoodID = des;
        CreatEffect = isRffec;
        mPayGoodsPreView._grade.gameObject.SetActive(false);
        ChectUpAltas.Intance.GetGoodTypeAltas(des, mPayGoodsPreView._GoodsSpr);
        mPayGoodsPreView._IsSpBG.SetActive(false);
        mPayGoodsPreView._reduceLab.gameObject.SetActive(false);
        mPayGoodsPreView._quality.gameObject.SetActive(true);
        mPayGoodsPreView._quality.spriteName = GetGrameQuality(GoodsDataManager.Instance.GetGoodsQuality(des).ToString());
        mPayGoodsPreView._desLab.text = GoodsDataManager.Instance.GetGoodsName(des) + "X" + num;
        if (Q_Effect044 == null)
        {
            ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect044", LoadType.Type_UnFightEffect, LoadEffect
            , TextData.Asset_Prefab, mPayGoodsPreView._quality.transform, 1);
        }
    }
    /// <summary>
    /// Set by every Set* method and read by OnPressThis, EffectSPOpen and EffectSPOpen1.
    /// </summary>
    string GoodID = "";
    /// <summary>
    /// 设置时装的数据
    /// </summary>
    /// <param name="ic"></param>
    /// <param name="isRffec"></param>
    public void SetDressData(string ic, bool isRffec = false)
    {
        GoodID = ic;
        mPayGoodsPreView._grade.gameObject.SetActive(false);
        mPayGoodsPreView._IsSpBG.SetActive(false);
        mPayGoodsPreView._reduceLab.gameObject.SetActive(false);
        CreatEffect = isRffec;
        ChectUpAltas.Intance.GetDressTypeAltas(ic, mPayGoodsPreView._GoodsSpr);
        mPayGoodsPreView._quality.gameObject.SetActive(true);
        // Quality and name both come from the dress config of ic, which is looked up once for
        // each.
        mPayGoodsPreView._quality.spriteName = GetGrameQuality(DressDataManager.Instance.GetDressID(ic).quality.ToString());
        mPayGoodsPreView._desLab.text = DressDataManager.Instance.GetDressID(ic).name;
        if (Q_Effect044 == null)
        {
            ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect044", LoadType.Type_UnFightEffect, LoadEffect
            , TextData.Asset_Prefab, mPayGoodsPreView._quality.transform, 1);
        }
    }



    /// <summary>
    /// OnInit calls this once while CreatEffect is still false, so the "100000026" effect loads
    /// only when OnOpen runs again after a setter passed isRffec true and Star is still null.
    /// </summary>
    public override void OnOpen()
    {
        if (CreatEffect && Star == null)
        {
            ResourceManager.Instance.NewLoadResourcesAsync("100000026", LoadType.Type_UnFightEffect, LoadEffect2
  , TextData.Asset_Prefab, mPayGoodsPreView._GoodsSpr.gameObject.transform, 3);


        }
        // The tile starts at scale zero and TweenScale grows it to full size over 0.1.
        mView.gameObject.transform.localScale = Vector3.zero;
        var tween = TweenScale.Begin(mView.gameObject, 0.1f, Vector3.one);
        base.OnOpen();
    }
    public override void OnClose()
    {
        base.OnClose();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        // The view reference is cleared after base teardown, so later press or time-event
        // callbacks that reach the view would fail.
        mPayGoodsPreView = null;
    }
}
