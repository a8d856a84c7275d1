// Receives the server messages registered for it with CommunicationCenter.RegistMessageHandler.
public interface IMessageHandler
{
    void HandleMessage(object message, int id);
}
