/*
 * Message handler and UI data class whose registration, unregistration and HandleMessage methods
 * do nothing.
 */
using UnityEngine;
using FrameBase;

public class ExchangeCodeViewData : IMessageHandler, IUIData
{
    public ExchangeCodeViewData()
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
