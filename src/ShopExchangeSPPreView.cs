/*
 * Binds the exchange preview panel's widgets by looking each one up by name in the view skin. An
 * entry that is missing or of another type becomes null through the as-casts. The data class
 * implements the message interfaces with empty bodies, so it handles no messages.
 */
using UnityEngine;

public class ShopExchangeSPPreView : BaseScriptView
{
    public UISprite _quntary;
    public UISprite _itemSpr;
    public UILabel _num;
    public UILabel _name;
    public GameObject _Clickthis;
    public ShopExchangeSPPreView(UnityEngine.GameObject viewObj)
        : base(viewObj)
    {
        this._quntary = this._viewSkin.GetSingleProperty("_quntary") as UISprite;
        this._itemSpr = this._viewSkin.GetSingleProperty("_itemSpr") as UISprite;
        this._num = this._viewSkin.GetSingleProperty("_num") as UILabel;
        this._name = this._viewSkin.GetSingleProperty("_name") as UILabel;
        this._Clickthis = this._viewSkin.GetSingleProperty("_Clickthis") as UnityEngine.GameObject;
    }


    public override void Dispose()
    {
        base.Dispose();
    }
}

public class ShopExchangeSPPreViewData : IMessageHandler, IUIData
{
    public ShopExchangeSPPreViewData() { }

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
