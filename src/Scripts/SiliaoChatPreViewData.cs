/*
 * Implements the message-handler and UI-data interfaces with empty bodies, so registering,
 * unregistering and handling messages do nothing.
 */
using FrameBase;
using UnityEngine;
 
public class SiLiaoChatPreViewData : IMessageHandler, IUIData
{
	public SiLiaoChatPreViewData()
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
