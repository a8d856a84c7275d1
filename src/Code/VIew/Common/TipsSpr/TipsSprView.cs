/*
 * Fetches the tip sprite, and the scale tween that animates it, by name from the view skin;
 * TipsSprProxy positions the sprite and restarts the tween each time it opens.
 */
using UnityEngine;

/// <summary>
/// 提示语View类
/// </summary>
public class TipsSprView : BaseScriptView
{
    public UISprite _Spr;
    public TweenScale _TweenScale;

    //===============30859====顶部提示
    public TipsSprView(GameObject viewObj)
        : base(viewObj)
    {
        _Spr = _viewSkin.GetSingleProperty("_Spr") as UISprite;
        _TweenScale = _viewSkin.GetSingleProperty("_TweenScale") as TweenScale;

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
