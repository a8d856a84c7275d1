/*
 * Renders one chat entry in the chat window and reacts to taps on it. OnInit builds the view,
 * wires the head and voice buttons and loads an effect under the VIP badge. SetWordmData then
 * takes a received message and picks the text or voice layout from its voiceId. Each layout fills
 * the avatar, frame, sex icon and name, then skins the bubble and badge by card level. Messages
 * from the local player use the player's own profile, right-side bubbles and SetMyCardLV; other
 * senders use the message's sender info, left-side bubbles and SetCardLV. The voice button plays
 * the clip and animates the playing icon with a timer event, which OnClose removes.
 */
using UnityEngine;
using Protocol;
using FrameBase;

public class ChatPreProxy : BaseViewProxy
{
	/// <summary>
	/// Message most recently passed to SetWordmData; the click handlers read its sender and
	/// voiceId, so they rely on that call having happened first.
	/// </summary>
	private GcChatMessageReceive mData;
	private ChatPreView mChatPreView;
	private MyData mydata;
	/// <summary>
	/// True while the playing-icon animation timer is registered, so repeated clicks on the voice
	/// button do not add a second timer event.
	/// </summary>
	private bool ISUpData=false;
	private GameObject FrameEffect;

	public ChatPreProxy()
	{

	}

	/// <summary>
	/// Creates the view before anything else, because the click wiring and effect parent below all
	/// read from mChatPreView.
	/// </summary>
	public override void OnInit (GameObject obj)
	{
		base.mView=new ChatPreView(obj);
		mChatPreView=mView as ChatPreView;
		UIEventListener.Get(mChatPreView.HeadBtn.gameObject).onClick=OnClickHeadBtn;
		UIEventListener.Get(mChatPreView.Voice.gameObject).onClick=OnClickVoiceBtn;

		mydata=new MyData();
		// The badge transform and offset 1 given here come back to LoadEffectNoScale as data[0]
		// and data[1].
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect081",LoadType.Type_UnFightEffect,LoadEffectNoScale,TextData.Asset_Prefab,mChatPreView._vip.transform,1);
		OnOpen();
	}
	/// <summary>
	/// Load callback for the badge effect. If data[0] is null or is not a Transform, the loaded
	/// object is destroyed at once rather than left unparented.
	/// </summary>
	private	void LoadEffectNoScale(GameObject obj,params object[]data)
	{
		if(data[0]==null)
		{
			GameObject.DestroyImmediate(obj);
			return;
		}
		Transform tran=data[0] as Transform;
		if(tran==null)
		{
			GameObject.DestroyImmediate(obj);
			return;
		}
		Transform objtran=obj.transform;
		objtran.SetParent(tran.transform);
		objtran.localPosition=CommonUtil.V3Zero;
		// Shrinks the effect to 70% of its prefab size so it fits the badge.
		objtran.localScale=new Vector3(0.7f,0.7f,0.7f);
		int count=objtran.childCount;
		Transform tem;
		UIEffectQueue queue;
		int tempoffset=(int)data[1];

		// Only direct children get a UIEffectQueue, each tied to the parent widget with the same
		// render offset so they draw in order with it.
		for(int i=0;i<count;++i)
		{
			tem=objtran.GetChild(i);
			queue=tem.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget=tran.gameObject;
			queue.rendererOffset=tempoffset;
		}
	}

	void OnClickHeadBtn(GameObject go)
	{
		// Tapping your own avatar does nothing; any other sender opens the info panel for their
		// roleId.
		if(mData.senderInfo.roleId!=Singleton<PlayerInfoManager>.Instance.RoleId)
		{
			EveryInfoPanelProxy.Instance.SetData(mData.senderInfo.roleId);
		}
	}

