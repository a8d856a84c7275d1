/*
 * Recycles a pool of six mail item views over a list of PsEmail inside a wrap content. SetData
 * must supply the data and the proxy array before OnEnable, which otherwise returns without doing
 * anything; OnEnable then opens one pool item per mail and closes the rest.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using System.Collections.Generic;

public class MailWrap : UIWrapContent {
	int MaxSize=6;
	private int Count;
	private MailPreProxy[] mmailpreProxy;
	public List<PsEmail> mDatas;

	public bool GoOnSend=true;

	/// <summary>
	/// Example: 3 mails close proxies 3 to 5 and open 0 to 2, while 10 mails open all six. The
	/// proxy array needs at least six entries, because the loops index up to MaxSize.
	/// </summary>
	public void InitItemGameObject(int InCount)
	{
		itemSize = 190;
		if(InCount<MaxSize)
		{
			for(int i=InCount;i<MaxSize;i++)
			{
				mmailpreProxy[i].mView.Close();
			}
			for(int i=0;i<InCount;i++)
			{
				mmailpreProxy[i].mView.Open();
			}
		}else
		{
			for(int i=0;i<MaxSize;i++)
			{
				mmailpreProxy[i].mView.Open();
			}
		}

		if(InCount>0)
		Init(InCount-1);
	}

	public void SetData(List<PsEmail> data,MailPreProxy[] proxys)
	{		
		mDatas=data;
		mmailpreProxy = proxys;
	}
	
	public void OnEnable(){
		if (mDatas==null){
			return;
		}
		if(mmailpreProxy==null)
		{
			return;
		}
		Count = mDatas.Count;
		InitItemGameObject (Count);		
	}
	/// <summary>
	/// index is the pool slot and realIndex the position in mDatas; positions at or past Count are
	/// skipped.
	/// </summary>
	protected override void UpdateItem(int index, int realIndex)
	{
		if (realIndex >= Count)
			return;
		
		mmailpreProxy[index].SetData(mDatas[realIndex]);
		
	}
	
}
