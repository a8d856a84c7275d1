/*
 * Binds the widgets of the rune buy-or-sell panel by name. The constructor pulls each field from
 * _viewSkin.GetSingleProperty with an as cast, so a missing or wrongly typed entry leaves that
 * field null instead of throwing. The fields cover icon, grade, name, two description labels, buy
 * and sell values, count controls and a non-VIP marker.
 */
using UnityEngine;
using FrameBase;
/// <summary>
/// 界面静态创建类
/// </summary>
public class RuneBuyOrSellView : BaseScriptView
{
    public UISprite _bg;
    public UISprite _buy;
    public UISprite _sell;
    public UILabel _buyValue;
    public UILabel _sellValue;
    public UISprite _icon;
    public UISprite _grade;
    public UILabel _des1;
    public UILabel _des2;
    public UILabel _name;
    public GameObject _firstexit;
    public UILabel _Num;
    public UILabel _SellLab;
    public UILabel _NumValue;
    public GameObject _sub;
    public GameObject _add;
    public GameObject _NumBG;
    public GameObject _NoVip;


    /// <summary>
    /// 构造函数
    /// </summary>
    public RuneBuyOrSellView(GameObject viewObj) : base(viewObj)
    {
        // Each key must equal the field name in the skin.
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _buy = _viewSkin.GetSingleProperty("_buy") as UISprite;
        _sell = _viewSkin.GetSingleProperty("_sell") as UISprite;
        _buyValue = _viewSkin.GetSingleProperty("_buyValue") as UILabel;
        _sellValue = _viewSkin.GetSingleProperty("_sellValue") as UILabel;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _grade = _viewSkin.GetSingleProperty("_grade") as UISprite;
        _des1 = _viewSkin.GetSingleProperty("_des1") as UILabel;
        _des2 = _viewSkin.GetSingleProperty("_des2") as UILabel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _firstexit = _viewSkin.GetSingleProperty("_firstexit") as GameObject;
        _Num = _viewSkin.GetSingleProperty("_Num") as UILabel;
        _SellLab = _viewSkin.GetSingleProperty("_SellLab") as UILabel;
        _NumValue = _viewSkin.GetSingleProperty("_NumValue") as UILabel;
        _sub = _viewSkin.GetSingleProperty("_sub") as GameObject;
        _add = _viewSkin.GetSingleProperty("_add") as GameObject;
        _NumBG = _viewSkin.GetSingleProperty("_NumBG") as GameObject;
        _NoVip = _viewSkin.GetSingleProperty("_NoVip") as GameObject;

    }

    /// <summary>
    /// Only defers to the base; no field is released here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
  }
}
