/*
 * Handles two server messages for the login flow. Message 1002 carries a GcRoleCreate, whose role
 * id is stored and used to seed and load per-role settings from PlayerPrefs. Those settings are
 * applied to audio, shadow and shake options, then a role login is sent and the login-success
 * event raised. Message 1004 closes the login UI and requests role info. RegistMessageHandler must
 * run before either message arrives.
 */
using UnityEngine;
using Protocol;
using FrameBase;

/// <summary>
/// 登录视图管理器
/// </summary>
public class LoginViewData : IMessageHandler, IUIData
{
	public LoginViewData ()
	{
	}
	/// <summary>
	/// Both ids route to this same instance, so HandleMessage dispatches on id.
	/// </summary>
	public void RegistMessageHandler ()
	{
		CommunicationCenter.Instance.RegistMessageHandler (1002, this);
		CommunicationCenter.Instance.RegistMessageHandler (1004, this);
	}
	
	public void UnRegistMessageHandler ()
	{
		
		CommunicationCenter.Instance.UnRegistMessageHandler (1002, this);
		CommunicationCenter.Instance.UnRegistMessageHandler (1004, this);
	}

	public void HandleMessage (object message, int id)
	{
		if (id == 1002) {
			GcRoleCreate gr = message as GcRoleCreate;
			GameConfig.roleId = gr.roleInfo.roleId;
			Singleton<PlayerInfoManager>.Instance.RoleId = gr.roleInfo.roleId;
			// All settings keys are written together, so the presence of the MusicSlider key marks
			// every other setting as seeded. Keys are prefixed with the role id, e.g. role 5 gives
			// "5MusicSlider".
			if (!PlayerPrefs.HasKey(Singleton<PlayerInfoManager>.Instance.RoleId + "MusicSlider"))//背景
			{
				PlayerPrefs.SetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "MusicSlider", 1);
				PlayerPrefs.SetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "MusicSoundSlider", 1);//音效
				PlayerPrefs.SetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "TuisongSlider", 1);
				PlayerPrefs.SetFloat(Singleton<PlayerInfoManager>.Instance.RoleId + "VolumeNun", 0.7f);
				PlayerPrefs.SetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "Shake", 1);
				PlayerPrefs.SetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "VoiceID", 0);
				PlayerPrefs.SetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "Qunlity", 0);
				PlayerPrefs.SetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "Shadow", 0);
			}
			// Any nonzero stored value turns music on; only 0 turns it off.
			int BgIsOpen = PlayerPrefs.GetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "MusicSlider");
			if (BgIsOpen == 0) {
				Singleton<AudioManager>.Instance.MusicBG = false;
			} else {
				Singleton<AudioManager>.Instance.MusicBG = true;
			}
			int SoundIsOpen = PlayerPrefs.GetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "MusicSoundSlider");
			if (SoundIsOpen == 0) {
				Singleton<AudioManager>.Instance.MusicSound = false;
			} else {
				Singleton<AudioManager>.Instance.MusicSound = true;
			}
			float volumeNum = PlayerPrefs.GetFloat(Singleton<PlayerInfoManager>.Instance.RoleId + "VolumeNun");
			Singleton<AudioManager>.Instance.volumeNum = volumeNum;
			// The volume is assigned first, because SetVolumeNum is called after it.
			Singleton<AudioManager>.Instance.SetVolumeNum();
			int qunlity = PlayerPrefs.GetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "Qunlity");
			// Stored values other than 0, 1 or 2 leave shadowQuality unchanged.
			if (qunlity == 0) {
				GameConfig.shadowQuality = GameConfig.ShadowQuality.Lower;
			} else if (qunlity == 1) {
				GameConfig.shadowQuality = GameConfig.ShadowQuality.Mid;
			} else if (qunlity == 2) {
				GameConfig.shadowQuality = GameConfig.ShadowQuality.High;
			}
			int shadow = PlayerPrefs.GetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "Shadow");
			// As with quality, values outside 0 to 2 keep the previous shadowType.
			if (shadow == 0) {
				GameConfig.shadowType = GameConfig.ShadowType.OnlySelf;
			} else if (shadow == 1) {
				GameConfig.shadowType = GameConfig.ShadowType.All;
			} else if (shadow == 2) {
				GameConfig.shadowType = GameConfig.ShadowType.None;
			}
			int Shake = PlayerPrefs.GetInt(Singleton<PlayerInfoManager>.Instance.RoleId + "Shake");
			if (Shake == 0) {
				Singleton<PlayerInfoManager>.Instance.CanShake = false;
			} else {
				Singleton<PlayerInfoManager>.Instance.CanShake = true;
			}
			// Settings are already applied at this point, before the role login is sent.
			Singleton<NetMessageSendManager>.Instance.SendRoleLogin(gr.roleInfo.roleId, GameConfig.LocationPath, false);
			GameConfig.SelfURL = string.Format("http://share.game.example/share?id={0}&channel=21&roleId={1}", gr.roleInfo.userId, gr.roleInfo.roleId);
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_LoginSucessful, gr);
		} else if (id == 1004) {
			FrameBase.SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Login);
			// Uses GameConfig.roleId, which only a prior 1002 message sets here.
			Singleton<NetMessageSendManager>.Instance.SendRoleInfo(GameConfig.roleId);
		}
	}
}
