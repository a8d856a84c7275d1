/*
 * Looks up the goods icon, name label, quality frame and title sprite in the view skin by name. An
 * entry that is missing or of another type leaves its field null.
 */
using UnityEngine;
public class GetGoodsPreView : BaseScriptView
{
	public UISprite _goodspr;

	public UILabel _goodlab;

	public UISprite _goodquaspr;

	public UISprite _gettitle;

	public GetGoodsPreView(GameObject viewObj) : base(viewObj)
	{
		_goodspr = (_viewSkin.GetSingleProperty("_goodspr") as UISprite);
		_goodlab = (_viewSkin.GetSingleProperty("_goodlab") as UILabel);
		_goodquaspr = (_viewSkin.GetSingleProperty("_goodquaspr") as UISprite);
		_gettitle = (_viewSkin.GetSingleProperty("_gettitle") as UISprite);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
