/*
 * Turns the first-charge reward reply into a game event. Once RegistMessageHandler has run,
 * GcRechargeGet (1926) messages reach HandleMessage, which fires Action_ReceiveRechargeGet with
 * the decoded message.
 */
using FrameBase;

/// <summary>
/// 首充界面的消息: 领取首充奖励的回复
/// </summary>
public class FirstChargeViewData : IMessageHandler, IUIData
{
    public FirstChargeViewData()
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
        // Any other id is ignored.
        if (id == (int)MsgIdDefine.GcRechargeGet)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveRechargeGet, message);
        }
    }
}
