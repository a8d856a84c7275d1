/*
 * Holds the mail list's scroll view, grid, MailWrap and six row slots. The constructor fetches
 * each one from the view skin by its field name. With a C# as-cast, an entry that is missing or of
 * another type leaves its field null.
 */
using UnityEngine;

public class MailSVView : BaseScriptView {
    public UIScrollView _scrollview;
    public UIGrid _grid;
    /// <summary>
    /// The MailWrap that receives the mail list and row proxies in MailSVProxy.SetData.
    /// </summary>
    public MailWrap _wrap;
    /// <summary>
    /// Six row slots, each handed to its own MailPreProxy by MailSVProxy.OnInit.
    /// </summary>
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
	public GameObject _item5;

    public MailSVView(GameObject viewObj):base(viewObj)
    {
        _scrollview = _viewSkin.GetSingleProperty("_scrollview") as UIScrollView;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _wrap = _viewSkin.GetSingleProperty("_wrap") as MailWrap;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
		_item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
    }
	
	public override void Dispose () 
	{
		base.Dispose ();
	}
}
