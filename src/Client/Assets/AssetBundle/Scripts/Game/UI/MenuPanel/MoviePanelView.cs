/*
 * Looks up the movie popup's background sprite, Animator and close button by name in the view
 * skin; an entry that is missing or of another type leaves its field null.
 */
using UnityEngine;

/// <summary>
/// 动画界面 (MoviePanel)
/// </summary>
public class MoviePanelView : BaseScriptView
{
    public UISprite _bg;
    public Animator _movie;
    public GameObject _close;

    public MoviePanelView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _movie = _viewSkin.GetSingleProperty("_movie") as Animator;
        _close = _viewSkin.GetSingleProperty("_close") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
