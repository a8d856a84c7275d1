/*
 * Fetches the warehouse box screen's background, exit button and six slot roots from the view skin
 * by name.
 */
using UnityEngine;

/// <summary>
/// 仓库宝箱界面 (WarehouseBox): 六个宝箱位, 每个位有自己的 ScriptViewSkin (WareHouseBoxPreView)
/// </summary>
public class WareHouseBoxView : BaseScriptView
{
    public UISprite _bg;
    public GameObject _exit;
    /// <summary>
    /// _box0 to _box5 are handed in order to the slot proxies in WareHouseBoxProxy. There _box4 is
    /// the month-card slot and _box5 the long-card slot, and the rest are open to all.
    /// </summary>
    public GameObject _box0;
    public GameObject _box1;
    public GameObject _box2;
    public GameObject _box3;
    public GameObject _box4;
    public GameObject _box5;

    public WareHouseBoxView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _box0 = _viewSkin.GetSingleProperty("_box0") as GameObject;
        _box1 = _viewSkin.GetSingleProperty("_box1") as GameObject;
        _box2 = _viewSkin.GetSingleProperty("_box2") as GameObject;
        _box3 = _viewSkin.GetSingleProperty("_box3") as GameObject;
        _box4 = _viewSkin.GetSingleProperty("_box4") as GameObject;
        _box5 = _viewSkin.GetSingleProperty("_box5") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
