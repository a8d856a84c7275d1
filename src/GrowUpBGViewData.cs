/*
 * Message handler for the growth background view. Every method is empty, so it registers and
 * handles nothing.
 */
using UnityEngine;
using FrameBase;

public class GrowUpBGViewData : IMessageHandler, IUIData
{
        public GrowUpBGViewData()
        {
        }

	public void RegistMessageHandler()
        {
        }

        public void UnRegistMessageHandler()
        {
        }

	public void HandleMessage( object message ,int id)
        {
        }
}
