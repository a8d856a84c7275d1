// Stand-in for the game's platform SDK on the Java side (class com.tencent.ace.drabetra.snake.GameInvoke, reached through the
// engine's AndroidJavaClass): the sign-in and billing service. It answers as the Java side does, with UnitySendMessage to the
// boot object "GameManager" (method ReceiveAndroidFormMessage): a sign-in gives "Login|<token>|<account centre>", a sign-out
// "Logout". The token names the account signed in on this device. There is no account centre, and the location service is
// not stood in for, so no "Location|..." message ever comes. A payment is only taken as an order waiting for the player to
// pay, which never happens here: every order stays unpaid.
using System;
using System.Collections.Generic;
using com.unity3d.player;

namespace com.tencent.ace.drabetra.snake
{
    public static class GameInvoke
    {
        private const string Receiver = "GameManager";
        private const string Method = "ReceiveAndroidFormMessage";

        private static readonly List<PayOrder> sPendingOrders = new List<PayOrder>();
        private static string sAccount;

        // Orders the SDK was asked to take, none of them paid.
        public static IList<PayOrder> PendingOrders
        {
            get { return sPendingOrders.AsReadOnly(); }
        }

        public static void login()
        {
            if (sAccount == null)
            {
                sAccount = Guid.NewGuid().ToString("N");
            }
            UnityPlayer.UnitySendMessage(Receiver, Method, "Login|" + sAccount + "|false");
        }

        public static void logout()
        {
            sAccount = null;
            UnityPlayer.UnitySendMessage(Receiver, Method, "Logout");
        }

        // data: productid|productname|productDes|price|curMoney|serverId|serverName|roleID|roleName|roleLevel|vip
        public static void pay(string data)
        {
            sPendingOrders.Add(new PayOrder(data.Split('|')));
        }
    }
}
