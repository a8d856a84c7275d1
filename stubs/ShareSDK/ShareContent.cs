// Stand-in for the ShareSDK Unity plug-in: ShareContent, the parameters of one share, kept by their ShareSDK names.
using System.Collections;

namespace cn.sharesdk.unity3d
{
    public class ShareContent
    {
        private readonly Hashtable mParams = new Hashtable();

        public void SetText(string text) { mParams["text"] = text; }
        public void SetImagePath(string imagePath) { mParams["imagePath"] = imagePath; }
        public void SetTitle(string title) { mParams["title"] = title; }
        public void SetTitleUrl(string titleUrl) { mParams["titleUrl"] = titleUrl; }
        public void SetSite(string site) { mParams["site"] = site; }
        public void SetSiteUrl(string siteUrl) { mParams["siteUrl"] = siteUrl; }
        public void SetUrl(string url) { mParams["url"] = url; }
        public void SetComment(string comment) { mParams["comment"] = comment; }
        public void SetShareType(int shareType) { mParams["type"] = shareType; }
        public void SetHidePlatforms(string[] platforms) { mParams["hidePlatforms"] = platforms; }
    }
}
