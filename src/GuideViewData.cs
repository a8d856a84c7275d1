/*
 * Guide screen data and message handler whose register, unregister and handle methods do nothing.
 */
using UnityEngine;

public class GuideViewData : IMessageHandler, IUIData
{
	public GuideViewData()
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
