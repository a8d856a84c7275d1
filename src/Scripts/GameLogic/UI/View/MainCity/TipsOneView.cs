/*
 * Holds the channel-one banner widgets, looked up by name from the view skin: the text label, the
 * slide position tween and the fade alpha tween.
 */
using UnityEngine;
using FrameBase;

public class TipsOneView : BaseScriptView
{
    public UILabel _content;
    public TweenPosition _tween;
    public TweenAlpha _mTweenSAlpha;

    public TipsOneView(GameObject viewObj)
        : base(viewObj)
    {
        _content = _viewSkin.GetSingleProperty("_content") as UILabel;
        _tween = _viewSkin.GetSingleProperty("_tween") as TweenPosition;
        _mTweenSAlpha = _viewSkin.GetSingleProperty("_mTweenSAlpha") as TweenAlpha;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
