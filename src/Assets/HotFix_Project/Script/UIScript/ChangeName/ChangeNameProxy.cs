/*
 * Runs the rename panel, which also handles first-time role setup. OnInit builds the view,
 * stretches the backgrounds to the screen, wires the buttons and calls OnOpen. OnOpen registers
 * ChangeNameViewData's server handlers and two event listeners, then sets up the panel in one of
 * two ways: a new player picks a gender and has no exit button, while an existing player sees a
 * free or paid cost taken from the "freeNameNum" setting. It then asks the server for a random
 * name. Replies come back as events: RandomNameLabel fills the input, and IsStandardName applies a
 * successful change or shows a timed tip.
 */
using System;
using UnityEngine;
using FrameBase;
using Protocol;
public class ChangeNameProxy:BaseViewProxy
{
	/// <summary>
	/// Typed view of the base mView field, so widgets can be reached without casting each time.
	/// </summary>
	private ChangeNameView mChangeNameView;
	private ChangeNameViewData mChangeNameViewData;
	private UIPanel thisPanel;
	private Vector3 NoIsNew = new Vector3(-4,2);
	/// <summary>
	/// Keeps the full random name from the server, even when the input shows a shortened one.
	/// </summary>
	private string RanDomName =string.Empty;
	public ChangeNameProxy()
	{
	}
	public 	override void OnInit (GameObject obj)
	{
		mView = new ChangeNameView(obj);
		mChangeNameView = mView as ChangeNameView;
		mChangeNameViewData = new ChangeNameViewData ();
		// Background size is the screen size times the UIManager scale, rounded up; for example, a
		// screen 1080 pixels high with a scale of 0.5 gives a height of 540.
		float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre ();
		mChangeNameView._bg.height = Mathf.CeilToInt (Screen.height * scale);
		mChangeNameView._bg.width = Mathf.CeilToInt (Screen.width * scale);
		// Resetting localScale to one keeps the computed size from being multiplied again by a
		// scale left on the transform.
		mChangeNameView._bg.transform.localScale = Vector3.one;
		mChangeNameView._bgTex.height = Mathf.CeilToInt (Screen.height * scale);
		mChangeNameView._bgTex.width = Mathf.CeilToInt (Screen.width * scale);
		mChangeNameView._bgTex.transform.localScale = Vector3.one;
		UIEventListener.Get (mChangeNameView.RandomNameBtn).onClick += this.OnClickRandomNameBtn ;
		UIEventListener.Get (mChangeNameView.SureChangeNameBtn.gameObject).onClick += this.OnClickSureChangeNameBtn ;
		UIEventListener.Get (mChangeNameView.exitchangenamebtn).onClick += this.OnClickexitchangenamebtn ;
		UIEventListener.Get (mChangeNameView.BoyBtn).onClick += this.OnClickBoyBtn;
		UIEventListener.Get (mChangeNameView.GirlBtn).onClick += this.OnClickGirlBtn;
		// This must be fetched before OnOpen, because OnOpen sets the panel's depth.
		thisPanel = mChangeNameView.gameObject.GetComponent<UIPanel> ();
		OnOpen ();
	}
		
	/// <summary>
	/// Which sprite is active holds the chosen gender; other handlers read BoySpr.activeInHierarchy
	/// as sex 1 and anything else as 0.
	/// </summary>
	private	void OnClickBoyBtn(GameObject go)
	{
		FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		mChangeNameView.BoySpr.SetActive(true);
		mChangeNameView.GirlSpr.SetActive(false);
	}

	private	void OnClickGirlBtn(GameObject go)
	{
		FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		mChangeNameView.BoySpr.SetActive(false);
		mChangeNameView.GirlSpr.SetActive(true);
	}

