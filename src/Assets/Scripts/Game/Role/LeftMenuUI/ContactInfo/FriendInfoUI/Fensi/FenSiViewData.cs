/*
 * Satisfies the message-handler and UI-data interfaces with empty bodies, so every call does
 * nothing.
 */
using UnityEngine;
using FrameBase;

public class FenSiViewData : IMessageHandler, IUIData
{
    public FenSiViewData()
    {
    }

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
