/*
 * Binds the list panel's grid, scroll view, GuanZhuWrap and the seven row objects by name from the
 * view skin. GuanzhuSvProxy builds one GuanZhuPreProxy on each row object, in order _item0 to
 * _item6, and the wrap recycles them. A missing property leaves its field null through the as
 * cast. GuanzhuSvViewData implements the message and UI data interfaces with empty handlers.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class GuanzhuSvView : BaseScriptView
{
	public UIGrid _grid;
	public UIScrollView _scrollview;
	public GuanZhuWrap _wrap;
	public GameObject _item0;
	public GameObject _item1;
	public GameObject _item2;
	public GameObject _item3;
	public GameObject _item4;
	public GameObject _item5;
	public GameObject _item6;

	public GuanzhuSvView(GameObject viewObj)
		: base(viewObj)
	{
		_grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
		_scrollview = _viewSkin.GetSingleProperty("_scrollview") as UIScrollView;
		_wrap = _viewSkin.GetSingleProperty("_wrap") as GuanZhuWrap;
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

public class GuanzhuSvViewData : IMessageHandler, IUIData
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
