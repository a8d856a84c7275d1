// Shared by the tests: the game booted on the engine stand-in as host/ boots it, frames run until something happens,
// and a clean world between tests (engine scene, plain singletons, connections). Tests run one at a time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using FrameBase;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    internal static class TestGame
    {
        // Errors, exceptions and failed asserts logged since the last Reset (the engine logs an exception thrown from a callback).
        public static readonly List<string> Errors = new List<string>();

        static TestGame()
        {
            Application.logMessageReceived += (condition, stackTrace, type) =>
            {
                if (type != LogType.Log && type != LogType.Warning)
                {
                    Errors.Add(condition);
                }
            };
        }

        // Destroys every object, closes the connections and forgets every Singleton<T> the game made, and every
        // instance a class keeps of itself in a static field (the screens' Instance, CommunicationCenter's).
        public static void Reset()
        {
            CommunicationCenter.Instance.CloseAllConnection();
            EngineHost.Reset();
            Errors.Clear();
            foreach (Type type in typeof(GameManager).Assembly.GetTypes())
            {
                Type baseType = type.BaseType;
                if (baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(Singleton<>))
                {
                    baseType.GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                }
                if (type.IsGenericTypeDefinition || (type != typeof(CommunicationCenter) && !typeof(BaseViewProxy).IsAssignableFrom(type)))
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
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
            Reset();
            GameObject boot = new GameObject("GameManager");
            boot.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
            boot.AddComponent<GameManager>();
            EngineHost.Frame();
            return boot;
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
            MenuPopups();
        }

        // The server stand-in on 127.0.0.1, its account service where the login screen's editor server points (port 8080),
        // and the game logged in as the player does: the login screen's form, the room server's login sequence, and its
        // NoviceBoot push taking the game to the main scene (which opens the bulletin and item tip); then the popups
        // the menu opens. Dispose the server at the end.
        public static StandInServer LogIn(string user)
        {
            // The login screen asks the account service on port 8080: wait while another run holds the port.
            StandInServer server = null;
            for (int tries = 0; server == null; tries++)
            {
                try
                {
                    server = new StandInServer(8080, 0, 0);
                    server.Start();
                }
                catch (System.Net.HttpListenerException) when (tries < 100)
                {
                    server.Dispose();
                    server = null;
                    Thread.Sleep(100);
                }
            }
            GameConfig._GameType = GameConfig.GameType.InnerLinkMode;
            GameConfig.versionUrl = "http://127.0.0.1:" + server.HttpPort + "/api/version";
            GameConfig.ReadlyCheckVersion = false;
            GameConfig.openGameFirstLogin = true;
            Boot();
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            Assert.True(RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Login)));
            LoginView login = (LoginView)ui.GetUI(UI_SkinID.UI_Login).m_ViewBaseProxy.mView;
            Assert.True(RunUntil(() => login.loginRoot.activeSelf));
            login.userIdInput.value = user;
            login.passInput.value = "secret1";
            Click(login.start);
            Assert.True(RunUntil(() => SingletonExtendMono<GameSceneManager>.Instance.GetCurScene() is MainScene && GoodShowProxy.Instance != null));
            MenuPopups();
            return server;
        }

        // The popups MenuViewProxy.OnInit opens, waiting hidden: the not-enough dialog, the goods popup, the dress popup
        // and the tips layer (again, after a scene change cleared the screens).
        private static void MenuPopups()
        {
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            ui.ShowPopUI<PopNotProxy>(UI_SkinID.UI_PopNot);
            ui.ShowPopUI<PayPopPanelProxy>(UI_SkinID.UI_PopGetGoods);
            ui.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop);
            ui.ShowPopUI<TipsProxy>(UI_SkinID.UI_Tips);
            RunUntil(() => GoodShowProxy.Instance != null && PopShopProxy.Instance != null && PayPopPanelProxy.Instance != null && PopNotProxy.Instance != null
                && TipsProxy.Instance != null && TipsProxy.Instance.mView != null);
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
            Assert.True(RunUntil(() => ui.GetUI(id) != null && ui.GetUI(id).m_ViewBaseProxy != null), id + " did not open");
            return (T)ui.GetUI(id).m_ViewBaseProxy;
        }

        // A server message taking the way a reply takes: queued at CommunicationCenter and dispatched in the next frame.
        public static void Reply(int id, object message)
        {
            CommunicationCenter.Instance.AddMsg(new MessageObject { CmdID = id, Obj = message });
            EngineHost.Frame();
        }

        // A click on a bound object: its UIEventListener's onClick, as NGUI calls it.
        public static void Click(GameObject go)
        {
            UIEventListener.Get(go).onClick(go);
        }

        // What the goods popup (PayPopPanelProxy) shows once its items have come in: the text of each shown item.
        public static List<string> PopupGoods()
        {
            EngineHost.Frames(45);
            List<string> shown = new List<string>();
            foreach (UILabel label in PayPopPanelProxy.Instance.mView.gameObject.GetComponentsInChildren<UILabel>())
            {
                if (label.name == "_desLab" && label.gameObject.activeInHierarchy)
                {
                    shown.Add(label.text);
                }
            }
            return shown;
        }

        // Boots with the version already checked and the account form (not the SDK login), so that the login screen
        // waits on its form with nothing in flight while a test runs seconds of game time.
        public static GameObject BootToLoginForm()
        {
            GameConfig.ReadlyCheckVersion = true;
            GameConfig._GameType = GameConfig.GameType.Outer;
            return Boot();
        }

        // Runs frames until done() holds or the time is up (servers answer on other threads).
        public static bool RunUntil(Func<bool> done, int timeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    return false;
                }
                EngineHost.Frame();
                Thread.Sleep(2);
            }
            return true;
        }
    }
}
