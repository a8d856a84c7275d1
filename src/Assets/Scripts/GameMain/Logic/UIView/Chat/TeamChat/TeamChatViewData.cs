/*
 * Implements both interfaces with empty bodies, so it registers and handles no messages.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class TeamChatViewData : IMessageHandler, IUIData
{
    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }
}
