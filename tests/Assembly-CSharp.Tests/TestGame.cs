// Shared by the tests: the game booted on the engine stand-in as host/ boots it, frames run until something happens,
// and a clean world between tests (engine scene, plain singletons, connections). Tests run one at a time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using FrameBase;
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

        // Destroys every object, closes the connections and forgets every Singleton<T> the game made.
        public static void Reset()
        {
            CommunicationCenter.Instance.CloseAllConnection();
            EngineHost.Reset();
            Errors.Clear();
            typeof(CommunicationCenter).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            foreach (Type type in typeof(GameManager).Assembly.GetTypes())
            {
                Type baseType = type.BaseType;
                if (baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(Singleton<>))
                {
                    baseType.GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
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
