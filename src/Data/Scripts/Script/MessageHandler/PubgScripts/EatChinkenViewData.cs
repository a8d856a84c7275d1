/*
 * Routes a fixed set of server message ids to client actions. RegistMessageHandler and
 * UnRegistMessageHandler subscribe and unsubscribe the same eight ids with CommunicationCenter.
 * HandleMessage branches on the id to pass the payload on as a game event, send a follow-up
 * request, or move to the Pubg scene. One branch waits a second and sends the battle-server login
 * again through a coroutine. The static sGetMemberInfo flag is set when a 1139 message arrives,
 * and nothing here clears it.
 */
using System.Collections;
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EatChinkenViewData : IMessageHandler, IUIData
{
    public EatChinkenViewData()
        : base()
    {
    }
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1128, this);
        CommunicationCenter.Instance.RegistMessageHandler(1130, this);
        CommunicationCenter.Instance.RegistMessageHandler(1133, this);
        CommunicationCenter.Instance.RegistMessageHandler(1105, this);
        CommunicationCenter.Instance.RegistMessageHandler(1002, this);
        CommunicationCenter.Instance.RegistMessageHandler(1004, this);
        CommunicationCenter.Instance.RegistMessageHandler(1124, this);
        CommunicationCenter.Instance.RegistMessageHandler(1139, this);
    }

    /// <summary>
    /// Lists the same ids as RegistMessageHandler; an id added to one list should go into the other
    /// too, so nothing stays registered after unregistering.
    /// </summary>
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1128, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1130, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1133, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1105, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1002, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1004, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1124, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1139, this);
    }

    /// <summary>
    /// Runs as a coroutine on GameManager, because this class is not a MonoBehaviour and cannot
    /// start one itself.
    /// </summary>
    IEnumerator SendMsg()
    {
        yield return new WaitForSeconds(1);
        NetMessageSendManager.Instance.SendLoginBattleServer(PlayerInfoManager.Instance.RoleId, PlayerInfoManager.Instance.UserID);
    }
    public static bool sGetMemberInfo = false;
    public void HandleMessage(object message, int id)
    {
        if (id == 1128)
        {
            GameDebug.Log("接到GcRoomMatchSuccessChangeServer");
            EventManager.Instance.DispachEvent(GameEventDefine.Action_ChangeNet, message);
        }
        else if (id == 1130)
        {
            // A ret of 0 asks for the battle member info; any other value sends the battle-server
            // login again after a one-second wait.
            BcEnterBattleRoom bc = message as BcEnterBattleRoom;
            if (bc.ret == 0)
            {
                NetMessageSendManager.Instance.SendNullMessage<CbBattleMemberInfo>(1138, true);
            }
            else
            {
                GameManager.Instance.StartCoroutine(SendMsg());
            }
        }
        else if (id == 1133)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_UpdateLoadProcess, message);
        }
        else if (id == 1105)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_MatchingInitData, message);
        }
        else if (id == 1002)
        {
            NetMessageSendManager.Instance.SendRoleLogin(PlayerInfoManager.Instance.RoleId, PlayerInfoManager.Instance.Area, true);
        }
        else if (id == 1004)
        {
            // Scene data handlers are registered before the loading popup opens; LoadOverUI runs
            // as the popup's callback.
            SceneData.Instance.RegistMessageHandler();
            UIManager.Instance.ShowPopUI<ItemLoadingProxy>(UI_SkinID.UI_Loading, LoadOverUI);
        }
        else if (id == 1139)
        {
            // The flag is set before the scene change and the event dispatch that follow.
            sGetMemberInfo = true;
            GameSceneManager.Instance.EnterScene<PubgScene>("Pubg");
            EventManager.Instance.DispachEvent(GameEventDefine.Action_MatchingInitData2, message);
        }
    }
    /// <summary>
    /// Called with the shown popup's info; it starts loading the Pubg scene and sets the popup
    /// text.
    /// </summary>
    private void LoadOverUI(UIInfo info)
    {
        GameSceneManager.Instance.EnterScene<PubgScene>("Pubg");
        ItemLoadingProxy view = info.m_ViewBaseProxy as ItemLoadingProxy;
        view.SetInfo("加载中");
    }
}
