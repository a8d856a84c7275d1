/*
 * Turns six server message ids into game events for the mail UI. RegistMessageHandler and
 * UnRegistMessageHandler must list the same ids so that no registration outlives the handler.
 * HandleMessage maps each id to its event.
 */
using UnityEngine;

public class MailViewData : IMessageHandler, IUIData
{
	
	public MailViewData()
	{
		
	}
	
	public void RegistMessageHandler()
	{
        // Every id registered here needs a matching branch in HandleMessage and a matching
        // unregister call below.
        CommunicationCenter.Instance.RegistMessageHandler(1512, this);
        CommunicationCenter.Instance.RegistMessageHandler(1510, this);
        CommunicationCenter.Instance.RegistMessageHandler(1514, this);
        CommunicationCenter.Instance.RegistMessageHandler(1508, this);
        CommunicationCenter.Instance.RegistMessageHandler(1503, this);
        CommunicationCenter.Instance.RegistMessageHandler(1506, this);
	}
	
	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler(1512, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1510, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1514, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1508, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1503, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1506, this);
	}

	public void HandleMessage(object message, int id) 
	{ 
        // Id 1512 sends its event with a null payload and drops the message. The other five
        // forward the received message as the payload. An id with no branch is ignored.
        if (id == 1512)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_OneKeyDelect, null);
        }
        else if (id == 1510)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_Delectmail, message);
        }
        else if (id == 1508)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_GetReword, message);
        }
        else if (id == 1514)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_GetAllAward, message);
        }
        else if (id == 1503)
		{
			FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_CreatMail, message);
        }
        else if (id == 1506)
        {
			FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_IsReadMail, message);
        }
	}
}
