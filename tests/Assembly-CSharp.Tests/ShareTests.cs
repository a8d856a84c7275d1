using System.Collections.Generic;
using System.IO;
using FrameBase;
using UnityEngine;
using Xunit;
using ZXing;

namespace GameTests
{
    public class ShareTests
    {
        // A share (as the result screen's share button asks for it) goes to ShareSDK, and the answer comes back through
        // ShareManager's result handler: the stand-in's share sheet is closed by the player, so the share ends cancelled.
        [Fact]
        public void ShareReportsItsResultThroughShareManager()
        {
            // The share runs with the Android platform and device folders that OnDevice sets up
            // until the end of the block.
            using (TestGame.OnDevice())
            {
                TestGame.Boot();
                Singleton<JsonManager>.Instance.InitJsonData();
                EngineHost.Frame();
                List<string> log = new List<string>();
                // Captures only what is logged during the share call.
                Application.LogCallback onLog = (text, stack, type) => log.Add(text);
                Application.logMessageReceived += onLog;
                try
                {
                    SingletonExtendMono<ShareManager>.Instance.ShareImage("ShareTex.png", "萌蛇联盟", "一起来Happy吧!", false);
                }
                finally
                {
                    // Unsubscribed in finally so that later logs never land in this list, even if
                    // ShareImage throws.
                    Application.logMessageReceived -= onLog;
                }

                // The result is logged before ShareImage returns, since the handler is removed
                // right after the call.
                Assert.Equal(new[] { "CallBack :Cancel", "cancel !" }, log);
                Assert.Empty(TestGame.Errors);
            }
        }

        // The share page, opened as the menu opens it, shows the player's invite link as a QR code made with ZXing;
        // "save" puts the picture in the phone's pictures, and that picture reads back as the link.
        [Fact]
        public void SharePageQrCodeReadsBackAsTheInviteLink()
        {
            using (TestGame.Device device = TestGame.OnDevice())
            {
                TestGame.Boot();
                // Set before the panel opens, because the QR code is made from this link when the
                // panel shows.
                GameConfig.SelfURL = "http://share.game.example/share?id=u7&channel=21&roleId=r7";
                SingletonExtendMono<UIManager>.Instance.ShowUI<SharePanelProxy>(UI_SkinID.UI_SharePanel);
                Assert.True(TestGame.RunUntil(() => SharePanelProxy.Instance != null));
                ScriptViewSkin skin = GameObject.Find("SharePanel(Clone)").GetComponent<ScriptViewSkin>();
                // Same instance: the panel shows the very texture BarcodeCam encoded, not a copy.
                Assert.Same(SingletonExtendMono<BarcodeCam>.Instance.encoded, ((UITexture)skin.GetSingleProperty("_SelfQRCode")).mainTexture);

                GameObject save = (GameObject)skin.GetSingleProperty("_saveQR");
                // The click writes the file synchronously; it is read on the next line.
                UIEventListener.Get(save).onClick(save);

                byte[] picture = File.ReadAllBytes(Path.Combine(device.Root, "Pictures", "SelfQRCode.png"));
                // 512 is the picture's side in pixels: 512 × 512 × 4 = 1,048,576 RGBA bytes.
                Assert.Equal(GameConfig.SelfURL, ReadQrCode(picture, 512));
                Assert.Empty(TestGame.Errors);
            }
        }

        // The engine stand-in's EncodeToPNG gives the raw pixels, four bytes (RGBA) each, row by row.
        private static string ReadQrCode(byte[] rgba, int size)
        {
            // The buffer must hold size × size × 4 bytes in RGBA order, rows top to bottom as
            // written.
            LuminanceSource source = new RGBLuminanceSource(rgba, size, size, RGBLuminanceSource.BitmapFormat.RGBA32);
            Result result = new BarcodeReaderGeneric().Decode(source);
            // Null when no QR code is found in the picture.
            return result != null ? result.Text : null;
        }
    }
}
