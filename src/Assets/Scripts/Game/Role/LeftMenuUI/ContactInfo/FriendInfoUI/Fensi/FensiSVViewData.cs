/*
 * Implements both interfaces with empty bodies; registering, unregistering and handling messages
 * do nothing.
 */
using UnityEngine;
using FrameBase;

public class FensiSVViewData : IMessageHandler, IUIData
{
    public FensiSVViewData()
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