	private void OnClickexitchangenamebtn(GameObject go)
	{
		FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		FrameBase.SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ChangeName);
	}
	/// <summary>
	/// Confirm callback for a paid rename: it closes the popup and sends the typed name with the
	/// stored Face and Sex unchanged.
	/// </summary>
	void SendSureName()
	{
		PopNotProxy.Instance.OnClose ();
		FrameBase.Singleton<NetMessageSendManager>.Instance.SendPlayerChangeName (GameConfig.roleId, mChangeNameView.NameLab.value, Singleton<PlayerInfoManager>.Instance.Face ,Singleton<PlayerInfoManager>.Instance.Sex);
	}

	/// <summary>
	/// A length of 1 to 6 from ChectBlankStrToByteLength is accepted. A result of -1 or 0 shows the
	/// invalid-name tip, and more than 6 shows the too-long tip. Each tip is cleared by HideTips
	/// through a timed event.
	/// </summary>
	private void OnClickSureChangeNameBtn(GameObject go)
	{
		FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		int num = ChectUpString.Intance.ChectBlankStrToByteLength (mChangeNameView.NameLab.value);
		if (num <= 6 && num > 0) {
			string face = FrameBase.Singleton<FaceManager>.Instance.RandomFace ();
			// New player: sends a random face and the chosen sex. Paid rename (RMBSpr visible):
			// asks for confirmation first. Otherwise: sends at once with the stored face and the
			// chosen sex.
			if (Singleton<PlayerInfoManager>.Instance.IsNew) {
				if (mChangeNameView.BoySpr.activeInHierarchy) {
					Singleton<PlayerInfoManager>.Instance.Sex = 1;
				} else {
					Singleton<PlayerInfoManager>.Instance.Sex = 0;
				}
				FrameBase.Singleton<NetMessageSendManager>.Instance.SendPlayerChangeName (GameConfig.roleId, mChangeNameView.NameLab.value, face ,Singleton<PlayerInfoManager>.Instance.Sex);
			} else if (mChangeNameView.RMBSpr.activeInHierarchy) {
				// The cost is parsed from the label text that OnOpen filled from the setting; for
				// example, a cost of "50" with Diamond 30 shows the shortage tip and sends
				// nothing.
				if (Singleton<PlayerInfoManager>.Instance.Diamond >= int.Parse (mChangeNameView.RMBValue.text)) {
					PopNotProxy.Instance.SetData (TextData.Cancel, TextData.Confirm, "是否以"+mChangeNameView.RMBValue.text +"点券更改名字", SendSureName, null);
				} else {
					TipsProxy.Instance.SetData ("点券不足");
				}
			} else {
				if (mChangeNameView.BoySpr.activeInHierarchy) {
					Singleton<PlayerInfoManager>.Instance.Sex = 1;
				} else {
					Singleton<PlayerInfoManager>.Instance.Sex = 0;
				}
				FrameBase.Singleton<NetMessageSendManager>.Instance.SendPlayerChangeName (GameConfig.roleId, mChangeNameView.NameLab.value, Singleton<PlayerInfoManager>.Instance.Face ,Singleton<PlayerInfoManager>.Instance.Sex);
			}
		} else if (num == -1 || num == 0) {
			mChangeNameView.Tips.SetActive (true);
			mChangeNameView.TipsLab.text = TextData.Name_To_NO;
			SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent (1,HideTips);
		} else if(num > 6){
			mChangeNameView.Tips.SetActive (true);
			mChangeNameView.TipsLab.text = TextData.Name_To_Long;
			SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent (1,HideTips);
		}
	}
	/// <summary>
	/// Removes itself from TimeEventManger after hiding the tip, so the event does not stay
	/// registered.
	/// </summary>
	void HideTips()
	{
		mChangeNameView.Tips.SetActive (false);
		SingletonExtendMono<TimeEventManger> .Instance.RemoveTimeEvent(HideTips);
	}
	/// <summary>
	/// 点击随机生成名字
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickRandomNameBtn(GameObject go)
	{
		FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		//发送消息请求返回随机姓名然后显示到输入框上
		string roleId = GameConfig.roleId;
		// When Changename is 0, the sex comes from the gender sprite shown now; otherwise the
		// stored Sex is sent.
		if (Singleton<PlayerInfoManager>.Instance.Changename == 0) {
			int sex = 0;
			if (mChangeNameView.BoySpr.activeInHierarchy) {
				sex = 1;
			}
			FrameBase.Singleton<NetMessageSendManager>.Instance.SendPlayerRandomName (roleId, sex);
		} else {
			FrameBase.Singleton<NetMessageSendManager>.Instance.SendPlayerRandomName (roleId , Singleton<PlayerInfoManager>.Instance.Sex);
		}
	}

	/// <summary>
	/// Listener for Action_RandomName. It expects a GcRoleNameRandom; names of up to 6 characters
	/// go straight into the input, and longer ones are cut before display.
	/// </summary>
	private	void RandomNameLabel(object obj)
	{
		GcRoleNameRandom gcRoleNameRandom = obj as GcRoleNameRandom;
		if (gcRoleNameRandom.name.Length <= 6) {
			mChangeNameView.NameLab.value = gcRoleNameRandom.name;
			RanDomName = gcRoleNameRandom.name;
		} else {
			mChangeNameView.NameLab.value = gcRoleNameRandom.name.Substring(0,5);
			RanDomName = gcRoleNameRandom.name;
		}
	}
	private void OnSendCreateHttpOver(string data)
	{

	}
	/// <summary>
	/// 改名判断
	/// </summary>
	private void IsStandardName(object obj)
	{
		// Listener for Action_ChangeName. errorCode 1 stores the new name, face and sex; 2 shows
		// the repeated-name tip; 3 shows the forbidden-character tip; any other code is ignored.
		GcRoleNameChange  gcRoleNameChange = obj as GcRoleNameChange ;
		if (gcRoleNameChange .errorCode == 1) {
			// The success tip is skipped while the gender buttons are showing, which OnOpen turns
			// on for a new player.
			if (!mChangeNameView.BoyBtn.activeInHierarchy) {
				TipsProxy.Instance.SetData ("恭喜改名成功");
			}
			Singleton<PlayerInfoManager>.Instance.Name = gcRoleNameChange.name;
			Singleton<PlayerInfoManager>.Instance.Face = gcRoleNameChange.face;
			Singleton<PlayerInfoManager>.Instance.Sex = gcRoleNameChange .sex;
			mChangeNameView.NameLab.value = Singleton<PlayerInfoManager>.Instance.Name;
			FrameBase.Singleton<HttpManager>.Instance.SendCreateRole (OnSendCreateHttpOver);
			// First setup: reports role data to AndroidPlatform and clears IsNew, so the next
			// opening shows the rename layout. It then enters MainScene if the guide is done, and
			// otherwise opens the guide.
			if (Singleton<PlayerInfoManager>.Instance.IsNew) {
				AndroidPlatform._intance.SetExtraData(2,Singleton<PlayerInfoManager>.Instance.RoleId,Singleton<PlayerInfoManager>.Instance.Name,"1",GameConfig .serverID,"官方服务器",TimeUtil.GetCurrentTimeUnix().ToString(), (int)Singleton<PlayerInfoManager>.Instance.Money);
				Singleton<PlayerInfoManager>.Instance.IsNew = false;	
				if (GuideDefine.CheckGuideIsDone(GuideType.TimeLimitGuide)) {
					FrameBase.SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");
					return;
				} else {
					// The resource reload runs only once, because isUpdate is cleared straight
					// after it.
					if(GameConfig.isUpdate){
						FrameBase.SingletonExtendMono<ResourceManager>.Instance.ForceClearAllAssetBundle ();
						FrameBase.SingletonExtendMono<ResourceManager>.Instance.InitManifest ();
						FrameBase.SingletonExtendMono<ResourceManager>.Instance.LoadGameNeedResources ();
						FrameBase.SingletonExtendMono<ResourceManager>.Instance.InitShader ();
						GameConfig.isUpdate = false;
					}
					GuideDefine.OpenGuide (GuideType.TimeLimitGuide);//首登后开启新手指引
					return;
				}
			} else {
				//检测重复后关闭此页面
				FrameBase.SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ChangeName );
			}
		} else if (gcRoleNameChange .errorCode == 2) {
			mChangeNameView.Tips.SetActive (true);
			mChangeNameView.TipsLab.text = TextData.Name_Repeate;
			SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent (1, HideTips);
		} else if (gcRoleNameChange.errorCode == 3) {
			mChangeNameView.Tips.SetActive (true);
			mChangeNameView.TipsLab.text = TextData.Name_Forbidden_Character;
			SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent (1, HideTips);
		}
	}

	public override void OnOpen ()
	{
		// Puts the panel 3 depth steps above the current popups, so it draws on top of them.
		thisPanel.depth = FrameBase.SingletonExtendMono<UIManager> .Instance .GetShowPopUIDepth () + 3;
		mChangeNameView.BoySpr.SetActive(true);
		mChangeNameView.GirlSpr.SetActive(false);
		// Server handlers are only unregistered in OnDestroy, while the event listeners added here
		// are removed in OnClose.
		mChangeNameViewData.RegistMessageHandler ();
		FrameBase.Singleton<EventManager>.Instance.AddEventListener (GameEventDefine.Action_RandomName, RandomNameLabel);
		FrameBase.Singleton<EventManager>.Instance.AddEventListener (GameEventDefine.Action_ChangeName, IsStandardName);
		mChangeNameView.Tips.SetActive (false);
		// New player: a full-screen texture, gender buttons and no exit, so a name must be
		// confirmed.
		if (Singleton<PlayerInfoManager>.Instance.IsNew) {//第一次没有改过名字
			mChangeNameView._bgTex.gameObject.SetActive (true);
			mChangeNameView.exitchangenamebtn.SetActive (false);
			mChangeNameView.BoyBtn.SetActive (true);
			mChangeNameView.GirlBtn.SetActive (true);
			mChangeNameView.SureChangeNameLab.gameObject.SetActive (true);
			mChangeNameView.SureChangeNameLab.text = "确定信息";
			mChangeNameView.RMBSpr.SetActive (false);
			mChangeNameView.RMBValue.gameObject.SetActive (false);
			Singleton<AudioManager>.Instance.PlayAudio ("FirstInGame");
		} else {
			mChangeNameView.exitchangenamebtn.SetActive (true);
			mChangeNameView._bgTex.gameObject.SetActive (false);
			// The setting is split on ';' into a cost list indexed by Changename. With
			// "0;0;20;50", Changename 1 shows the free label, 2 shows "20", and 4 or more shows
			// the last entry, "50".
			string[] freeChangeNameNum = Singleton<SettingManager> .Instance.GetValueByKey ("freeNameNum").Split (';');
			if (Singleton<PlayerInfoManager>.Instance.Changename == 1) {
				mChangeNameView.SureChangeNameLab.gameObject.SetActive (true);
				mChangeNameView.RMBSpr.SetActive (false);
				mChangeNameView.RMBValue.gameObject.SetActive (false);
				mChangeNameView.SureChangeNameLab.text = TextData.Free;
			} else if (Singleton<PlayerInfoManager>.Instance.Changename >= freeChangeNameNum.Length) {
				mChangeNameView.SureChangeNameLab.gameObject.SetActive (false);
				mChangeNameView.RMBSpr.SetActive (true);
				mChangeNameView.RMBValue.gameObject.SetActive (true);
				mChangeNameView.RMBValue.text = freeChangeNameNum [freeChangeNameNum.Length - 1];
			} else if (Singleton<PlayerInfoManager>.Instance.Changename > 1) {
				mChangeNameView.SureChangeNameLab.gameObject.SetActive (false);
				mChangeNameView.RMBSpr.SetActive (true);
				mChangeNameView.RMBValue.gameObject.SetActive (true);
				if (Singleton<PlayerInfoManager>.Instance.Changename == 1) {
					mChangeNameView.RMBValue.text = TextData.Free;
				} else {
					mChangeNameView.RMBValue.text = freeChangeNameNum [Singleton<PlayerInfoManager>.Instance.Changename];
				}
			}
		}
		// The reply comes back as message 1010 and reaches RandomNameLabel through
		// Action_RandomName.
		FrameBase.Singleton<NetMessageSendManager>.Instance.SendPlayerRandomName (GameConfig.roleId,Singleton<PlayerInfoManager>.Instance.Sex);
		base.OnOpen ();
	}
	public override void OnClose ()
	{
		// Tells listeners to refresh menu info before this panel's own listeners are removed.
		FrameBase.Singleton<EventManager>.Instance.DispachEvent (GameEventDefine.Action_ChnageMenuInfo,null);
		FrameBase.Singleton<EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_RandomName, RandomNameLabel);
		FrameBase.Singleton<EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_ChangeName, IsStandardName);
		base.OnClose ();
	}
	public override void OnDestroy ()
	{
		OnClose ();
		// Called after OnClose so listeners and server handlers are both gone before the base
		// teardown and the references are nulled.
		mChangeNameViewData.UnRegistMessageHandler ();
		base.OnDestroy ();
		mChangeNameView = null;
		mChangeNameViewData = null;
	}
}
