/*
 * Message and UI data handler for the rune selection view. Every member is empty, so it registers
 * nothing and ignores any message passed to it.
 */
using UnityEngine;
using FrameBase;
/// <summary>
/// description: SelectRune_view的脚本;
/// </summary>

public class SelectRuneViewData : IMessageHandler,IUIData
{
	public SelectRuneViewData()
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
    /// The message and id are ignored.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
    }

   

    #endregion
}
