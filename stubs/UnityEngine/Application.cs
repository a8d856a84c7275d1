// Stand-in for the Unity engine (UnityEngine): Application (paths, platform, settings, log event, Quit).
// Paths: persistentDataPath defaults to <temp>/snake-persistent; dataPath is the parent of the Resources root.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static string sPersistentDataPath;

        public static event LogCallback logMessageReceived;

        public static string persistentDataPath
        {
            get
            {
                if (sPersistentDataPath == null) sPersistentDataPath = Path.Combine(Path.GetTempPath(), "snake-persistent");
                Directory.CreateDirectory(sPersistentDataPath);
                return sPersistentDataPath;
            }
            set
            {
                sPersistentDataPath = value;
                PlayerPrefs.ResetCache();
            }
        }

        public static string dataPath
        {
            get
            {
                string root = Resources.RootPath;
                if (string.IsNullOrEmpty(root)) return Environment.CurrentDirectory.Replace('\\', '/');
                return Path.GetDirectoryName(Path.GetFullPath(root).TrimEnd('/', '\\')).Replace('\\', '/');
            }
        }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        /// <summary>
        /// Unity's platform is read-only and reports the running player; here it can be set and
        /// starts as WindowsPlayer or LinuxPlayer depending on the host OS.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Always false here, where Unity gives true when running inside the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
        public static string productName { get; set; } = "Snake";
        public static string version { get; set; } = "1.0.0";
        public static bool isQuitting { get; private set; }

        /// <summary>
        /// Unity closes the player here and ignores the call in the Editor; this only sets
        /// isQuitting and logs one line.
        /// </summary>
        public static void Quit()
        {
            isQuitting = true;
            Debug.Log("Application.Quit");
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler == null) return;
            try
            {
                handler(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("logMessageReceived handler failed: " + e.Message);
            }
        }

        internal static void ResetState() { isQuitting = false; }
    }

    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
        Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
        Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
        Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
        Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
        Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }
}
