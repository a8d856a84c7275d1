/*
 * Looks up the name label, content label, voice marker and icon sprite from the skin by name; any
 * property of the wrong type is left null by the as casts.
 */
using UnityEngine;
using FrameBase;
using Protocol;
public class MenuChatPreView : BaseScriptView
{
    public UILabel NameLab;
    public UILabel ContentLab;
    public GameObject Voice;
    public UISprite _sprite;

    public MenuChatPreView(GameObject viewObj):base(viewObj)
    {
        NameLab = _viewSkin.GetSingleProperty("NameLab") as UILabel;
        ContentLab = _viewSkin.GetSingleProperty("ContentLab") as UILabel;
        Voice = _viewSkin.GetSingleProperty("Voice") as GameObject;
        _sprite = _viewSkin.GetSingleProperty("_sprite") as UISprite;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
