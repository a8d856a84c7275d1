/*
 * Drives the rune screen. RuneView pulls its widgets from the view skin by name. RuneViewData
 * turns six server message ids into EventManager events. RuneProxy builds the screen, owns three
 * child proxies (the two tabs and the buy/sell panel), and reacts to buy and sell replies. Message
 * handlers live from OnInit to OnDestroy, while the two event listeners are added in OnOpen and
 * removed in OnClose. MyRuneItems is static shared state: it is filled in OnInit, read by
 * RuneReplacePreProxy, and set to null in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Protocol;
using FrameBase;
using UnityEngine;

/// <summary>
/// Holds the widget references for the rune screen; each field is looked up under its own name, and
/// the as cast leaves a field null when the skin object has another type.
/// </summary>
public class RuneView : BaseScriptView
{
    public UITexture _bg;
    public TweenAlpha _bgtween1;
    public GameObject _exit;
    public GameObject _gradricationbtn;
    public UILabel _gradricationlab;
    public GameObject _gradricationspr;
    public GameObject _makebtn;
    public UILabel _makelab;
    public GameObject _makespr;
    public GameObject _gradricationbg;
    public GameObject _makebg;
    public TweenPosition _bgtween;
    public UIPanel _thisPanel;
    public UIPanel _fabPanel1;
    public UIPanel _fabPanel2;
    public UIPanel _makePanel1;
    public UIPanel _makePanel2;
    public UIPanel _buyorsellPanel;

    public RuneView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween1 = _viewSkin.GetSingleProperty("_bgtween1") as TweenAlpha;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _gradricationbtn = _viewSkin.GetSingleProperty("_gradricationbtn") as GameObject;
        _gradricationlab = _viewSkin.GetSingleProperty("_gradricationlab") as UILabel;
        _gradricationspr = _viewSkin.GetSingleProperty("_gradricationspr") as GameObject;
        _makebtn = _viewSkin.GetSingleProperty("_makebtn") as GameObject;
        _makelab = _viewSkin.GetSingleProperty("_makelab") as UILabel;
        _makespr = _viewSkin.GetSingleProperty("_makespr") as GameObject;
        _gradricationbg = _viewSkin.GetSingleProperty("_gradricationbg") as GameObject;
        _makebg = _viewSkin.GetSingleProperty("_makebg") as GameObject;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenPosition;
        _thisPanel = _viewSkin.GetSingleProperty("_thisPanel") as UIPanel;
        _fabPanel1 = _viewSkin.GetSingleProperty("_fabPanel1") as UIPanel;
        _fabPanel2 = _viewSkin.GetSingleProperty("_fabPanel2") as UIPanel;
        _makePanel1 = _viewSkin.GetSingleProperty("_makePanel1") as UIPanel;
        _makePanel2 = _viewSkin.GetSingleProperty("_makePanel2") as UIPanel;
        _buyorsellPanel = _viewSkin.GetSingleProperty("_buyorsellPanel") as UIPanel;

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
/// <summary>
/// Receives the rune server messages for RuneProxy and republishes each one as a game event, so the
/// screen logic only deals with EventManager listeners.
/// </summary>
public class RuneViewData : IMessageHandler, IUIData
{
    public RuneViewData()
    {
    }

    /// <summary>
    /// Keep this id list identical to the one in UnRegistMessageHandler so every registration made
    /// here is undone when RuneProxy is destroyed.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1604, this);
        CommunicationCenter.Instance.RegistMessageHandler(1612, this);
        CommunicationCenter.Instance.RegistMessageHandler(1616, this);
        CommunicationCenter.Instance.RegistMessageHandler(1614, this);
        CommunicationCenter.Instance.RegistMessageHandler(1623, this);
        CommunicationCenter.Instance.RegistMessageHandler(1625, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1604, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1612, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1616, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1614, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1623, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1625, this);
    }

    /// <summary>
    /// Maps each registered id to exactly one event and passes the raw message on unchanged; ids
    /// outside the six do nothing. RuneProxy itself subscribes only to the buy and sell events,
    /// casting the payload to GcDressBuy and GcRuneSell.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        if (id == 1604)
        {//服务器把我们需要BUY的装备发过来了
            EventManager.Instance.DispachEvent(GameEventDefine.Action_RuneGetRune, message);
        }
        else if (id == 1612)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_RuneSellRune, message);
        }
        else if (id == 1616)
        {
            Debug.Log("收到符文位置解锁");
            EventManager.Instance.DispachEvent(GameEventDefine.Action_RunePosDeblock, message);
        }
        else if (id == 1614)
        {
            Debug.Log("收到符文穿戴");
            EventManager.Instance.DispachEvent(GameEventDefine.Action_RunePos, message);
        }
        else if (id == 1623)
        {
            Debug.Log("收到符文页");
            EventManager.Instance.DispachEvent(GameEventDefine.Action_RunePage, message);
        }
        else if (id == 1625)
        {
            Debug.Log("收到名字");
            EventManager.Instance.DispachEvent(GameEventDefine.Action_RuneName, message);
        }
    }
}
public class RuneProxy : BaseViewProxy
{
    private RuneView mRuneView;
    private RuneViewData mRuneViewData;

    //储存符文数据
    public static List<Goods> MyRuneItems = new List<Goods>();

    private FabricationProxy mFabricationViewProxy;
    private MakeRuneProxy mMakeRuneProxy;

    private RuneBuyOrSellProxy mRuneBuyOrSellProxy;

    /// <summary>
    /// Tab currently shown: 0 none, 1 fabrication, 2 make. SetOneBtn skips all work when asked for
    /// this value again.
    /// </summary>
    private int CurrentBtn;
    /// <summary>
    /// True only until the first OnOpen, which OnInit triggers, so that call runs the tweens and
    /// listener setup even if the view already reports itself open.
    /// </summary>
    private bool isFirst;

  /// <summary>
  /// Order matters here. The view must exist before the child proxies are created on its
  /// sub-objects, and the closing OnOpen calls SetOneBtn, which needs mFabricationViewProxy already
  /// built. The message handlers registered here stay active until OnDestroy, across every open and
  /// close.
  /// </summary>
  public override void OnInit(GameObject obj)
  {
    mView = new RuneView(obj);
    mRuneView = mView as RuneView;
    mRuneViewData = new RuneViewData();
    mRuneViewData.RegistMessageHandler();
    MyRuneItems = GoodsDataManager.Instance.GetGoodsByType(11);



    // Sizes the background texture to the screen in UI units, rounding up; e.g. a 1920x1080 screen
    // with a scale of 0.5 gives 960x540.
    float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
    mRuneView._bg.height = Mathf.CeilToInt(Screen.height * scale);
    mRuneView._bg.width = Mathf.CeilToInt(Screen.width * scale);
    mRuneView._bg.transform.transform.localScale = Vector3.one;


    mFabricationViewProxy = new FabricationProxy();
    mFabricationViewProxy.OnInit(mRuneView._gradricationbg);

    mMakeRuneProxy = new MakeRuneProxy();
    mMakeRuneProxy.OnInit(mRuneView._makebg);

    mRuneBuyOrSellProxy = new RuneBuyOrSellProxy();
    mRuneBuyOrSellProxy.OnInit(mRuneView._buyorsellPanel.gameObject);

    UIEventListener.Get(mRuneView._exit).onClick += OnClickExit;
    UIEventListener.Get(mRuneView._gradricationbtn).onClick += OnClickGradricationBtn;
    UIEventListener.Get(mRuneView._makebtn).onClick += OnClickMakebtn;
    // The tutorial check runs when the fade tween finishes, after the opening animation.
    mRuneView._bgtween1.AddOnFinished(CheckGuide);
    isFirst = true;
    OnOpen();
  }

  /// <summary>
  /// Advances the tutorial only while the OpenCJRune guide is at step 9, so other guides and steps
  /// are left alone.
  /// </summary>
  private void CheckGuide()
  {
    if (GuideProxy.Instance != null
      && GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 9)) {
      GuideProxy.Instance.NextStep();
    }
  }

  /// <summary>
  /// Closes through UIManager after the click sound; the proxy's OnClose is not called directly
  /// here.
  /// </summary>
  void OnClickExit(GameObject go)
  {
    Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Rune);
  }
  /// <summary>
  /// Shows tab 1 (fabrication) or tab 2 (make). Any other number, or the tab already shown, does
  /// nothing. Each branch opens its child proxy, then toggles the backgrounds, the highlight
  /// sprites and the label colours so that exactly one tab looks selected.
  /// </summary>
  void SetOneBtn(int number)
    {
        if (number == CurrentBtn)
        {
            return;
        }
        if (number == 1)
        {
            mFabricationViewProxy.OnOpen();
            CurrentBtn = number;
            mRuneView._gradricationbg.SetActive(true);
            mRuneView._gradricationlab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRuneView._gradricationspr.SetActive(true);
            mRuneView._makebg.SetActive(false);
            mRuneView._makelab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoInfoBtnCor);
            mRuneView._makespr.SetActive(false);
        }
        else if (number == 2)
        {
            // Before switching to the make tab, rune positions are sent when ChectSentDressRune
            // returns false; OnClose does the same flush.
            if (!mFabricationViewProxy.ChectSentDressRune())
            {
                mFabricationViewProxy.SendAllRunePos();
            }
            mMakeRuneProxy.OnOpen();
            CurrentBtn = number;
            mRuneView._gradricationbg.SetActive(false);
            mRuneView._gradricationlab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoBasicBtnCor);
            mRuneView._gradricationspr.SetActive(false);
            mRuneView._makebg.SetActive(true);
            mRuneView._makelab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRuneView._makespr.SetActive(true);
        }
    }
    void OnClickGradricationBtn(GameObject go)
    {
        SetOneBtn(1);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }
    void OnClickMakebtn(GameObject go)
    {
        SetOneBtn(2);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }
    /// <summary>
    /// The bag dress list request is sent on every open, before the early return below.
    /// </summary>
    public override void OnOpen()
    {
        NetMessageSendManager.Instance.SendNullMessage<CgBagDressList>(1403);
        // Resetting CurrentBtn to 0 stops SetOneBtn(1) from being skipped, so every open lands on
        // the fabrication tab even if it was the last one shown.
        CurrentBtn = 0;
        SetOneBtn(1);
        // Later calls stop here while the view is already open, which also keeps the two event
        // listeners below from being added a second time.
        if (isFirst)
        {
            isFirst = false;
        }
        else if (mRuneView.IsOpen())
        {
            return;
        }
        mRuneView._bgtween.ResetToBeginning();
        mRuneView._bgtween.PlayForward();
        mRuneView._bgtween1.ResetToBeginning();
        mRuneView._bgtween1.PlayForward();

        // The tab panels draw one level above this panel and the buy/sell panel two levels above,
        // so it covers the tabs; e.g. depth 10 gives 11 and 12.
        mRuneView._fabPanel1.depth = mRuneView._thisPanel.depth + 1;
        mRuneView._fabPanel2.depth = mRuneView._thisPanel.depth + 1;
        mRuneView._makePanel1.depth = mRuneView._thisPanel.depth + 1;
        mRuneView._makePanel2.depth = mRuneView._thisPanel.depth + 1;
        mRuneView._buyorsellPanel.depth = mRuneView._thisPanel.depth + 2;

        // 监听消息
        EventManager.Instance.AddEventListener(GameEventDefine.Action_RuneGetRune, RuneGetRune);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_RuneSellRune, RuneSellRune);

        base.OnOpen();

    }
    /// <summary>
    /// Reused popup payload: each reply clears it and then adds the single shared GetPopGoods0
    /// entry.
    /// </summary>
    List<GetPayGoods> PopDes = new List<GetPayGoods>();
    /// <summary>
    /// Handles the buy reply. It closes the buy/sell panel and re-enables its buttons in every
    /// case. It shows the purchase popup only when the returned dressId equals the SellOrBuy id
    /// that RuneBuyOrSellProxy is waiting on; a mismatch just logs both ids.
    /// </summary>
    void RuneGetRune(object obj) //符文BUY
    {
        mRuneBuyOrSellProxy.OnClose();
        GcDressBuy m_Dress = obj as GcDressBuy;
        mRuneBuyOrSellProxy.CanBtn = true;
        if (RuneBuyOrSellProxy.Instance.SellOrBuy == m_Dress.info.dressId)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmiyDreeIDToPre, m_Dress.info.dressId);
            if (PopDes.Count > 0) { PopDes.Clear(); }
            PayPopPanelProxy.Instance.GetPopGoods0.Type = 5;
            PayPopPanelProxy.Instance.GetPopGoods0.des = m_Dress.info.dressId;
            PayPopPanelProxy.Instance.GetPopGoods0.Num = RuneBuyOrSellProxy.Instance.ValueNum + string.Empty;
            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
            PayPopPanelProxy.Instance.SetSure(PopDes);
        }
        else
        {
            Debug.LogError(RuneBuyOrSellProxy.Instance.SellOrBuy + "///" + m_Dress.info.dressId);
        }
    }

    /// <summary>
    /// Handles the sell reply. Only ret 0 updates the bag and shows the popup; any other value is
    /// logged and the bag is left unchanged.
    /// </summary>
    void RuneSellRune(object obj)     //符文卖
    {
        mRuneBuyOrSellProxy.OnClose();
        GcRuneSell m_Dress = obj as GcRuneSell;
        mRuneBuyOrSellProxy.CanBtn = true;
        if (m_Dress.ret == 0)
        {
            // Removes each sold id from BagRune unless that id is in DressingRuneList. On a match,
            // both list entries are removed and i steps back, so the element that slid into slot i
            // is checked next against a fresh inner loop. Example: with BagRune [a,b,c] and sold
            // [b], b is removed at i=1, i returns to 1, and c is compared with the now empty sold
            // list. The reply's id list is consumed in the process.
            for (int i = 0; i < GlobalBagManager.BagRune.Count; i++)
            {
                for (int j = 0; j < m_Dress.id.Count; j++)
                {
                    if (GlobalBagManager.BagRune[i].id == m_Dress.id[j])
                    {
                        if (GlobalBagManager.DressingRuneList.Contains(m_Dress.id[j]))
                        {
                            Debug.LogError("出售的符文里有穿戴的ID？");
                        }
                        else
                        {
                            GlobalBagManager.BagRune.RemoveAt(i);
                            m_Dress.id.RemoveAt(j);
                            i--;
                            break;
                        }
                    }
                }
            }
            // The broadcast uses the pending SellOrBuy id, not an id from the reply.
            EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmiyDreeIDToPre, RuneBuyOrSellProxy.Instance.SellOrBuy);
            if (PopDes.Count > 0) { PopDes.Clear(); }
            PayPopPanelProxy.Instance.GetPopGoods0.Type = 6;
            PayPopPanelProxy.Instance.GetPopGoods0.des = "202006";
            PayPopPanelProxy.Instance.GetPopGoods0.Num = RuneBuyOrSellProxy.Instance.SellValue + string.Empty;
            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
            PayPopPanelProxy.Instance.SetSure(PopDes);
        }
        else
        {
            Debug.LogError(m_Dress.ret + "出售");
        }
    }

    /// <summary>
    /// Flushes rune positions if ChectSentDressRune returns false, then drops the two listeners
    /// that OnOpen added.
    /// </summary>
    public override void OnClose()
    {
        if (!mFabricationViewProxy.ChectSentDressRune())
        {
            mFabricationViewProxy.SendAllRunePos();
        }
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_RuneGetRune, RuneGetRune);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_RuneSellRune, RuneSellRune);
        base.OnClose();
    }
    /// <summary>
    /// OnClose runs first, so the position flush and listener removal happen while the child
    /// proxies still exist. The static MyRuneItems is cleared here, so its readers need a live
    /// RuneProxy.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mRuneViewData.UnRegistMessageHandler();
        mRuneBuyOrSellProxy.OnDestroy();
        mFabricationViewProxy.OnDestroy();
        mMakeRuneProxy.OnDestroy();
        MyRuneItems = null;
        base.OnDestroy();
        mRuneView = null;
        mRuneViewData = null;
    }
}
