/*
 * Binds one grid slot's widgets by name from the view skin: its panel, icon sprite, selection and
 * in-use markers and a label, which ChangePresProxy drives.
 */
using UnityEngine;

public class ChangePresView : BaseScriptView {

	public UIPanel _panel;

	public UISprite _spr;

	public GameObject _click;

	public GameObject _use;

	public UILabel _Lab;

	public ChangePresView(GameObject viewObj):base(viewObj){
		_panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
		
		_spr = _viewSkin.GetSingleProperty("_spr") as UISprite;
		
		_click = _viewSkin.GetSingleProperty("_click") as GameObject;

		_use = _viewSkin.GetSingleProperty("_use") as GameObject;

		_Lab = _viewSkin.GetSingleProperty("_Lab") as UILabel;
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
}
