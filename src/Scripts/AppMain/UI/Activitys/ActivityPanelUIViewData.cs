/*
 * While registered with CommunicationCenter, receives message MSG_GET_DAY_ACTIVITY_REWARD_RET and
 * re-dispatches it as an Action_GetGoods event.
 */
using UnityEngine;

public class ActivityPanelViewData : IMessageHandler, IUIData
{
    const int MSG_GET_DAY_ACTIVITY_REWARD_RET = 1863;

    public ActivityPanelViewData()
    {

    }

    #region IMessageHandler 成员

    public void RegistMessageHandler()
    {
		CommunicationCenter.Instance.RegistMessageHandler(MSG_GET_DAY_ACTIVITY_REWARD_RET,this);
    }

    public void UnRegistMessageHandler()
    {
		CommunicationCenter.Instance.UnRegistMessageHandler(MSG_GET_DAY_ACTIVITY_REWARD_RET,this);
    }

    public void HandleMessage(object message, int id)
    {
		// Only message 1863 is forwarded; the received message object is passed on as the event
		// argument.
		if (id == MSG_GET_DAY_ACTIVITY_REWARD_RET)
        {
           FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_GetGoods, message);
	    }
    }
    #endregion 
}
