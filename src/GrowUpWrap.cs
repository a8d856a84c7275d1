/*
 * Recycles a pool of six GrowUpProPreProxy slots over a levelQuest array: SetData supplies both,
 * OnEnable opens as many slot views as there are entries, and UpdateItem binds data index
 * realIndex to slot index.
 */
using UnityEngine;

public class GrowUpWrap : UIWrapContent {

	private int Count;
	private GrowUpProPreProxy[] mranklistpres;
	private levelQuest[] mDatas;
	int MaxSize = 6;
	public void InitItemGameObject(int InCount)
	{
		itemSize = 180;
		if (InCount<MaxSize) {
			for(int i=InCount;i<MaxSize;i++)
			{
				mranklistpres[i].mView.Close();
			}
			for(int i=0;i<InCount;i++)
			{
				mranklistpres[i].mView.Open();
			}
		}
		else
		{
			for(int i=0;i<MaxSize;i++)
			{
				mranklistpres[i].mView.Open();
			}
		}

		Init(InCount-1);
	}
	public void SetData(levelQuest[] data,GrowUpProPreProxy[] proxys)
	{
		mDatas=data;
		mranklistpres=proxys;
	}
	public void OnEnable()
	{
		
		
		if(mDatas==null)
		{
			return;
		}
		
		Count = mDatas.Length;
		InitItemGameObject(Count);
	}
	/// <summary>
	/// The last entry is bound with isShow false, which hides its _isShow object.
	/// </summary>
	protected override void UpdateItem(int index, int realIndex)
	{
		if (realIndex >= Count) 
			return;		
		if(realIndex==Count-1)
		{
			mranklistpres[index].SetData(mDatas[realIndex],false);
		}else
		{
			mranklistpres[index].SetData(mDatas[realIndex],true);
		}
	}

	
}
