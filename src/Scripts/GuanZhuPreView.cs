/*
 * Binds the widgets of one social list row by name from the view skin, for GuanZhuPreProxy to fill
 * and click. Each string must equal the skin's property name; a missing or differently typed
 * property leaves the field null through the as cast. GuanZhuPreViewData satisfies the message and
 * UI data interfaces with empty handlers.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class GuanZhuPreView : BaseScriptView
{
	public UISprite _head; //头像
	public UISprite _headfram; //画框
	public UILabel _name; //玩家名称
	public UILabel _grade; //段位
	public UISprite _gradespr; //段位头像
	public UILabel _state; //状态
	public GameObject _stateSpr; //状态头像
	/// <summary>
	/// Selection marker, shown on the one row whose id and type match the last click.
	/// </summary>
	public GameObject _toogle; //当前选中状态
	public GameObject _relation; //是否好友关系
	public UISprite _sex; //性别图片
	public GameObject _exit; //退出按钮
	/// <summary>
	/// Clickable root of the row; GuanZhuPreProxy attaches its click handler here.
	/// </summary>
	public GameObject _this; //玩家信息
	public UISprite _vip;  //VIP

	public GuanZhuPreView(GameObject viewObj)
		: base(viewObj)
	{
		_head = _viewSkin.GetSingleProperty("_head") as UISprite;
		_headfram = _viewSkin.GetSingleProperty("_headfram") as UISprite;
		_name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_grade = _viewSkin.GetSingleProperty("_grade") as UILabel;
		_gradespr = _viewSkin.GetSingleProperty("_gradespr") as UISprite;
		_state = _viewSkin.GetSingleProperty("_state") as UILabel;
		_stateSpr = _viewSkin.GetSingleProperty("_stateSpr") as GameObject;
		_toogle = _viewSkin.GetSingleProperty("_toogle") as GameObject;
		_relation = _viewSkin.GetSingleProperty("_relation") as GameObject;
		_sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
		_exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
		_this = _viewSkin.GetSingleProperty("_this") as GameObject;
		_vip = _viewSkin.GetSingleProperty("_vip") as UISprite;
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}

public class GuanZhuPreViewData : IMessageHandler, IUIData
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
