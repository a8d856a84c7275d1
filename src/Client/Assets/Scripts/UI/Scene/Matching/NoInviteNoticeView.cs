/*
 * Holds the notice popup's background sprite, reason label and confirm button, each fetched from
 * the view skin by name; a failed `as` cast leaves that field null.
 */
using UnityEngine;

/// <summary>
/// 组队邀请失败提示 (NoInviteNoticePanel)
/// </summary>
public class NoInviteNoticeView : BaseScriptView
{
    public UISprite _bg;
    public UILabel _info;
    public GameObject _btn;

    public NoInviteNoticeView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _info = _viewSkin.GetSingleProperty("_info") as UILabel;
        _btn = _viewSkin.GetSingleProperty("_btn") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
