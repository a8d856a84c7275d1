/*
 * Message-handler data object for the reward preview slot; all its handler methods are empty.
 */
using UnityEngine;
public class ActivityGoodPreViewData : IMessageHandler, IUIData
{
    public ActivityGoodPreViewData()
    {

    }

    #region IMessageHandler 成员

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message, int id )
    {
    }
    #endregion 
}
