// The engine's part and no more: makes the boot object of the first scene with GameManager (and the ShareSDK component
// that sat beside it), points the server settings at the server stand-in on 127.0.0.1, runs frames until stopped (Ctrl+C or "quit") and
// says which screens are open. Debug.Log prints to the console. Settings: --http PORT (the stand-in's account and
// version service, 8080). Input: "login" clicks the login screen's login button, "quit" stops.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using FrameBase;
using UnityEngine;

public static class Program
{
    private const float FrameTime = 1f / 45f;

    public static void Main(string[] args)
    {
        int httpPort = 8080;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--http")
            {
                httpPort = int.Parse(args[++i]);
            }
        }
        // The account urls the login screen names, and the version service, are this machine's server stand-in.
        WWW.Hosts["login2.game-api.example"] = httpPort;
        WWW.Hosts["login3.game-api.example"] = httpPort;
        GameConfig.versionUrl = "http://127.0.0.1:" + httpPort + "/api/version";

        BlockingCollection<string> input = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                input.Add(line.Trim());
            }
        });
        reader.IsBackground = true;
        reader.Start();

        GameObject boot = new GameObject("GameManager");
        boot.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
        boot.AddComponent<GameManager>();

        HashSet<UI_SkinID> open = new HashSet<UI_SkinID>();
        while (true)
        {
            string command;
            while (input.TryTake(out command))
            {
                if (command == "quit")
                {
                    return;
                }
                if (command == "login")
                {
                    ClickLogin();
                }
            }
            EngineHost.Frame(FrameTime);
            ReportScreens(open);
            Thread.Sleep((int)(FrameTime * 1000));
        }
    }

    // The login screen's button, as a click would press it: the account form's start button, or the whole screen when
    // the platform SDK signs in.
    private static void ClickLogin()
    {
        GameObject view = GameObject.Find("LoginView(Clone)");
        if (view == null)
        {
            Console.WriteLine("[host] the login screen is not open");
            return;
        }
        ScriptViewSkin skin = view.GetComponent<ScriptViewSkin>();
        GameObject button = GameConfig._GameType == GameConfig.GameType.ThirdSDK
            ? ((Component)skin.GetSingleProperty("bg")).gameObject
            : (GameObject)skin.GetSingleProperty("start");
        UIEventListener listener = UIEventListener.Get(button);
        if (listener.onClick != null)
        {
            listener.onClick(button);
        }
    }

    private static void ReportScreens(HashSet<UI_SkinID> open)
    {
        UIManager ui = SingletonExtendMono<UIManager>.Instance;
        foreach (UI_SkinID id in Enum.GetValues(typeof(UI_SkinID)))
        {
            bool shown = ui.CheckUIShow(id);
            if (shown && open.Add(id))
            {
                Console.WriteLine("[host] screen open: " + id);
            }
            else if (!shown && open.Remove(id))
            {
                Console.WriteLine("[host] screen closed: " + id);
            }
        }
    }
}
