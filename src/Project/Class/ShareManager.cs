/*
 * Singleton component around ShareSDK. Start adds BarcodeCam, takes the ShareSDK component from
 * the same GameObject and wires five result callbacks that only log. ShareImage and ShareWeb
 * either share an image copied from Resources into AssetsPath/Assetbundle, or start a coroutine
 * that shows a QR code, screenshots the screen, saves it as a PNG and opens the platform list.
 * Start must run before any share call, because ssdk is assigned there.
 */
using System;
using System.Collections;
using System.IO;
using cn.sharesdk.unity3d;
using FrameBase;
using UnityEngine;


public class ShareManager : SingletonExtendMono<ShareManager>
{
    
    public delegate void ShareOver();


    public ShareSDK ssdk=null;
    /// <summary>
    /// Invoked only at the end of the capture coroutine, not by the non-capture paths.
    /// </summary>
    public  ShareOver mShareOver = null;
    /// <summary>
    /// Fallback link for ShareWeb and the capture coroutine; ShareImage's non-capture path
    /// overwrites it from ClientConstant key "15".
    /// </summary>
    public  string _URL = "www.baidu.com";
    /// <summary>
    /// One platform id as a string; only ShareImage's non-capture path hides it from the list.
    /// </summary>
    string[] platfsList = new string[] {((int)PlatformType.SinaWeibo).ToString()};

    void Start()
    {
        // The capture coroutine later calls ShowQRCode and HidenQRCode through the BarcodeCam
        // singleton.
        gameObject.AddComponent<BarcodeCam>();
        // ShareSDK must already be on this GameObject; otherwise ssdk is null and the next line
        // throws.
        ssdk = gameObject.GetComponent<ShareSDK>();
        ssdk.authHandler = OnAuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        ssdk.showUserHandler = OnGetUserInfoResultHandler;
        ssdk.getFriendsHandler = OnGetFriendsResultHandler;
        ssdk.followFriendHandler = OnFollowFriendResultHandler;
    }

    public void ShareImage(string imageName,string title,string titleData,bool isCapture)
    {
        if (isCapture)
        {
            // Type 0 makes the coroutine share an image; the empty url makes it fall back to _URL.
            StartCoroutine(CaptureCoroutine(0,imageName,title,titleData,string.Empty));
        }else
        {
            ShareContent content = new ShareContent();
            // The SDK takes a file path, so the image is first written out to disk if it is not
            // already there.
            Copy2SDpath(imageName);
            content.SetImagePath(CommonUtil.AssetsPath + "/Assetbundle/" + imageName);
            content.SetText(titleData);
            content.SetTitle(title);
            _URL = FrameBase.Singleton<ClientConstant>.Instance.GetValue("15");
            if (_URL == null)
                _URL = "https://ads.example/share/landing";
            content.SetTitleUrl(_URL);
            content.SetSite(title);
            content.SetSiteUrl(_URL);
            content.SetUrl(_URL);
            content.SetShareType((int)ContentType.Image);
            content.SetComment("功能测试：qq空间评论");
            content.SetHidePlatforms(platfsList);

            ssdk.ShowPlatformList(null, content, 100, 100);
        }
    }

    public void ShareWeb(string imageName,string title,string titleData, string url,bool isCapture)
    {

        if (isCapture)    
        {
            StartCoroutine(CaptureCoroutine(1,imageName,title,titleData,url));
        }
        else
        {
            // A null or empty url falls back to _URL, whatever ShareImage last set it to.
            if(url == null|| url.Length==0)
                url = _URL;
            ShareContent content = new ShareContent();
            Copy2SDpath(imageName);
            content.SetImagePath(CommonUtil.AssetsPath + "/Assetbundle/" + imageName);
            content.SetText(titleData);
            content.SetTitle(title);
            content.SetTitleUrl(url);
            content.SetSite(title);
            content.SetSiteUrl(url);
            content.SetUrl(url);
            content.SetShareType((int)ContentType.Image);
            content.SetComment("功能测试：qq空间评论");

            ssdk.ShowPlatformList(null, content, 100, 100);
        }
    }

