/*
 * Holds widget references for a growth background view. Each one is looked up by name in the view
 * skin when the view is built. Because of the `as` casts, a missing or mismatched entry leaves its
 * field null instead of throwing. The items include a scroll view, a grid, a GrowUpWrap, six item
 * objects, a level object and three mission objects.
 */
using UnityEngine;

public class GrowUpBGView : BaseScriptView
{

	public UIScrollView _sv;
	public UIGrid _grid;
	public GrowUpWrap _wrap;
	public GameObject _item0;
	public GameObject _item1;
	public GameObject _item2;
	public GameObject _item3;
	public GameObject _item4;
	public GameObject _item5;
	public GameObject _lv;
	public GameObject _missionpre1;
	public GameObject _missionpre2;
	public GameObject _missionpre3;
	public GrowUpBGView( GameObject viewObj )
            : base( viewObj )
        {

		// The lookup key for each field is the field's own name.
		_sv = _viewSkin.GetSingleProperty("_sv") as UIScrollView;
		_grid  = _viewSkin.GetSingleProperty("_grid") as UIGrid;
		_wrap  = _viewSkin.GetSingleProperty("_wrap") as GrowUpWrap;
		_item0  = _viewSkin.GetSingleProperty("_item0") as GameObject;
		_item1  = _viewSkin.GetSingleProperty("_item1") as GameObject;
		_item2  = _viewSkin.GetSingleProperty("_item2") as GameObject;
		_item3  = _viewSkin.GetSingleProperty("_item3") as GameObject;
		_item4  = _viewSkin.GetSingleProperty("_item4") as GameObject;
		_item5  = _viewSkin.GetSingleProperty("_item5") as GameObject;
		_lv  = _viewSkin.GetSingleProperty("_lv") as GameObject;
		_missionpre1  = _viewSkin.GetSingleProperty("_missionpre1") as GameObject;
		_missionpre2  = _viewSkin.GetSingleProperty("_missionpre2") as GameObject;
		_missionpre3  = _viewSkin.GetSingleProperty("_missionpre3") as GameObject;
        }

        /// <summary>
        /// Adds nothing beyond the base disposal.
        /// </summary>
        public override void Dispose()
        {
		base.Dispose();
        }

}
