/*
 * Holds the grid, the scroll view and 15 item objects for the exchange list. Each one is looked up
 * by its field name in the view skin; a missing entry leaves its field null. exchangeScrollProxy
 * wraps each item object in one pooled proxy.
 */
using UnityEngine;

public class exchangeScrollView : BaseScriptView
{

	public GameObject _grid;
	public GameObject _scrollview;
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
	public GameObject _item12;
	public GameObject _item13;
	public GameObject _item14;
	public exchangeScrollView( GameObject viewObj )
            : base( viewObj )
        {

		// Each field is looked up by its own name.
		_grid  = _viewSkin.GetSingleProperty("_grid") as GameObject;
		_scrollview  = _viewSkin.GetSingleProperty("_scrollview") as GameObject;
		_item0  = _viewSkin.GetSingleProperty("_item0") as GameObject;
		_item1  = _viewSkin.GetSingleProperty("_item1") as GameObject;
		_item2  = _viewSkin.GetSingleProperty("_item2") as GameObject;
		_item3  = _viewSkin.GetSingleProperty("_item3") as GameObject;
		_item4  = _viewSkin.GetSingleProperty("_item4") as GameObject;
		_item5  = _viewSkin.GetSingleProperty("_item5") as GameObject;
		_item6  = _viewSkin.GetSingleProperty("_item6") as GameObject;
		_item7  = _viewSkin.GetSingleProperty("_item7") as GameObject;
		_item8  = _viewSkin.GetSingleProperty("_item8") as GameObject;
		_item9  = _viewSkin.GetSingleProperty("_item9") as GameObject;
		_item10  = _viewSkin.GetSingleProperty("_item10") as GameObject;
		_item11  = _viewSkin.GetSingleProperty("_item11") as GameObject;
		_item12  = _viewSkin.GetSingleProperty("_item12") as GameObject;
		_item13  = _viewSkin.GetSingleProperty("_item13") as GameObject;
		_item14  = _viewSkin.GetSingleProperty("_item14") as GameObject;
        }

        /// <summary>
        /// Adds nothing beyond the base disposal.
        /// </summary>
        public override void Dispose()
        {
		base.Dispose();
        }

}
