/*
 * Renders QR codes with ZXing into Texture2D objects, caches them as PNG files in an Assetbundle
 * folder under CommonUtil.AssetsPath, and draws one in the screen's bottom-right corner with a
 * logo over its centre. ShowQRCode builds or reloads QRCode.png from a configured URL, fills
 * encodedLogo through LoadLogo, and sets showQRCode so OnGUI draws both. GetQRCode and SaveQRCode
 * use SelfQRCode.png and a caller's URL; SaveQRCode passes the PNG bytes to SaveNativeFile at a
 * path from PathForFile. A cached file always wins over the URL given, and the shared encoded
 * field holds whichever texture was assigned last.
 */
using FrameBase;
using System.IO;
using UnityEngine;
using ZXing;
using ZXing.Common;

public class BarcodeCam : SingletonExtendMono<BarcodeCam>
{
    public Texture2D encoded;
    public Texture2D encodedLogo;
    protected bool showQRCode;
    protected Rect rect;
    protected Rect logoRect;

    void Start()
    {
      
        // Both rects are computed once here, so a later screen size change does not move them. GUI
        // coordinates start at the top-left, so this 256-pixel square sits in the bottom-right
        // corner: on 1920×1080 it is (1664, 824, 256, 256).
        rect = new Rect((Screen.width - 256f), (Screen.height - 256f), 256f, 256f);
        // Offsetting by 128 − 32 = 96 centres the 64-pixel logo in the square: on 1920×1080 it
        // spans 1760–1824 and 920–984, around the square's centre (1792, 952).
        logoRect = new Rect((Screen.width - 256f + 128f-32.0f), (Screen.height - 256f + 128f - 32.0f), 64f,64f);

    }
    public void HidenQRCode()
    {
        // Only stops OnGUI from drawing; both textures stay loaded.
        showQRCode = false;
    }
    public void ShowQRCode()
    {
        // FileStream does not create folders, so the cache folder must exist before the PNG is
        // written below.
        if (!Directory.Exists(CommonUtil.AssetsPath + "/Assetbundle"))
        {
            Directory.CreateDirectory(CommonUtil.AssetsPath + "/Assetbundle");
        }
        // Once QRCode.png exists the configured URL is no longer read; a changed URL shows only
        // after the cached file is deleted.
        if ( !File.Exists(CommonUtil.AssetsPath + "/Assetbundle/" + "QRCode.png"))
        {

            encoded = new Texture2D(512, 512);
            BitMatrix blackMatrix;

            // Only a null result from the lookup switches to the fixed fallback URL.
            string url = Singleton<ClientConstant>.Instance.GetValue("15");
            if (url == null)
                url = "https://share.example/download";

             // The UTF-8 hint makes non-ASCII text encode as UTF-8 bytes; the matrix is requested
             // at the texture's 512×512.
             blackMatrix = new ZXing.MultiFormatWriter().encode(url,ZXing.BarcodeFormat.QR_CODE, 512, 512, new System.Collections.Generic.Dictionary<ZXing.EncodeHintType, object>() { { ZXing.EncodeHintType.CHARACTER_SET, "UTF-8" } });
            
            int boardWidth = blackMatrix.Width;
            // Both loops are bounded by the matrix width, so this relies on the square matrix a QR
            // code yields; each set module becomes a black pixel and every other one white.
            for (int i = 0, com = blackMatrix.Width; i < com; i++)
            {
                for (int j = 0; j < boardWidth; j++)
                {
                    if (blackMatrix[i, j])
                    {
                        encoded.SetPixel(j, i, Color.black);
                    }
                    else
                    {
                        encoded.SetPixel(j, i, Color.white);
                    }
                }
            }
            // Apply uploads the SetPixel changes to the GPU; without it OnGUI would draw the
            // texture's old contents.
            encoded.Apply();
            FileStream fs_out = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + "QRCode.png",
                FileMode.OpenOrCreate, FileAccess.Write);

            byte[] result0 = encoded.EncodeToPNG();

            fs_out.Write(result0, 0, result0.Length);

            fs_out.Close();

            fs_out.Dispose();

        }
        else {
            FileStream fs_out = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + "QRCode.png",
             FileMode.Open, FileAccess.Read);
            fs_out.Seek(0, SeekOrigin.Begin);
            byte[] result0 = new byte[fs_out.Length];
            fs_out.Read(result0, 0, (int)fs_out.Length);

