/*
 * Binds a shop item preview's sprites, labels and one game object by looking each up by name in
 * the view skin when constructed. A missing or differently typed entry becomes null through the
 * as-casts, and Dispose only defers to the base view. ShopPreViewData implements the message and
 * data interfaces with empty bodies, so registering it or passing it messages does nothing.
 */
using UnityEngine;

public class ShopPreView : BaseScriptView
{
    public UISprite _have;
    public UILabel _name;
    public UISprite _goodspr;
    public UISprite _quality;
    public GameObject _havecd;
    public UISprite _Slider;
    public UISprite _spSpr;
    public UILabel _SpNum;
    public UILabel _ExpireTime;

    public ShopPreView(UnityEngine.GameObject viewObj)
        : base(viewObj)
    {
        this._have = this._viewSkin.GetSingleProperty("_have") as UISprite;
        this._name = this._viewSkin.GetSingleProperty("_name") as UILabel;
        this._goodspr = this._viewSkin.GetSingleProperty("_goodspr") as UISprite;
        this._quality = this._viewSkin.GetSingleProperty("_quality") as UISprite;
        this._havecd = this._viewSkin.GetSingleProperty("_havecd") as UnityEngine.GameObject;
        this._Slider = this._viewSkin.GetSingleProperty("_Slider") as UISprite;
        this._spSpr = this._viewSkin.GetSingleProperty("_spSpr") as UISprite;
        this._SpNum = this._viewSkin.GetSingleProperty("_SpNum") as UILabel;
        this._ExpireTime = this._viewSkin.GetSingleProperty("_ExpireTime") as UILabel;
    }


    public override void Dispose()
    {
        base.Dispose();
    }
}

public class ShopPreViewData : IMessageHandler, IUIData
{
    public ShopPreViewData() { }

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
