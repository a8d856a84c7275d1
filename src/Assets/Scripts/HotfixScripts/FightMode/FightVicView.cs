/*
 * Holds the victory screen's widgets, fetched by name from the view skin in the constructor. The
 * as casts leave a field null if its entry is missing or of another type. FightVicProxy uses these
 * fields for the click target, the staged scale and position tweens, the effect parent and the
 * full-screen background.
 */
using UnityEngine;

public class FightVicView :BaseScriptView
{
    public GameObject _vic;
    public TweenScale _TweebOne;
    public TweenScale _TweenTow1;
    public TweenScale _TweenTow2;
    public TweenPosition _TweenPos;
    public GameObject _effect;
    public UISprite _bg;
    public GameObject _LabDes;

    public FightVicView(GameObject viewObj) : base(viewObj)
    {
        _vic = _viewSkin.GetSingleProperty("_vic") as GameObject;
        _TweebOne = _viewSkin.GetSingleProperty("_TweebOne") as TweenScale;
        _TweenTow1 = _viewSkin.GetSingleProperty("_TweenTow1") as TweenScale;
        _TweenTow2 = _viewSkin.GetSingleProperty("_TweenTow2") as TweenScale;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
        _effect = _viewSkin.GetSingleProperty("_effect") as GameObject;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _LabDes = _viewSkin.GetSingleProperty("_LabDes") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
