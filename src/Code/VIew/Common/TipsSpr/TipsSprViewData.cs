/// <summary>
/// 提示语ViewData类
/// </summary>
public class TipsSprViewData : IMessageHandler, IUIData
{
    public TipsSprViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    /// <summary>
    /// Ignores every message; RegistMessageHandler registers nothing either, and the class holds no
    /// state.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
    }

}
