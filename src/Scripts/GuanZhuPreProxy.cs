/*
 * Drives one row of a social list, showing either a PsFriendInfo entry or a GcFriendSearch result
 * in the bound GuanZhuPreView. SetData fills the widgets and then calls OnOpen, which subscribes
 * the row to Action_TransmitClickBtn. A click broadcasts the row's role id and type on that event.
 * Every subscribed row compares the pair with its own and shows its _toogle marker only on a
 * match, so one row is marked at a time. The clicked id is also stored on SocialProxy, so a row
 * refilled later can restore the marker through SetClick.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class GuanZhuPreProxy : BaseViewProxy
{
	private GuanzhuPreSiliaoInfo mGuanzhuPreSiliaoInfo;
	private GuanzhuPreBtn mGuanzhuPreBtn;
	private GuanZhuPreView mGuanZhuPreView;
	private PsFriendInfo mData;
	private GcFriendSearch mRoleInfo;
	private SendMsgType mytype;
	private string thisRoid = string.Empty;
	/// <summary>
	/// Passed on as the info event's state: -2 offline, -1 online, 1 fighting. An unlisted state
	/// keeps the previous value.
	/// </summary>
	private int thisstate = -2;
	private GameObject FrameEffect;
	public GuanZhuPreProxy()
	{

	}

	/// <summary>
	/// Load callback for the VIP effect. data[0] is the parent transform and data[1] the renderer
	/// offset, here the _vip transform and 1 from OnInit. If there is no parent, the loaded object
	/// is destroyed immediately so it does not linger.
	/// </summary>
	private void LoadEffectNoScale(GameObject obj, params object[] data)
	{
		if (data[0] == null)
		{
			GameObject.DestroyImmediate(obj);
			return;
		}

		Transform widget = data[0] as Transform;
		if (widget == null)
		{
			GameObject.DestroyImmediate(obj);
			return;
		}

		Transform effect = obj.transform;
		effect.SetParent(widget.transform);
		effect.localPosition = CommonUtil.V3Zero;
		effect.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		var count = effect.childCount;
		for (int i = 0; i < count; i++)
		{
			var child = effect.GetChild(i);
			// Each direct child gets a UIEffectQueue tied to the parent widget, with data[1]
			// unboxed as an int offset.
			var queue = child.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget = widget.gameObject;
			queue.rendererOffset = (int)data[1];
		}
	}

	public override void OnInit(GameObject obj)
	{
		mView = new GuanZhuPreView(obj);
		mGuanZhuPreView = mView as GuanZhuPreView;
		UIEventListener.Get(mGuanZhuPreView._this).onClick = OnClickthisBtn;
		mGuanzhuPreBtn = new GuanzhuPreBtn();
		mGuanzhuPreSiliaoInfo = new GuanzhuPreSiliaoInfo();
		// The effect is attached under the _vip sprite, so it is shown or hidden together with the
		// VIP badge.
		ResourceManager.Instance.LoadEffect("Q_Effect081", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mGuanZhuPreView._vip.transform, 1);
		// The row starts closed with no click listener; the first SetData opens it.
		OnClose();
	}

	/// <summary>
	/// Copies the row's current id, type, data and state into the two reused message objects, then
	/// dispatches them.
	/// </summary>
	private void OnClickthisBtn(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		mGuanzhuPreBtn.roleID = thisRoid;
		mGuanzhuPreBtn.type = mytype;
		mGuanzhuPreSiliaoInfo.FriendInfo = mData;
		mGuanzhuPreSiliaoInfo.type = mytype;
		mGuanzhuPreSiliaoInfo.state = thisstate;
		if (mytype == SendMsgType.Guanzhu)
		{
			// Remembered so a row reused for the same id can show the marker again in SetClick.
			SocialProxy.Instance.ClickGZID = thisRoid;
		}
		else if (mytype == SendMsgType.Fensi)
		{
			SocialProxy.Instance.ClickFSID = thisRoid;
		}
		// The click event goes out first so all rows update their marker before the detail event.
		// Friend data takes priority over search data.
		EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmitClickBtn, mGuanzhuPreBtn);
		if (mData != null)
		{
			EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmitGuanZhuInfo, mGuanzhuPreSiliaoInfo);
		}
		else if (mRoleInfo != null)
		{
			EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmitIniviteInfo, mRoleInfo);
		}
		else
		{
			Debug.Log("没有数据");
		}
	}

	private void LoadEffectFrame(UnityEngine.Object obj, params object[] data)
	{
		Transform widget = data[0] as Transform;
		FrameEffect = UnityEngine.Object.Instantiate(obj) as GameObject;

		Transform effect = FrameEffect.transform;
		effect.SetParent(widget.transform);
		effect.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		var count = effect.childCount;
		for (int i = 0; i < count; i++)
			effect.GetChild(i).transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		effect.localPosition = CommonUtil.V3Zero;
		var subcount = effect.childCount;
		for (int i = 0; i < subcount; i++)
		{
			var child = effect.GetChild(i);
			var queue = child.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget = widget.gameObject;
			queue.rendererOffset = (int)data[1];
		}
	}


	public void SetData(PsFriendInfo mDatas, SendMsgType MyType)
	{
		mData = mDatas;
		// mData must not be null; its roleId is read here without a check.
		thisRoid = mData.roleId;
		mGuanZhuPreView._toogle.SetActive(false);
		mytype = MyType;
		mGuanZhuPreView._name.text = mDatas.name;
		//设置头像
		string[] face = mData.face.Split(',');
		if (face == null || face.Length < 2)
		{
			face = FaceManager.Instance.RandomFace().Split(',');
		}
		mGuanZhuPreView._head.spriteName = FaceManager.Instance.GetIcon(face[0]);
		mGuanZhuPreView._headfram.spriteName = FaceManager.Instance.GetIcon(face[1]);
		if (mData.sex == 0)
		{
			mGuanZhuPreView._sex.spriteName = TextData.GirlSpr;
		}
		else if (mData.sex == 1)
		{
			mGuanZhuPreView._sex.spriteName = TextData.BoySpr;
		}
		//设置VIP
		var level = mData.cardLevel;
		// Card level 1 shows the month badge and 2 the long badge. 0 or any other value hides it.
		if (level == 0)
		{
			mGuanZhuPreView._vip.gameObject.SetActive(false);
		}
		else if (level == 1)
		{
			mGuanZhuPreView._vip.gameObject.SetActive(true);
			mGuanZhuPreView._vip.spriteName = TextData.Vip_Month;
		}
		else if (level == 2)
		{
			mGuanZhuPreView._vip.gameObject.SetActive(true);
			mGuanZhuPreView._vip.spriteName = TextData.Vip_Long;

		}
		else
		{
			mGuanZhuPreView._vip.gameObject.SetActive(false);
		}
		//设置段位
		mGuanZhuPreView._grade.text = BeltManager.Instance.GetGradeName((int)mData.score);
		mGuanZhuPreView._gradespr.spriteName = BeltManager.Instance.GetGradeIcon((int)mData.score);
		//设置关系
		if (mDatas.relation == PsFriendRelationType.FRD_RELATION_MUTUAL)
		{
			mGuanZhuPreView._relation.SetActive(true);
		}
		else
		{
			mGuanZhuPreView._relation.SetActive(false);
		}
		//设置状态
		if (mData.state == PsStateType.STATE_OFFLINE)
		{
			thisstate = -2;
			mGuanZhuPreView._state.text = TextData.OffLine;
			mGuanZhuPreView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorOffLine);
		}
		else if (mData.state == PsStateType.STATE_ONLINE)
		{
			thisstate = -1;
			mGuanZhuPreView._state.text = TextData.OnLine;
			mGuanZhuPreView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorOnLine);
		}
		else if (mData.state == PsStateType.STATE_FIGHTING)
		{
			thisstate = 1;
			mGuanZhuPreView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorFight);
			mGuanZhuPreView._state.text = TextData.Fighting;
		}
		//在点击列表中显示
		SetClick();
		OnOpen();
	}

	/// <summary>
	/// Fills the row from a search result with type Invite. There is no VIP, relation or online
	/// state, so those widgets keep whatever they last showed.
	/// </summary>
	public void SetData(GcFriendSearch mData)
	{
		mRoleInfo = mData;
		thisRoid = mData.info.roleId;
		mytype = SendMsgType.Invite;
		mGuanZhuPreView._toogle.SetActive(false);
		mGuanZhuPreView._name.text = mData.info.name;
		//设置头像
		string[] face = mData.info.face.Split(',');
		if (face == null || face.Length < 2)
		{
			face = FaceManager.Instance.RandomFace().Split(',');
		}
		mGuanZhuPreView._head.spriteName = FaceManager.Instance.GetIcon(face[0]);
		mGuanZhuPreView._headfram.spriteName = FaceManager.Instance.GetIcon(face[1]);
		if (mData.info.sex == 0)
		{
			mGuanZhuPreView._sex.spriteName = TextData.GirlSpr;
		}
		else if (mData.info.sex == 1)
		{
			mGuanZhuPreView._sex.spriteName = TextData.BoySpr;
		}
		//设置段位
		mGuanZhuPreView._grade.text = BeltManager.Instance.GetGradeName(mData.info.score);
		mGuanZhuPreView._gradespr.spriteName = BeltManager.Instance.GetGradeIcon(mData.info.score);
		OnOpen();
	}

	private void SetState()
	{

	}

	/// <summary>
	/// Restores the marker from the ids stored on SocialProxy. When ClickGZID is non-empty, the
	/// ClickFSID branch is never reached, so a Fensi row is marked only while ClickGZID is empty.
	/// </summary>
	private void SetClick()
	{
		mGuanZhuPreView._toogle.SetActive(false);
		if (SocialProxy.Instance.ClickGZID != string.Empty)
		{
			if (SocialProxy.Instance.ClickGZID == thisRoid && mytype == SendMsgType.Guanzhu)
			{
				mGuanZhuPreView._toogle.SetActive(true);
			}
		}
		else if (SocialProxy.Instance.ClickFSID != string.Empty)
		{
			if (SocialProxy.Instance.ClickFSID == thisRoid && mytype == SendMsgType.Fensi)
			{
				mGuanZhuPreView._toogle.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Listener for the click event. It marks this row only when both the role id and the type
	/// equal the clicked row's.
	/// </summary>
	private void TransmitClickBtn(object obj)
	{
		GuanzhuPreBtn mClickTemp = (GuanzhuPreBtn)obj;
		if (mGuanZhuPreView == null)
		{
			return;
		}
		if (mClickTemp.roleID == thisRoid && mClickTemp.type == mytype)
		{
			mGuanZhuPreView._toogle.SetActive(true);
		}
		else
		{
			mGuanZhuPreView._toogle.SetActive(false);
		}
	}

	public override void OnOpen()
	{
		EventManager.Instance.AddEventListener(GameEventDefine.Action_TransmitClickBtn, TransmitClickBtn);
		base.OnOpen();
	}

	public override void OnClose()
	{
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_TransmitClickBtn, TransmitClickBtn);
		base.OnClose();
	}

	/// <summary>
	/// Unsubscribes before the base destroy and then drops the view, so TransmitClickBtn's null
	/// check stops further work.
	/// </summary>
	public override void OnDestroy()
	{
		this.OnClose();
		base.OnDestroy();
		mGuanZhuPreView = null;
	}
}
