// Stand-in for the ShareSDK Unity plug-in: the platforms a share can go to (only those the game names, plus Unknown for "none chosen").
namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        Unknown = 0,
        SinaWeibo = 1
    }
}
