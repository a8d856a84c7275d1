/*
 * Looks up the toggle, search label, search button and list container on the skin by property
 * name; each `as` cast leaves a field null if the key is missing or has another type.
 */
using UnityEngine;

public class FenSiView : BaseScriptView
{
    public UIToggle _together;
    public UILabel _serachlab;
    public GameObject _serachbtn;
    public GameObject _fensiSv;
    public FenSiView(GameObject viewObj)
		: base(viewObj)
	{
        _together = _viewSkin.GetSingleProperty("_together") as UIToggle;
        _serachlab = _viewSkin.GetSingleProperty("_serachlab") as UILabel;
        _serachbtn = _viewSkin.GetSingleProperty("_serachbtn") as GameObject;
        _fensiSv = _viewSkin.GetSingleProperty("_fensiSv") as GameObject;
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
