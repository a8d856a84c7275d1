/*
 * Meets IMessageHandler and IUIData with empty bodies: it registers no ids and ignores messages.
 */
using UnityEngine;

public class ChatPreViewData : IMessageHandler,IUIData
{
	public ChatPreViewData()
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
