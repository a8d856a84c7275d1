using System.Collections.Generic;
using System.IO;
using FrameBase;
using GameServer;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class VersionCheckTests
    {
        // The version service offers an update (the files of a folder): the login screen's version check downloads the file
        // list with DownLoad under the game's files, keeps the new version, loads the tables and goes on to the login form.
        // At the next start the client is up to date and fetches nothing.
        [Fact]
        public void UpdateIsDownloadedAndTheNextStartIsUpToDate()
        {
            using (TestGame.Device device = TestGame.OnDevice())
            using (StandInServer server = StartServer(device, false))
            {
                List<string> requests = new List<string>();
                // Every access to requests locks it, because the server's Log callback and the
                // test both use the list.
                server.Log = line => { lock (requests) requests.Add(line); };

                LoginView view = StartToLoginForm();
                // Byte-for-byte comparison: the downloaded bundle must match the served file
                // exactly.
                Assert.Equal(File.ReadAllBytes(Path.Combine(server.UpdateFolder, "Assetbundle", "update1.assetbundle")),
                    File.ReadAllBytes(Path.Combine(CommonUtil.AssetsPath, "Assetbundle", "update1.assetbundle")));
                Assert.Equal("v1.1.11", File.ReadAllText(Path.Combine(CommonUtil.AssetsPath, "notes.txt")));
                Assert.Equal("v1.1.11", PlayerPrefs.GetString("GameVersion"));
                // A full bar shows the check reached its end, not just the login form.
                Assert.Equal(1f, view.bar.fillAmount);
                Assert.Equal("http://127.0.0.1/share", Singleton<ClientConstant>.Instance.GetValue("15"));

                // Reset to the value StartServer set before the first boot, so both boots begin
                // from the same flag.
                GameConfig.ReadlyCheckVersion = false;
                lock (requests) requests.Clear();
                StartToLoginForm();
                lock (requests)
                {
                    // The request carries the version kept in PlayerPrefs by the first start.
                    Assert.Contains("http GET /api/version?version=v1.1.11", requests);
                    // Nothing under /files/ may be fetched when the client is already up to date.
                    Assert.DoesNotContain(requests, line => line.Contains("/files/"));
                }
                // The value must survive a start that downloads nothing.
                Assert.Equal("http://127.0.0.1/share", Singleton<ClientConstant>.Instance.GetValue("15"));
                Assert.Empty(TestGame.Errors);
            }
        }

        // An update that needs a restart ends the check with the notice asking for one, not with the login form.
        [Fact]
        public void UpdateThatNeedsARestartAsksForIt()
        {
            using (TestGame.Device device = TestGame.OnDevice())
            using (StandInServer server = StartServer(device, true))
            {
                TestGame.Boot();
                UIManager ui = SingletonExtendMono<UIManager>.Instance;

                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice)));
                // The text is compared in full, colour markup included.
                Assert.Equal("[AA7638FF]更新成功!点击确定重启游戏![-]", ((NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView)._info.text);
                // The login form must stay hidden while the restart notice is shown.
                Assert.False(((LoginView)ui.GetUI(UI_SkinID.UI_Login).m_ViewBaseProxy.mView).loginRoot.activeSelf);
                Assert.Empty(TestGame.Errors);
            }
        }

        // The server stand-in offering version v1.1.11: a bundle and a text file.
        private static StandInServer StartServer(TestGame.Device device, bool restart)
        {
            string folder = Path.Combine(device.Root, "update");
            Directory.CreateDirectory(Path.Combine(folder, "Assetbundle"));
            // The fixed seed makes the bundle's 5000 bytes the same on every run.
            byte[] bundle = new byte[5000];
            new System.Random(11).NextBytes(bundle);
            File.WriteAllBytes(Path.Combine(folder, "Assetbundle", "update1.assetbundle"), bundle);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "v1.1.11");

            StandInServer server = new StandInServer(0, 0, 0);
            server.UpdateFolder = folder;
            server.UpdateVersion = "v1.1.11";
            server.UpdateRestart = restart;
            server.Start();
            GameConfig._GameType = GameConfig.GameType.Outer;
            // HttpPort is read only after Start, so the URL points at the port the server actually
            // opened.
            GameConfig.versionUrl = "http://127.0.0.1:" + server.HttpPort + "/api/version";
            GameConfig.ReadlyCheckVersion = false;
            return server;
        }

        private static LoginView StartToLoginForm()
        {
            TestGame.Boot();
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Login)));
            LoginView view = (LoginView)ui.GetUI(UI_SkinID.UI_Login).m_ViewBaseProxy.mView;
            // The login view opens while the check is still running, so this waits for the update
            // part to hide and the form to show.
            Assert.True(TestGame.RunUntil(() => view.loginRoot.activeSelf && !view.updateRoot.activeSelf));
            return view;
        }
    }
}
