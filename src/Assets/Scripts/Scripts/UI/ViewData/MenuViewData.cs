/*
 * Registers this object with CommunicationCenter for four message ids, then HandleMessage turns
 * the role-info, match-result and enter-battle replies into EventManager events for the menu UI.
 * RegistMessageHandler and UnRegistMessageHandler should be called as a pair.
 */
using UnityEngine;
using System.Security.Cryptography;
using Protocol;

using FrameBase;

public class MenuViewData :IMessageHandler, IUIData
{
    private const int RoleInfoSc = 1006;
    private const int XialaSc = 1002;
    private const int MatchResult = 1114;
    private const int EnterBattleSc = 1123;

    public MenuViewData () {
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(RoleInfoSc, this);
        CommunicationCenter.Instance.RegistMessageHandler(XialaSc, this);
        CommunicationCenter.Instance.RegistMessageHandler(MatchResult, this);
		CommunicationCenter.Instance.RegistMessageHandler(EnterBattleSc, this);
	}

    /// <summary>
    /// Removes the same four ids that RegistMessageHandler added, one for one.
    /// </summary>
    public void UnRegistMessageHandler()
    {
		CommunicationCenter.Instance.UnRegistMessageHandler(RoleInfoSc, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(XialaSc, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(MatchResult, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(EnterBattleSc, this);
	}

    public void HandleMessage(object message, int id)
    {
		if (id == RoleInfoSc) //被查看玩家数据返回
		{
			GcRoleInfo res = message as GcRoleInfo;
			// Only a reply about the local player's own role closes the receive panel and forwards
			// the whole message; replies about anyone else are dropped.
			if (res.roleInfo.roleId == GameConfig.roleId)
			{
				SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
				Singleton< EventManager>.Instance.DispachEvent(GameEventDefine.Action_PlayerInfo, message);
			}
		}
		else if (id == EnterBattleSc) //进入战斗
		{
			// The battle event carries no payload, so the message is not passed on.
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_EnterBattle, null);
		} else if (id == MatchResult)
		{
            //开始匹配
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_OpenMatchingPanel, message);
		}
	}
}
