/*
 * Bridges three network message ids to game events. Once registered with CommunicationCenter, each
 * incoming 1006, 1016 or 1304 message is re-raised through EventManager with the message object as
 * payload.
 */
using FrameBase;
using UnityEngine;

public class PlayerInfoNewViewData : IMessageHandler, IUIData
{
    public PlayerInfoNewViewData() { }
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1006, this);
        CommunicationCenter.Instance.RegistMessageHandler(1016, this);
        CommunicationCenter.Instance.RegistMessageHandler(1304, this);
    }
    /// <summary>
    /// Must mirror RegistMessageHandler id for id, or the handler stays registered for any id left
    /// out.
    /// </summary>
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1006, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1016, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1304, this);

    }
    /// <summary>
    /// Any other id falls through every branch and is dropped.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        if (id == 1006)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveRoleInfo, message);

        }
        else if (id == 1016)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveSignChange, message);
        }
        else if(id== 1304)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveFlowerRank, message);
        }
    }
}
