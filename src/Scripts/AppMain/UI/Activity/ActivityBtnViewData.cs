/*
 * Message-handler data object for the activity tab button; every handler method is empty, so it
 * reacts to no messages.
 */
using UnityEngine;


public class ActivityBtnViewData : IMessageHandler, IUIData
{
    public ActivityBtnViewData()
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
