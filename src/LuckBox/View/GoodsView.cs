/*
 * Binds two sprites by key from the view skin for GoodsProxy. GoodsProxy sets the frame sprite's
 * name and passes the other sprite to its atlas helper.
 */
using UnityEngine;

public class GoodsView : BaseScriptView
{
    public UISprite _goodspr;

    public UISprite _goodframespr;
    public GoodsView(GameObject viewObj) : base(viewObj)
    {
        _goodspr = _viewSkin.GetSingleProperty("_goodspr") as UISprite;
        _goodframespr = _viewSkin.GetSingleProperty("_goodframespr") as UISprite;

    }

    public override void Dispose()
    {
        base.Dispose();
    }

}
