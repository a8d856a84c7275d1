/*
 * Implements both interfaces with empty bodies, so registering and handling messages do nothing.
 */
using UnityEngine;

public class GoodShowViewData : IMessageHandler, IUIData {

    public GoodShowViewData()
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
