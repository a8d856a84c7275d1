/*
 * Message-handler data object for the mission row; all its handler methods are empty, so it
 * handles no messages.
 */
using UnityEngine;


public class ActivityMissonPreViewData : IMessageHandler, IUIData
{
    public ActivityMissonPreViewData()
    {

    }

    #region IMessageHandler 成员

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message, int id)
    {
    }

    #endregion 
}
