/*
 * Hosts the list panel. It creates a GuanzhuSvProxy over the _scrollview object and forwards
 * friend lists to it. It also turns clicks on the _Together toggle into an Action_TransmitTogther
 * event carrying the toggle's value, which GuanzhuSvProxy uses to switch between the full and
 * mutual-only lists.
 */
using FrameBase;
using Protocol;
using System.Collections.Generic;
using UnityEngine;

public class GuanZhuProxy : BaseViewProxy
{
	private GuanZhuView mGuanZhuView;
	private GuanzhuSvProxy mGuanZhuSvProxy;
	private PsFriendInfo mData;
	private SendPlayerFlower pInfo;
	public GuanZhuProxy()
	{

	}

	public override void OnInit(GameObject obj)
	{
		mView = new GuanZhuView(obj);
		mGuanZhuView = mView as GuanZhuView;
		mGuanZhuSvProxy = new GuanzhuSvProxy();
		mGuanZhuSvProxy.OnInit(mGuanZhuView._scrollview);
		UIEventListener.Get(mGuanZhuView._Together).onClick += OnClickToggle;
		OnOpen();
	}
	
	public void OnInitState()
	{
		mGuanZhuSvProxy.OnInitState();
	}


	private void OnClickToggle(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		// Reads the toggle's value after the click and broadcasts it as a bool.
		bool chick = mGuanZhuView._Together.GetComponent<UIToggle>().value;
		EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmitTogther, chick);
	}

	public void SetFriendSatate(List<PsFriendInfo> msg)
	{
		mGuanZhuSvProxy.SetFriendSatate(msg);
	}

	public override void OnOpen()
	{
		base.OnOpen();
	}

	public override void OnClose()
	{
		base.OnClose();
	}

	public override void OnDestroy()
	{
		// Closes itself, destroys the child list proxy, then the base view.
		this.OnClose();
		mGuanZhuSvProxy.OnDestroy();
		base.OnDestroy();
		mGuanZhuView = null;
	}
}
