/*
 * Declares the item view, which fetches twelve named widgets from the skin into public fields of
 * the same names, and a data class whose three handler methods are empty.
 */
using UnityEngine;
using FrameBase;

/// <summary>
/// Each field is taken from _viewSkin by its own name; an entry of the wrong type ends up null
/// through the as cast.
/// </summary>
public class GrowUpProPreView : BaseScriptView
{
    public UILabel _lv;
    public GameObject _stat1;
    public GameObject _stat2;
    public GameObject _stat3;
    public UISprite _click;
    public UILabel _locklab;
    public GameObject _isShow;
    public GameObject _clickspr;
    public GameObject _red;
    public GameObject _effecbg;
    public GameObject _blueSpr;
    public GameObject _yellowSpr;

    public GrowUpProPreView(GameObject viewObj)
        : base(viewObj)
    {
        _lv = _viewSkin.GetSingleProperty("_lv") as UILabel;
        _stat1 = _viewSkin.GetSingleProperty("_stat1") as GameObject;
        _stat2 = _viewSkin.GetSingleProperty("_stat2") as GameObject;
        _stat3 = _viewSkin.GetSingleProperty("_stat3") as GameObject;
        _click = _viewSkin.GetSingleProperty("_click") as UISprite;

        _locklab = _viewSkin.GetSingleProperty("_locklab") as UILabel;
        _isShow = _viewSkin.GetSingleProperty("_isShow") as GameObject;
        _clickspr = _viewSkin.GetSingleProperty("_clickspr") as GameObject;
        _red = _viewSkin.GetSingleProperty("_red") as GameObject;

        _effecbg = _viewSkin.GetSingleProperty("_effecbg") as GameObject;
        _blueSpr = _viewSkin.GetSingleProperty("_blueSpr") as GameObject;
        _yellowSpr = _viewSkin.GetSingleProperty("_yellowSpr") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}


/// <summary>
/// None of the three members does anything, so this item registers and handles no messages.
/// </summary>
public class GrowUpProPreViewData : IMessageHandler, IUIData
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
