/*
 * Holds references to one pay entry's widgets: two amount labels, a goods sprite, description and
 * bonus labels, a popular marker and a buy button. Each is looked up by name from the skin in the
 * constructor, and Dispose only calls the base class.
 */
using UnityEngine;

public class PayPreView : BaseScriptView
{
    public GameObject _this;
    public UILabel _getrmbLab;
    public UILabel _costrmbLab;
	public UISprite _goodspr;
	public UILabel _goodsDes;
	public UILabel _goodsgive;
	public GameObject _isPopular;
	public GameObject _BuyBtn;
    public PayPreView(GameObject viewObj)
        : base(viewObj)
    {
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _getrmbLab = _viewSkin.GetSingleProperty("_getrmbLab") as UILabel;
        _costrmbLab = _viewSkin.GetSingleProperty("_costrmbLab") as UILabel;
		_goodspr = _viewSkin.GetSingleProperty("_goodspr") as UISprite;
		_goodsDes = _viewSkin.GetSingleProperty("_goodsDes") as UILabel;
		_goodsgive = _viewSkin.GetSingleProperty("_goodsgive") as UILabel;
		_isPopular = _viewSkin.GetSingleProperty("_isPopular") as GameObject;
		_BuyBtn = _viewSkin.GetSingleProperty("_BuyBtn") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
