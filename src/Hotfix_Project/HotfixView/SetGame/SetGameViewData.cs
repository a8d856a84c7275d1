/*
 * Message and UI data handler for the game settings view. Every method body is empty, so no
 * message is registered, handled or removed.
 */
using UnityEngine;
using FrameBase;
/// <summary>
/// description: SetGame_view的脚本;
/// </summary>

public class SetGameViewData : IMessageHandler,IUIData
{
	public SetGameViewData()
    {
        
    }

    #region RegistMessageHandler
    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }
    #endregion

    #region HandleMessage

    /// <summary>
    /// Ignores both the message and its id.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
    }

   

    #endregion
}
