/*
 * SignItemViewData implements IMessageHandler and IUIData with empty bodies, so registering and
 * handling messages do nothing.
 */
using FrameBase;
using UnityEngine;
using Protocol;
using LitJson;
public class SignItemViewData : IMessageHandler, IUIData
{
    public SignItemViewData()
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
