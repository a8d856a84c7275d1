// The account the login service hands back (the "data" object of its reply), used to log in to the game server.
// JSON keys: "serverIp", "serverPort", "serverId", "userId", "sign", "timestamp" (each a string or a number).
using LitJson;

namespace FrameBase
{
    public class NetRoleInfo
    {
        public string ServerIP;
        public string ServerPort;
        public string ServerID;
        public string UserID;
        public string Sign;
        public string TimeStamp;
        public string DriveID;

        public NetRoleInfo(JsonData data)
        {
            ServerIP = data["serverIp"].ToString();
            ServerPort = data["serverPort"].ToString();
            ServerID = data["serverId"].ToString();
            UserID = data["userId"].ToString();
            Sign = data["sign"].ToString();
            TimeStamp = data["timestamp"].ToString();
        }
    }
}
