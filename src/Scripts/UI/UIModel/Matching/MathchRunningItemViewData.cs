/*
 * Handles the network messages of the battle-entry and loading flow. RegistMessageHandler and
 * UnRegistMessageHandler must list the same six ids, or this object stays subscribed.
 * HandleMessage picks a branch by id. An enter-room result either requests the member info or
 * retries the battle login after a second. Load rates and init data are forwarded as events, and a
 * login request is answered with a role login. Id 1004 re-registers the scene handlers and logs in
 * to the battle server. Member info sets a static flag, starts the scene for the current fight
 * type and forwards the message.
 */
using System.Collections;
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MathchRunningItemViewData : IMessageHandler, IUIData
{
	/// <summary>
	/// Static, so every instance and any other reader share it. It is set only when member info
	/// arrives, and nothing here sets it back.
	/// </summary>
	public static bool sGetMemberInfo = false;
	bool BattleReply = false;
	public MathchRunningItemViewData()
	{

	}

	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler(BcEnterBattleRoom.MessageID, this);
		CommunicationCenter.Instance.RegistMessageHandler(BcFinishLoadRate.MessageID, this);
		CommunicationCenter.Instance.RegistMessageHandler(BcMatchingInitData.MessageID, this);
		CommunicationCenter.Instance.RegistMessageHandler(CbRoleLoginRequest.MessageID, this);
		CommunicationCenter.Instance.RegistMessageHandler(1004, this);
		CommunicationCenter.Instance.RegistMessageHandler(BcGetBattleMemberInfo.MessageID, this);
	}
	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler(BcEnterBattleRoom.MessageID, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(BcFinishLoadRate.MessageID, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(BcMatchingInitData.MessageID, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(CbRoleLoginRequest.MessageID, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1004, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(BcGetBattleMemberInfo.MessageID, this);
	}

	/// <summary>
	/// Waits one second, then resends the battle-server login. GameManager runs it, since this
	/// plain class cannot start coroutines itself.
	/// </summary>
	IEnumerator SendMsg()
	{
		yield return new WaitForSeconds(1f);
		Singleton<NetMessageSendManager>.Instance.SendLoginBattleServer(Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.UserID);
	}

	public void HandleMessage(object message, int id)
	{
		if(id==BcEnterBattleRoom.MessageID)
		{
			BcEnterBattleRoom battleRoom = message as BcEnterBattleRoom;
			// A ret of 0 means success and asks for the member list. Any other value starts the
			// delayed retry.
			if(battleRoom.ret==0)
			{
				Singleton<NetMessageSendManager>.Instance.SendNullMessage<CbBattleMemberInfo>(CbBattleMemberInfo.MessageID, true);
			}
			else
			{
				//重连
				SingletonExtendMono<GameManager>.Instance.StartCoroutine(SendMsg());
			}
		}

		else if (id == BcFinishLoadRate.MessageID)
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateLoadProcess, message);
		}
		else if (id == BcMatchingInitData.MessageID)
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MatchingInitData, message);
		}

		else if (id == CbRoleLoginRequest.MessageID)
		{
			Singleton<NetMessageSendManager>.Instance.SendRoleLogin(Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.Area,true);
		}
		else if (id == 1004)
		{
			Singleton<SceneData>.Instance.RegistMessageHandler();
			Singleton<NetMessageSendManager>.Instance.SendLoginBattleServer(Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.UserID);
		}
		else if (id == BcGetBattleMemberInfo.MessageID)
		{
			sGetMemberInfo = true;
			// FIGHT loads MatchScene and MATCH loads FightScene. Any other type changes no scene,
			// but the event below is still sent.
			if(FightSceneBase._FightType==PsRoomType.FIGHT)
			{
				SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MatchScene>("3V3BattleMaps");
			}
			else if(FightSceneBase._FightType==PsRoomType.MATCH)
			{
				SingletonExtendMono<GameSceneManager>.Instance.EnterScene<FightScene>("BattleMap");
			}

			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MatchingInitData2, message);
		}
	}
}
