/*
 * Wraps a view object and pulls its panel and template object out of the skin by property name at
 * construction.
 */
using UnityEngine;
using FrameBase;

public class NamePanelView : BaseScriptView {

    public UIPanel _panel;

    public GameObject _templent;

    public NamePanelView(GameObject viewObj) : base(viewObj)
	{

        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _templent = _viewSkin.GetSingleProperty("_templent") as GameObject;
	}

    public override void Dispose()
    {
        base.Dispose();
    }
}
