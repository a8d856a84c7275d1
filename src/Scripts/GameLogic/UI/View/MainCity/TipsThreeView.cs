/*
 * Looks up the channel-three banner's label and two alpha tweens by name from the view skin; a
 * property of another type leaves its field null through the as cast.
 */
using UnityEngine;
using FrameBase;

public class TipsThreeView : BaseScriptView
{
    public UILabel _content;
    public TweenAlpha _tween;
    public TweenAlpha _tipsTween;

    public TipsThreeView(GameObject viewObj)
        : base(viewObj)
    {
        _content = _viewSkin.GetSingleProperty("_content") as UILabel;
        _tween = _viewSkin.GetSingleProperty("_tween") as TweenAlpha;
        _tipsTween = _viewSkin.GetSingleProperty("_tipsTween") as TweenAlpha;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