    /// <summary>
    /// Strips the last four characters to get the Resources path, e.g. "share.png" becomes "share".
    /// Nothing is written if the file already exists or the resource is not a Texture2D, and
    /// EncodeToPNG needs a readable texture.
    /// </summary>
    public  void Copy2SDpath(string pngName)
    {
        if (!Directory.Exists(CommonUtil.AssetsPath + "/Assetbundle"))
        {
            Directory.CreateDirectory(CommonUtil.AssetsPath + "/Assetbundle");
        }
        string PicPath = CommonUtil.AssetsPath + "/Assetbundle/" + pngName;
        if (!File.Exists(PicPath))
        {
            string a = pngName.Substring(0, pngName.Length - 4);
            var x = Resources.Load(a) as Texture2D;
            if (x != null)
            {
                FileStream fs = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + pngName, FileMode.OpenOrCreate,
                    FileAccess.Write);
                byte[] bytes = x.EncodeToPNG();
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
                fs.Dispose();
            }
        }
    }
    IEnumerator CaptureCoroutine(int type, string imageName, string title, string titleData, string url)
    {
        SingletonExtendMono<BarcodeCam>.Instance.ShowQRCode();
        // Waiting for the end of the frame lets ReadPixels capture the fully rendered screen, QR
        // code included.
        yield return new WaitForEndOfFrame();

        Rect region = new Rect(0, 0, Screen.width, Screen.height);
        Texture2D tex = null;

        if (tex == null)
        {
            // A full-screen RGB24 texture without mipmaps; at 1920 × 1080 that is 1920 × 1080 × 3
            // ≈ 6.2 MB.
            tex = new Texture2D((int) region.width, (int) region.height, TextureFormat.RGB24, false);
        }

        // Copies the active render target into the texture at (0,0); Apply uploads the pixels
        // before encoding.
        tex.ReadPixels(region, 0, 0);
        tex.Apply();
 
        //将图片保存至保存至硬盘
        byte[] bytes = tex.EncodeToPNG();
        if (!Directory.Exists(CommonUtil.AssetsPath + "/Assetbundle"))
        {
            Directory.CreateDirectory(CommonUtil.AssetsPath + "/Assetbundle");
        }

        // FileMode.Create overwrites any earlier screenshot saved under the same name.
        FileStream fs = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + imageName, FileMode.Create, FileAccess.Write);
        fs.Write(bytes, 0, bytes.Length);
        fs.Close();
        fs.Dispose();

        ShareContent content = new ShareContent();
        content.SetImagePath(CommonUtil.AssetsPath + "/Assetbundle/" + imageName);
        content.SetText(titleData);
        content.SetTitle(title);
        if (url == null || url.Length == 0)
            url = _URL;
        content.SetTitleUrl(url);
        content.SetSite(title);
        content.SetSiteUrl(url);
        content.SetUrl(url);
        content.SetComment("功能测试：qq空间评论");
        // Type 0 shares an image; any other type shares a webpage.
        if (type == 0)
            content.SetShareType((int) ContentType.Image);
        else
            content.SetShareType((int)ContentType.Webpage);

        ssdk.ShowPlatformList(null, content, 100, 100);
        // The QR code is hidden and mShareOver fires right after the list is opened, not after the
        // share result callback.
        SingletonExtendMono<BarcodeCam>.Instance.HidenQRCode();
        if (mShareOver != null)
            mShareOver();
    }

    // 认证回调
    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            if (result != null && result.Count > 0)
            {
                UnityEngine.Debug.Log("authorize success !" + "Platform :" + type + "result count:" + result.Count);
            }
            else
            {
                UnityEngine.Debug.Log("authorize success !" + "Platform :" + type);
            }

        }
        else if (state == ResponseState.Fail)
        {
            // On failure the result table's "stack" and "msg" entries are logged.
            UnityEngine.Debug.Log("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            UnityEngine.Debug.Log("cancel !");
        }
    }
    // 获取用户资料回调
    void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            UnityEngine.Debug.Log("get user info result :");
            UnityEngine.Debug.Log(MiniJSON.jsonEncode(result));
            UnityEngine.Debug.Log("Get userInfo success !" + "Platform :" + type);
        }
        else if (state == ResponseState.Fail)
        {
            UnityEngine.Debug.Log("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            UnityEngine.Debug.Log("cancel !");
        }

    }

    // 分享结果回调
    void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        // The raw state is logged before branching, so unexpected states also show up.
        UnityEngine.Debug.Log("CallBack :" + state);
        if (state == ResponseState.Success)
        {
            UnityEngine.Debug.Log("share successfully - share result :");
            UnityEngine.Debug.Log(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            UnityEngine.Debug.Log("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            UnityEngine.Debug.Log("cancel !");
        }

    }

    // 获取关注列表回调
    void OnGetFriendsResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            UnityEngine.Debug.Log("get friend list result :");
            UnityEngine.Debug.Log(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            UnityEngine.Debug.Log("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            UnityEngine.Debug.Log("cancel !");
        }

    }

    // 关注好友回调
    void OnFollowFriendResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            UnityEngine.Debug.Log("Follow friend successfully !");
        }
        else if (state == ResponseState.Fail)
        {
            UnityEngine.Debug.Log("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            UnityEngine.Debug.Log("cancel !");
        }
    }
    
}
