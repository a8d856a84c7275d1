/*
 * Gathers the recharge list's widgets from the view skin: twelve item objects that PaySvProxy
 * turns into offer slots, plus the scroll view and grid. Each lookup uses a key equal to the field
 * name, and an as cast leaves a field null when that entry is of another type.
 */
using UnityEngine;

public class PaySvView : BaseScriptView
{
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;
    public GameObject _item6;
    public GameObject _item7;
    public GameObject _item8;
    public GameObject _item9;
    public GameObject _item10;
    public GameObject _item11;

    public UIScrollView _scorllview;
    public UIGrid _grid;

    public PaySvView(GameObject viewObj) : base(viewObj)
    {

        // Item order matters, because PaySvProxy binds _itemN to slot N, and slot N shows charge
        // N.
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
        _item7 = _viewSkin.GetSingleProperty("_item7") as GameObject;
        _item8 = _viewSkin.GetSingleProperty("_item8") as GameObject;
        _item9 = _viewSkin.GetSingleProperty("_item9") as GameObject;
        _item10 = _viewSkin.GetSingleProperty("_item10") as GameObject;
        _item11 = _viewSkin.GetSingleProperty("_item11") as GameObject;

        _scorllview= _viewSkin.GetSingleProperty("_scorllview") as UIScrollView;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
    
}
