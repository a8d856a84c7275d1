/*
 * Holds the widgets of the exchange panel, each looked up by its field name in the view skin.
 * exchangespProxy sizes _bg, sets the depth of _scrolllview relative to _thisPanel, and shows the
 * selection count in _num.
 */
using UnityEngine;

public class exchangespView : BaseScriptView
{

	public UISprite _bg;
	public UIPanel _scrolllview;
	public UIGrid _grid;
	public GameObject _exit;
	public GameObject _exchange;
	public UILabel _num;
    public UIPanel _thisPanel;
	public exchangespView( GameObject viewObj )
            : base( viewObj )
        {

		_bg  = _viewSkin.GetSingleProperty("_bg") as UISprite;
		_scrolllview  = _viewSkin.GetSingleProperty("_scrolllview") as UIPanel;
		_grid  = _viewSkin.GetSingleProperty("_grid") as UIGrid;
		_exit  = _viewSkin.GetSingleProperty("_exit") as GameObject;
		_exchange  = _viewSkin.GetSingleProperty("_exchange") as GameObject;
		_num  = _viewSkin.GetSingleProperty("_num") as UILabel;
        _thisPanel = _viewSkin.GetSingleProperty("_thisPanel") as UIPanel;
        }

        public override void Dispose()
        {
		base.Dispose();
        }

}
