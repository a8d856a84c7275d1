/*
 * Binds the minimap's two parent transforms, _moveParent and _notMoveParent, from the skin by
 * name; Dispose only calls the base view.
 */
using UnityEngine;

public class MiniMapView : BaseScriptView
{
    public UnityEngine.Transform _moveParent;

    public UnityEngine.Transform _notMoveParent;

    public MiniMapView(GameObject viewObj)
        : base(viewObj)
    {
        _moveParent = _viewSkin.GetSingleProperty("_moveParent") as UnityEngine.Transform;
        _notMoveParent = _viewSkin.GetSingleProperty("_notMoveParent") as UnityEngine.Transform;
    }

    public override void Dispose()
    {
        base.Dispose();
    }

}
