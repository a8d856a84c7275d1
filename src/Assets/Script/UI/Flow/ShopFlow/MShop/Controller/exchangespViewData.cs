/*
 * Message handler for the exchange panel. Every method is empty, so it registers and handles
 * nothing.
 */
using UnityEngine;
using FrameBase;

public class exchangespViewData : IMessageHandler, IUIData
{
        public exchangespViewData()
        {
        }

	public void RegistMessageHandler()
        {
        }

        public void UnRegistMessageHandler()
        {
        }

	public  void HandleMessage( object message ,int id)
        {
        }
}
