/*
 * Message-handler and UI-data shell for the numbers panel; its register, unregister and handle
 * methods do nothing.
 */
using FrameBase;
using Protocol;

public class PlayerInfoNumberViewData : IMessageHandler, IUIData
{
    public PlayerInfoNumberViewData()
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
