/*
 * Binds the widgets of the battle start screen by name from the view skin for a proxy to drive: a
 * panel, ten item slots, an effect texture and two position tweens. The paired data class
 * implements the message and UI data interfaces with empty bodies, so it registers and handles
 * nothing.
 */
using UnityEngine;
/******************MatchingRunningViewView 开始*****************/
//UI界面 对战启动类
public class MatchingRunningViewView : BaseScriptView
{
    public UIPanel _mypanel;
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
    public UITexture _effect;
    public TweenPosition _TweenPosV;
    public TweenPosition _TweenPosS;
    public MatchingRunningViewView(GameObject viewObj)
        : base(viewObj)
    {
       // Each lookup casts with as, so a skin entry that is missing or of another type leaves the
       // field null instead of throwing.
       _mypanel = _viewSkin.GetSingleProperty("_mypanel") as UIPanel;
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
       _effect = _viewSkin.GetSingleProperty("_effect") as UITexture;
       _TweenPosV = _viewSkin.GetSingleProperty("_TweenPosV") as TweenPosition;
       _TweenPosS = _viewSkin.GetSingleProperty("_TweenPosS") as TweenPosition;

    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
/******************MatchingRunningViewView 结束*****************/
//消息处理类
/******************MatchingRunningViewViewData 开始*****************/
public class MatchingRunningViewViewData : IMessageHandler, IUIData
{
    public MatchingRunningViewViewData()
    {

    }
    /// <summary>
    /// Registration, unregistration and message handling are all empty, so no message reaches this
    /// screen through this class.
    /// </summary>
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
/******************MatchingRunningViewViewData 结束*****************/
