/*
 * Owns the seven row proxies behind the scroll list and keeps two lists: all friends and the
 * mutual ones only. SetFriendSatate stores a new list and rebuilds the mutual subset. SetWrap then
 * pushes whichever list the toggle chose into the GuanZhuWrap and resets the scroll. The toggle
 * arrives through Action_TransmitTogther, which this proxy subscribes to only between OnOpen and
 * OnClose.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuanzhuSvProxy : BaseViewProxy
{
	private GuanzhuSvView mGuanzhuSvView;
	private GuanZhuPreProxy[] mGuanZhuPres;
	private bool isTogther;
	/// <summary>
	/// Never changed here, so every row is filled and paged as Guanzhu.
	/// </summary>
	private SendMsgType type= SendMsgType.Guanzhu;
	private List<PsFriendInfo> FriendsTogger = new List<PsFriendInfo>();
	private List<PsFriendInfo> Friends = new List<PsFriendInfo>();
	private bool Isfirst = true;
	public GuanzhuSvProxy()
	{

	}

	public override void OnInit(GameObject obj)
	{
		mView = new GuanzhuSvView(obj);
		mGuanzhuSvView = mView as GuanzhuSvView;
		mGuanZhuPres = new GuanZhuPreProxy[7];

		InitItem(mGuanzhuSvView._item0, 0);
		InitItem(mGuanzhuSvView._item1, 1);
		InitItem(mGuanzhuSvView._item2, 2);
		InitItem(mGuanzhuSvView._item3, 3);
		InitItem(mGuanzhuSvView._item4, 4);
		InitItem(mGuanzhuSvView._item5, 5);
		InitItem(mGuanzhuSvView._item6, 6);
		OnOpen();
	}

	/// <summary>
	/// Closes each row proxy, removing its click listener.
	/// </summary>
	public void OnInitState()
	{
		for (int i = 0; i < mGuanZhuPres.Length; i++)
		{
			mGuanZhuPres[i].OnClose();
		}
	}

	public override void OnOpen()
	{
		Isfirst = true;
		EventManager.Instance.AddEventListener(GameEventDefine.Action_TransmitTogther, TransmitTogther);
		base.OnOpen();
	}

	private void TransmitTogther(object obj)
	{
		isTogther = (bool)obj;
		SetWrap();
	}

	public void SetFriendSatate(List<PsFriendInfo> msg)
	{
		var count = msg.Count;
		// Holds the caller's list itself, so the Clear in OnClose also empties that list.
		Friends = msg;
		FriendsTogger.Clear();
		//循环遍历互相关注的数据
		for (int i = 0; i < count; i++)
		{
			if (msg[i].relation == PsFriendRelationType.FRD_RELATION_MUTUAL)
			{
				// An entry Contains already finds is not added twice.
				if (FriendsTogger.Contains(msg[i]))
				{
					continue;
				}
				else
				{
					FriendsTogger.Add(msg[i]);
				}
			}
		}
		SetWrap();
	}

	private void SetWrap()
	{
		if (isTogther)
		{
			mGuanzhuSvView._wrap.SetData(FriendsTogger, mGuanZhuPres,type);
		}
		else
		{
			mGuanzhuSvView._wrap.SetData(Friends, mGuanZhuPres, type);
		}
		// Switching the wrap off and on makes it re-run its enable path for the new data.
		mGuanzhuSvView._wrap.enabled = false;
		mGuanzhuSvView._wrap.enabled = true;
		mGuanzhuSvView._scrollview.ResetPosition();
		if (Isfirst)
		{
			Isfirst = false;
		}
	}

	private void InitItem(GameObject obj, int index)
	{
		GuanZhuPreProxy mGuanzhuProxy = new GuanZhuPreProxy();
		mGuanzhuProxy.OnInit(obj);
		mGuanZhuPres[index] = mGuanzhuProxy;
	}

	public override void OnClose()
	{
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_TransmitTogther, TransmitTogther);
		// Both lists are emptied, so after reopening nothing shows until SetFriendSatate is called
		// again.
		if (Friends != null)
		{
			Friends.Clear();
		}
		if (FriendsTogger != null)
		{
			FriendsTogger.Clear();
		}
		Isfirst = true;
		base.OnClose();
	}

	public override void OnDestroy()
	{
		this.OnClose();
		// Destroys and releases each pooled row before the base destroy.
		for (int i = 0, j = mGuanZhuPres.Length; i < j; i++)
		{
			mGuanZhuPres[i].OnDestroy();
			mGuanZhuPres[i] = null;
		}
		mGuanZhuPres = null;
		base.OnDestroy();
		mGuanzhuSvView = null;
	}
}
