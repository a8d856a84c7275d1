/*
 * Binds the rank panel's widgets and routes its server messages. RankPanelView looks up each tab
 * sprite and label, the day selector, the scroll view, the exit button, the data label and the
 * tweens by name from the view skin. While registered, RankPanelViewData receives message id 1302
 * from CommunicationCenter and rebroadcasts the payload unchanged as the Action_RankList event.
 * Listeners of that event thus get the rank data without touching the network layer.
 */
using FrameBase;
using UnityEngine;
using Protocol;

public class RankPanelView : BaseScriptView
{
   
    /// <summary>
    /// Tab widgets come in sprite and label pairs, one pair per board button plus the Now and
    /// History switches.
    /// </summary>
    public UISprite ScoreBtn;
    public UILabel ScoreLab;
    public UISprite KillBtn;
    public UILabel KillLab;
    public GameObject KillSeclet;
    public UISprite PWBtnSpr;
    public UILabel PWBtnLab;
    public UISprite DZbtnSpr;
    public UILabel DZbtnLab;
    public UISprite XSbtnSpr;
    public UILabel XSbtnLab;
    public UISprite LengthBtn;
    public UILabel LengthLab;
    public UISprite PopolarBtn;
    public UILabel PopolarLab;
    public  UISprite RuneBtn;
    public  UILabel RuneLab;
    public UISprite NowBtn;
    public UILabel NowLab;
    public UISprite HistoryBtn;
    public UILabel HistoryLab;

    public UITable Table;
    public UISprite SelectDay;

    public UIScrollView _scroll;
    public GameObject _exitBtn;
    public UILabel _DataLab;
    public TweenPosition _TweenPos;

    public GameObject ScoreBtnSpr;

    public GameObject KillBtnSpr;

    public GameObject LengthBtnSpr;

    public GameObject PopularBtnSpr;

    public GameObject RuneBtnSpr;
    public UITexture _bg;
    public TweenAlpha _bgtween;

    /// <summary>
    /// Each field is fetched by its own name; the as-cast leaves a field null when the skin returns
    /// a value of another type.
    /// </summary>
    public RankPanelView(GameObject viewObj)
        : base(viewObj)
    {

        ScoreBtn = _viewSkin.GetSingleProperty("ScoreBtn") as UISprite;
        ScoreLab = _viewSkin.GetSingleProperty("ScoreLab") as UILabel;
        KillBtn = _viewSkin.GetSingleProperty("KillBtn") as UISprite;
        KillLab = _viewSkin.GetSingleProperty("KillLab") as UILabel;
        KillSeclet = _viewSkin.GetSingleProperty("KillSeclet") as GameObject;
        PWBtnSpr = _viewSkin.GetSingleProperty("PWBtnSpr") as UISprite;
        PWBtnLab = _viewSkin.GetSingleProperty("PWBtnLab") as UILabel;
        DZbtnSpr = _viewSkin.GetSingleProperty("DZbtnSpr") as UISprite;
        DZbtnLab = _viewSkin.GetSingleProperty("DZbtnLab") as UILabel;
        XSbtnSpr = _viewSkin.GetSingleProperty("XSbtnSpr") as UISprite;
        XSbtnLab = _viewSkin.GetSingleProperty("XSbtnLab") as UILabel;
        LengthBtn = _viewSkin.GetSingleProperty("LengthBtn") as UISprite;
        LengthLab = _viewSkin.GetSingleProperty("LengthLab") as UILabel;
        PopolarBtn = _viewSkin.GetSingleProperty("PopolarBtn") as UISprite;
        PopolarLab = _viewSkin.GetSingleProperty("PopolarLab") as UILabel;
        RuneBtn = _viewSkin.GetSingleProperty("RuneBtn") as UISprite;
        RuneLab = _viewSkin.GetSingleProperty("RuneLab") as UILabel;
        NowBtn = _viewSkin.GetSingleProperty("NowBtn") as UISprite;
        NowLab = _viewSkin.GetSingleProperty("NowLab") as UILabel;
        HistoryBtn = _viewSkin.GetSingleProperty("HistoryBtn") as UISprite;
        HistoryLab = _viewSkin.GetSingleProperty("HistoryLab") as UILabel;
        Table = _viewSkin.GetSingleProperty("Table") as UITable;
        SelectDay = _viewSkin.GetSingleProperty("SelectDay") as UISprite;
        _scroll = _viewSkin.GetSingleProperty("_scroll") as UIScrollView;
        _exitBtn = _viewSkin.GetSingleProperty("_exitBtn") as GameObject;
        _DataLab = _viewSkin.GetSingleProperty("_DataLab") as UILabel;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
        ScoreBtnSpr = _viewSkin.GetSingleProperty("ScoreBtnSpr") as GameObject;
        KillBtnSpr = _viewSkin.GetSingleProperty("KillBtnSpr") as GameObject;
        LengthBtnSpr = _viewSkin.GetSingleProperty("LengthBtnSpr") as GameObject;
        PopularBtnSpr = _viewSkin.GetSingleProperty("PopularBtnSpr") as GameObject;
        RuneBtnSpr = _viewSkin.GetSingleProperty("RuneBtnSpr") as GameObject;
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
    }

    public override void Dispose()
    {
        base.Dispose();
    }

}

public class RankPanelViewData : IMessageHandler, IUIData
{
    public RankPanelViewData()
    {

    }
    /// <summary>
    /// Registration and removal use the same id 1302 and this same instance, so the two calls are
    /// meant to be made as a pair.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1302, this);
    }
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1302, this);
    }
    public void HandleMessage(object message, int id)
    {
        // Other ids are ignored; the message object is passed on as it is, without a cast.
        if (id == 1302)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RankList, message);
        }
    }
}