            fs_out.Close();

            fs_out.Dispose();
            fs_out = null;
            int width = 512;
            int high = 512;
            encoded = new Texture2D(width, high);
            // LoadImage resizes the texture to the PNG's own size, so 512×512 is only a starting
            // size.
            encoded.LoadImage(result0);
        }
        LoadLogo();
        showQRCode = true;
        
    }
    /// <summary>
    /// Unlike GetQRCode this neither writes SelfQRCode.png into the cache nor creates the folder,
    /// and when the cached file is reused encoded is left untouched; the PNG bytes are only copied
    /// out to the path from PathForFile.
    /// </summary>
    public void SaveQRCode(string url)
    {
        byte[] result0 = null;
        if (!File.Exists(CommonUtil.AssetsPath + "/Assetbundle/" + "SelfQRCode.png"))
        {

            encoded = new Texture2D(512, 512);
            BitMatrix blackMatrix;

            blackMatrix = new ZXing.MultiFormatWriter().encode(url, ZXing.BarcodeFormat.QR_CODE, 512, 512, new System.Collections.Generic.Dictionary<ZXing.EncodeHintType, object>() { { ZXing.EncodeHintType.CHARACTER_SET, "UTF-8" } });


            int boardWidth = blackMatrix.Width;
            for (int i = 0, com = blackMatrix.Width; i < com; i++)
            {
                for (int j = 0; j < boardWidth; j++)
                {
                    if (blackMatrix[i, j])
                    {
                        encoded.SetPixel(j, i, Color.black);
                    }
                    else
                    {
                        encoded.SetPixel(j, i, Color.white);
                    }
                }
            }
            encoded.Apply();
            result0 = encoded.EncodeToPNG();
            
        }
        else
        {
            FileStream fs_out = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + "SelfQRCode.png",
            FileMode.Open, FileAccess.Read);
            fs_out.Seek(0, SeekOrigin.Begin);
            result0 = new byte[fs_out.Length];
            fs_out.Read(result0, 0, (int)fs_out.Length);
            fs_out.Close();

            fs_out.Dispose();
        }
        string path = PathForFile("SelfQRCode.png");

        SaveNativeFile(result0, path);
      
    }
    /// <summary>
    /// FileMode.Create truncates an existing file, so a shorter PNG leaves no bytes of an older one
    /// behind; the target folder must already exist.
    /// </summary>
    public void SaveNativeFile(byte[] bytes,string path)
    {
        FileStream fs_out = new FileStream(path,
            FileMode.Create);


        fs_out.Write(bytes, 0, bytes.Length);
        fs_out.Flush();
        fs_out.Close();


    }
    public string PathForFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Drops the last path segment and appends Documents: for /a/b/Documents, removing five
            // characters gives /a/b/Docu, cutting at the last slash gives /a/b, and the result is
            // /a/b/Documents/<filename>.
            string iosPath = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length - 5);
            iosPath = iosPath.Substring(0, iosPath.LastIndexOf('/'));
            return Path.Combine(Path.Combine(iosPath, "Documents"), filename);
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            string androidPath = Application.persistentDataPath;
            // Keeps everything before the first "Android":
            // /storage/emulated/0/Android/data/x/files becomes
            // /storage/emulated/0/Pictures/<filename>; without "Android" IndexOf returns -1 and
            // Substring throws.
            androidPath = androidPath.Substring(0, androidPath.IndexOf("Android"));
            androidPath += "Pictures/";
            androidPath = Path.Combine(androidPath, filename);
            Debug.Log(androidPath);
            return androidPath;
        }
        string path = Application.dataPath;
        // Other platforms use the folder above dataPath, so /x/Game/Assets yields
        // /x/Game/<filename>.
        path = path.Substring(0, path.LastIndexOf('/'));
        return Path.Combine(path, filename);
    }
    /// <summary>
    /// Same steps as ShowQRCode but for SelfQRCode.png and a given URL; it returns the texture and
    /// leaves showQRCode unchanged.
    /// </summary>
    public Texture2D GetQRCode(string url)
    {
        if (!Directory.Exists(CommonUtil.AssetsPath + "/Assetbundle"))
        {
            Directory.CreateDirectory(CommonUtil.AssetsPath + "/Assetbundle");
        }
        if (!File.Exists(CommonUtil.AssetsPath + "/Assetbundle/" + "SelfQRCode.png"))
        {

            encoded = new Texture2D(512, 512);
            BitMatrix blackMatrix;
           
            blackMatrix = new ZXing.MultiFormatWriter().encode(url, ZXing.BarcodeFormat.QR_CODE, 512, 512, new System.Collections.Generic.Dictionary<ZXing.EncodeHintType, object>() { { ZXing.EncodeHintType.CHARACTER_SET, "UTF-8" } });


            int boardWidth = blackMatrix.Width;
            for (int i = 0, com = blackMatrix.Width; i < com; i++)
            {
                for (int j = 0; j < boardWidth; j++)
                {
                    if (blackMatrix[i, j])
                    {
                        encoded.SetPixel(j, i, Color.black);
                    }
                    else
                    {
                        encoded.SetPixel(j, i, Color.white);
                    }
                }
            }
            encoded.Apply();
            FileStream fs_out = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + "SelfQRCode.png",
                FileMode.OpenOrCreate, FileAccess.Write);

            byte[] result0 = encoded.EncodeToPNG();

            fs_out.Write(result0, 0, result0.Length);

            fs_out.Close();

            fs_out.Dispose();

        }
        else
        {
            FileStream fs_out = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + "SelfQRCode.png",
               FileMode.Open, FileAccess.Read);
            fs_out.Seek(0, SeekOrigin.Begin);
            byte[] result0 = new byte[fs_out.Length];
            fs_out.Read(result0, 0, (int)fs_out.Length);

            fs_out.Close();

            fs_out.Dispose();
            fs_out = null;
            int width = 512;
            int high = 512;
            encoded = new Texture2D(width, high);
            encoded.LoadImage(result0);
        }
        return encoded;
    }




    void Copy2SDpath(string pngName)
    {
        if (!Directory.Exists(CommonUtil.AssetsPath + "/Assetbundle"))
        {
            Directory.CreateDirectory(CommonUtil.AssetsPath + "/Assetbundle");
        }
        string path = CommonUtil.AssetsPath + "/Assetbundle/" + pngName;
        if (!File.Exists(path))
        {

            // Resources.Load takes the name cut at its first dot, so Logo.png loads Logo; if
            // nothing is found no file is written.
            Texture2D tex = Resources.Load(pngName.Substring(0, pngName.IndexOf("."))) as Texture2D;
            if (tex != null)
            {
                FileStream fs_out = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + pngName,
                    FileMode.OpenOrCreate, FileAccess.Write);

                byte[] result0 = tex.EncodeToPNG();

                fs_out.Write(result0, 0, result0.Length);

                fs_out.Close();

                fs_out.Dispose();
            }
        }

    }

    /// <summary>
    /// Reads from disk only while encodedLogo is null, so the logo is read once; if no Logo.png
    /// exists and none was copied, FileMode.Open throws FileNotFoundException.
    /// </summary>
    void LoadLogo()
    {
        if (encodedLogo != null)
            return;
        Copy2SDpath("Logo.png");
        FileStream fs_out = new FileStream(CommonUtil.AssetsPath + "/Assetbundle/" + "Logo.png",
                    FileMode.Open, FileAccess.Read);
        fs_out.Seek(0, SeekOrigin.Begin);
        byte[] result0 = new byte[fs_out.Length];
        fs_out.Read(result0, 0, (int)fs_out.Length);

        fs_out.Close();

        fs_out.Dispose();
        fs_out = null;
        int width = 512;
        int high = 512;
        encodedLogo = new Texture2D(width, high);
        encodedLogo.LoadImage(result0);
    }

 

    void OnGUI()
    {
        if (showQRCode)
        {
            GUI.DrawTexture(rect, encoded);
            // Drawn after the code so the logo sits on top of its centre.
            GUI.DrawTexture(logoRect, encodedLogo);
        }
    }
}
