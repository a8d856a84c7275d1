/*
 * Bridges two network message ids into team-fight game events. It subscribes itself with
 * CommunicationCenter in RegistMessageHandler, and UnRegistMessageHandler undoes that.
 * HandleMessage then turns each arriving message into EventManager dispatches.
 */
using FrameBase;

public class TeamFightMainViewData : IMessageHandler, IUIData
{
    /// <summary>
    /// The same two constants drive registration, unregistration and the branches in HandleMessage,
    /// so changing one here keeps all three in step.
    /// </summary>
    private const int FightShowMsgId = 1126;
    private const int PvpKillMsgId = 1127;

    public TeamFightMainViewData() { }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(FightShowMsgId, this);
        CommunicationCenter.Instance.RegistMessageHandler(PvpKillMsgId, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(FightShowMsgId, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(PvpKillMsgId, this);
    }

    public void HandleMessage(object message, int id)
    {
        if(id == FightShowMsgId)
        {
            Protocol.GcRoomFightShow msg = message as Protocol.GcRoomFightShow;
            // The team data is stored in TeamFightMainProxy before Action_FightShow fires, so
            // listeners that read the proxy already see the new values.
            TeamFightMainProxy.Instance.SetFightDataInfo(msg.team);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_FightShow, msg.team);
        }else if (id == PvpKillMsgId)
        {
            // The kill message is forwarded unparsed, as the same object, first to the kill-count
            // listeners and then to the rank listeners.
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TeamFightKillCount, message);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TeamRankUpdate, message);
        }
    }
}
