// Stand-in for the Unity engine (UnityEngine): Instantiate as the engine does it, a deep copy of a hierarchy whose
// serialized fields are copied with references into the original hierarchy pointing into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const int MaxDepth = 10;
        private static readonly Dictionary<Type, FieldInfo[]> sFields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject;
            Component srcComponent = original as Component;
            if (srcComponent != null) srcRoot = srcComponent.gameObject;
            if (srcRoot == null)
            {
                Object copy = original is Material material ? new Material(material) : original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copyRoot = CopyHierarchy(srcRoot, map, pairs);
            foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, map, 0);
            copyRoot.name = srcRoot.name + "(Clone)";

            Transform src = srcRoot.transform;
            Transform t = copyRoot.transform;
            if (parent != null)
            {
                t.mParent = parent;
                parent.mChildren.Add(t);
                if (position.HasValue)
                {
                    t.position = position.Value;
                    t.rotation = rotation.Value;
                }
                else if (worldSpace)
                {
                    t.position = src.position;
                    t.rotation = src.rotation;
                }
            }
            else if (position.HasValue)
            {
                t.mLocalPosition = position.Value;
                t.mLocalRotation = rotation.Value;
            }
            else
            {
                t.mLocalPosition = src.position;
                t.mLocalRotation = src.rotation;
                t.mLocalScale = src.lossyScale;
            }

            if (parent == null || parent.gameObject.mInScene) EngineHost.AddToScene(copyRoot);
            return srcComponent != null ? (Object)map[srcComponent] : copyRoot;
        }

        private static GameObject CopyHierarchy(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.mActiveSelf = src.mActiveSelf;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.hideFlags = src.hideFlags;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.mLocalPosition = src.transform.mLocalPosition;
            dst.transform.mLocalRotation = src.transform.mLocalRotation;
            dst.transform.mLocalScale = src.transform.mLocalScale;
            foreach (Component c in src.mComponents)
            {
                if (c is Transform || c.mDestroyed) continue;
                Component nc = dst.AttachNew(c.GetType());
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in src.transform.mChildren)
            {
                GameObject cc = CopyHierarchy(child.gameObject, map, pairs);
                cc.transform.mParent = dst.transform;
                dst.transform.mChildren.Add(cc.transform);
            }
            return dst;
        }

        internal static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
            }
        }

        // The fields the engine serializes: public ones and [SerializeField] ones, not [NonSerialized], not readonly,
        // of a type it can serialize; in the engine stand-in's own classes every field not marked [NonSerialized].
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] result;
            if (sFields.TryGetValue(type, out result)) return result;
            List<FieldInfo> list = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                    if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (!CanSerialize(f.FieldType, true)) continue;
                    list.Add(f);
                }
            }
            result = list.ToArray();
            sFields[type] = result;
            return result;
        }

        private static bool CanSerialize(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // Any value type passes here except generic ones from the core library, so a DateTime
            // or an unmarked struct is copied in this stub; Unity serializes only its own structs
            // and those marked [Serializable].
            if (t.IsValueType) return !t.IsGenericType || t.Assembly != typeof(object).Assembly;
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && CanSerialize(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return allowCollection && CanSerialize(t.GetGenericArguments()[0], false);
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Assembly == typeof(object).Assembly || (t.Namespace != null && t.Namespace.StartsWith("System"))) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object uo)
            {
                object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : v;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Array arr)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth), i);
                return copy;
            }
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list) copy.Add(CopyValue(item, map, depth));
                return copy;
            }
            if (depth >= MaxDepth) return null;
            object obj = NewInstance(t);
            CopyFields(v, obj, map, depth + 1);
            return obj;
        }

        internal static object NewInstance(Type t)
        {
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }
    }
}
