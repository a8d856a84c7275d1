/*
 * Message handler for the pay popup; its register, unregister and handle methods all do nothing.
 */
using UnityEngine;
using Protocol;
using System.Security.Cryptography;

public class PayPopPanelViewData : IMessageHandler, IUIData
{
    public PayPopPanelViewData()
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
