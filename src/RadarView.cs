/*
 * Looks up the radar's root transform from the view skin by name.
 */
using UnityEngine;

public class RadarView : BaseScriptView
{
    public Transform _root;
    public RadarView(GameObject viewObj)
        : base(viewObj)
    {
        this._root = (_viewSkin.GetSingleProperty("_root") as Transform);
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
