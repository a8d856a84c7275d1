/*
 * Message handler and UI data class whose registration, unregistration and HandleMessage methods
 * do nothing.
 */
using UnityEngine;
using FrameBase;
using LitJson;

public class DeadViewData : IMessageHandler, IUIData
{
    public DeadViewData()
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
