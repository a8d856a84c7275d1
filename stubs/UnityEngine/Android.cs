// Stand-in for the Unity engine (UnityEngine): the Java bridge. There is no Java here: a Java class is stood in for by a
// .NET class of the same full name, in this assembly or in an assembly named after its package (as a jar holds a package),
// e.g. "com.example.sdk.Login" in the assembly "com.example.sdk". Calls go by name and argument count to the members of
// that class (static for CallStatic/GetStatic, on the object for Call). A class or member with no stand-in does nothing and
// returns default values (a Java object asked for is another such bridge object).
// com.unity3d.player.UnityPlayer.UnitySendMessage is the Java side's way back: the message reaches the named GameObject's
// behaviours on the main thread at the next frame, as in the engine.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic;

        private readonly Type mJavaClass;
        private readonly object mJavaObject;

        public AndroidJavaObject(string className, params object[] args) : this(className, FindClass(className), null)
        {
            if (mJavaClass != null && !(this is AndroidJavaClass)) mJavaObject = Activator.CreateInstance(mJavaClass, Unwrap(args));
        }

        private AndroidJavaObject(string className, Type javaClass, object javaObject)
        {
            this.className = className;
            mJavaClass = javaClass;
            mJavaObject = javaObject;
        }

        public string className { get; private set; }

        public void Call(string methodName, params object[] args) { Invoke(mJavaObject, BindingFlags.Instance, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Result<T>(methodName, Invoke(mJavaObject, BindingFlags.Instance, methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { Invoke(null, BindingFlags.Static, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(methodName, Invoke(null, BindingFlags.Static, methodName, args)); }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo field = mJavaClass != null ? mJavaClass.GetField(fieldName, Members | BindingFlags.Static) : null;
            return Result<T>(fieldName, field != null ? field.GetValue(null) : null);
        }

        public void Dispose() { }

        private static Type FindClass(string className)
        {
            int dot = className.LastIndexOf('.');
            try
            {
                return Type.GetType(className) ?? (dot > 0 ? Type.GetType(className + ", " + className.Substring(0, dot)) : null);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private object Invoke(object target, BindingFlags kind, string methodName, object[] args)
        {
            if (mJavaClass == null || (kind == BindingFlags.Instance && target == null)) return null;
            foreach (MethodInfo m in mJavaClass.GetMethods(Members | kind))
            {
                if (string.Equals(m.Name, methodName, StringComparison.Ordinal) && m.GetParameters().Length == args.Length)
                {
                    return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, Unwrap(args), null);
                }
            }
            return null;
        }

        private static object[] Unwrap(object[] args)
        {
            object[] plain = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                AndroidJavaObject jo = args[i] as AndroidJavaObject;
                plain[i] = jo != null ? jo.mJavaObject : args[i];
            }
            return plain;
        }

        private static T Result<T>(string name, object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)(value == null ? new AndroidJavaObject(name, null, null) : new AndroidJavaObject(value.GetType().FullName, value.GetType(), value));
            }
            if (value is T) return (T)value;
            if (typeof(T) == typeof(string)) return (T)(object)string.Empty;
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        private static readonly ConcurrentQueue<string[]> sMessages = new ConcurrentQueue<string[]>();

        // Called by the Java side, from any thread.
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            sMessages.Enqueue(new[] { gameObjectName, methodName, message });
        }

        // Each frame: every queued message goes to the behaviours of the active object of that name that have the method.
        internal static void DeliverMessages()
        {
            string[] msg;
            while (sMessages.TryDequeue(out msg))
            {
                GameObject go = GameObject.Find(msg[0]);
                if (go == null)
                {
                    Debug.LogWarning("UnitySendMessage: object " + msg[0] + " not found");
                    continue;
                }
                EngineHost.SendMessage(go, msg[1], msg[2]);
            }
        }

        internal static void Clear()
        {
            string[] msg;
            while (sMessages.TryDequeue(out msg)) { }
        }
    }
}
