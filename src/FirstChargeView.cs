/*
 * Binds the first-charge screen's widgets. The constructor looks each one up by name in the view
 * skin passed to BaseScriptView and keeps it in a public field for other code to use.
 */
using UnityEngine;

/// <summary>
/// 首充界面 (FirstChargePanel)
/// </summary>
public class FirstChargeView : BaseScriptView
{
    public TweenPosition _this;
    public UISprite _bg;
    public TweenAlpha _bgtween;
    public UILabel _chargelab;
    public GameObject _ChagreBtn;
    public GameObject _exitBtn;
    public GameObject _Item0;
    public GameObject _Item1;
    public GameObject _Item2;
    public GameObject _Item3;
    public GameObject _effectparent;

    public FirstChargeView(GameObject viewObj)
        : base(viewObj)
    {
        // Each lookup casts with as, so a property missing from the skin or of another type leaves
        // its field null instead of throwing. The key strings must match the skin's names exactly
        // as written, for example _ChagreBtn.
        _this = _viewSkin.GetSingleProperty("_this") as TweenPosition;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
        _chargelab = _viewSkin.GetSingleProperty("_chargelab") as UILabel;
        _ChagreBtn = _viewSkin.GetSingleProperty("_ChagreBtn") as GameObject;
        _exitBtn = _viewSkin.GetSingleProperty("_exitBtn") as GameObject;
        _Item0 = _viewSkin.GetSingleProperty("_Item0") as GameObject;
        _Item1 = _viewSkin.GetSingleProperty("_Item1") as GameObject;
        _Item2 = _viewSkin.GetSingleProperty("_Item2") as GameObject;
        _Item3 = _viewSkin.GetSingleProperty("_Item3") as GameObject;
        _effectparent = _viewSkin.GetSingleProperty("_effectparent") as GameObject;
    }

    /// <summary>
    /// Adds nothing to the base clean-up, and the fields here are left as they are.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
