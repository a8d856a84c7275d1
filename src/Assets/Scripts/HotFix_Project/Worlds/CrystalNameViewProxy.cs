/*
 * Binds a crystal's name-plate widgets, two sprites plus the HP and name labels, by looking each
 * up by property name in the view skin; Dispose only defers to the base.
 */
using UnityEngine;
using FrameBase;

public class CrystalNameViewView : BaseScriptView
{
    public UISprite _hp;
    public UISprite _hd;
    public UILabel _hpLabel;
    public UILabel _name;

    public CrystalNameViewView(GameObject viewObj) : base(viewObj)
    {
        _hp = _viewSkin.GetSingleProperty("_hp") as UISprite;
        _hd = _viewSkin.GetSingleProperty("_hd") as UISprite;
        _hpLabel = _viewSkin.GetSingleProperty("_hpLabel") as UILabel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
