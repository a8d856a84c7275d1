/*
 * Builds the pay panel's view by pulling each named widget (labels, buttons, tweens, background,
 * scroll views) from the view skin in the constructor.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class PayPanelView : BaseScriptView
{
	public UILabel _diamondLab;
		public GameObject _add;
			public GameObject _payscorllView;
		public UITexture _bg;
		public TweenAlpha _bgTween;
		public TweenPosition _TweenPos;
			public GameObject _exitBtn;
			public UISprite _payrmbbtn;
				public UILabel _payrmblab;
				public GameObject _payrmbok;
			public UISprite _paygoodbtn;
				public UILabel _paygoodlab;
				public GameObject _paygoodok;
				public GameObject _paygoodsv;


	public PayPanelView(GameObject viewObj) : base(viewObj)
	{
		// Each field is read by its string key and cast with as, so a missing key or a component
		// of another type leaves that field null.
		_diamondLab = _viewSkin.GetSingleProperty("_diamondLab") as UILabel;
		_add = _viewSkin.GetSingleProperty("_add") as GameObject;
		_payscorllView = _viewSkin.GetSingleProperty("_payscorllView") as GameObject;
		_bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
		_bgTween = _viewSkin.GetSingleProperty("_bgTween") as TweenAlpha;
		_TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
		_exitBtn = _viewSkin.GetSingleProperty("_exitBtn") as GameObject;
		_payrmbbtn = _viewSkin.GetSingleProperty("_payrmbbtn") as UISprite;
		_payrmblab = _viewSkin.GetSingleProperty("_payrmblab") as UILabel;
		_payrmbok = _viewSkin.GetSingleProperty("_payrmbok") as GameObject;
		_paygoodbtn = _viewSkin.GetSingleProperty("_paygoodbtn") as UISprite;
		_paygoodlab = _viewSkin.GetSingleProperty("_paygoodlab") as UILabel;
		_paygoodok = _viewSkin.GetSingleProperty("_paygoodok") as GameObject;
		_paygoodsv = _viewSkin.GetSingleProperty("_paygoodsv") as GameObject;

	}
	/// <summary>
	/// Clears nothing of its own; all teardown is left to the base Dispose.
	/// </summary>
	public override void Dispose()
	{
		
		base.Dispose();
	}
}
