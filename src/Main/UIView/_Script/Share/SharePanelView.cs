/*
 * Holds the share panel's widgets for SharePanelProxy. The constructor looks each widget up by
 * name from _viewSkin and casts it with `as`, so a missing or wrongly typed entry leaves that
 * field null rather than throwing. The class only carries references and adds nothing to disposal.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class SharePanelView : BaseScriptView
{
   
    public UITexture _bg;


    public GameObject _exit;

     /// <summary>
     /// The three tab buttons; SetBtn swaps their sprite names between the clicked and not-clicked
     /// sprites.
     /// </summary>
     public UISprite _FlowerBtb;
     public UISprite _TotalBtn;
    public UISprite _ConverBtn;

    /// <summary>
    /// Tab backgrounds, of which SetBtn keeps exactly one active.
    /// </summary>
    public GameObject _ConverBG;
    public GameObject _TotalBG;
    public GameObject _FlowerBG;

    /// <summary>
    /// Both tweens are reset and played forward on each open.
    /// </summary>
    public TweenAlpha _TweenAlp;
    public TweenPosition _TweenPos;


    public UITexture _SelfQRCode;
    /// <summary>
    /// The proxy sets this to the player's URL and reads it back for copying.
    /// </summary>
    public UILabel _url;
    public GameObject _saveQR;
    public GameObject _copyUrl;

    public UILabel _todaylove;
    public UILabel _totallove;

    public GameObject _SendCodeBtn;
    /// <summary>
    /// The proxy sends its value only when it is not empty.
    /// </summary>
    public UIInput _SendCodeInput;

    public SharePanelView(GameObject viewObj) : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _FlowerBtb = _viewSkin.GetSingleProperty("_FlowerBtb") as UISprite;
        _TotalBtn = _viewSkin.GetSingleProperty("_TotalBtn") as UISprite;

        _ConverBtn = _viewSkin.GetSingleProperty("_ConverBtn") as UISprite;
        _ConverBG = _viewSkin.GetSingleProperty("_ConverBG") as GameObject;
        _TotalBG = _viewSkin.GetSingleProperty("_TotalBG") as GameObject;
        _FlowerBG = _viewSkin.GetSingleProperty("_FlowerBG") as GameObject;
        _TweenAlp = _viewSkin.GetSingleProperty("_TweenAlp") as TweenAlpha;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;

        _SelfQRCode = _viewSkin.GetSingleProperty("_SelfQRCode") as UITexture;
        _url = _viewSkin.GetSingleProperty("_url") as UILabel;
        _saveQR = _viewSkin.GetSingleProperty("_saveQR") as GameObject;

        _copyUrl = _viewSkin.GetSingleProperty("_copyUrl") as GameObject;

        _todaylove = _viewSkin.GetSingleProperty("_todaylove") as UILabel;
        _totallove = _viewSkin.GetSingleProperty("_totallove") as UILabel;

        _SendCodeBtn = _viewSkin.GetSingleProperty("_SendCodeBtn") as GameObject;
        _SendCodeInput = _viewSkin.GetSingleProperty("_SendCodeInput") as UIInput;

    }



    public override void Dispose()
    {
        base.Dispose();
    }
}
