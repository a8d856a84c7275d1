/*
 * Looks up the tip panel's widgets by name from the view skin: the moving root, the text label, a
 * top transform, and the panel whose depth sets the draw order.
 */
using UnityEngine;

/// <summary>
/// 提示语View类
/// </summary>
public class TipsView : BaseScriptView
{
    public GameObject _move;
    public UILabel _text;
    public Transform _Top;
    public UIPanel _depth;

    public TipsView(GameObject viewObj)
        : base(viewObj)
    {
        _move = _viewSkin.GetSingleProperty("_move") as GameObject;
        _text = _viewSkin.GetSingleProperty("_text") as UILabel;
        _Top = _viewSkin.GetSingleProperty("_Top") as Transform;
        _depth = _viewSkin.GetSingleProperty("_depth") as UIPanel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
