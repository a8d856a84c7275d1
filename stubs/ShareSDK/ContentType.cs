// Stand-in for the ShareSDK Unity plug-in: the kind of content shared (passed as an int to ShareContent.SetShareType).
namespace cn.sharesdk.unity3d
{
    public enum ContentType
    {
        Image = 2,
        Webpage = 4
    }
}
