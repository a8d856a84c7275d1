/*
 * Holds the goods-info popup's widgets for PopGoodInfoProxy, each looked up by name from _viewSkin
 * and cast with `as`, so a missing or wrongly typed entry leaves the field null. Some labels
 * double as data: the proxy parses numbers back out of them when the buy button is pressed.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class PopGoodInfoView : BaseScriptView
{

    public UILabel HaveLab;
    public UISprite _thisSP;
    public UISprite _progress;
    /// <summary>
    /// Written as "owned/required" and split on '/' when buying, so the text must keep that form.
    /// </summary>
    public UILabel _progressNum;
    /// <summary>
    /// Holds an integer as text; the proxy parses it both for the second progress bar and when
    /// buying.
    /// </summary>
    public UILabel _Num;
    public UILabel _bestnum;
    public UISprite _CanSpProgress;
    /// <summary>
    /// Sized to the screen by the proxy in OnInit.
    /// </summary>
    public UISprite _bg;
    public GameObject _Buy;
    public UILabel _UpDes;
    public UILabel _SPNum;
    public UILabel _name;
    public GameObject _exit;
    public UILabel _skilldes;
    public UILabel _skillname;
    public UISprite _skinspr;
    /// <summary>
    /// Receives the shop preview texture on each open.
    /// </summary>
    public UITexture _Tex;
    public PopGoodInfoView(GameObject viewObj) : base(viewObj)
    {
        HaveLab = _viewSkin.GetSingleProperty("HaveLab") as UILabel;
        _thisSP = _viewSkin.GetSingleProperty("_thisSP") as UISprite;
        _progress = _viewSkin.GetSingleProperty("_progress") as UISprite;
        _progressNum = _viewSkin.GetSingleProperty("_progressNum") as UILabel;
        _Num = _viewSkin.GetSingleProperty("_Num") as UILabel;
        _bestnum = _viewSkin.GetSingleProperty("_bestnum") as UILabel;
        _CanSpProgress = _viewSkin.GetSingleProperty("_CanSpProgress") as UISprite;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _Buy = _viewSkin.GetSingleProperty("_Buy") as GameObject;
        _UpDes = _viewSkin.GetSingleProperty("_UpDes") as UILabel;
        _SPNum = _viewSkin.GetSingleProperty("_SPNum") as UILabel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _skilldes = _viewSkin.GetSingleProperty("_skilldes") as UILabel;
        _skillname = _viewSkin.GetSingleProperty("_skillname") as UILabel;
        _skinspr = _viewSkin.GetSingleProperty("_skinspr") as UISprite;
        _Tex = _viewSkin.GetSingleProperty("_Tex") as UITexture;
    }



    public override void Dispose()
    {
        base.Dispose();
    }
}
