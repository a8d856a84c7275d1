/*
 * Binds the sprite, label and red-dot object of one activity tab button from the view skin, so
 * ActivityBtnProxy can restyle the button and switch its red dot on or off.
 */
using UnityEngine;

public class ActivityBtnView : BaseScriptView
{
    public UISprite _spr;          //    GameObject/Object_1
    public UILabel _lab;          //    GameObject/Object_1/Widget5
    public GameObject _red;          //    GameObject/red

    // Use this for initialization
    public ActivityBtnView(GameObject viewObj)
        : base(viewObj)
    {
        _spr = _viewSkin.GetSingleProperty("_spr") as UISprite;
        _lab = _viewSkin.GetSingleProperty("_lab") as UILabel;
        _red = _viewSkin.GetSingleProperty("_red") as GameObject;
    }
    
    // 注销函数 请不要修改
    public override void Dispose()
    {
        base.Dispose();
    
    }
}
