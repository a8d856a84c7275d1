/*
 * Fetches the search label, search button and scroll-view object from the skin by name;
 * BlackListProxy builds its list proxy on _scrollView.
 */
using UnityEngine;

public class BlackListView : BaseScriptView
{
    public UILabel _searchlab;
    public GameObject _searchbtn;
    public GameObject _scrollView;
    public BlackListView(GameObject viewObj)
		: base(viewObj)
	{
        _searchlab = _viewSkin.GetSingleProperty("_searchlab") as UILabel;
        _searchbtn = _viewSkin.GetSingleProperty("_searchbtn") as GameObject;
        _scrollView = _viewSkin.GetSingleProperty("_scrollView") as GameObject;
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
