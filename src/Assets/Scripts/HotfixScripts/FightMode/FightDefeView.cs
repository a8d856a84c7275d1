/*
 * Holds the defeat screen's widgets. The constructor fetches each one by name from the view skin
 * and casts it with as, so a missing or mismatched entry leaves that field null instead of
 * throwing. FightDefeProxy reads these fields to size the background, hook the click, parent the
 * effect and drive the wing tweens.
 */
using UnityEngine;

public class FightDefeView : BaseScriptView
{
    public GameObject _defe;
    public TweenRotation _TweenWing1;
    public TweenRotation _TweenWing2;
    public GameObject _effect;
    public UISprite _bg;
    public TweenPosition _TweenWingPos1; 
    public TweenPosition _TweenWingPos2;
    public UILabel _LabDes; 
    
    public FightDefeView(GameObject viewObj) : base(viewObj)
    {
        _defe = _viewSkin.GetSingleProperty("_defe") as GameObject;
        _TweenWing1 = _viewSkin.GetSingleProperty("_TweenWing1") as TweenRotation;
        _TweenWing2 = _viewSkin.GetSingleProperty("_TweenWing2") as TweenRotation;
        _effect = _viewSkin.GetSingleProperty("_effect") as GameObject;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _TweenWingPos1 = _viewSkin.GetSingleProperty("_TweenWingPos1") as TweenPosition;
        _TweenWingPos2 = _viewSkin.GetSingleProperty("_TweenWingPos2") as TweenPosition;
        _LabDes = _viewSkin.GetSingleProperty("_LabDes") as UILabel;
    }
    public override void Dispose()
    {
        base.Dispose();        
    }
}
