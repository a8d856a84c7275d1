/*
 * Runs one entry in the private-chat room list. SetData fills it for a room from a role or a
 * friend record, and SetRed and SetBtnSpr update its unread dot and selected marker. A click
 * selects the room by clearing its notice and dispatching events. On release, a leftward drag of
 * more than 10 pixels slides the row left by a timer and shows its delete button, and clicking
 * that button dispatches the room id for deletion. MyRoomID is the key every event and check uses,
 * and CanMove and InPress gate the swipe.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using Protocol;
using System;

public class SiliaoPreProxy : BaseViewProxy
{
    SiliaoPreView mSiliaoPreView;
	/// <summary>
	/// InPress is true between a press that started a swipe and its release. CanMove stays false
	/// from that press until a click, SetDeleClose or OnOpen clears it, so a row already slid open
	/// accepts no second swipe.
	/// </summary>
	bool InPress;
	Vector3 MouesePos;
	/// <summary>
	/// Row position when the slide began; MovePre measures the distance travelled from it.
	/// </summary>
	Vector3 MviewPos;
	PsRoleInfo MyInfo;
	PsFriendInfo MyFriendInfo;
	public string MyRoomID;
	GameObject FrameEffect;
	private bool CanMove = true;
	/// <summary>
	/// One instance is refilled and dispatched on every click, so listeners receive the same object
	/// each time.
	/// </summary>
	SiLiaoPreInfo mSiLiaoPreInfo = new SiLiaoPreInfo();
    #region Init && Open && Close && Destroy    
	public SiliaoPreProxy() : base() { }
    public override void OnInit(GameObject obj)
    {
        mView = new SiliaoPreView(obj);
        mSiliaoPreView = mView as SiliaoPreView;
        UIEventListener.Get(mSiliaoPreView._btnpre.gameObject).onClick = OnClickbtnpre;
		UIEventListener.Get(mSiliaoPreView._btnpre.gameObject).onPress = OnPressbtnpre;
		UIEventListener.Get(mSiliaoPreView._Delet).onClick += OnClickDelet;
		
        OnOpen();
    }
	/// <summary>
	/// Marks this row as selected only when Roomid matches its own room, and always hides the
	/// delete button.
	/// </summary>
	public void SetBtnSpr(string Roomid)
	{
		if (Roomid.Equals(MyRoomID))
		{
			mSiliaoPreView._Click.SetActive(true);
		}
		else
		{
			mSiliaoPreView._Click.SetActive(false);
		}
		mSiliaoPreView._Delet.SetActive(false);
	}
	public void SetDeleClose()
	{
		CanMove = true;
		mSiliaoPreView._Delet.SetActive(false);
	}
	void OnClickDelet(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDeletRoomid, MyRoomID);
	}
	/// <summary>
	/// pos is the press state, true on press down and false on release. The swipe fires only when
	/// the release is more than 10 pixels left of the press point: press at x=300 and release at
	/// x=285 gives -15 and starts the slide, while release at x=295 gives -5 and just unlocks
	/// CanMove.
	/// </summary>
	public void OnPressbtnpre(GameObject go, bool pos)
	{
		if (pos&& CanMove)
		{
			CanMove = false;
			InPress = true;
			MouesePos = Input.mousePosition;
		}
		if (!pos && InPress)
		{
			if ((Input.mousePosition - MouesePos).x < -10)
			{
				InPress = false;
				MviewPos = mView.gameObject.transform.localPosition;

				SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.02f, MovePre);
				mSiliaoPreView._Delet.SetActive(true);
			}
			else
			{ 
			
				 CanMove = true;
			}
		
		}
	
	}
	/// <summary>
	/// Each timer callback shifts the row 30 units left; after five callbacks it has moved 150, so
	/// the timer is removed and the panel's SetBoxOpen is called.
	/// </summary>
	void MovePre()
	{
		mView.gameObject.transform.localPosition = mView.gameObject.transform.localPosition + new Vector3(-30, 0f);
		if ((MviewPos - mView.gameObject.transform.localPosition).x >= 150)
		{
			SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MovePre);
			SiLaioPanelProxy.Instance.SetBoxOpen();
		}
		
	}
    /// <summary>
    /// Shows or hides the unread dot depending on whether the global notice set holds this room.
    /// </summary>
    public void SetRed()
    {
        
        if(GlobalMessageHandler.SLChatNotices.Contains(MyRoomID))
        {
            mSiliaoPreView._red.SetActive(true);
        }
        else
        {
            mSiliaoPreView._red.SetActive(false);
        }
    }
	/// <summary>
	/// Only turns the dot on; a different room id leaves the dot as it is.
	/// </summary>
	public void SetRed(string roomID)
	{
		if (roomID.Equals(MyRoomID))
        {
            mSiliaoPreView._red.SetActive(true);
        }
        else
        {
        }
	}
    /// <summary>
    /// Does nothing while this row is already selected. Otherwise it marks the row selected,
    /// removes its room from the global notice set, clears the dot and resets any swipe state. It
    /// then dispatches the filled info when either record is set.
    /// </summary>
    void OnClickbtnpre(GameObject go)
    {
        if (mSiliaoPreView._Click.activeInHierarchy)
        {
            return ;
        }
        
        mSiLiaoPreInfo.friendInfo = MyFriendInfo;
        mSiLiaoPreInfo.roleInfo = MyInfo;
        mSiLiaoPreInfo.roomID = MyRoomID;
        mSiliaoPreView._Click.SetActive(true);
        GlobalMessageHandler.SLChatNotices.Remove(MyRoomID);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSIRed, MyRoomID);
        mSiliaoPreView._red.SetActive(false);
       
		CanMove = true;
		InPress = false;
		mSiliaoPreView._Delet.SetActive(false);
		if (MyInfo != null)
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSiLiaoPre, mSiLiaoPreInfo);
		}
		else if (MyFriendInfo != null)
		  {
			  Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSiLiaoPre, mSiLiaoPreInfo);
		  }
    }
	/// <summary>
	/// Fills the row from a role record, using the same comma-pair face rule as the chat row, with
	/// a random face when there are fewer than two parts.
	/// </summary>
	public void SetData(PsRoleInfo psroleinfo,string roomid)
    {
        Debug.Log(psroleinfo.name + "/" + psroleinfo.sex);
		MyRoomID = roomid;
		MyInfo = psroleinfo;
        mSiliaoPreView._name.text = psroleinfo.name;
        
        string[] strarr = psroleinfo.face.Split(',');

        if (strarr == null || strarr.Length < 2)
        {
            strarr = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mSiliaoPreView._head.spriteName = Singleton<FaceManager>.Instance.GetIcon(strarr[0]);
        mSiliaoPreView._headfram.spriteName = Singleton<FaceManager>.Instance.GetIcon(strarr[1]);

        if (psroleinfo.sex == (int)Sex.FEMALE)
        {
            mSiliaoPreView._sex.spriteName = TextData.GirlSpr;
        }
        else if(psroleinfo.sex == (int)Sex.MALE)
        {
            mSiliaoPreView._sex.spriteName = TextData.BoySpr;
        }
		mSiliaoPreView._Delet.SetActive(false);
		// The sex icon sits half the name width plus 30 to the right of the name's x, so width 100
		// at x=0 puts it at 80.
		mSiliaoPreView._sex.gameObject.transform.localPosition = new Vector3(mSiliaoPreView._name.width/2 + mSiliaoPreView._name.transform.localPosition.x+30f, mSiliaoPreView._name.gameObject.transform.localPosition.y);
    }

	void LoadEffectFrame(UnityEngine.Object obj, params object[] data)
	{
		Transform parentPanel = data[0] as Transform;
		FrameEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
		Transform trans = FrameEffect.transform;
		trans.SetParent(parentPanel.transform);
		trans.localPosition = CommonUtil.V3Zero;
		trans.localScale = CommonUtil.V3One;

		int childCount = trans.childCount;
		Transform child;
		UIEffectQueue _uIeffectQueue;
		int renderQueue = (int)data[1];
		for (int i = 0; i < childCount; i++)
		{
			child = trans.GetChild(i);
			_uIeffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
			_uIeffectQueue.basewidget = parentPanel.gameObject;
			_uIeffectQueue.rendererOffset = renderQueue;
		}
	}
	/// <summary>
	/// Same steps as the role overload, but it also shows the relation marker only for mutual
	/// friends. Each overload sets only its own record field, and OnClickbtnpre dispatches when
	/// either field is set.
	/// </summary>
	public void SetData(PsFriendInfo psroleinfo, string roomid)
	{
		Debug.Log(psroleinfo.name + "/" + psroleinfo.sex);
		MyRoomID = roomid;
		MyFriendInfo = psroleinfo;
		
		mSiliaoPreView._name.text = psroleinfo.name;

		string[] strarr = psroleinfo.face.Split(',');

		if (strarr == null || strarr.Length < 2)
		{
			strarr = Singleton<FaceManager>.Instance.RandomFace().Split(',');
		}
		mSiliaoPreView._head.spriteName = Singleton<FaceManager>.Instance.GetIcon(strarr[0]);
		mSiliaoPreView._headfram.spriteName = Singleton<FaceManager>.Instance.GetIcon(strarr[1]);

		if (psroleinfo.sex == (int)Sex.FEMALE)
		{
			mSiliaoPreView._sex.spriteName = TextData.GirlSpr;
		}
		else if (psroleinfo.sex == (int)Sex.MALE)
		{
			mSiliaoPreView._sex.spriteName =  TextData.BoySpr;
		}
		if (psroleinfo.relation ==(PsFriendRelationType) PsFriendRelationType.FRD_RELATION_MUTUAL)
		{
			mSiliaoPreView._Relation.SetActive(true);
		}
		else
		{
			mSiliaoPreView._Relation.SetActive(false);
		}
		mSiliaoPreView._Delet.SetActive(false);
		mSiliaoPreView._sex.gameObject.transform.localPosition = new Vector3(mSiliaoPreView._name.width/2 + mSiliaoPreView._name.transform.localPosition.x+30f, mSiliaoPreView._name.gameObject.transform.localPosition.y);
	}

    /// <summary>
    /// Resets the swipe state and hides the delete button each time the row opens.
    /// </summary>
    public override void OnOpen()
    {
		CanMove = true;
		InPress = false;
		mSiliaoPreView._Delet.SetActive(false);
        base.OnOpen();
    }
    
    /// <summary>
    /// Stops a slide in progress, so MovePre does not keep moving a closed row.
    /// </summary>
    public override void OnClose()
    {
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MovePre);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Calling OnClose here removes the slide timer before the view reference is dropped.
        OnClose();
        base.OnDestroy();
        mSiliaoPreView = null;
    }
    #endregion

}
