// Stand-in for the ShareSDK Unity plug-in: how a share/authorize request ended.
namespace cn.sharesdk.unity3d
{
    public enum ResponseState
    {
        Success = 1,
        Fail = 2,
        Cancel = 3
    }
}
