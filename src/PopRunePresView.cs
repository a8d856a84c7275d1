/*
 * Binds one reward cell's icon sprite, rank sprite and name label by looking up named skin
 * properties; the data class implements its interfaces with empty bodies.
 */
using UnityEngine;

public class PopRunePresView:BaseScriptView
{
    public UISprite _icon;
    public UISprite _rank;
    public UILabel _name;
    
    public PopRunePresView(GameObject viewObj)
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _rank = _viewSkin.GetSingleProperty("_rank") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
public class PopRunePresViewData : IMessageHandler, IUIData
{
    public void RegistMessageHandler()
    {
    }
    public void UnRegistMessageHandler()
    {
    }
    public void HandleMessage(object message, int id)
    {
    }
}
