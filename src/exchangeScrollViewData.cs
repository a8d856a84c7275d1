/*
 * Message handler for the exchange list. Every method is empty, so it registers and handles
 * nothing.
 */
using UnityEngine;
using FrameBase;

public class exchangeScrollViewData : IMessageHandler, IUIData
{
        public exchangeScrollViewData()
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
