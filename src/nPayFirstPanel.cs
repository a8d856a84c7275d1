/*
 * Runs the first-recharge reward panel and its four reward cells. FirstChargeProxy stretches the
 * background to the screen and builds four FirstGoodsPreProxy cells. On each OnOpen it replays the
 * intro tweens, subscribes to the recharge-get event and fills the cells from the firstRecharge
 * setting. The charge button either opens the pay panel or sends a claim request, depending on
 * GlobalMessageHandler.ChargeInfoInit, and a successful claim reply closes the panel and shows the
 * reward popup. FirstGoodsPreProxy shows one reward's icon, quality frame, name with count and,
 * for goods type 11, a rune grade, and previews the goods while its icon is held down.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FirstChargeProxy : BaseViewProxy
{
    private FirstChargeView mFirstChargeView;
    private FirstChargeViewData mFirstChargeViewData;
    private FirstGoodsPreProxy[] mgoods;
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();
    /// <summary>
    /// Read from settings when the proxy is constructed. Entries are separated by ';', and each
    /// entry is a goods id and a count separated by '|'.
    /// </summary>
    string str = FrameBase.Singleton<SettingManager>.Instance.GetValueByKey("firstRecharge");
    /// <summary>
    /// Collider on the full-screen background; it stays disabled while the open tween plays and is
    /// enabled once the tween finishes.
    /// </summary>
    private BoxCollider2D bgBox;
    public FirstChargeProxy()
        : base()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new FirstChargeView(obj);
        mFirstChargeView = mView as FirstChargeView;
        mFirstChargeViewData = new FirstChargeViewData();
        bgBox = mFirstChargeView._bg.GetComponent<BoxCollider2D>();
        // Sizes the background to the screen size times the UI manager's scale, rounded up, then
        // resets its scale so that size is not multiplied again.
        float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mFirstChargeView._bg.height = Mathf.CeilToInt(Screen.height * scalePre);
        mFirstChargeView._bg.width = Mathf.CeilToInt(Screen.width * scalePre);
        mFirstChargeView._bg.transform.localScale = Vector3.one;
        mgoods = new FirstGoodsPreProxy[4];
        mFirstChargeViewData.RegistMessageHandler();
        InitItem(mFirstChargeView._Item0, 0);
        InitItem(mFirstChargeView._Item1, 1);
        InitItem(mFirstChargeView._Item2, 2);
        InitItem(mFirstChargeView._Item3, 3);
        UIEventListener.Get(mFirstChargeView._exitBtn).onClick += OnClickExitBtn;
        UIEventListener.Get(mFirstChargeView._ChagreBtn).onClick += OnClickChagreBtn;
        // The three trailing arguments reach LoadEffect as data: the parent transform, the base
        // widget object and a renderer offset of 1.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("100000020", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mFirstChargeView._this.transform, mFirstChargeView._effectparent.gameObject, 1);
        OnOpen();
    }

    /// <summary>
    /// Instantiates the loaded effect under the given parent at zero position and unit scale, then
    /// gives each direct child a UIEffectQueue tied to the base widget and offset so it draws in
    /// order with the UI.
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject go = GameObject.Instantiate(obj) as GameObject;
        Transform tranGo = go.transform;
        tranGo.SetParent(parent.transform);
        tranGo.localPosition = CommonUtil.V3Zero;
        tranGo.localScale = CommonUtil.V3One;
        int count = tranGo.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform trans = tranGo.GetChild(i);
            UIEffectQueue queue = trans.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = (data[1] as GameObject);
            queue.rendererOffset = (int)data[2];
        }
    }
    void OnClickExitBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");        
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_FirstChargeInfo);
    }
    void OnClickChagreBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // When there is no charge info or rechargeFirst is 0, the pay panel opens and this panel
        // closes; otherwise a claim request is sent and its reply arrives through
        // ReceiveRechargeGet.
        if (GlobalMessageHandler.ChargeInfoInit == null || GlobalMessageHandler.ChargeInfoInit.rechargeFirst == 0)
        {
            SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true, null);
            OnClose();
        }
        else
        {
            Singleton<NetMessageSendManager>.Instance.SendChagreCard(99999);
        }
    }

    /// <summary>
    /// Passes the collected reward descriptions to the opened view's OnInitData.
    /// </summary>
    void PopGoodsLoadOver(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(PopDes);
    }
    void InitItem(GameObject go, int num)
    {
        FirstGoodsPreProxy firstpre = new FirstGoodsPreProxy();
        firstpre.OnInit(go);
        mgoods[num] = firstpre;
    }

    void OpenBox()
    {
        bgBox.enabled = true;
    }
    /// <summary>
    /// Disabling the collider here and re-enabling it in OpenBox through the tween's finish
    /// callback stops the background from taking clicks until the intro animation ends. The button
    /// text follows the same rechargeFirst value that OnClickChagreBtn tests.
    /// </summary>
    public override void OnOpen()
    {
        bgBox.enabled = false;
        mFirstChargeView._bgtween.ResetToBeginning();
        mFirstChargeView._bgtween.PlayForward();
        mFirstChargeView._this.ResetToBeginning();
        mFirstChargeView._this.PlayForward();
        mFirstChargeView._this.AddOnFinished(OpenBox);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveRechargeGet, ReceiveRechargeGet);
        if (GlobalMessageHandler.ChargeInfoInit != null && GlobalMessageHandler.ChargeInfoInit.rechargeFirst == 1)
        {
            mFirstChargeView._chargelab.text = TextData.LingQu;
        }
        else
        {
            mFirstChargeView._chargelab.text = TextData.FirstRecharge;
        }
        SetData();
        base.OnOpen();
    }
    /// <summary>
    /// When errorCode is 0, the panel closes, the shared first popup entry is set to type 2 with
    /// the firstRecharge text and appended to PopDes, the popup is shown, the charge button is
    /// hidden and Action_CloseFirst is sent. PopDes is not cleared here, so it grows with each
    /// successful reply.
    /// </summary>
    void ReceiveRechargeGet(object obj)
    {
        GcRechargeGet get = obj as GcRechargeGet;
        if (get.errorCode != 0)
        {
            Debug.Log("领取失败");
        }
        else
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_FirstChargeInfo);
            PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
            PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<SettingManager>.Instance.GetValueByKey("firstRecharge");
            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
            PayPopPanelProxy.Instance.SetSure(PopDes, null);
            mFirstChargeView._ChagreBtn.SetActive(false);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CloseFirst,null);
        }
    }

    /// <summary>
    /// Example: a setting of "1001|2;1002|5" opens and fills cells 0 and 1 and closes cells 2 and
    /// 3. With more than four entries only the first four are shown, and an entry without '|' makes
    /// the index 1 lookup throw.
    /// </summary>
    void SetData()
    {
        if (str.Split(';').Length > mgoods.Length)
        {
            for (int i = 0; i < mgoods.Length; i++)
            {
                mgoods[i].OnOpen();
                mgoods[i].SetData(str.Split(';')[i].Split('|')[0], str.Split(';')[i].Split('|')[1]);
            }
        }
        else
        {
            for (int i = 0; i < str.Split(';').Length; i++)
            {
                mgoods[i].OnOpen();
                mgoods[i].SetData(str.Split(';')[i].Split('|')[0], str.Split(';')[i].Split('|')[1]);
            }
            for (int i = str.Split(';').Length; i < mgoods.Length; i++)
            {
                mgoods[i].OnClose();
            }
        }
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveRechargeGet, ReceiveRechargeGet);
        base.OnClose();
    }
    /// <summary>
    /// OnClose comes first so the recharge listener is removed before the cells are destroyed and
    /// the data handler is unregistered.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        for (int i = mgoods.Length, index = 0; index < i; index++)
        {
            mgoods[index].OnDestroy();
            mgoods[index] = null;
        }
        mgoods = null;
        mFirstChargeViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mFirstChargeView = null;
        mFirstChargeViewData = null;
    }
}


public class FirstGoodsPreView : BaseScriptView
{
    public UISprite _icon;
    public UILabel _des;
    public UISprite _qua;
    public UISprite _grade;
    public FirstGoodsPreView(GameObject viewObj)
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
        _qua = _viewSkin.GetSingleProperty("_qua") as UISprite;
        _grade = _viewSkin.GetSingleProperty("_grade") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class FirstGoodsPreViewData : IMessageHandler, IUIData
{
    public FirstGoodsPreViewData()
    {
    }

    public void RegistMessageHandler()
    {

    }
    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message, int id)
    {

    }

}
public class FirstGoodsPreProxy : BaseViewProxy
{
    private FirstGoodsPreView mFirstGoodsPreView;
    /// <summary>
    /// Set on press-down and cleared on release, so each hold shows the goods preview once and
    /// hides it once.
    /// </summary>
    bool FirPress = false;
    /// <summary>
    /// Set only by the string SetData overload and read by the press preview.
    /// </summary>
    string GoodID = string.Empty;
    public int Goodtype = -1;
    public FirstGoodsPreProxy()
        : base()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new FirstGoodsPreView(obj);
        mFirstGoodsPreView = mView as FirstGoodsPreView;
        // Passes the quality frame's transform as the parent and 1 as the renderer offset;
        // LoadEffect uses that parent itself as the base widget.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect044", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mFirstGoodsPreView._qua.transform, 1);
        UIEventListener.Get(mFirstGoodsPreView._icon.gameObject).onPress += OnPressIcon;
        OnOpen();
    }
    void OnPressIcon(GameObject go, bool press)
    {
        if (press && FirPress == false)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(GoodID);
        }

        if (!press && FirPress == true)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject go = GameObject.Instantiate(obj) as GameObject;
        Transform tranGo = go.transform;
        tranGo.SetParent(parent.transform);
        tranGo.localPosition = CommonUtil.V3Zero;
        tranGo.localScale = CommonUtil.V3One;
        int count = tranGo.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform trans = tranGo.GetChild(i);
            UIEffectQueue queue = trans.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = parent.gameObject;
            queue.rendererOffset = (int)data[1];
        }
    }

    /// <summary>
    /// Maps a quality number in text form to a frame sprite: 3, 4 and 5 each get their own frame,
    /// while 1, 2 and any other value share the second frame.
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
        {
            return TextData.GetAwardFrameSpr2;
        }
    }
    /// <summary>
    /// Example: a count of "5" shows the goods name followed by "X 5"; the rune grade sprite
    /// appears only when the goods type is 11.
    /// </summary>
    public void SetData(string id, string num)
    {
        GoodID = id;
        Goodtype = Singleton<GoodsDataManager>.Instance.GetGoodsType(id);
        ChectUpAltas.Intance.GetGoodTypeAltas(id, mFirstGoodsPreView._icon);
        mFirstGoodsPreView._qua.spriteName = GetGrameQuality(Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id) + "");
        mFirstGoodsPreView._des.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(id) + "X " + num;
        if (Goodtype == 11)
        {
            mFirstGoodsPreView._grade.gameObject.SetActive(true);
            GetRuneLV(id);
        }
        else
        {
            mFirstGoodsPreView._grade.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Levels 1 to 5 select the matching rune grade sprite; any other level leaves the sprite name
    /// unchanged.
    /// </summary>
    void GetRuneLV(string id)
    {
        switch (Singleton<GoodsDataManager>.Instance.GetGoodItemLv(id))
        {
            case 1:
                mFirstGoodsPreView._grade.spriteName = TextData.RuneGrade1;
                break;
            case 2:
                mFirstGoodsPreView._grade.spriteName = TextData.RuneGrade2;
                break;
            case 3:
                mFirstGoodsPreView._grade.spriteName = TextData.RuneGrade3;
                break;
            case 4:
                mFirstGoodsPreView._grade.spriteName = TextData.RuneGrade4;
                break;
            case 5:
                mFirstGoodsPreView._grade.spriteName = TextData.RuneGrade5;
                break;
        }
    }

    /// <summary>
    /// Resets Goodtype to -1, the value it holds before any SetData call.
    /// </summary>
    public void ClearType()
    {
        Goodtype = -1;
    }
    /// <summary>
    /// Builds the same layout as the string overload but from a goods record. It does not change
    /// GoodID, so the press preview keeps the id from the last string call.
    /// </summary>
    public void SetData(PsSimpleGoods goods)
    {
        Goodtype = Singleton<GoodsDataManager>.Instance.GetGoodsType(goods.metaId);
        ChectUpAltas.Intance.GetGoodTypeAltas(goods.metaId, mFirstGoodsPreView._icon);
        mFirstGoodsPreView._qua.spriteName = GetGrameQuality(Singleton<GoodsDataManager>.Instance.GetGoodsQuality(goods.metaId) + "");
        mFirstGoodsPreView._des.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(goods.metaId) + "X " + goods.count;
        if (Goodtype == 11)
        {
            mFirstGoodsPreView._grade.gameObject.SetActive(true);
            GetRuneLV(goods.metaId);
        }
        else
        {
            mFirstGoodsPreView._grade.gameObject.SetActive(false);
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
        base.OnDestroy();
        mFirstGoodsPreView = null;
    }
}
