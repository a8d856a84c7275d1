/*
 * Looks up eleven named widgets from the view skin: sprites, labels, a tween and plain objects.
 * Each cast uses as, so a missing or differently typed entry leaves its field null rather than
 * throwing.
 */
using UnityEngine;
public class PopGoodsShowView : BaseScriptView
{
	public UISprite _bg;

	public UISprite _box;

	public UILabel _NowLV;

	public UILabel _BeforeLV;

	public GameObject _SureBtn;

	public UILabel _SureLab;

	public TweenAlpha _TweenAlpha;

	public GameObject _Title;

	public GameObject _LvUp;

	public GameObject _BoxT;

	public UILabel _BoxName;

	public PopGoodsShowView(GameObject viewObj) : base(viewObj)
	{
		_bg = (_viewSkin.GetSingleProperty("_bg") as UISprite);
		_box = (_viewSkin.GetSingleProperty("_box") as UISprite);
		_NowLV = (_viewSkin.GetSingleProperty("_NowLV") as UILabel);
		_BeforeLV = (_viewSkin.GetSingleProperty("_BeforeLV") as UILabel);
		// The skin entry must be the GameObject itself, not a component on it, for this cast to
		// succeed.
		_SureBtn = (_viewSkin.GetSingleProperty("_SureBtn") as GameObject);
		_SureLab = (_viewSkin.GetSingleProperty("_SureLab") as UILabel);
		_TweenAlpha = (_viewSkin.GetSingleProperty("_TweenAlpha") as TweenAlpha);
		_Title = (_viewSkin.GetSingleProperty("_Title") as GameObject);
		_LvUp = (_viewSkin.GetSingleProperty("_LvUp") as GameObject);
		_BoxT = (_viewSkin.GetSingleProperty("_BoxT") as GameObject);
		_BoxName = (_viewSkin.GetSingleProperty("_BoxName") as UILabel);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
