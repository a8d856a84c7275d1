/*
 * Empty data holder for the fight screen: message registration, unregistration and handling all do
 * nothing.
 */
using UnityEngine;
using FrameBase;

public class FightMainViewData : IMessageHandler,IUIData
{
    public FightMainViewData()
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