	void OnClickVoiceBtn(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

		SingletonExtendMono<GCVoiceManager>.Instance.PlayVoice(mData.voiceId);
		// The clip plays on every click, but the icon animation starts only when it is not already
		// running.
		if(!ISUpData)
		{
			ISUpData=true;
			mChatPreView._playing.spriteName="lt_yuyin2";
			SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f,UpDataSpr,0,false);
		}
	}

	/// <summary>
	/// Timer callback that steps the playing icon through lt_yuyin2, lt_yuyin_3, lt_yuyin_2 and
	/// back to lt_yuyin2. On that last step it clears ISUpData and removes itself, so a cycle ends
	/// after three ticks on the starting sprite. Any other sprite name leaves the icon and the
	/// timer unchanged.
	/// </summary>
	void UpDataSpr()
	{
		if(mChatPreView._playing.spriteName=="lt_yuyin2")
		{
			mChatPreView._playing.spriteName="lt_yuyin_3";
		}
		else if(mChatPreView._playing.spriteName=="lt_yuyin_2")
		{
			mChatPreView._playing.spriteName="lt_yuyin2";

			ISUpData=false;
			SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataSpr);
		}
		else if(mChatPreView._playing.spriteName=="lt_yuyin_3")
		{
			mChatPreView._playing.spriteName="lt_yuyin_2";
		}
	}

	public void SetWordmData(GcChatMessageReceive data)
	{
		mData=data;
		// Resets name and content colors to their defaults first, so colors set from privilege
		// entries for an earlier message do not carry over to this one.
		mChatPreView.NameLab.color=ColorConvertTool.Intance.HexToColor(TextData.ChatNameInitColor);
		mChatPreView.ContentLab.color=ColorConvertTool.Intance.HexToColor(TextData.ChatContentInitColor);
		// A null or empty voiceId means a text message; anything else uses the voice layout.
		if(data.voiceId==null ||data.voiceId.Length==0 )
		{
			mydata.MyType=ChatType.Message;
			mydata.MyInfo=mData;
			SetWordInfo();
		}
		else
		{
			mydata.MyType=ChatType.Voice;
			mydata.MyInfo=mData;
			SetWordVoice();
		}

		mydata.Mytransform=mChatPreView.ContentSpr.transform;

	}

	void LoadEffectFrame(UnityEngine.Object obj,params object[] data)
	{
		Transform tran=data[0] as Transform;

		FrameEffect=UnityEngine.Object.Instantiate(obj) as GameObject;
		Transform objtran=FrameEffect.transform;

		objtran.SetParent(tran.transform);
		objtran.localPosition=CommonUtil.V3Zero;
		objtran.localScale=CommonUtil.V3One;

		int count=objtran.childCount;
		Transform tem;
		UIEffectQueue queue;
		int tempoffset=(int)data[1];
		for(int i=0;i<count;++i)
		{
			tem=objtran.GetChild(i);
			queue=tem.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget=tran.gameObject;
			queue.rendererOffset=tempoffset;
		}
	}

	/// <summary>
	/// Skins the local player's own message from PlayerInfoManager.VipLv. Level 0 hides the badge
	/// and uses the plain right bubble. Level 1 uses privilege list "11" and level 2 uses "12". Any
	/// other level hides the badge and logs an error.
	/// </summary>
	void SetMyCardLV(bool isVoice)
	{
		string [] st1=Singleton<MonthlyCardManager>.Instance.Getprivilege("11");
		string [] st2=Singleton<MonthlyCardManager>.Instance.Getprivilege("12");
		if(Singleton<PlayerInfoManager>.Instance.VipLv==0)
		{
			mChatPreView._vip.gameObject.SetActive(false);
			if(isVoice)
				mChatPreView.Voice.spriteName=TextData.Chatbgright;
			else
				mChatPreView.ContentSpr.spriteName=TextData.Chatbgright;
		}
		else if(Singleton<PlayerInfoManager>.Instance.VipLv==1)
		{
			mChatPreView._vip.gameObject.SetActive(true);
			mChatPreView._vip.spriteName=TextData.Vip_Month;
			// Puts the badge 60 units left of the sex icon, on the same side the own-message
			// layout grows toward.
			mChatPreView._vip.gameObject.transform.localPosition=mChatPreView._sex.gameObject.transform.localPosition+new Vector3(-60,0,0);
			if(isVoice)
			{
				mChatPreView.Voice.spriteName=TextData.Chatbgvip1right;
			}
			else
			{
				mChatPreView.ContentSpr.spriteName=TextData.Chatbgvip1right;
			}
			// Each privilege entry reads "key|hexColor": key "1" sets the name color and key "2"
			// the content color, the latter only for text messages. Other keys are ignored, and a
			// later matching entry overrides an earlier one.
			for(int i=0;i<st1.Length;++i)
			{
				string str1=st1[i].Split('|')[0];
				string str2=st1[i].Split('|')[1];
				if(str1=="1")
				{
					mChatPreView.NameLab.color=ColorConvertTool.Intance.HexToColor(str2);
				}
				else if(str1=="2"&&!isVoice)
				{
					mChatPreView.ContentLab.color=ColorConvertTool.Intance.HexToColor(str2);
				}
			}

		}
		else if(Singleton<PlayerInfoManager>.Instance.VipLv==2)
		{
			mChatPreView._vip.gameObject.SetActive(true);
			mChatPreView._vip.spriteName=TextData.Vip_Long;
			mChatPreView._vip.gameObject.transform.localPosition=mChatPreView._sex.gameObject.transform.localPosition+new Vector3(-60,0,0);
			if(isVoice)
			{
				mChatPreView.Voice.spriteName=TextData.Chatbgvip2right;
			}
			else
			{
				mChatPreView.ContentSpr.spriteName=TextData.Chatbgvip2right;
			}
			for(int i=0;i<st2.Length;++i)
			{
				string str1=st2[i].Split('|')[0];
				string str2=st2[i].Split('|')[1];
				if(str1=="1")
				{
					mChatPreView.NameLab.color=ColorConvertTool.Intance.HexToColor(str2);
				}
				else if(str1=="2"&&!isVoice)
				{
					mChatPreView.ContentLab.color=ColorConvertTool.Intance.HexToColor(str2);
				}
			}
		}
		else
		{
			mChatPreView._vip.gameObject.SetActive(false);
			Debug.LogError("错误");
		}
	}

	/// <summary>
	/// Same as SetMyCardLV, but for other senders: it reads mData.cardLevel, uses left-side bubbles
	/// and places the badge 60 units right of the sex icon.
	/// </summary>
	void SetCardLV(bool isVoice)
	{
		string [] st1=Singleton<MonthlyCardManager>.Instance.Getprivilege("11");
		string [] st2=Singleton<MonthlyCardManager>.Instance.Getprivilege("12");
		if(mData.cardLevel==0)
		{
			mChatPreView._vip.gameObject.SetActive(false);
			if(isVoice)
				mChatPreView.Voice.spriteName=TextData.Chatbgleft;
			else
				mChatPreView.ContentSpr.spriteName=TextData.Chatbgleft;
		}
		else if(mData.cardLevel==1)
		{
			mChatPreView._vip.gameObject.SetActive(true);
			mChatPreView._vip.spriteName=TextData.Vip_Month;
			mChatPreView._vip.gameObject.transform.localPosition=mChatPreView._sex.gameObject.transform.localPosition+new Vector3(60,0,0);

			if(isVoice)
			{
				mChatPreView.Voice.spriteName=TextData.Chatbgvip1left;
			}
			else
			{
				mChatPreView.ContentSpr.spriteName=TextData.Chatbgvip1left;
			}
			for(int i=0;i<st1.Length;++i)
			{
				string str1=st1[i].Split('|')[0];
				string str2=st1[i].Split('|')[1];
				if(str1=="1")
				{
					mChatPreView.NameLab.color=ColorConvertTool.Intance.HexToColor(str2);
				}
				else if(str1=="2"&&!isVoice)
				{
					mChatPreView.ContentLab.color=ColorConvertTool.Intance.HexToColor(str2);
				}
			}
		}
		else if(mData.cardLevel==2)
		{
			mChatPreView._vip.gameObject.SetActive(true);
			mChatPreView._vip.spriteName=TextData.Vip_Long;
			mChatPreView._vip.gameObject.transform.localPosition=mChatPreView._sex.gameObject.transform.localPosition+new Vector3(60,0,0);
			if(isVoice)
			{
				mChatPreView.Voice.spriteName=TextData.Chatbgvip2left;
			}
			else
			{
				mChatPreView.ContentSpr.spriteName=TextData.Chatbgvip2left;
			}
			for(int i=0;i<st2.Length;++i)
			{
				string str1=st2[i].Split('|')[0];
				string str2=st2[i].Split('|')[1];
				if(str1=="1")
				{
					mChatPreView.NameLab.color=ColorConvertTool.Intance.HexToColor(str2);
				}
				else if(str1=="2"&&!isVoice)
				{
					mChatPreView.ContentLab.color=ColorConvertTool.Intance.HexToColor(str2);
				}
			}
		}
		else
		{
			mChatPreView._vip.gameObject.SetActive(false);
			Debug.LogError("错误");
		}
	}

	/// <summary>
	/// Lays out a voice message: fills the header from the local profile or the sender's info, then
	/// hides the text bubble and shows the voice button.
	/// </summary>
	void SetWordVoice()
	{
		// Clears the running flag so the next click can start the animation again; the playing
		// icon is reset to its first frame at the end.
		ISUpData=false;
		if(mydata.MyInfo.senderInfo.roleId==Singleton<PlayerInfoManager>.Instance.RoleId)
		{
			// The face string is comma-separated: part 0 is the head icon and part 1 the frame.
			// With fewer than two parts a random face is used instead.
			string[] faceStrs=Singleton<PlayerInfoManager>.Instance.Face.Split(',');
			if(faceStrs==null||faceStrs.Length<2)
			{
				faceStrs=Singleton<FaceManager>.Instance.RandomFace().Split(',');
			}
			mChatPreView.HeadBtn.spriteName=Singleton<FaceManager>.Instance.GetIcon(faceStrs[0]);
			mChatPreView.Headframe.spriteName=Singleton<FaceManager>.Instance.GetIcon(faceStrs[1]);
			// Sex 0 shows the girl icon and 1 the boy icon. Any other value keeps whatever icon
			// was shown before.
			if(Singleton<PlayerInfoManager>.Instance.Sex==0)
			{
				mChatPreView._sex.spriteName=TextData.GirlSpr;
			}
			else if(Singleton<PlayerInfoManager>.Instance.Sex==1)
			{
				mChatPreView._sex.spriteName=TextData.BoySpr;
			}
			mChatPreView.NameLab.text=Singleton<PlayerInfoManager>.Instance.Name;
			// For own messages the sex icon sits 30 units left of the name's left extent. For
			// example, a name at x=100 with width 80 puts the icon at x=-10.
			mChatPreView._sex.gameObject.transform.localPosition=new Vector3(mChatPreView.NameLab.transform.localPosition.x-mChatPreView.NameLab.width-30,mChatPreView.NameLab.gameObject.transform.localPosition.y,0);
			SetMyCardLV(true);
		}
		else
		{
			string[] faceStrs=mydata.MyInfo.senderInfo.face.Split(',');
			if(faceStrs==null||faceStrs.Length<2)
			{
				faceStrs=Singleton<FaceManager>.Instance.RandomFace().Split(',');
			}
			mChatPreView.HeadBtn.spriteName=Singleton<FaceManager>.Instance.GetIcon(faceStrs[0]);
			mChatPreView.Headframe.spriteName=Singleton<FaceManager>.Instance.GetIcon(faceStrs[1]);
			if(mydata.MyInfo.senderInfo.sex==0)
			{
				mChatPreView._sex.spriteName=TextData.GirlSpr;
			}
			else if(mydata.MyInfo.senderInfo.sex==1)
			{
				mChatPreView._sex.spriteName=TextData.BoySpr;
			}
			mChatPreView.NameLab.text=mData.senderInfo.name;
			// For other senders the icon sits 30 units past the name instead; the same name would
			// place it at x=210.
			mChatPreView._sex.gameObject.transform.localPosition=new Vector3(mChatPreView.NameLab.width+mChatPreView.NameLab.transform.localPosition.x+30,mChatPreView.NameLab.gameObject.transform.localPosition.y,0);
			SetCardLV(true);
		}
		if(mChatPreView.ContentSpr.gameObject.activeSelf)
		{
			mChatPreView.ContentSpr.gameObject.SetActive(false);
		}
		if(!mChatPreView.Voice.gameObject.activeSelf)
		{
			
			mChatPreView.Voice.gameObject.SetActive(true);
		}
		mChatPreView._playing.spriteName="lt_yuyin2";
	}

	/// <summary>
	/// Lays out a text message: shows the text bubble, hides the voice button, fills the header
	/// like SetWordVoice, then sets the content and sizes the bubble.
	/// </summary>
	void SetWordInfo()
	{
		if(mChatPreView.Voice.gameObject.activeSelf)
		{
			mChatPreView.Voice.gameObject.SetActive(false);
		}
		if(!mChatPreView.ContentSpr.gameObject.activeSelf)
		{
			mChatPreView.ContentSpr.gameObject.SetActive(true);
		}
		if(mydata.MyInfo.senderInfo.roleId==Singleton<PlayerInfoManager>.Instance.RoleId)
		{
			string[] faceStrs=Singleton<PlayerInfoManager>.Instance.Face.Split(',');
			if(faceStrs==null||faceStrs.Length<2)
			{
				faceStrs=Singleton<FaceManager>.Instance.RandomFace().Split(',');
			}
			mChatPreView.HeadBtn.spriteName=Singleton<FaceManager>.Instance.GetIcon(faceStrs[0]);
			mChatPreView.Headframe.spriteName=Singleton<FaceManager>.Instance.GetIcon(faceStrs[1]);
			if(Singleton<PlayerInfoManager>.Instance.Sex==0)
			{
				mChatPreView._sex.spriteName=TextData.GirlSpr;
			}
			else if(Singleton<PlayerInfoManager>.Instance.Sex==1)
			{
				mChatPreView._sex.spriteName=TextData.BoySpr;
			}
			mChatPreView.NameLab.text=Singleton<PlayerInfoManager>.Instance.Name;
			mChatPreView._sex.gameObject.transform.localPosition=new Vector3(mChatPreView.NameLab.transform.localPosition.x-mChatPreView.NameLab.width-30,mChatPreView.NameLab.gameObject.transform.localPosition.y,0);
			SetMyCardLV(false);
		}
		else
		{
			string[] faceStrs=mydata.MyInfo.senderInfo.face.Split(',');

			if(faceStrs==null||faceStrs.Length<2)
			{
				faceStrs=Singleton<FaceManager>.Instance.RandomFace().Split(',');
			}
			mChatPreView.HeadBtn.spriteName=Singleton<FaceManager>.Instance.GetIcon(faceStrs[0]);
			mChatPreView.Headframe.spriteName=Singleton<FaceManager>.Instance.GetIcon(faceStrs[1]);
			if(mydata.MyInfo.senderInfo.sex==0)
			{
				mChatPreView._sex.spriteName=TextData.GirlSpr;
			}
			else if(mydata.MyInfo.senderInfo.sex==1)
			{
				mChatPreView._sex.spriteName=TextData.BoySpr;
			}
			mChatPreView.NameLab.text=mData.senderInfo.name;
			mChatPreView._sex.gameObject.transform.localPosition=new Vector3(mChatPreView.NameLab.width+mChatPreView.NameLab.transform.localPosition.x+30,mChatPreView.NameLab.gameObject.transform.localPosition.y,0);
			SetCardLV(false);
		}
		mChatPreView.ContentLab.text=mData.content;
		// The bubble grows with the label by fixed padding. A 200x30 label gives a 290x80 bubble.
		mChatPreView.ContentSpr.width=mChatPreView.ContentLab.width+90;
		mChatPreView.ContentSpr.height=mChatPreView.ContentLab.height+50;
	}

	public override void OnOpen()
	{
		base.OnOpen();
	}

	/// <summary>
	/// Removes the animation timer so UpDataSpr does not keep firing after the entry is closed.
	/// </summary>
	public override void OnClose()
	{
		ISUpData=false;
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataSpr);
		base.OnClose();
	}

	public override void OnDestroy ()
	{
		// Runs the close cleanup before the base teardown; mChatPreView is cleared only after
		// both.
		OnClose ();
		base.OnDestroy ();
		mChatPreView=null;
	}
}
