/*
 * Holds the first results page's parts, read by name from its skin in the constructor: a
 * TweenAlpha, a TweenScale, two objects named _Fales1 and _Fales5, and five objects _item0 to
 * _item4. Each `as` cast leaves its field null when the named entry is missing or is of another
 * type.
 */
using UnityEngine;

/// <summary>
/// 结算第一页: 排名/队伍成绩 (FinalView 下的 FirstPanel)
/// </summary>
public class FirstPanelView : BaseScriptView
{
    public TweenAlpha _touchBG;
    public TweenScale _spr;
    public GameObject _Fales1;
    public GameObject _Fales5;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;

    public FirstPanelView(GameObject viewObj)
        : base(viewObj)
    {
        _touchBG = _viewSkin.GetSingleProperty("_touchBG") as TweenAlpha;
        _spr = _viewSkin.GetSingleProperty("_spr") as TweenScale;
        _Fales1 = _viewSkin.GetSingleProperty("_Fales1") as GameObject;
        _Fales5 = _viewSkin.GetSingleProperty("_Fales5") as GameObject;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
