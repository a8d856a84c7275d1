/*
 * Fetches the box slot's four widgets by name from the view skin: the name label, box sprite, key
 * sprite and lock sprite, which WareHouseBoxPreProxy shows or hides for each slot state.
 */
using UnityEngine;

/// <summary>
/// 仓库宝箱对象类
/// </summary>
public class WareHouseBoxPreView : BaseScriptView
{
    public UILabel _name;
    public UISprite _box;
    public UISprite _key;
    public UISprite _lock;

    public WareHouseBoxPreView(GameObject viewObj)
        : base(viewObj)
    {
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _box = _viewSkin.GetSingleProperty("_box") as UISprite;
        _key = _viewSkin.GetSingleProperty("_key") as UISprite;
        _lock = _viewSkin.GetSingleProperty("_lock") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
