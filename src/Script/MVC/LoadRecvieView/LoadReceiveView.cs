/*
 * Binds the waiting label and background sprite from the skin by property name.
 */
using UnityEngine;
using FrameBase;

public class LoadReceiveView : BaseScriptView {

	public UILabel _str;
	public UISprite _bg;
	public LoadReceiveView (GameObject viewObj) : base(viewObj){
		_str = _viewSkin.GetSingleProperty("_str") as UILabel;
		_bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
	}
	
	public override void Dispose(){
		base.Dispose ();
	}
}
