/*
 * Fetches the list's GuanZhuWrap under the key _grid, and seven item objects under _item0 to
 * _item6, from the skin. A missing key or a type mismatch leaves the field null through the `as`
 * cast.
 */
using UnityEngine;

public class BlackListSVView :BaseScriptView
{
    public GuanZhuWrap _grid;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;
    public GameObject _item6;
    public BlackListSVView(GameObject viewObj)
		: base(viewObj)
	{
        _grid = _viewSkin.GetSingleProperty("_grid") as GuanZhuWrap;

        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
