// The engine's part and no more: makes the boot object of the first scene with GameManager (and the ShareSDK component
// that sat beside it), puts each fight map's scene objects into the scene as it loads (FightMaps), points the server
// settings at the server stand-in on 127.0.0.1, runs frames until stopped (Ctrl+C or "quit") and says which screens are
// open. Debug.Log prints to the console. Settings: --http PORT (the stand-in's account and version service, 8080).
// Input, as taps on the screen: "login" clicks the login screen's login button; "click NAME" clicks the active object
// of that name (or path, e.g. LimitFightOver(Clone)/_bg); "touch X Y" puts one finger on the screen at that point, or moves
// it there, and "release" lifts it (the fight's joystick); "show" prints the text of the active labels of the open
// screens; "quit" stops.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using FrameBase;
using UnityEngine;
using UnityEngine.SceneManagement;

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

        SceneManager.sceneLoaded += FightMaps.Build;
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
                string[] words = command.Split(' ');
                if (command == "login")
                {
                    ClickLogin();
                }
                else if (words[0] == "click" && words.Length == 2)
                {
                    Click(words[1]);
                }
                else if (words[0] == "touch" && words.Length == 3)
                {
                    Vector2 point = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                    Input.SetTouches(new Touch { fingerId = 0, position = point, phase = Input.touchCount == 0 ? TouchPhase.Began : TouchPhase.Moved });
                }
                else if (command == "release" && Input.touchCount > 0)
                {
                    Touch finger = Input.GetTouch(0);
                    finger.phase = TouchPhase.Ended;
                    Input.SetTouches(finger);
                }
                else if (command == "show")
                {
                    Show();
                }
            }
            EngineHost.Frame(FrameTime);
            HoldTouch();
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
        Tap(button);
    }

    // The active object of that name (or path), clicked as a tap would: its UIEventListener's onClick.
    public static void Click(string name)
    {
        GameObject button = GameObject.Find(name);
        if (button == null)
        {
            Console.WriteLine("[host] no active object " + name);
            return;
        }
        Tap(button);
    }

    // A tap on an object: its UIEventListener's onClick, as NGUI calls it.
    private static void Tap(GameObject button)
    {
        UIEventListener listener = UIEventListener.Get(button);
        if (listener.onClick != null)
        {
            listener.onClick(button);
        }
    }

    // After a frame, a finger put down or moved stays still where it is, and a lifted one has left the screen.
    private static void HoldTouch()
    {
        if (Input.touchCount == 0)
        {
            return;
        }
        Touch finger = Input.GetTouch(0);
        if (finger.phase == TouchPhase.Ended)
        {
            Input.SetTouches();
        }
        else
        {
            finger.phase = TouchPhase.Stationary;
            Input.SetTouches(finger);
        }
    }

    // The text of the active labels of the open screens, each after its path in the screen: what is shown under the
    // UI's anchors, with the opening story and the guide, which UIManager no longer counts once their scene changes.
    private static void Show()
    {
        UIManager ui = SingletonExtendMono<UIManager>.Instance;
        foreach (UIAnchorType anchor in Enum.GetValues(typeof(UIAnchorType)))
        {
            Transform screens = ui.GetUIAnchor(anchor).transform;
            foreach (UILabel label in screens.GetComponentsInChildren<UILabel>())
            {
                if (string.IsNullOrEmpty(label.text))
                {
                    continue;
                }
                string path = label.name;
                for (Transform t = label.transform.parent; t != screens; t = t.parent)
                {
                    path = t.name + "/" + path;
                }
                Console.WriteLine("[host] " + path + ": " + label.text);
            }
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
