/*
 * Holds the results screen's three page objects, each read by name from the view's skin in the
 * constructor. The `as` cast leaves a field null when its entry is missing or is of another type.
 */
using UnityEngine;

/// <summary>
/// 结算界面 (FinalView): 依次显示的三页, 每页有自己的 ScriptViewSkin
/// </summary>
public class FinalView : BaseScriptView
{
    public GameObject _FirstPanel;
    public GameObject _SecondPanel;
    public GameObject _FourthPanel;

    public FinalView(GameObject viewObj)
        : base(viewObj)
    {
        _FirstPanel = _viewSkin.GetSingleProperty("_FirstPanel") as GameObject;
        _SecondPanel = _viewSkin.GetSingleProperty("_SecondPanel") as GameObject;
        _FourthPanel = _viewSkin.GetSingleProperty("_FourthPanel") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
