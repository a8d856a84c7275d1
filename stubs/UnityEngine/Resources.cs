// Stand-in for the Unity engine (UnityEngine): Resources loading from the Assets/Resources folder on disk.
// <path>.prefab gives a prefab asset (JSON, see PrefabLoader); <path>.asset a ScriptableObject asset (JSON, see
// PrefabLoader); .txt/.json/.bytes/... a TextAsset; .png a Texture2D of the image's size; .wav an AudioClip of the
// sound's length; anything else that is
// missing a blank placeholder of the asked type (untyped or GameObject: an empty prefab). A missing TextAsset is null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] sTextExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv", ".fnt" };
        private static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();
        private static string sRoot;
        private static bool sRootSet;

        // The Resources folder; by default the first Assets/Resources found walking up from the current directory,
        // then from the program's directory.
        public static string RootPath
        {
            get
            {
                if (!sRootSet)
                {
                    sRoot = FindRoot(Environment.CurrentDirectory) ?? FindRoot(AppContext.BaseDirectory);
                    sRootSet = sRoot != null;
                }
                return sRoot;
            }
            set
            {
                sRoot = value;
                sRootSet = true;
                ClearCache();
            }
        }

        private static string FindRoot(string start)
        {
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                string candidate = Path.Combine(d.FullName, "Assets", "Resources");
                if (Directory.Exists(candidate)) return candidate;
            }
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            path = (path ?? string.Empty).Replace('\\', '/').Trim().TrimStart('/');
            bool wantsPrefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            bool wantsText = type == typeof(Object) || type == typeof(TextAsset);
            string file = RootPath != null ? Path.Combine(RootPath, path) : null;

            if (wantsPrefab && file != null && File.Exists(file + ".prefab"))
            {
                GameObject prefab = (GameObject)Cached("prefab:" + path, () => PrefabLoader.Load(file + ".prefab", LastSegment(path)));
                if (type == typeof(Object) || type == typeof(GameObject)) return prefab;
                return prefab != null ? prefab.GetComponent(type) : null;
            }
            bool wantsAsset = type == typeof(Object) || typeof(ScriptableObject).IsAssignableFrom(type);
            if (wantsAsset && file != null && File.Exists(file + ".asset"))
            {
                Object asset = Cached("asset:" + path, () => PrefabLoader.LoadAsset(file + ".asset", LastSegment(path)));
                return type.IsInstanceOfType(asset) ? asset : null;
            }
            if (wantsText && file != null)
            {
                foreach (string ext in sTextExtensions)
                {
                    if (File.Exists(file + ext)) return Cached("text:" + path, () => LoadText(file + ext, LastSegment(path)));
                }
            }
            bool wantsImage = type == typeof(Object) || type == typeof(Texture) || type == typeof(Texture2D);
            if (wantsImage && file != null && File.Exists(file + ".png"))
            {
                return Cached("image:" + path, () => LoadImage(file + ".png", LastSegment(path)));
            }
            bool wantsSound = type == typeof(Object) || type == typeof(AudioClip);
            if (wantsSound && file != null && File.Exists(file + ".wav"))
            {
                return Cached("sound:" + path, () => LoadSound(file + ".wav", LastSegment(path)));
            }
            if (type == typeof(TextAsset)) return null;
            // A missing asset of any type but TextAsset gives a new blank object named after the
            // path's last segment, cached per type and path (an empty GameObject for untyped or
            // GameObject loads, null for abstract types); Unity's Resources.Load returns null when
            // nothing is found.
            return Cached("placeholder:" + type.FullName + ":" + path, () => Placeholder(type, LastSegment(path)));
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest request = new ResourceRequest(path, type);
            EngineHost.AddAsyncOperation(request);
            return request;
        }

        internal static void ClearCache() { sCache.Clear(); }

        private static Object Cached(string key, Func<Object> make)
        {
            Object o;
            if (sCache.TryGetValue(key, out o) && Object.IsAlive(o)) return o;
            o = make();
            if (o != null) sCache[key] = o;
            return o;
        }

        private static string LastSegment(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash >= 0 ? path.Substring(slash + 1) : path;
        }

        private static TextAsset LoadText(string file, string name)
        {
            byte[] bytes = File.ReadAllBytes(file);
            string text;
            using (StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true)) text = reader.ReadToEnd();
            TextAsset asset = new TextAsset(text, bytes);
            asset.name = name;
            return asset;
        }

        // A PNG file: its size is in the IHDR chunk (width and height, big-endian, at bytes 16 and 20).
        private static Texture2D LoadImage(string file, string name)
        {
            byte[] bytes = File.ReadAllBytes(file);
            // Only the width and height are read from the PNG header and the pixels are not
            // decoded, unlike Unity, which loads the image itself.
            Texture2D texture = new Texture2D(BigEndian(bytes, 16), BigEndian(bytes, 20));
            texture.name = name;
            return texture;
        }

        private static int BigEndian(byte[] bytes, int at)
        {
            return (bytes[at] << 24) | (bytes[at + 1] << 16) | (bytes[at + 2] << 8) | bytes[at + 3];
        }

        // A WAV file: its length is the size of its "data" chunk over the bytes per second of its "fmt " chunk.
        private static AudioClip LoadSound(string file, string name)
        {
            byte[] bytes = File.ReadAllBytes(file);
            int bytesPerSecond = 0;
            int dataSize = 0;
            for (int at = 12; at + 8 <= bytes.Length; at += 8 + BitConverter.ToInt32(bytes, at + 4) + (BitConverter.ToInt32(bytes, at + 4) & 1))
            {
                string id = Encoding.ASCII.GetString(bytes, at, 4);
                if (id == "fmt ") bytesPerSecond = BitConverter.ToInt32(bytes, at + 16);
                if (id == "data") dataSize = BitConverter.ToInt32(bytes, at + 4);
            }
            AudioClip clip = new AudioClip();
            // The clip gets only a length and a name and no samples are read, unlike Unity, which
            // loads the audio data.
            clip.length = bytesPerSecond > 0 ? (float)dataSize / bytesPerSecond : 0f;
            clip.name = name;
            return clip;
        }

        private static Object Placeholder(Type type, string name)
        {
            Object o;
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                o = new GameObject(name, true);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                GameObject go = new GameObject(name, true);
                return type == typeof(Transform) ? go.transform : go.AttachNew(type);
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                o = ScriptableObject.CreateInstance(type);
            }
            else if (type == typeof(Texture) || type == typeof(Texture2D))
            {
                o = new Texture2D(2, 2);
            }
            else if (type.IsAbstract)
            {
                return null;
            }
            else
            {
                o = (Object)Activator.CreateInstance(type, true);
            }
            o.name = name;
            return o;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        private readonly string mPath;
        private readonly Type mType;
        private Object mAsset;

        internal ResourceRequest(string path, Type type)
        {
            mPath = path;
            mType = type;
        }

        /// <summary>
        /// Null until Tick has run the load; in Unity, reading asset before the request is done
        /// stalls until the asset is loaded.
        /// </summary>
        public Object asset { get { return mAsset; } }

        internal override void Tick()
        {
            mAsset = Resources.Load(mPath, mType);
            Complete();
        }
    }

    public class TextAsset : Object
    {
        private readonly string mText;
        private readonly byte[] mBytes;

        public TextAsset() : this(string.Empty) { }

        public TextAsset(string text)
        {
            mText = text ?? string.Empty;
            mBytes = Encoding.UTF8.GetBytes(mText);
        }

        internal TextAsset(string text, byte[] bytes)
        {
            mText = text;
            mBytes = bytes;
        }

        public string text { get { return mText; } }
        public byte[] bytes { get { return mBytes; } }

        public override string ToString() { return mText; }
    }
}
