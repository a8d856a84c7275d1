/*
 * Binds the health bar sprite, name label and health text label of a tower name plate from the
 * skin by name.
 */
using UnityEngine;

public class TowerNameView : BaseScriptView {
	public UISprite _hp;
	public UILabel _name;
	public UILabel _hpLabel;
	public TowerNameView(GameObject viewObj):base(viewObj)
	{
		_hp = _viewSkin.GetSingleProperty("_hp") as UISprite;
		_name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_hpLabel = _viewSkin.GetSingleProperty("_hpLabel") as UILabel;
	}
	public override void Dispose()
	{
		base.Dispose();
	}
}
