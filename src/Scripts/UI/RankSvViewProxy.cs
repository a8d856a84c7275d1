using System;
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using Protocol;

/// <summary>
/// Rank窗体逻辑层
/// </summary>
public class RankSvProxy : FrameBase.BaseViewProxy {

	/// <summary>
	/// The mrankpres.
	/// </summary>
	private RankPreProxy[] mrankpres;

	/// <summary>
	/// The m rank sv view.
	/// </summary>
	private RankSvView mRankSvView;

	/// <summary>
	/// The m myselfrankproxy.
	/// </summary>
	private RankPreProxy mmyselfrankproxy;
	
	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	public RankSvProxy(){}
	
	#region BaseViewProxy接口
	/// <summary>
	/// Raises the init event.
	/// </summary>
	/// <param name='obj'>Object.</param>
	public override void OnInit(GameObject obj){
		mView = new RankSvView(obj);
		mRankSvView = mView as RankSvView;
		// The player's own row has its own proxy, kept apart from the six list slots and never
		// closed after init.
		mmyselfrankproxy = new RankPreProxy();
		mmyselfrankproxy.OnInit(mRankSvView._item);
		// Size 6 must match the InitItem calls below; OnDestroy walks the whole array, so an
		// unfilled slot would throw.
		mrankpres = new RankPreProxy[6];
		InitItem(mRankSvView._item0,0);
		InitItem(mRankSvView._item1,1);
		InitItem(mRankSvView._item2,2);
		InitItem(mRankSvView._item3,3);
		InitItem(mRankSvView._item4,4);
		InitItem(mRankSvView._item5,5);
		OnOpen();
	}

	/// <summary>
	/// Inits the item.
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="index">Index.</param>
	private void InitItem(GameObject obj,int index){
		RankPreProxy item = new RankPreProxy();
		item.OnInit(obj);
		// Each list slot is closed right after init.
		item.OnClose();
		mrankpres[index] = item;
	}

	/// <summary>
	/// Closes all pre.
	/// </summary>
	public void CloseAllPre(){
		mRankSvView._wrap.CloseAllPre();
	}

	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="mdata">Mdata.</param>
	/// <param name="mRankData">M rank data.</param>
	/// <param name="Res">If set to <c>true</c> res.</param>
	public void SetData(List<PsRoleRankInfo> mdata,RankData mRankData,bool Res = true){
		// Toggling enabled re-runs the wrap's OnDisable/OnEnable after new data. Passing Res false
		// keeps the current scroll position.
		mRankSvView._wrap.SetData(mdata,mrankpres,mRankData);
		mRankSvView._wrap.enabled = false;
		mRankSvView._wrap.enabled = true;
		if(Res){
			mRankSvView._scrollview.ResetPosition();
		}
	}

	/// <summary>
	/// Sets the selft data.
	/// </summary>
	public void SetSelftData(){
		mmyselfrankproxy.SetSelfData();
	}

	/// <summary>
	/// Sets the selft data.
	/// </summary>
	/// <param name="mSelfInfo">M self info.</param>
	/// <param name="rank">Rank.</param>
	/// <param name="rankdata">Rankdata.</param>
	public void SetSelftData(Protocol.PsRoleRankInfo mSelfInfo,int rank,RankData rankdata){
		mmyselfrankproxy.SetSelfData(mSelfInfo,rank,rankdata);
	}
	
	/// <summary>
	/// Raises the open event.
	/// </summary>
	public override void OnOpen() {
		base.OnOpen();
	}
	
	/// <summary>
	/// Order the this instance.
	/// </summary>
	public override void OnClose() {
		base.OnClose();
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public override void OnDestroy() {
		// Closes this view before the slot proxies are destroyed and the array is dropped.
		OnClose();
		int count = mrankpres.Length;
		for(int index=0;index<count;index++){
			mrankpres[index].OnDestroy();
			mrankpres[index] = null;
		}
		mrankpres = null;
		base.OnDestroy();
		mRankSvView = null;
	}
	#endregion

}
