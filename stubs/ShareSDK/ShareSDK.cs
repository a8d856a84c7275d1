// Stand-in for the ShareSDK Unity plug-in: the ShareSDK component. Nothing is shared: the share sheet counts as closed by the user,
// so every ShowPlatformList answers at once, inside the call, through shareHandler with ResponseState.Cancel. It never reports success.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;
        public EventHandler getFriendsHandler;
        public EventHandler followFriendHandler;

        private int mNextReqID;

        public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            int reqID = ++mNextReqID;
            if (shareHandler != null)
            {
                shareHandler(reqID, ResponseState.Cancel, PlatformType.Unknown, null);
            }
            return reqID;
        }
    }
}
