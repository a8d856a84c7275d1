/*
 * Drives a tower's name and health bar. SetMaxHp must run before SetHp or GetHpPre, since both
 * divide by mMaxHp. mHp stays -1 until the first SetHp.
 */
using UnityEngine;
using Protocol;


public class TowerNameProxy : FrameBase.BaseViewProxy,FightSceneNameViewBase {
	
	private TowerNameView mTowerNameView;
	private Protocol.PsCampType mpsCampType;
	private float mMaxHp;
	public float mHp = -1;
	public TowerNameProxy()
	{
	}
	#region Init
	public override void OnInit(GameObject obj)
	{
		mView = new TowerNameView(obj);
		mTowerNameView = mView as TowerNameView;
		
		OnOpen();
	}
	#endregion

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
		base.OnDestroy();
		mTowerNameView = null;
	}
	
	public void SetName (string name)
	{
		mTowerNameView._name.text = name;
	}
	public int GetHp()
	{
		return (int)mHp;
	}
	public float GetHpPre()
	{
		return mHp/mMaxHp;
	}
	public void SetHp (float hp)
	{
		
		mHp = hp;
		// At zero HP the view is moved off screen to CommonUtil.V3Out rather than updated.
		if(hp == 0)
		{
			mView.gameObject.transform.position = CommonUtil.V3Out;
		}
		else
		{
			// A full bar is 281 wide. With 50 of 200 HP the width is 50/200*281 = 70.25, truncated
			// to 70.
			mTowerNameView._hp.width = (int)(hp/mMaxHp * 281);
			mTowerNameView._hpLabel.text = string.Format("{0}{1}{2}",hp, "/",mMaxHp);
		}
	}
	
	public void SetMaxHp (float hp)
	{
		mMaxHp = hp;
	}
	
	public void SetShield(float hd)
	{
	}
	
	public void UpdateAttribute(PsAttributeInfo data)
	{
		if(data.type == PsAttributeType.ATTR_HP)
		{
			SetHp(data.value);
		}
	}
}
