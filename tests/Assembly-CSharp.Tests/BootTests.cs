using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FrameBase;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class BootTests
    {
        // The engine starts GameManager on the boot object: the UI root, the tips layer and the login screen come up.
        [Fact]
        public void GameManagerOpensTheLoginScreen()
        {
            TestGame.Boot();
            EngineHost.Frames(3);

            Assert.NotNull(GameObject.Find("UI Root(Clone)"));
            Assert.NotNull(GameObject.Find("LoginView(Clone)"));
        }

        // The account service answers the SDK login, but no room server listens where it points: the login screen gives
        // the code's "connection failed" notice, whose retry button asks the SDK to sign in again.
        [Fact]
        public void NoRoomServerGivesTheConnectionFailedNotice()
        {
            // The port is bound and then released, so it stays closed and the room connection
            // fails.
            int closedPort = FreePort();
            int httpPort = FreePort();
            using (HttpListener account = new HttpListener())
            {
                account.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
                account.Start();
                string reply = "{\"ret\":\"0\",\"msg\":\"\",\"data\":{\"serverIp\":\"127.0.0.1\",\"serverPort\":\"" + closedPort
                    + "\",\"serverId\":\"1\",\"userId\":\"u1\",\"sign\":\"s\",\"timestamp\":\"1\"}}";
                // The listener thread increments this with Interlocked while the test thread reads
                // it in RunUntil.
                int logins = 0;
                Thread thread = new Thread(() =>
                {
                    // Each request gets the same reply and adds one to logins; an
                    // HttpListenerException from GetContext ends the thread.
                    while (account.IsListening)
                    {
                        try
                        {
                            HttpListenerContext context = account.GetContext();
                            Interlocked.Increment(ref logins);
                            byte[] body = Encoding.UTF8.GetBytes(reply);
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                        catch (HttpListenerException)
                        {
                            return;
                        }
                    }
                });
                // As a background thread it cannot keep the test process alive.
                thread.IsBackground = true;
                thread.Start();
                WWW.Hosts["login2.game-api.example"] = httpPort;
                // These settings come before Boot so that the boot runs with them.
                GameConfig._GameType = GameConfig.GameType.ThirdSDK;
                GameConfig.versionUrl = null;
                GameConfig.ReadlyCheckVersion = false;
                TestGame.Boot();

                NoticeView notice = (NoticeView)TestGame.Opened<NoticeProxy>(UI_SkinID.UI_Notice).mView;
                Assert.Equal("[5C5C5CFF]服务器连接失败[-]", notice._info.text);
                Assert.Equal(1, logins);

                // Calls the retry button's click handler directly, passing the button as the
                // sender.
                UIEventListener.Get(notice._btnL).onClick(notice._btnL);
                Assert.True(TestGame.RunUntil(() => logins == 2));
            }
        }

        private static int FreePort()
        {
            // Port 0 makes the OS choose a free loopback port, which is read back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
