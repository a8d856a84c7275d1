// Shared by the tests: the game booted on the engine stand-in as host/ boots it, frames run until something happens,
// and a clean world between tests (engine scene, plain singletons, connections). Tests run one at a time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    internal static class TestGame
    {
        // Errors, exceptions and failed asserts logged since the last Reset (the engine logs an exception thrown from a callback).
        public static readonly List<string> Errors = new List<string>();

        // Also keeps the PlayerPrefs of this test run in a folder of its own, removed when the run ends: other test runs
        // on the machine use the default folder at the same time.
        static TestGame()
        {
            // Subscribed once for the whole process and never removed; only Log and Warning are
            // left out, so Error, Assert and Exception all count.
            Application.logMessageReceived += (condition, stackTrace, type) =>
            {
                if (type != LogType.Log && type != LogType.Warning)
                {
                    Errors.Add(condition);
                }
            };
            // The process id keeps the folders of concurrent test runs apart.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "snake-tests-" + Process.GetCurrentProcess().Id);
            // Set in the static constructor, which runs before any member of TestGame is first
            // used, so before any test touches PlayerPrefs.
            Application.persistentDataPath = path;
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                // Runs only on a normal exit; a killed process leaves the folder behind.
                if (System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.Delete(path, true);
                }
            };
        }

        // Destroys every object, closes the connections and forgets every Singleton<T> the game made, and every
        // instance a class keeps of itself in a static field (the screens' Instance, CommunicationCenter's).
        public static void Reset()
        {
            // Closed before the loop below clears CommunicationCenter's instance; afterwards the
            // old connections could no longer be reached.
            CommunicationCenter.Instance.CloseAllConnection();
            EngineHost.Reset();
            // Cleared after the teardown so errors logged while destroying objects don't count
            // against the next test.
            Errors.Clear();
            // Neither a Singleton nor a self-typed field of a screen proxy, so the loop below
            // would miss it.
            GlobalMessageHandler.BattleReply = null;
            foreach (Type type in typeof(GameManager).Assembly.GetTypes())
            {
                Type baseType = type.BaseType;
                // Only direct subclasses match; each closed Singleton<T> has its own static
                // mInstance.
                if (baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(Singleton<>))
                {
                    baseType.GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                }
                // Open generic types have no static fields to set; apart from CommunicationCenter
                // only screen proxies are scanned.
                if (type.IsGenericTypeDefinition || (type != typeof(CommunicationCenter) && !typeof(BaseViewProxy).IsAssignableFrom(type)))
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
                    // Only fields of the type's own type, the Instance pattern; const fields
                    // cannot be set and static readonly fields are left as they are.
                    if (field.FieldType == type && !field.IsLiteral && !field.IsInitOnly)
                    {
                        field.SetValue(null, null);
                    }
                }
            }
        }

        // The boot object of the first scene, as the engine starts it: GameManager (with ShareSDK beside it) opens the login screen.
        public static GameObject Boot()
        {
            // Reset first so nothing of the previous test survives into the boot.
            Reset();
            GameObject boot = new GameObject("GameManager");
            // Added before GameManager so ShareSDK is already there when GameManager's Awake runs
            // inside AddComponent.
            boot.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
            boot.AddComponent<GameManager>();
            // One frame so the components' Start runs.
            EngineHost.Frame();
            return boot;
        }

        // Boots with the version already checked and the account form (not the SDK login), so that the login screen
        // waits on its form with nothing in flight while a test runs seconds of game time.
        public static GameObject BootToLoginForm()
        {
            // Set before Boot so GameManager finds them on start.
            GameConfig.ReadlyCheckVersion = true;
            GameConfig._GameType = GameConfig.GameType.Outer;
            return Boot();
        }

        // The game as on the phone until Dispose: the Android platform, and a fresh app folder laid out as on the device
        // (persistentDataPath <Root>/Android/data/<app>/files) holding the game's files (CommonUtil.AssetsPath) and PlayerPrefs,
        // beside the phone's picture folder (<Root>/Pictures).
        public static Device OnDevice()
        {
            return new Device();
        }

        public sealed class Device : IDisposable
        {
            /// <summary>
            /// Both values are taken at construction so that Dispose can put them back.
            /// </summary>
            private readonly RuntimePlatform mPlatform = Application.platform;
            private readonly string mDataPath = Application.persistentDataPath;
            /// <summary>
            /// A new GUID per device, so every device starts with an empty folder.
            /// </summary>
            public readonly string Root = Path.Combine(Path.GetTempPath(), "snake-device-" + Guid.NewGuid().ToString("N"));

            public Device()
            {
                Application.platform = RuntimePlatform.Android;
                // CreateDirectory makes every folder on the way; FullName gives the absolute path.
                Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(Root, "Android", "data", "snake", "files")).FullName;
                Directory.CreateDirectory(Path.Combine(Root, "Pictures"));
            }

            public void Dispose()
            {
                Application.platform = mPlatform;
                Application.persistentDataPath = mDataPath;
                // Removes everything the test wrote, including the pictures, after the old path
                // has been put back.
                Directory.Delete(Root, true);
            }
        }

        // The state the main menu is in after login, without a server: the config tables loaded (as the version check ends),
        // the login's global handlers registered and its effect loader started (as LoginViewProxy does on its first
        // connect), the bulletin and item tip MainScene opens and the popups MenuViewProxy.OnInit opens (not-enough
        // dialog, goods popup, dress popup) waiting hidden.
        public static void InMenu()
        {
            Boot();
            Singleton<JsonManager>.Instance.InitJsonData();
            new GlobalMessageHandler().RegistMessageHandler();
            new GlobalBagManager().RegistMessageHandler();
            new GlobalInfoManager().RegistMessageHandler();
            SingletonExtendMono<ResourceManager>.Instance.StartLoadEffect();
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            ui.ShowPopUI<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice);
            ui.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);
            ui.ShowPopUI<PopNotProxy>(UI_SkinID.UI_PopNot);
            ui.ShowPopUI<PayPopPanelProxy>(UI_SkinID.UI_PopGetGoods);
            ui.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop);
            // Each popup sets its Instance once its prefab has loaded; this waits for all four.
            RunUntil(() => GoodShowProxy.Instance != null && PopShopProxy.Instance != null && PayPopPanelProxy.Instance != null && PopNotProxy.Instance != null);
        }

        // Opens a screen through UIManager as the menu's button does and runs frames until its prefab is loaded.
        public static T Show<T>(UI_SkinID id, bool popup = false) where T : BaseViewProxy, new()
        {
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            if (popup)
            {
                ui.ShowPopUI<T>(id);
            }
            else
            {
                ui.ShowUI<T>(id);
            }
            // m_ViewBaseProxy stays null until the prefab has loaded.
            Assert.True(RunUntil(() => ui.GetUI(id) != null && ui.GetUI(id).m_ViewBaseProxy != null), id + " did not open");
            return (T)ui.GetUI(id).m_ViewBaseProxy;
        }

        // A server message taking the way a reply takes: queued at CommunicationCenter and dispatched in the next frame.
        public static void Reply(int id, object message)
        {
            CommunicationCenter.Instance.AddMsg(new MessageObject { CmdID = id, Obj = message });
            // One frame is enough for CommunicationCenter to dispatch the queued message.
            EngineHost.Frame();
        }

        // A click on a bound object: its UIEventListener's onClick, as NGUI calls it.
        public static void Click(GameObject go)
        {
            // The object must already have a click handler bound; onClick is called directly.
            UIEventListener.Get(go).onClick(go);
        }

        // What the goods popup (PayPopPanelProxy) shows once its items have come in: the text of each shown item
        // (a server's reward opens it when its answer comes).
        public static List<string> PopupGoods()
        {
            RunUntil(() => PayPopPanelProxy.Instance.mView.IsOpen());
            // 45 more frames for the popup's items to come in after it opens.
            EngineHost.Frames(45);
            List<string> shown = new List<string>();
            foreach (UILabel label in PayPopPanelProxy.Instance.mView.gameObject.GetComponentsInChildren<UILabel>())
            {
                // Only active _desLab labels are counted, so hidden cells are skipped.
                if (label.name == "_desLab" && label.gameObject.activeInHierarchy)
                {
                    shown.Add(label.text);
                }
            }
            return shown;
        }

        // Runs frames until done() holds or the time is up (servers answer on other threads).
        public static bool RunUntil(Func<bool> done, int timeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // done() is checked before every frame, so a condition that already holds returns
                // true without running a frame.
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    return false;
                }
                EngineHost.Frame();
                // The short sleep gives the server threads time to answer between frames.
                Thread.Sleep(2);
            }
            return true;
        }

        // The screen UIManager holds under this id, once a click has opened it and its prefab has loaded.
        public static T Opened<T>(UI_SkinID id) where T : BaseViewProxy
        {
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            Assert.True(RunUntil(() => ui.GetUI(id) != null && ui.GetUI(id).m_ViewBaseProxy != null), id + " did not open");
            return (T)ui.GetUI(id).m_ViewBaseProxy;
        }

        // A player as the server describes him (role info with its detail block).
        public static PsRoleInfo Role(string roleId, string name)
        {
            // The user id is the role id with "u" in front: Role("r1", …) gives userId "ur1".
            return new PsRoleInfo { roleId = roleId, userId = "u" + roleId, name = name, face = string.Empty, frame = string.Empty, level = 3, detail = new PsRoleDetail() };
        }

        // The login as LoginViewProxy meets it, without a server: the room socket reports the connection through its own
        // callback into CommunicationCenter, then the replies to role create, role login and role info come in.
        public static void LogIn(string roleId, bool newUser)
        {
            // No version URL, so the version check ends without a server.
            GameConfig.versionUrl = null;
            GameConfig.ReadlyCheckVersion = false;
            GameConfig.openGameFirstLogin = true;
            GameConfig._GameType = GameConfig.GameType.InnerLinkMode;
            Boot();
            Assert.True(RunUntil(() => GameConfig.ReadlyCheckVersion), "the version check did not end");
            // Called directly, as the room socket's own callback would call it.
            CommunicationCenter.Instance.ConnectStateDelegate(new ConnectStateMsg { _socketType = GameSocketType.Room, _connectState = ConnectionState.Connected });
            EngineHost.Frame();
            // 1002 answers role create and 1004 role login, in the order the server sends them.
            Reply(1002, new GcRoleCreate { roleInfo = Role(roleId, "Me"), newUser = newUser });
            Reply(1004, new GcRoleLogin());
            Reply((int)MsgIdDefine.RoleInfo, new GcRoleInfo { roleInfo = Role(roleId, "Me") });
        }

        // A player who has done every guide logs in: the server's NoviceBoot sends him to the main scene and its menu.
        public static MenuView EnterMenu()
        {
            LogIn("r1", false);
            Reply((int)MsgIdDefine.NoviceBoot, new GcNoviceBoot { content = "1|-1;2|-1;3|-1;4|-1;5|-1" });
            MenuViewProxy menu = Opened<MenuViewProxy>(UI_SkinID.UI_Menu);
            EngineHost.Frame();
            return (MenuView)menu.mView;
        }

        // The server stand-in on 127.0.0.1 (its services on free ports), asked by the version check.
        public static StandInServer StartServer()
        {
            // Port 0 for each service lets the server pick free ports, read back from HttpPort and
            // RoomPort.
            StandInServer server = new StandInServer(0, 0, 0);
            server.Start();
            GameConfig.versionUrl = "http://127.0.0.1:" + server.HttpPort + "/api/version";
            // Reset to false so that LogIn waits for a real check against this server.
            GameConfig.ReadlyCheckVersion = false;
            GameConfig.openGameFirstLogin = true;
            GameConfig._GameType = GameConfig.GameType.InnerLinkMode;
            return server;
        }

        // What the login button and OnLogin do once the account service has answered (here without an account ticket):
        // the message tables, then the room connection to the stand-in, whose login sequence ends in the NoviceBoot push.
        public static void Connect(StandInServer server, string userId)
        {
            ClientMessageInit.InitializeClientNetProtoBuf();
            ServerMessageInit.InitializeServerNetProtoBuf();
            // Cleared so a role from an earlier login is not used.
            CommonUtil._NetRoleInfo = null;
            GameConfig.userId = userId;
            CommunicationCenter.Instance.CreateConnect(GameSocketType.Room, "127.0.0.1", server.RoomPort.ToString());
        }

        // Boots, waits for the version check, and logs in to the stand-in.
        public static void LogIn(StandInServer server, string userId)
        {
            Boot();
            Assert.True(RunUntil(() => GameConfig.ReadlyCheckVersion), "the version check did not end");
            Connect(server, userId);
        }

        // A message in the game's framing: uint32 big-endian length of what follows, uint16 big-endian id, protobuf-net
        // body (none for null).
        public static byte[] Frame(int id, object message)
        {
            MemoryStream body = new MemoryStream();
            if (message != null)
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
            }
            // The length counts the two id bytes and the body: a 10-byte body gives length 12,
            // header 00 00 00 0C, and a 16-byte frame.
            int length = 2 + (int)body.Length;
            byte[] frame = new byte[4 + length];
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            // Only the low 16 bits of the id are written.
            frame[4] = (byte)(id >> 8);
            frame[5] = (byte)id;
            // A null message leaves the body empty, giving a 6-byte frame.
            body.ToArray().CopyTo(frame, 6);
            return frame;
        }

        // The next count bytes of a connection, whole.
        public static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] bytes = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(bytes, offset, count - offset);
                // A read of 0 means the connection closed; the test fails instead of looping
                // forever.
                Assert.True(read > 0);
                offset += read;
            }
            return bytes;
        }

        // Another player on the stand-in's room server beside the game, speaking the game's framing (uint32 big-endian
        // length, uint16 big-endian id, protobuf body): logs in as the game does and reads what the server sends him.
        public sealed class OtherPlayer : IDisposable
        {
            private readonly System.Net.Sockets.TcpClient mClient;
            public readonly string RoleId;

            public OtherPlayer(StandInServer server, string userId)
            {
                mClient = new System.Net.Sockets.TcpClient("127.0.0.1", server.RoomPort);
                // The timeout makes a missing message throw after 5 seconds instead of hanging the
                // test.
                mClient.GetStream().ReadTimeout = 5000;
                Send((int)CommandDefine.CGRoleCreate, new CgRoleCreate { userId = userId });
                // The role id is the one the server gives, taken from its reply.
                RoleId = Read<GcRoleCreate>(1002).roleInfo.roleId;
                Send((int)CommandDefine.CGRoleLogin, new CgRoleLogin { roleId = RoleId });
                Read<GcRoleLogin>(1004);
            }

            // Follows a player (CgFriendAdd), once the server has taken it.
            public void Follow(string roleId)
            {
                Send((int)CommandDefine.CGFriendAdd, new CgFriendAdd { friendId = { roleId } });
                // Waits for the reply, so later steps see the follow already taken.
                Read<GcFriendAdd>((int)PacketDefine.GC_FRIEND_ADD);
            }

            public void Send(int id, object message)
            {
                byte[] frame = Frame(id, message);
                mClient.GetStream().Write(frame, 0, frame.Length);
            }

            // The next message of this id the server sent him (those of other ids before it are passed over).
            public T Read<T>(int id)
            {
                while (true)
                {
                    byte[] head = ReadBytes(mClient.GetStream(), 6);
                    // The declared length includes the two id bytes, which are already in the
                    // head.
                    byte[] body = ReadBytes(mClient.GetStream(), ((head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3]) - 2);
                    if (((head[4] << 8) | head[5]) == id)
                    {
                        // Messages of other ids are read in full and dropped, so the stream stays
                        // on a frame boundary.
                        return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body));
                    }
                }
            }

            public void Dispose()
            {
                mClient.Close();
            }
        }

        // The player follows others, as a card's follow button sends it.
        public static void Follow(params string[] roleIds)
        {
            // Sent under the player's own role id.
            Singleton<NetMessageSendManager>.Instance.SendAddFriends(Singleton<PlayerInfoManager>.Instance.RoleId, new List<string>(roleIds));
        }

        // Logs in to the stand-in and waits for the menu with the answer to its own role info request.
        public static MenuView EnterMenu(StandInServer server, string userId)
        {
            LogIn(server, userId);
            MenuView menu = (MenuView)Opened<MenuViewProxy>(UI_SkinID.UI_Menu).mView;
            Assert.True(RunUntil(() => menu.NameLab.text == userId), "the menu did not get the role info");
            // A player's first click comes after the menu's one-second start-up event (SendLiveReward) has run.
            EngineHost.Frames(46);
            return menu;
        }
    }
}
