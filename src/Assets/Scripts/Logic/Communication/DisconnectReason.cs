// Why a game socket was lost; CommunicationCenter shows a message for each.
public enum DisconnectReason
{
    NetworkError,
    SendThread,
    ServerDisconnected,
    ClientDisconnected,
    SendTimeOut,
}
