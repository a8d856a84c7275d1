/*
 * Binds the two anchor objects under which UIEffectProxy places skill and death effects.
 */
using UnityEngine;

public class UIEffectView : BaseScriptView {
	public GameObject _effectPos;
	public GameObject _effectPos2;
	public UIEffectView(GameObject viewObj):base(viewObj)
	{
		_effectPos =  _viewSkin.GetSingleProperty("_effectPos") as GameObject;
		_effectPos2 =  _viewSkin.GetSingleProperty("_effectPos2") as GameObject;
	}
	public override void Dispose()
	{
		base.Dispose();
	}
}
