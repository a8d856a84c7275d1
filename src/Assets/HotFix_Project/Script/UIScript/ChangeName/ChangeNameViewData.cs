/*
 * Bridges server messages to events. It registers itself for ids 1010 and 1008, and HandleMessage
 * re-dispatches each message unchanged as Action_RandomName or Action_ChangeName for
 * ChangeNameProxy; any other id is ignored.
 */
using UnityEngine;

public class ChangeNameViewData : IMessageHandler,IUIData
{
	public ChangeNameViewData()
	{
	}
	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler(1010,this);
		CommunicationCenter.Instance.RegistMessageHandler(1008,this);
	}

	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler(1010,this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1008,this);
	}
	public void HandleMessage(object message, int id)
	{
		if (id == 1010) {
			FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_RandomName ,message);
		} else	if (id == 1008) {//姓名检查
			FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_ChangeName ,message);
		}
	}
}
