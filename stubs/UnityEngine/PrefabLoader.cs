// Stand-in for the Unity engine (UnityEngine): builds a prefab asset from its JSON file:
// { "name", "active", "tag", "layer", "components": [ { "type": "<class>", "<field or property>": value } ], "children": [ ... ] }.
// References are paths inside the prefab ("", ".", "a/b") with an optional ":Type" for a component on that object;
// an asset a field holds (a Material) is written in place as an object of its fields ({} for a plain one).
// An asset file (.asset) is one such object with its "type": { "type": "<ScriptableObject class>", "<field>": value }.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        private static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();
        private static readonly Dictionary<(Type, string), MemberInfo> sMembers = new Dictionary<(Type, string), MemberInfo>();

        private sealed class Context
        {
            public string File;
            public GameObject Root;
            public readonly List<KeyValuePair<Component, JObject>> Components = new List<KeyValuePair<Component, JObject>>();
        }

        // A prefab's or an asset's JSON; null, the error logged, when the file cannot be read.
        private static JObject ReadJson(string file, string kind)
        {
            try
            {
                return JObject.Parse(File.ReadAllText(file));
            }
            catch (Exception e)
            {
                Debug.LogError(kind + " " + file + " cannot be read: " + e.Message);
                return null;
            }
        }

        internal static GameObject Load(string file, string defaultName)
        {
            JObject json = ReadJson(file, "Prefab");
            if (json == null) return null;
            Context ctx = new Context { File = file };
            ctx.Root = Build(json, null, defaultName, ctx);
            foreach (KeyValuePair<Component, JObject> p in ctx.Components)
            {
                foreach (KeyValuePair<string, JToken> member in p.Value)
                {
                    if (member.Key == "type") continue;
                    SetMember(p.Key, member.Key, member.Value, ctx);
                }
            }
            return ctx.Root;
        }

        internal static Object LoadAsset(string file, string defaultName)
        {
            JObject json = ReadJson(file, "Asset");
            if (json == null) return null;
            Type type = FindType((string)json["type"] ?? string.Empty);
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Debug.LogError("Asset " + file + ": unknown asset type '" + json["type"] + "'");
                return null;
            }
            Context ctx = new Context { File = file };
            ScriptableObject asset = ScriptableObject.CreateInstance(type);
            asset.name = defaultName;
            foreach (KeyValuePair<string, JToken> member in json)
            {
                if (member.Key != "type") SetMember(asset, member.Key, member.Value, ctx);
            }
            return asset;
        }

        private static GameObject Build(JObject node, Transform parent, string defaultName, Context ctx)
        {
            GameObject go = new GameObject((string)node["name"] ?? defaultName, true);
            if (node["active"] != null) go.mActiveSelf = node["active"].Value<bool>();
            if (node["tag"] != null) go.tag = (string)node["tag"];
            if (node["layer"] != null) go.layer = node["layer"].Value<int>();
            if (parent != null)
            {
                go.transform.mParent = parent;
                parent.mChildren.Add(go.transform);
            }
            if (node["components"] is JArray components)
            {
                foreach (JToken token in components)
                {
                    JObject entry = token as JObject;
                    string typeName = entry != null ? (string)entry["type"] : null;
                    Type type = typeName != null ? FindType(typeName) : null;
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogWarning("Prefab " + ctx.File + ": unknown component type '" + typeName + "'");
                        continue;
                    }
                    Component c = type == typeof(Transform) ? go.transform : go.AttachNew(type);
                    ctx.Components.Add(new KeyValuePair<Component, JObject>(c, entry));
                }
            }
            if (node["children"] is JArray children)
            {
                foreach (JToken child in children)
                {
                    if (child is JObject childNode) Build(childNode, go.transform, "GameObject", ctx);
                }
            }
            return go;
        }

        // Finds a type by full or simple name in any loaded assembly (Component types first).
        internal static Type FindType(string name)
        {
            Type found;
            if (sTypes.TryGetValue(name, out found)) return found;
            Type byName = null;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                found = asm.GetType(name, false);
                if (found != null) break;
                if (asm.IsDynamic) continue;
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t == null || t.Name != name) continue;
                    if (byName == null || (!typeof(Component).IsAssignableFrom(byName) && typeof(Component).IsAssignableFrom(t))) byName = t;
                }
            }
            found = found ?? byName;
            if (found != null) sTypes[name] = found;
            return found;
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            MemberInfo found;
            if (sMembers.TryGetValue((type, name), out found)) return found;
            // Fields of any access level, and any property with a setter and no index parameters,
            // can be filled, searched up the base types. Unity's serializer restores only public
            // or [SerializeField] fields and never properties.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetField(name, flags);
                if (found == null)
                {
                    PropertyInfo p = t.GetProperty(name, flags);
                    if (p != null && p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0) found = p;
                }
            }
            sMembers[(type, name)] = found;
            return found;
        }

        private static void SetMember(object target, string name, JToken value, Context ctx)
        {
            MemberInfo member = FindMember(target.GetType(), name);
            if (member == null)
            {
                Debug.LogWarning("Prefab " + ctx.File + ": " + target.GetType().Name + " has no field or property '" + name + "'");
                return;
            }
            try
            {
                if (member is FieldInfo f) f.SetValue(target, Convert(value, f.FieldType, ctx));
                else
                {
                    PropertyInfo p = (PropertyInfo)member;
                    p.SetValue(target, Convert(value, p.PropertyType, ctx));
                }
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Debug.LogWarning("Prefab " + ctx.File + ": cannot set " + target.GetType().Name + "." + name + ": " + inner.Message);
            }
        }

        private static object Convert(JToken token, Type type, Context ctx)
        {
            if (token == null || token.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (typeof(Object).IsAssignableFrom(type) && token is JObject fields && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                Object asset = (Object)Cloner.NewInstance(type);
                foreach (KeyValuePair<string, JToken> member in fields) SetMember(asset, member.Key, member.Value, ctx);
                return asset;
            }
            // A reference is resolved only against objects inside the same prefab, by path.
            // Unity's serialized references can also point to other assets.
            if (typeof(Object).IsAssignableFrom(type)) return ResolveReference((string)token, type, ctx);
            if (type == typeof(string)) return (string)token;
            if (type.IsEnum)
            {
                if (token.Type == JTokenType.String) return Enum.Parse(type, (string)token, true);
                return Enum.ToObject(type, token.Value<long>());
            }
            if (type.IsPrimitive || type == typeof(decimal)) return token.ToObject(type);
            if (type == typeof(Vector2)) { float[] v = Floats(token, "x", "y"); return new Vector2(v[0], v[1]); }
            if (type == typeof(Vector3)) { float[] v = Floats(token, "x", "y", "z"); return new Vector3(v[0], v[1], v[2]); }
            if (type == typeof(Vector4)) { float[] v = Floats(token, "x", "y", "z", "w"); return new Vector4(v[0], v[1], v[2], v[3]); }
            if (type == typeof(Rect)) { float[] v = Floats(token, "x", "y", "width", "height"); return new Rect(v[0], v[1], v[2], v[3]); }
            if (type == typeof(Quaternion))
            {
                if (token is JArray a && a.Count == 3) return Quaternion.Euler(a[0].Value<float>(), a[1].Value<float>(), a[2].Value<float>());
                float[] v = Floats(token, "x", "y", "z", "w");
                return new Quaternion(v[0], v[1], v[2], v[3]);
            }
            if (type == typeof(Color) || type == typeof(Color32))
            {
                Color c = ParseColor(token);
                return type == typeof(Color) ? (object)c : (Color32)c;
            }
            if (type.IsArray && token is JArray arr)
            {
                Type element = type.GetElementType();
                Array result = Array.CreateInstance(element, arr.Count);
                for (int i = 0; i < arr.Count; i++) result.SetValue(Convert(arr[i], element, ctx), i);
                return result;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && token is JArray items)
            {
                Type element = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JToken item in items) list.Add(Convert(item, element, ctx));
                return list;
            }
            // Any non-abstract, non-interface class given as a JSON object is built and filled.
            // Unity's serializer restores nested plain classes only when they are marked
            // [Serializable].
            if (token is JObject obj && !type.IsInterface && !type.IsAbstract)
            {
                object instance = Cloner.NewInstance(type);
                foreach (KeyValuePair<string, JToken> member in obj) SetMember(instance, member.Key, member.Value, ctx);
                return instance;
            }
            return token.ToObject(type);
        }

        private static float[] Floats(JToken token, params string[] names)
        {
            float[] v = new float[names.Length];
            if (token is JArray a)
            {
                for (int i = 0; i < v.Length && i < a.Count; i++) v[i] = a[i].Value<float>();
            }
            else if (token is JObject o)
            {
                for (int i = 0; i < v.Length; i++) v[i] = o[names[i]] != null ? o[names[i]].Value<float>() : 0f;
            }
            return v;
        }

        private static Color ParseColor(JToken token)
        {
            if (token.Type == JTokenType.String)
            {
                string hex = ((string)token).TrimStart('#');
                float[] c = { 1f, 1f, 1f, 1f };
                for (int i = 0; i < 4 && i * 2 + 2 <= hex.Length; i++) c[i] = System.Convert.ToInt32(hex.Substring(i * 2, 2), 16) / 255f;
                return new Color(c[0], c[1], c[2], c[3]);
            }
            if (token is JArray a && a.Count == 3) a.Add(1f);
            if (token is JObject o && o["a"] == null) o["a"] = 1f;
            float[] v = Floats(token, "r", "g", "b", "a");
            return new Color(v[0], v[1], v[2], v[3]);
        }

        // "path" or "path:Type", relative to the prefab root ("" or "." is the root itself).
        private static Object ResolveReference(string reference, Type type, Context ctx)
        {
            if (reference == null) return null;
            string path = reference, typeName = null;
            int colon = reference.LastIndexOf(':');
            if (colon >= 0)
            {
                path = reference.Substring(0, colon);
                typeName = reference.Substring(colon + 1);
            }
            Transform t = path.Length == 0 || path == "." ? ctx.Root.transform : ctx.Root.transform.Find(path);
            if (t == null)
            {
                Debug.LogWarning("Prefab " + ctx.File + ": no object at '" + path + "'");
                return null;
            }
            Object result;
            if (typeName != null)
            {
                Type componentType = FindType(typeName);
                result = componentType != null ? t.gameObject.GetComponent(componentType) : null;
            }
            else if (type == typeof(Transform) || type == typeof(Component)) result = t;
            else if (typeof(Component).IsAssignableFrom(type)) result = t.gameObject.GetComponent(type);
            else result = t.gameObject;
            if (result == null || !type.IsInstanceOfType(result))
            {
                Debug.LogWarning("Prefab " + ctx.File + ": '" + reference + "' is not a " + type.Name);
                return null;
            }
            return result;
        }
    }
}
