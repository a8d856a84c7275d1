/*
 * Fills one private-chat message row, either from a received chat message or from a role record,
 * and handles its small interactions. SetData(GcChatMessageReceive) stores the message in rawMsg
 * and picks the text or voice layout by whether its content is empty. It then styles the header
 * from the local player's data or from the sender's, and ends in SetMyCardLV or SetCardLV, which
 * set the card-level badge, the bubble sprite and the privilege colours. OnClickVoiceBtn later
 * reads rawMsg to play the voice and starts a timer that steps the _playing sprite through three
 * frames via UpDataSpr. ISUpData is the shared flag that keeps one such animation from starting on
 * top of another, and OnDestroy removes the timer.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class SiLiaoChatPreProxy : BaseViewProxy
{
	/// <summary>
	/// Typed alias of mView, set in OnInit; every other method reads the UI through it and
	/// OnDestroy clears it.
	/// </summary>
	private SiLiaoChatPreView mSiLiaoChatPreView;
	/// <summary>
	/// Role shown by this row; OnClickHead compares it with the local player's id, so a SetData
	/// call must set it before the head is clicked.
	/// </summary>
	private string RoleID  = string.Empty;
	private PsRoleInfo mRoleInfo;
	private PsFriendInfo mFriendInfo;
	/// <summary>
	/// True while the playing-icon animation timer is registered; OnClickVoiceBtn sets it, and
	/// UpDataSpr's last frame, SetVoice, OnClose and OnDestroy clear it.
	/// </summary>
	private bool ISUpData;
	/// <summary>
	/// Last message passed to SetData; the voice button and the card-level styling both read it.
	/// </summary>
	GcChatMessageReceive rawMsg;
	GameObject FrameEffect;
	public SiLiaoChatPreProxy()
		: base()
	{ }
	public override void OnInit(GameObject obj)
	{
		// The view is built before the click listeners are attached, because the listeners go on
		// widgets that the view constructor looks up.
		mView = new SiLiaoChatPreView(obj);
		mSiLiaoChatPreView = mView as SiLiaoChatPreView;
		UIEventListener.Get(mSiLiaoChatPreView._Voice.gameObject).onClick = OnClickVoiceBtn;
		UIEventListener.Get(mSiLiaoChatPreView._headspr.gameObject).onClick = OnClickHead;
		// Loads an effect under the _vip badge; the transform and the value 1 passed here come
		// back to LoadEffectNoScale as data[0] and data[1].
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect081", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mSiLiaoChatPreView._vip.transform,1);
		OnOpen();
	}
	/// <summary>
	/// Load callback that parents the loaded effect to the transform in data[0] at 0.7 scale. It
	/// gives each direct child a UIEffectQueue tied to that parent, with the render offset from
	/// data[1]. If data[0] is null or not a Transform, the effect is destroyed at once so no
	/// unparented copy is left.
	/// </summary>
	void LoadEffectNoScale(GameObject obj, params object[] data)
	{
		#region  data check
		if (data[0] == null)
		{
			GameObject.DestroyImmediate(obj);
			return;
		}
		Transform parentPanel = data[0] as Transform;
		if (parentPanel == null)
		{
			GameObject.DestroyImmediate(obj);
			return;
		}
		#endregion
		Transform trans = obj.transform;
		trans.SetParent(parentPanel.transform);
		trans.localPosition = CommonUtil.V3Zero;
		trans.localScale = new Vector3(0.7f, 0.7f, 0.7f);

		// Only direct children get the queue component; deeper descendants are not touched here.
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
	/// Clicking the head opens the info panel for the row's role, but does nothing on the player's
	/// own messages.
	/// </summary>
	void OnClickHead(GameObject go)
	{
		if (RoleID != Singleton<PlayerInfoManager>.Instance.RoleId)
		{
			Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		   EveryInfoPanelProxy.Instance.SetData(RoleID);
		}
	}
	/// <summary>
	/// Sets only the name and the sex icon from a role record; the head, bubble and badges keep
	/// whatever they showed before.
	/// </summary>
	public void SetData(PsRoleInfo RoleInfo,string content)
	{
	   
		 mRoleInfo = RoleInfo;
		 RoleID = RoleInfo.roleId;
		 if (RoleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
		 {
			 mSiLiaoChatPreView._name.text = Singleton<PlayerInfoManager>.Instance.Name;
			
		 }
		 mSiLiaoChatPreView._name.text = RoleInfo.name;
		// Any sex value other than MALE shows the girl icon here, while
		// SetData(GcChatMessageReceive) leaves the icon unchanged for values that are neither.
		if (RoleInfo.sex == (int)Sex.MALE)
		{
			mSiLiaoChatPreView._sex.spriteName = TextData.BoySpr;
		}
		else
		{
			mSiLiaoChatPreView._sex.spriteName = TextData.GirlSpr;
		}

	}
	/// <summary>
	/// Plays the message's voice on every click, but starts the animation only when it is not
	/// already running, so repeated clicks don't add more timers.
	/// </summary>
	void OnClickVoiceBtn(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		SingletonExtendMono<GCVoiceManager>.Instance.PlayVoice(rawMsg.voiceId);
		if (!ISUpData)
		{
			ISUpData = true;
			mSiLiaoChatPreView._playing.spriteName = "lt_yuyin2";
			// The 0.5 s timer keeps calling UpDataSpr until UpDataSpr removes it.
			SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, UpDataSpr);
		}
		

		
		
	}
	/// <summary>
	/// Advances the playing icon one frame per timer callback: lt_yuyin2 to lt_yuyin_3 to
	/// lt_yuyin_2 and back to lt_yuyin2, where it clears ISUpData and removes the timer. One play
	/// therefore shows three steps, about 1.5 s if the timer fires every 0.5 s.
	/// </summary>
	void UpDataSpr()
	{

		if (mSiLiaoChatPreView._playing.spriteName == "lt_yuyin2")
		{
			mSiLiaoChatPreView._playing.spriteName =  "lt_yuyin_3";
		}
		else if (mSiLiaoChatPreView._playing.spriteName ==  "lt_yuyin_2")
		{
			mSiLiaoChatPreView._playing.spriteName = "lt_yuyin2";
			ISUpData = false;
			SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataSpr);
		}
		else if (mSiLiaoChatPreView._playing.spriteName ==  "lt_yuyin_3")
		{
			mSiLiaoChatPreView._playing.spriteName =  "lt_yuyin_2";
		}
	}
	void LoadEffectFrame(Object obj, params object[] data)
		{
			Transform parentPanel = data[0] as Transform;
			FrameEffect = Object.Instantiate(obj) as GameObject;
			Transform trans = FrameEffect.transform;
			trans.SetParent(parentPanel.transform);
			trans.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			int childCount = trans.childCount;
			for (int i = 0; i < childCount; i++)
			{
				trans.GetChild(i).transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
			trans.localPosition = CommonUtil.V3Zero;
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
	/// Main entry for a received message. It resets the name and content colours first, so
	/// privilege colours applied by an earlier call are cleared before the card-level step decides
	/// them again.
	/// </summary>
	public void SetData(GcChatMessageReceive msg)
	{
		mSiLiaoChatPreView._name.color = ColorConvertTool.Intance.HexToColor(TextData.ChatNameInitColor);
		mSiLiaoChatPreView._content.color = ColorConvertTool.Intance.HexToColor(TextData.ChatContentInitColor);
		rawMsg = msg;
		RoleID = msg.senderInfo.roleId;
		bool IsVoice = false;
		// Null or empty content means a voice message; IsVoice then tells the card-level step to
		// style the voice sprite instead of the text.
		if (rawMsg.content == string.Empty || rawMsg.content == null)
		{
			SetVoice();
			IsVoice = true;
		}
		else
		{
			SetInfo();
			IsVoice = false;
		}
		// Own messages take face, sex and name from PlayerInfoManager and are laid out mirrored to
		// the left; other senders use senderInfo and are laid out to the right.
		if (rawMsg.senderInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
		{
			// Face is a comma-separated pair: part 0 goes to GetIcon for the head sprite and part
			// 1 for the frame; fewer than two parts falls back to a random face.
			string[] strarr = Singleton<PlayerInfoManager>.Instance.Face.Split(',');

			if (strarr == null || strarr.Length < 2)
			{
				strarr = Singleton<FaceManager>.Instance.RandomFace().Split(',');
			}
			mSiLiaoChatPreView._headspr.spriteName = Singleton<FaceManager>.Instance.GetIcon(strarr[0]);
			mSiLiaoChatPreView._headframspr.spriteName = Singleton<FaceManager>.Instance.GetIcon(strarr[1]);
			 
			if (Singleton<PlayerInfoManager>.Instance.Sex == (int)Sex.FEMALE)
			{
				mSiLiaoChatPreView._sex.spriteName = TextData.GirlSpr;
			}
			else if (Singleton<PlayerInfoManager>.Instance.Sex ==(int) Sex.MALE)
			{
				mSiLiaoChatPreView._sex.spriteName = TextData.BoySpr;
			}
			mSiLiaoChatPreView._name.text = Singleton<PlayerInfoManager>.Instance.Name;
			// Places the sex icon at the name's x minus its width minus 30: a name at x=100 with
			// width 80 puts the icon at -10, and a VIP badge later goes 60 further left, to -70.
			mSiLiaoChatPreView._sex.gameObject.transform.localPosition = new Vector3(mSiLiaoChatPreView._name.transform.localPosition.x - mSiLiaoChatPreView._name.width - 30f, mSiLiaoChatPreView._name.gameObject.transform.localPosition.y);
			SetMyCardLV(IsVoice);
		}
		else
		{
			
			string[] strarr = rawMsg.senderInfo.face.Split(',');

			if (strarr == null || strarr.Length < 2)
			{
				strarr = Singleton<FaceManager>.Instance.RandomFace().Split(',');
			}
			mSiLiaoChatPreView._headspr.spriteName = Singleton<FaceManager>.Instance.GetIcon(strarr[0]);
			mSiLiaoChatPreView._headframspr.spriteName = Singleton<FaceManager>.Instance.GetIcon(strarr[1]);
			 
			if (rawMsg.senderInfo.sex == (int)Sex.FEMALE)
			{
				mSiLiaoChatPreView._sex.spriteName = TextData.GirlSpr;
			}
			else if (rawMsg.senderInfo.sex == (int)Sex.MALE)
			{
				mSiLiaoChatPreView._sex.spriteName =  TextData.BoySpr;
			}
			mSiLiaoChatPreView._name.text = rawMsg.senderInfo.name;
			// Mirror of the own-message layout using x + width + 30: a name at x=100 with width 80
			// puts the sex icon at 210 and a VIP badge at 270.
			mSiLiaoChatPreView._sex.gameObject.transform.localPosition = new Vector3(mSiLiaoChatPreView._name.width + mSiLiaoChatPreView._name.transform.localPosition.x + 30f, mSiLiaoChatPreView._name.gameObject.transform.localPosition.y);
			SetCardLV(IsVoice);
		}
		
		
	}
	/// <summary>
	/// Card-level styling for the local player's own message, driven by PlayerInfoManager.VipLv.
	/// Level 0 hides the badge and uses the plain right bubble. Levels 1 and 2 show the matching
	/// badge, right bubble and privilege colours. Any other level hides the badge and logs an
	/// error.
	/// </summary>
	void SetMyCardLV(bool isVoice)
	{
		string[] vip1info = FrameBase.Singleton<MonthlyCardManager>.Instance.Getprivilege("11");//vip1特权
		string[] vip2info = FrameBase.Singleton<MonthlyCardManager>.Instance.Getprivilege("12");//vip2特权
		if (Singleton<PlayerInfoManager>.Instance.VipLv == 0)
		{
			mSiLiaoChatPreView._vip.gameObject.SetActive(false);
			if (isVoice)
			{
				mSiLiaoChatPreView._Voice.spriteName = TextData.Chatbgright;
			}
			else
			{
				mSiLiaoChatPreView._sprite.spriteName = TextData.Chatbgright;
			}
			 
		}
		else if (Singleton<PlayerInfoManager>.Instance.VipLv == 1)
		{
			mSiLiaoChatPreView._vip.gameObject.SetActive(true);
			mSiLiaoChatPreView._vip.spriteName = TextData.Vip_Month;
			mSiLiaoChatPreView._vip.gameObject.transform.localPosition = mSiLiaoChatPreView._sex.gameObject.transform.localPosition + new Vector3(-60f, 0f);
			if (isVoice)
			{
				mSiLiaoChatPreView._Voice.spriteName = TextData.Chatbgvip1right;
			}
			else
			{
				mSiLiaoChatPreView._sprite.spriteName = TextData.Chatbgvip1right;
			}

			// Each privilege entry is read as part|hexColour: part 1 colours the name, and part 2
			// colours the text content but is skipped for voice messages.
			for (int i = 0; i < vip1info.Length; i++)
			{
				string _Part = vip1info[i].Split('|')[0];
				string _Color = vip1info[i].Split('|')[1];
				if (_Part == "1")
				{
					mSiLiaoChatPreView._name.color = ColorConvertTool.Intance.HexToColor(_Color);
				}
				if (_Part == "2")
				{
					if (!isVoice)
					{
						mSiLiaoChatPreView._content.color = ColorConvertTool.Intance.HexToColor(_Color);
					}
					 
				}
			}
		}
		else if (Singleton<PlayerInfoManager>.Instance.VipLv == 2)
		{
			mSiLiaoChatPreView._vip.gameObject.SetActive(true);
			mSiLiaoChatPreView._vip.spriteName = TextData.Vip_Long;
			mSiLiaoChatPreView._vip.gameObject.transform.localPosition = mSiLiaoChatPreView._sex.gameObject.transform.localPosition + new Vector3(-60f, 0f);
			if (isVoice)
			{
				mSiLiaoChatPreView._Voice.spriteName =  TextData.Chatbgvip2right;
			}
			else
			{
				mSiLiaoChatPreView._sprite.spriteName =  TextData.Chatbgvip2right;
			}
			for (int i = 0; i < vip2info.Length; i++)
			{
				string _Part = vip2info[i].Split('|')[0];
				string _Color = vip2info[i].Split('|')[1];
				if (_Part == "1")
				{
					mSiLiaoChatPreView._name.color = ColorConvertTool.Intance.HexToColor(_Color);
				}
				if (_Part == "2")
				{
					if (!isVoice)
					{
						mSiLiaoChatPreView._content.color = ColorConvertTool.Intance.HexToColor(_Color);
					}
				}
			}
		}
		else
		{
			mSiLiaoChatPreView._vip.gameObject.SetActive(false);
			Debug.LogError("错误");
		}
	}
	/// <summary>
	/// Same steps as SetMyCardLV for other senders, but it reads rawMsg.cardLevel, uses the left
	/// bubble sprites and puts the badge 60 units right of the sex icon.
	/// </summary>
	void SetCardLV(bool isVoice)
	{
		string[] vip1info = FrameBase.Singleton<MonthlyCardManager>.Instance.Getprivilege("11");//vip1特权
		string[] vip2info = FrameBase.Singleton<MonthlyCardManager>.Instance.Getprivilege("12");//vip2特权
		if (rawMsg.cardLevel == 0)
		{
			mSiLiaoChatPreView._vip.gameObject.SetActive(false);
			if (isVoice)
			{
				mSiLiaoChatPreView._Voice.spriteName = TextData.Chatbgleft;
			}
			else
			{
				mSiLiaoChatPreView._sprite.spriteName = TextData.Chatbgleft;
			}
			
		}
		else if (rawMsg.cardLevel == 1)
		{
			mSiLiaoChatPreView._vip.gameObject.SetActive(true);
			mSiLiaoChatPreView._vip.spriteName = TextData.Vip_Month;
			mSiLiaoChatPreView._vip.gameObject.transform.localPosition = mSiLiaoChatPreView._sex.gameObject.transform.localPosition + new Vector3(60f, 0f);
			if (isVoice)
			{
				mSiLiaoChatPreView._Voice.spriteName = TextData.Chatbgvip1left;
			}
			else
			{
				mSiLiaoChatPreView._sprite.spriteName = TextData.Chatbgvip1left;
			}
			
			for (int i = 0; i < vip1info.Length; i++)
			{
				string _Part = vip1info[i].Split('|')[0];
				string _Color = vip1info[i].Split('|')[1];
				if (_Part == "1")
				{
					mSiLiaoChatPreView._name.color = ColorConvertTool.Intance.HexToColor(_Color);
				}
				if (_Part == "2")
				{
					if (!isVoice)
					{
						mSiLiaoChatPreView._content.color = ColorConvertTool.Intance.HexToColor(_Color);
					}
				}
			}
		}
		else if (rawMsg.cardLevel == 2)
		{
			mSiLiaoChatPreView._vip.gameObject.SetActive(true);
			mSiLiaoChatPreView._vip.spriteName = TextData.Vip_Long;
			mSiLiaoChatPreView._vip.gameObject.transform.localPosition = mSiLiaoChatPreView._sex.gameObject.transform.localPosition + new Vector3(60f, 0f);
			if (isVoice)
			{
				mSiLiaoChatPreView._Voice.spriteName = TextData.Chatbgvip2left;
			}
			else
			{
				mSiLiaoChatPreView._sprite.spriteName = TextData.Chatbgvip2left;
			}
			
			for (int i = 0; i < vip2info.Length; i++)
			{
				string _Part = vip2info[i].Split('|')[0];
				string _Color = vip2info[i].Split('|')[1];
				if (_Part == "1")
				{
					mSiLiaoChatPreView._name.color = ColorConvertTool.Intance.HexToColor(_Color);
				}
				if (_Part == "2")
				{
					if (!isVoice)
					{
						mSiLiaoChatPreView._content.color = ColorConvertTool.Intance.HexToColor(_Color);
					}
				}
			}
		}
		else
		{
			mSiLiaoChatPreView._vip.gameObject.SetActive(false);
			Debug.LogError("错误");
		}
	}
	/// <summary>
	/// Text layout: hides the voice widget, shows the bubble and sizes it from the label, so a
	/// 200×40 content label gives a 290×90 bubble.
	/// </summary>
	void SetInfo()
	{
		mSiLiaoChatPreView._Voice.gameObject.SetActive(false);
		if (!mSiLiaoChatPreView._sprite.gameObject.activeInHierarchy)
		{
			mSiLiaoChatPreView._sprite.gameObject.SetActive(true);
		}
		mSiLiaoChatPreView._content.text = rawMsg.content;
		// The label text is assigned just above so that its width and height reflect the new
		// content before the bubble is sized.
		mSiLiaoChatPreView._sprite.width =  mSiLiaoChatPreView._content.width + 90;
		mSiLiaoChatPreView._sprite.height = mSiLiaoChatPreView._content.height + 50;
	}
	/// <summary>
	/// Voice layout: resets the playing icon to its first frame and the animation flag, hides the
	/// text bubble and shows the voice widget.
	/// </summary>
	void SetVoice()
	{
		ISUpData = false;
		mSiLiaoChatPreView._playing.spriteName = "lt_yuyin2";
		mSiLiaoChatPreView._sprite.gameObject.SetActive(false);
		if (!mSiLiaoChatPreView._Voice.gameObject.activeInHierarchy)
		{
			mSiLiaoChatPreView._Voice.gameObject.SetActive(true);
		}
	}
	public override void OnOpen()
	{
		base.OnOpen();
	}
	
	public override void OnClose()
	{
		// Clearing the flag lets the next voice click start a fresh animation.
		ISUpData = false;
		base.OnClose();

	}
	public override void OnDestroy()
	{
		// The timer is removed before the view reference is cleared, because UpDataSpr reads
		// mSiLiaoChatPreView.
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataSpr);
		ISUpData = false;
		base.OnDestroy();
		mSiLiaoChatPreView = null;
	}

}
