/*
 * Shows one rune page entry in a list: its name, whether it is unlocked, and controls to rename,
 * preview, open or unlock it. SetData picks the layout from GlobalBagManager.AllJsonRuneDic, where
 * a present key means an unlocked page, and sets CanBtn. Unlocking and renaming both clear CanBtn
 * before sending a request through NetMessageSendManager, so further unlock clicks show a busy tip
 * until SetData runs again. The name input's submit handler is attached in OnOpen and detached in
 * OnClose.
 */
using System;
using Protocol;
using FrameBase;
using UnityEngine;
using System.Collections.Generic;

public class RuneSelectItemView : BaseScriptView
{
    public UILabel _name;
    public UIInput _inputName;
    public GameObject _look;
    public GameObject _open1;

    public GameObject _belock;
    public GameObject _belockSpr;
    public UILabel _belockDes;
    public RuneSelectItemView(GameObject viewObj)
        : base(viewObj)
    {
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _inputName = _viewSkin.GetSingleProperty("_inputName") as UIInput;
        _look = _viewSkin.GetSingleProperty("_look") as GameObject;
        _open1 = _viewSkin.GetSingleProperty("_open1") as GameObject;
      _belock = _viewSkin.GetSingleProperty("_belock") as GameObject;
      _belockSpr = _viewSkin.GetSingleProperty("_belockSpr") as GameObject;
      _belockDes = _viewSkin.GetSingleProperty("_belockDes") as UILabel;

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class RuneSelectItemViewData : IMessageHandler, IUIData
{
  public RuneSelectItemViewData()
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
public class RuneSelectItemProxy : BaseViewProxy
{
    private RuneSelectItemView mRuneSelectItemView;
    private RuneSelectItemViewData mRuneSelectItemViewData;


    /// <summary>
    /// Name label positions: centred for unlocked pages, and raised for locked ones to leave room
    /// for the unlock hint.
    /// </summary>
    private Vector3 NameUp = new Vector3(182, -34, 0);
    private Vector3 NameCenter = new Vector3(182, -60, 0);

    /// <summary>
    /// Page index set by SetData. RuneIndexStr is the same number as text, used as the key for
    /// AllJsonRuneDic and RunePageManager. Shown page numbers are index+1.
    /// </summary>
    public int RuneIndex = -1;
    public string RuneIndexStr = string.Empty;

    /// <summary>
    /// Price parsed in OnClickbelock and checked in OpenPay, so the confirmation always follows
    /// that click.
    /// </summary>
    private int CostMoney;

    /// <summary>
    /// Gate for unlock clicks. It is cleared when an unlock or rename request is sent and set again
    /// only by SetData.
    /// </summary>
    public bool CanBtn = false;
  public string ChnageName = string.Empty;
    public override void OnInit(GameObject obj)
    {
        mView = new RuneSelectItemView(obj);
        mRuneSelectItemView = mView as RuneSelectItemView;

        UIEventListener.Get(mRuneSelectItemView._look).onPress += OnPressLook;
        UIEventListener.Get(mRuneSelectItemView._open1).onClick += OnClicopen;
      UIEventListener.Get(mRuneSelectItemView._belock).onClick += OnClickbelock;
      OnOpen();
    }
    /// <summary>
    /// A press shows the description for this page only while GetDesBGState returns true. A
    /// release, or a press while it returns false, hides it.
    /// </summary>
    void OnPressLook(GameObject go, bool no)
    {
        if (no && SelectRuneProxy.Instance.GetDesBGState())
        {
          SelectRuneProxy.Instance.SetDesBGState(true,RuneIndex);
        }
        else
        {
          SelectRuneProxy.Instance.SetDesBGState(false,0);
        }
    }
    /// <summary>
    /// Opens this page on the fabrication screen, passing false as the second argument.
    /// </summary>
    void OnClicopen(GameObject go)
    {
        FabricationProxy.Instance.InitRunePage(RuneIndex,false);
    }
  /// <summary>
  /// 解锁符文页
  /// </summary>
  /// <param name="go"></param>
  void OnClickbelock(GameObject go)
  {
    // Only unlock type 1 can be paid for. GetNumByID must yield "kind|amount" with a numeric
    // amount, or int.Parse throws. For example, "2|100" sets CostMoney to 100 and asks for
    // confirmation with OpenPay as the callback. Kind 1 and unknown kinds only log, and type 2
    // shows a monthly-card tip instead.
    if (CanBtn)
    {
      if (RunePageManager.Instance.GetGoodTypeByID(RuneIndexStr) == 1)
      {
        string[] mTemp = RunePageManager.Instance.GetNumByID(RuneIndexStr).ToString().Split('|');
        CostMoney = int.Parse(mTemp[1]);
        if (mTemp[0] == "1")
        {//金币解锁
          Debug.LogError("金币未处理");
        }
        else if (mTemp[0] == "2")
        {
         PopNotProxy.Instance.SetData(TextData.Wating, TextData.Confirm, "是否花费"+mTemp[1]+"点券解锁符文页"+(RuneIndex+1), OpenPay);
              //钻石解锁

        }
        else
        {
          Debug.LogError("未处理" + mTemp[0]);
        }
      }
      else if (RunePageManager.Instance.GetGoodTypeByID(RuneIndexStr) == 2)
      {
        TipsProxy.Instance.SetData("未开启月卡，请开启月卡");
      }
      else
      {
        Debug.LogError("符文页解锁新类型" + RunePageManager.Instance.GetGoodTypeByID(RuneIndexStr));
      }
    }
    else
    {
      TipsProxy.Instance.SetData(TextData.Busy);
    }
  }

  /// <summary>
  /// Checks the balance again at confirm time. With enough diamonds, it blocks further clicks and
  /// sends the unlock request for RuneIndex.
  /// </summary>
  void OpenPay()    //使用钻石解锁
  {
    if (PlayerInfoManager.Instance.Diamond >= CostMoney)
    {
      CanBtn = false;
      NetMessageSendManager.Instance.SendRunePageDeblocking(RuneIndex);
    }
    else
    {
       TipsProxy.Instance.SetData(TextData.NoRMB);
    }
  }
  /// <summary>
  /// Submit handler that accepts names of 1 to 4 characters. For example, "ab" is sent, while an
  /// empty or five-character name shows the RuneSignName tip.
  /// </summary>
  void SignClose()    //改页签名字
    {
        if (mRuneSelectItemView._inputName.value.Length > 0 && mRuneSelectItemView._inputName.value.Length <= 4)
        {
            CanBtn = false;
      ChnageName = mRuneSelectItemView._inputName.value;
            NetMessageSendManager.Instance.SendRuneName(RuneIndex, mRuneSelectItemView._inputName.value);
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.RuneSignName);
        }
    }
   /// <summary>
   /// An unlocked page shows its stored name, or 符文页 plus index+1 when that name is empty (index 0
   /// shows 1). A locked page shows an unlock hint and hides the rename, preview and open controls.
   /// </summary>
   public void SetData(int index)
    {
        RuneIndex = index;
        RuneIndexStr = index.ToString();
        CanBtn = true;
        if (GlobalBagManager.AllJsonRuneDic.ContainsKey(RuneIndexStr))
        {
            mRuneSelectItemView._name.transform.localPosition = NameCenter;
            if (string.IsNullOrEmpty(GlobalBagManager.AllJsonRuneDic[RuneIndexStr].name))
            {
                mRuneSelectItemView._name.text = "符文页" + (RuneIndex + 1);
            }
            else
            {
                mRuneSelectItemView._name.text = GlobalBagManager.AllJsonRuneDic[RuneIndexStr].name;
            }
            mRuneSelectItemView._belockSpr.SetActive(false);
            mRuneSelectItemView._belockDes.gameObject.SetActive(false);
            mRuneSelectItemView._inputName.gameObject.SetActive(true);
            mRuneSelectItemView._look.SetActive(true);
            mRuneSelectItemView._open1.SetActive(true);
            mRuneSelectItemView._belock.SetActive(false);
        }
        else
        {
            mRuneSelectItemView._name.transform.localPosition = NameUp;
            mRuneSelectItemView._name.text = "符文页" + (RuneIndex + 1);
            mRuneSelectItemView._belockSpr.SetActive(true);
            mRuneSelectItemView._belockDes.gameObject.SetActive(true);
            // Type 1 shows the level from GetLvLockByID and type 2 a monthly-card hint; any other
            // type only logs and leaves the hint text as it was.
            if (RunePageManager.Instance.GetGoodTypeByID(RuneIndexStr) == 1)
            {//金币解锁
                string ss = RunePageManager.Instance.GetLvLockByID(RuneIndexStr) + string.Empty;
                mRuneSelectItemView._belockDes.text = "符文页未解锁," + ss + "级自动解锁";
            }
            else if (RunePageManager.Instance.GetGoodTypeByID(RuneIndexStr) == 2)
            {
                mRuneSelectItemView._belockDes.text = "符文页未解锁,获得月卡自动解锁";
            }
            else
            {
                Debug.LogError("符文页解锁新类型" + RunePageManager.Instance.GetGoodTypeByID(RuneIndexStr));
            }
            mRuneSelectItemView._inputName.gameObject.SetActive(false);
            mRuneSelectItemView._look.SetActive(false);
            mRuneSelectItemView._open1.SetActive(false);
            mRuneSelectItemView._belock.SetActive(true);
        }
    }
    public override void OnOpen()
    {
        // Paired with the removal in OnClose, so the handler is attached only while open; the
        // OnOpen call in OnInit makes the first attachment.
        EventDelegate.Add(mRuneSelectItemView._inputName.onSubmit, new EventDelegate.Callback(SignClose));
        base.OnOpen();
    }
    public override void OnClose()
    {
        EventDelegate.Remove(mRuneSelectItemView._inputName.onSubmit, new EventDelegate.Callback(SignClose));
        base.OnClose();
    }
    /// <summary>
    /// OnClose detaches the submit handler before the view references are released.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mRuneSelectItemView = null;
        mRuneSelectItemViewData = null;
    }
}
