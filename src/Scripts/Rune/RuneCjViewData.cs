/*
 * Listens for message 1702 while registered and rebroadcasts its payload unchanged as the
 * lucky-draw event; it ignores other ids.
 */
using Protocol;

public class RuneCjViewData : IMessageHandler, IUIData
{
	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler(1702, this);
	}
	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler(1702, this);
	}
	public void HandleMessage(object message , int id)
	{
		if(id == 1702)
		{
			FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_LuckyDraw, message);
		}
	}
}
