using Protocol;
using UnityEngine;

// The chat line a ChatPreProxy shows.
public class MyData
{
    public ChatType MyType;
    public GcChatMessageReceive MyInfo;
    public Transform Mytransform;
}
