/*
 * Fills one award row. OnInit builds the AwardSprPreView from the given GameObject and opens it,
 * and SetData then writes the goods name and count into that view's labels, so OnInit must run
 * first.
 */
using UnityEngine;
using Protocol;

public class AwardSprPreProxy : FrameBase.BaseViewProxy
{
	private AwardSprPreView mAwardSprPreView;
    private PsSimpleGoods mData;
    private Goods goods;

	public AwardSprPreProxy ()
	{
	
	}
	
	public override void OnInit(GameObject obj)
	{
		mView = new AwardSprPreView(obj);
        mAwardSprPreView = mView as AwardSprPreView;
		OnOpen ();
	}
	
    public void SetData(PsSimpleGoods obj)
	{
        mData = obj;
        // The goods entry is looked up by the item's metaId; the label shows its name, not the raw
        // id.
        goods = FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsID(mData.metaId);
        mAwardSprPreView._awardLab.text = goods.name;
        mAwardSprPreView._awardNumber.text = mData.count.ToString();
	}

	/// <summary>
	/// 打开界面 
	/// </summary>
	public override void OnOpen()
	{
		base.OnOpen();
	}
	
    /// <summary>
    /// 关闭界面
    /// </summary>
	public override void OnClose()
	{
		base.OnClose();
	
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		mAwardSprPreView=null;
		
	}
	
	
	
	
}
