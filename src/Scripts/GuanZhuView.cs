/*
 * Binds the panel's toggle, search input, search button and scroll view object by name from the
 * view skin; GuanZhuProxy wires the toggle and the scroll view.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class GuanZhuView : BaseScriptView
{
	public GameObject _Together;
	public UIInput _searchlab; //搜索框
	public GameObject _searchibtn; //搜索按钮
	public GameObject _scrollview; //滚动视图

	public GuanZhuView(GameObject viewObj)
		: base(viewObj)
	{
		_Together = _viewSkin.GetSingleProperty("_Together") as GameObject;
		_searchlab = _viewSkin.GetSingleProperty("_searchlab") as UIInput;
		_searchibtn = _viewSkin.GetSingleProperty("_searchibtn") as GameObject;
		_scrollview = _viewSkin.GetSingleProperty("_scrollview") as GameObject;
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
