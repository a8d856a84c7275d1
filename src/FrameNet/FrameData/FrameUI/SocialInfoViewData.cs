/*
 * Message handler for the social info panel whose registration, unregistration and message
 * handling all do nothing, so it receives no messages.
 */
using UnityEngine;
using Protocol;

public class SocialInfoViewData : IMessageHandler, IUIData
{
    public SocialInfoViewData()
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
