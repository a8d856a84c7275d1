/// <summary>
/// Routes three network message ids from CommunicationCenter into game events. RegistMessageHandler
/// subscribes this object for SignRwa, GetDayHyd and ActivityBox. HandleMessage passes each message
/// object unchanged to EventManager under the matching GameEventDefine event and ignores any other
/// id. UnRegistMessageHandler removes exactly those three registrations, so an id added to one
/// method needs the matching line in the other.
/// </summary>
public class SignInViewData:IMessageHandler, IUIData
{
    #region IUIData 成员

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler((int)Actions.SignRwa, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)Actions.GetDayHyd, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)Actions.ActivityBox, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler((int)Actions.SignRwa, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)Actions.GetDayHyd, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)Actions.ActivityBox, this);
    }

    public void HandleMessage(object message, int id)
    {
        switch (id)
        { 
            case (int)Actions.SignRwa:
                FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_receiveSignRwa, message);
                break;
            case (int)Actions.GetDayHyd:
                FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveDayHyd, message);
                break;
            case (int)Actions.ActivityBox:
                FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveActivityBox, message);
                break;
        }
    }

    #endregion
}
