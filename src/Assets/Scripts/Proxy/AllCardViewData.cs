/*
 * Passes the server's recharge-get reply on to EventManager as Action_ReceiveRechargeGet, with the
 * message object unchanged. RegistMessageHandler and UnRegistMessageHandler use the same id, so
 * each registration should be paired with one unregistration.
 */
using FrameBase;

/// <summary>
/// 月卡/至尊卡界面的消息: 领取每日奖励的回复
/// </summary>
public class AllCardViewData : IMessageHandler, IUIData
{
    public AllCardViewData()
    {
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgIdDefine.GcRechargeGet, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgIdDefine.GcRechargeGet, this);
    }

    public void HandleMessage(object message, int id)
    {
        if (id == (int)MsgIdDefine.GcRechargeGet)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveRechargeGet, message);
        }
    }
}
