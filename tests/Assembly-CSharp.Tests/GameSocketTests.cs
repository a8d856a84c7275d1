/*
 * Drives the game's socket layer against a loopback TcpListener that plays the server, checking
 * the wire framing both ways and how connection failures show up as the error notice. Each
 * scenario boots the game and lets Connect dismiss the login screen and open a game socket to the
 * Listener. It then writes raw frames built with TestGame.Frame, Join and Sub, or reads the
 * client's own frames back with ReadFrame. Received messages are seen through a Recorder
 * registered for chosen ids. Failures are seen through WaitForNotice, which returns the notice
 * text and dismisses it, so the next Connect can wait for the login screen again.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FrameBase;
using ProtoBuf;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class GameSocketTests
    {
        // The game's room connection against a plain listener: the framing both ways, messages cut out of the byte
        // stream whole whatever the reads, and ids without a class or without a handler.
        [Fact]
        public void RoomConnectionCutsTheStreamIntoWholeMessages()
        {
            TestGame.Boot();
            ServerMessageInit.InitializeServerNetProtoBuf();
            // Only these three ids are recorded. The frame with id 999 written below has no
            // Recorder, so the expected count of four holds only if the dispatch skips that frame
            // and keeps reading the stream after it.
            Recorder recorder = new Recorder(1004, (int)MsgIdDefine.GcSyncTime, (int)MsgIdDefine.HeartBeat);
            using (Listener listener = new Listener())
            {
                Connect(listener);

                Singleton<NetMessageSendManager>.Instance.SendRoleLogin("r1", "here", false);
                // The frame is read straight off the socket, so the id in its head is checked as
                // well as the fields of its body.
                CgRoleLogin sent = (CgRoleLogin)listener.ReadFrame((int)CommandDefine.CGRoleLogin, typeof(CgRoleLogin));
                Assert.Equal("r1", sent.roleId);
                Assert.Equal("here", sent.area);

                byte[] first = TestGame.Frame(1004, new GcRoleLogin { roleId = "r1" });
                byte[] second = TestGame.Frame((int)MsgIdDefine.GcSyncTime, new GcSyncTime { now = 42 });
                // Three bytes are fewer than the six-byte head. The pause lets the client read
                // them on their own, so the head must be completed from the next write, which also
                // carries the whole second frame.
                listener.Write(first, 0, 3);
                Thread.Sleep(50);
                listener.Write(Join(Sub(first, 3), second));
                // Three frames go out in one write, one of them with no body, and each must still
                // be cut out whole.
                listener.Write(Join(TestGame.Frame((int)MsgIdDefine.HeartBeat, null), TestGame.Frame(999, null), TestGame.Frame(1004, new GcRoleLogin { roleId = "r2" })));

                Assert.True(TestGame.RunUntil(() => recorder.Messages.Count == 4));
                Assert.Equal("r1", ((GcRoleLogin)recorder.Messages[0].Value).roleId);
                Assert.Equal(42, ((GcSyncTime)recorder.Messages[1].Value).now);
                Assert.Equal((int)MsgIdDefine.HeartBeat, recorder.Messages[2].Key);
                // A frame built with a null message reaches the handler as a null message under
                // its id.
                Assert.Null(recorder.Messages[2].Value);
                Assert.Equal("r2", ((GcRoleLogin)recorder.Messages[3].Value).roleId);
            }
        }

        // A lost connection, an unreadable message and an unanswered heartbeat each reach the error notice with their reason.
        [Fact]
        public void ConnectionErrorsReachTheDisconnectNotice()
        {
            TestGame.Boot();
            ServerMessageInit.InitializeServerNetProtoBuf();
            using (Listener listener = new Listener())
            {
                Connect(listener);
                listener.CloseClient();
                Assert.Equal("[5C5C5CFF]与服务器断开连接", WaitForNotice());

                Connect(listener);
                //GcRoleLogin (1004) whose roleId says 5 bytes follow, and 1 does
                listener.Write(new byte[] { 0, 0, 0, 5, 0x03, 0xEC, 0x0A, 0x05, 0x41 });
                Assert.Equal("[5C5C5CFF]协议接收异常", WaitForNotice());

                Connect(listener);
                CommunicationCenter.Instance.SetSendHeart();
                // Each frame advances game time by a quarter second, so 80 frames cover twenty
                // seconds. The short sleep gives the socket side time between frames, and the
                // listener never answers a heartbeat.
                for (int i = 0; i < 80 && !NoticeShown(); i++)
                {
                    EngineHost.Frame(0.25f);
                    Thread.Sleep(5);
                }
                // Both heartbeats the client sent during the loop are still buffered on the
                // listener's side and are read here in order.
                Assert.IsType<CgHeart>(listener.ReadFrame((int)CommandDefine.CGHeart, typeof(CgHeart)));
                Assert.IsType<CgHeart>(listener.ReadFrame((int)CommandDefine.CGHeart, typeof(CgHeart)));
                Assert.Equal("[5C5C5CFF]协议发送超时", WaitForNotice());

                // a fight connection lost with no room connection: the notice's button goes back to the login screen
                Connect(listener, GameSocketType.Fight);
                listener.CloseClient();
                Assert.Equal("[5C5C5CFF]与服务器断开连接", WaitForNotice());
                Assert.True(TestGame.RunUntil(() => SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_Login)));
            }
        }

        // Connects the room socket (or another) once the login screen is up, and closes that screen so that the connection is the test's alone.
        private static void Connect(Listener listener, GameSocketType type = GameSocketType.Room)
        {
            Assert.True(TestGame.RunUntil(() => SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_Login)));
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Login);
            // The listener was started before this call, so the connection waits in its backlog
            // until Accept, which blocks until it arrives, takes it.
            CommunicationCenter.Instance.CreateConnect(type, "127.0.0.1", listener.Port.ToString());
            listener.Accept();
        }

        // Runs frames until the error notice shows, reads its text and closes it with its button.
        private static string WaitForNotice()
        {
            Assert.True(TestGame.RunUntil(NoticeShown));
            NoticeView notice = (NoticeView)SingletonExtendMono<UIManager>.Instance.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
            string text = notice._info.text;
            // Calls the button's click handler directly, as a tap would, then waits for the notice
            // to close so the next wait sees a fresh notice.
            UIEventListener.Get(notice._btnM).onClick(notice._btnM);
            Assert.True(TestGame.RunUntil(() => !NoticeShown()));
            return text;
        }

        private static bool NoticeShown()
        {
            return SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_Notice);
        }

        /// <summary>
        /// Concatenates the parts in order into one array, so several frames can go out in a single
        /// write.
        /// </summary>
        private static byte[] Join(params byte[][] parts)
        {
            List<byte> all = new List<byte>();
            foreach (byte[] part in parts)
            {
                all.AddRange(part);
            }
            return all.ToArray();
        }

        /// <summary>
        /// Returns the bytes from start to the end. For a frame of n bytes, Sub(frame, 3) gives the
        /// n - 3 bytes after the first three.
        /// </summary>
        private static byte[] Sub(byte[] bytes, int start)
        {
            byte[] rest = new byte[bytes.Length - start];
            System.Array.Copy(bytes, start, rest, 0, rest.Length);
            return rest;
        }

        // A handler registered as the game's view data register theirs: keeps what the dispatch hands it.
        private sealed class Recorder : IMessageHandler
        {
            /// <summary>
            /// Pairs of id and handed message in the order the dispatch delivered them. The message
            /// may be null.
            /// </summary>
            public readonly List<KeyValuePair<int, object>> Messages = new List<KeyValuePair<int, object>>();

            public Recorder(params int[] ids)
            {
                foreach (int id in ids)
                {
                    CommunicationCenter.Instance.RegistMessageHandler(id, this);
                }
            }

            public void HandleMessage(object message, int id)
            {
                Messages.Add(new KeyValuePair<int, object>(id, message));
            }
        }

        // The other end of the connection, in the test.
        private sealed class Listener : System.IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads back after Start.
            /// </summary>
            private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
            private TcpClient mClient;

            public Listener()
            {
                mListener.Start();
            }

            public int Port { get { return ((IPEndPoint)mListener.LocalEndpoint).Port; } }

            public void Accept()
            {
                mClient = mListener.AcceptTcpClient();
                // A five-second read timeout makes ReadFrame fail with an exception instead of
                // hanging when the client sends nothing.
                mClient.GetStream().ReadTimeout = 5000;
            }

            public void Write(byte[] bytes, int offset = 0, int count = -1)
            {
                // A negative count means everything from offset to the end of the array. Each
                // write is flushed at once.
                mClient.GetStream().Write(bytes, offset, count < 0 ? bytes.Length - offset : count);
                mClient.GetStream().Flush();
            }

            public object ReadFrame(int id, System.Type type)
            {
                // A frame is a four-byte big-endian length that counts the two-byte big-endian id
                // plus the body, then the body. For the head 0,0,0,5,0x03,0xEC the length is 5 and
                // the id is 0x03EC = 1004, so 5 - 2 = 3 body bytes are read and deserialized with
                // protobuf-net as the given type.
                byte[] head = TestGame.ReadBytes(mClient.GetStream(), 6);
                int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                Assert.Equal(id, (head[4] << 8) | head[5]);
                return Serializer.NonGeneric.Deserialize(type, new MemoryStream(TestGame.ReadBytes(mClient.GetStream(), length - 2)));
            }

            public void CloseClient()
            {
                mClient.Close();
            }

            public void Dispose()
            {
                // mClient is still null when Accept was never called.
                if (mClient != null)
                {
                    mClient.Close();
                }
                mListener.Stop();
            }
        }
    }
}
