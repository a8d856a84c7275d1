/*
 * Binds the tip's content label and its rotation, scale and alpha tweens by name from the view
 * skin. TipsTwoProxy takes its UIPanel from the alpha tween's object.
 */
using UnityEngine;

public class TipsTwoView : BaseScriptView {

	public UILabel _content;

	public TweenRotation _mTweenRotation;

	public TweenScale _mTweenScale;

	public TweenAlpha _mTweenSAlpha;

	public TipsTwoView(GameObject viewObj):base(viewObj){
		_content = _viewSkin.GetSingleProperty("_content") as UILabel;

		_mTweenRotation = _viewSkin.GetSingleProperty("_mTweenRotation") as TweenRotation;

		_mTweenScale = _viewSkin.GetSingleProperty("_mTweenScale") as TweenScale;

		_mTweenSAlpha = _viewSkin.GetSingleProperty("_mTweenSAlpha") as TweenAlpha;
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
}
