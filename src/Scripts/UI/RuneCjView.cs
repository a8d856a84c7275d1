/*
 * Holds the widgets of the rune draw window: mirrored one-draw and ten-draw groups, plus
 * background, effect, colour and rank sprites. The constructor looks each one up in the view skin
 * by a key equal to the field's own name and casts it with as. A widget of another type leaves its
 * field null rather than throwing.
 */
using FrameBase;
using UnityEngine;
using Protocol;

public class RuneCjView : BaseScriptView
{

	public UITexture _bg;
	public TweenAlpha _bgTween;
	/// <summary>
	/// _TweenPos holds a TweenScale, not a position tween.
	/// </summary>
	public TweenScale _TweenPos;
	public GameObject _Exit;
	/// <summary>
	/// The one and ten groups match each other field for field: button, description label, good
	/// label and add object, plus label, sprite, middle label, time label and time object.
	/// </summary>
	public GameObject _OneBtn;
	public GameObject _TenBtn;
	public UILabel _OneDes;
	public UILabel _TenDes;
	public UILabel _onegoodLab;
	public GameObject _addonegood;
	public UILabel _rmb;
	public GameObject _addrmb;
	public UILabel _tengoodlab;
	public GameObject _addtengood;
	public UILabel _onelab;
	public UISprite _onespr;
	public UILabel _oneMid;
	public UILabel _oneTime;
	public GameObject _oneTimeSpr;
	public UILabel _tenlab;
	public UISprite _tenspr;
	public UILabel _tenMid;
	public UILabel _tenTime;
	public GameObject _tenTimeSpr;

	public UISprite _EffectZiSpr;
	public UISprite _EffectGreenSpr;
	public UISprite _EffectRedSpr;

	public UISprite _redSpr;
	public UISprite _greenSpr;
	public UISprite _ziSpr;
	public UISprite _zirankSpr;
	public UISprite _redrankSpr;
	public UISprite _greenrankSpr;

	public RuneCjView(GameObject viewObj) : base(viewObj)
	{
		// Each key must match the skin's property name exactly, so renaming a field without
		// renaming its skin entry leaves the field null.
		_bg = this._viewSkin.GetSingleProperty("_bg") as UITexture;
		_bgTween = this._viewSkin.GetSingleProperty("_bgTween") as TweenAlpha;
		_TweenPos = this._viewSkin.GetSingleProperty("_TweenPos") as TweenScale;
		_Exit = this._viewSkin.GetSingleProperty("_Exit") as GameObject;
		_OneBtn = this._viewSkin.GetSingleProperty("_OneBtn") as GameObject;
		_TenBtn = this._viewSkin.GetSingleProperty("_TenBtn") as GameObject;
		_OneDes = this._viewSkin.GetSingleProperty("_OneDes") as UILabel;
		_TenDes = this._viewSkin.GetSingleProperty("_TenDes") as UILabel;
		_onegoodLab = this._viewSkin.GetSingleProperty("_onegoodLab") as UILabel;
		_addonegood = this._viewSkin.GetSingleProperty("_addonegood") as GameObject;
		_rmb = this._viewSkin.GetSingleProperty("_rmb") as UILabel;
		_addrmb = this._viewSkin.GetSingleProperty("_addrmb") as GameObject;
		_tengoodlab = this._viewSkin.GetSingleProperty("_tengoodlab") as UILabel;
		_addtengood = this._viewSkin.GetSingleProperty("_addtengood") as GameObject;
		_onelab = this._viewSkin.GetSingleProperty("_onelab") as UILabel;
		_onespr = this._viewSkin.GetSingleProperty("_onespr") as UISprite;
		_oneMid = this._viewSkin.GetSingleProperty("_oneMid") as UILabel;
		_oneTime = this._viewSkin.GetSingleProperty("_oneTime") as UILabel;
		_oneTimeSpr = this._viewSkin.GetSingleProperty("_oneTimeSpr") as GameObject;
		_tenlab = this._viewSkin.GetSingleProperty("_tenlab") as UILabel;
		_tenspr = this._viewSkin.GetSingleProperty("_tenspr") as UISprite;
		_tenMid = this._viewSkin.GetSingleProperty("_tenMid") as UILabel;
		_tenTime = this._viewSkin.GetSingleProperty("_tenTime") as UILabel;
		_tenTimeSpr = this._viewSkin.GetSingleProperty("_tenTimeSpr") as GameObject;
		_EffectZiSpr = this._viewSkin.GetSingleProperty("_EffectZiSpr") as UISprite;
		_EffectGreenSpr = this._viewSkin.GetSingleProperty("_EffectGreenSpr") as UISprite;
		_EffectRedSpr = this._viewSkin.GetSingleProperty("_EffectRedSpr") as UISprite;
		_redSpr = this._viewSkin.GetSingleProperty("_redSpr") as UISprite;
		_greenSpr = this._viewSkin.GetSingleProperty("_greenSpr") as UISprite;
		_ziSpr = this._viewSkin.GetSingleProperty("_ziSpr") as UISprite;
		_zirankSpr = this._viewSkin.GetSingleProperty("_zirankSpr") as UISprite;
		_redrankSpr = this._viewSkin.GetSingleProperty("_redrankSpr") as UISprite;
		_greenrankSpr = this._viewSkin.GetSingleProperty("_greenrankSpr") as UISprite;
	}

    /// <summary>
    /// Adds no cleanup of its own; the fields keep their references and base.Dispose does the rest.
    /// </summary>
    public override void Dispose()
    {
		base.Dispose();
    }
}
