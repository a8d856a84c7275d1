/*
 * Binds the background sprite and message label from the skin by property name.
 */
using UnityEngine;
using FrameBase;

public class ItemLoadingView : BaseScriptView {
	public UISprite _bg;
	public UILabel _label;
	public ItemLoadingView (GameObject viewObj) : base(viewObj){
		_bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
		_label = _viewSkin.GetSingleProperty("_label") as UILabel;
	}
	
	public override void Dispose(){
		base.Dispose ();
	}
}
