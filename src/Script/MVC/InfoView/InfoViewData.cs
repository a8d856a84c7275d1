/*
 * Message handler and UI data object for the info view; registration and message switch handle
 * nothing.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class InfoViewData : IMessageHandler , IUIData{
	
	public InfoViewData()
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
		switch(id)
		{
			
		}
	}
}
