/*
 * Wraps a tips screen, looking up its background object and label by name from the view skin; a
 * missing or mismatched entry becomes null.
 */
using UnityEngine;

public class FightTipsView :BaseScriptView
{    
    public GameObject _Tipsbg;//提示
    public UILabel _TipsLab;

    public FightTipsView(GameObject viewObj) : base(viewObj)
    {
        _Tipsbg = _viewSkin.GetSingleProperty("_Tipsbg") as GameObject;
        _TipsLab = _viewSkin.GetSingleProperty("_TipsLab") as UILabel;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
