/*
 * Binds the widgets of a named UI skin to typed public fields for the screen's controllers to
 * drive. The constructor looks up each widget by its property name in the skin through
 * GetSingleProperty and casts it with as. An entry that is missing or of another type leaves its
 * field null instead of throwing, so callers see the failure only on first use. Dispose adds
 * nothing of its own and hands cleanup to the base view.
 */
using UnityEngine;
using Protocol;
using FrameBase;
using DG.Tweening;

public class EatChinkenView : BaseScriptView
{
    public UITexture _bg;
    public UITexture _bgEffect;

    public GameObject _Exit;
    public GameObject _Stop;
    public GameObject _Start;
    public GameObject _Mating;
    public UILabel _Des;
    public UILabel _MatchNum;
    public UILabel _Matching;
    public UILabel _Times;
    public UILabel _StartLab;
    public GameObject _CloseObj;
    public UILabel _CloseDes;
    public UILabel _CloseTime;
    public TweenAlpha _TweenAlpha;
    /// <summary>
    /// Each string must match the skin's property name exactly, including the leading underscore
    /// and case.
    /// </summary>
    public EatChinkenView(GameObject viewObj) :
        base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgEffect = _viewSkin.GetSingleProperty("_bgEffect") as UITexture;

        _Exit = _viewSkin.GetSingleProperty("_Exit") as GameObject;
        _Stop = _viewSkin.GetSingleProperty("_Stop") as GameObject;
        _Start = _viewSkin.GetSingleProperty("_Start") as GameObject;
        _Mating = _viewSkin.GetSingleProperty("_Mating") as GameObject;
        _Des = _viewSkin.GetSingleProperty("_Des") as UILabel;
        _MatchNum = _viewSkin.GetSingleProperty("_MatchNum") as UILabel;
        _Matching = _viewSkin.GetSingleProperty("_Matching") as UILabel;
        _Times = _viewSkin.GetSingleProperty("_Times") as UILabel;
        _StartLab = _viewSkin.GetSingleProperty("_StartLab") as UILabel;

        _CloseObj = _viewSkin.GetSingleProperty("_CloseObj") as GameObject;
        _CloseDes = _viewSkin.GetSingleProperty("_CloseDes") as UILabel;
        _CloseTime = _viewSkin.GetSingleProperty("_CloseTime") as UILabel;
        _TweenAlpha = _viewSkin.GetSingleProperty("_TweenAlpha") as TweenAlpha;
    }

    /// <summary>
    /// Cleanup is handled entirely by the base view.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();

    }
}
