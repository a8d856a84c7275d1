// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in one JSON file (playerprefs.json) under
// Application.persistentDataPath and written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> sValues;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (sValues == null) Load();
                return sValues;
            }
        }

        private static void Load()
        {
            sValues = new Dictionary<string, object>();
            string path = FilePath;
            if (!File.Exists(path)) return;
            try
            {
                JObject obj = JObject.Parse(File.ReadAllText(path));
                foreach (KeyValuePair<string, JToken> p in obj)
                {
                    if (p.Value.Type == JTokenType.Integer) sValues[p.Key] = p.Value.Value<int>();
                    else if (p.Value.Type == JTokenType.Float) sValues[p.Key] = p.Value.Value<float>();
                    else sValues[p.Key] = p.Value.ToString();
                }
            }
            catch (JsonException e)
            {
                Debug.LogWarning("PlayerPrefs: cannot read " + path + ": " + e.Message);
            }
        }

        public static void Save()
        {
            JObject obj = new JObject();
            foreach (KeyValuePair<string, object> p in Values)
            {
                if (p.Value is int i) obj[p.Key] = i;
                else if (p.Value is float f) obj[p.Key] = new JValue((double)f);
                else obj[p.Key] = (string)p.Value;
            }
            File.WriteAllText(FilePath, obj.ToString(Formatting.Indented));
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            // The file is rewritten on every Set call in this stub, whereas Unity writes
            // PlayerPrefs to disk only on Save or when the application quits.
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static string GetString(string key) { return GetString(key, string.Empty); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        // Forgets the in-memory copy; the next access reads the file again.
        internal static void ResetCache() { sValues = null; }
    }
}
