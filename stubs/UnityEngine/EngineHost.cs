// Stand-in for the Unity engine (UnityEngine): EngineHost, the part of the engine that runs frames. It keeps the scene
// (live objects and behaviours), calls the behaviours' callbacks found by reflection, runs the coroutine phases and the
// destroy queue. Host programs and tests call Frame/Frames/Reset. Not the engine; holds state so the game's code runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private sealed class Callbacks
        {
            public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
        }

        private struct PendingDestroy
        {
            public Object Target;
            public float Due;
        }

        private static readonly List<GameObject> sObjects = new List<GameObject>();
        private static readonly List<GameObject> sRoots = new List<GameObject>();
        private static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        private static readonly List<PendingDestroy> sDestroyQueue = new List<PendingDestroy>();
        private static readonly List<AsyncOperation> sAsyncOps = new List<AsyncOperation>();
        private static readonly Dictionary<Type, Callbacks> sCallbacks = new Dictionary<Type, Callbacks>();
        private static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
        private static bool sInFrame;

        // ---- the frame loop ----

        public static void Frame(float deltaTime = 1f / 45f)
        {
            if (sInFrame)
            {
                Debug.LogError("EngineHost.Frame called from inside a frame");
                return;
            }
            sInFrame = true;
            try
            {
                Time.Advance(deltaTime);
                TickAsyncOperations();
                com.unity3d.player.UnityPlayer.DeliverMessages();
                RunStarts();
                // Unity runs FixedUpdate on a fixed timestep, zero or several times per frame;
                // here it runs exactly once per Frame call, whatever deltaTime is.
                RunCallback(c => c.FixedUpdate);
                RunCallback(c => c.Update);
                CoroutineRunner.RunPhase(false);
                Animator.UpdateAll(Time.deltaTime);
                RunCallback(c => c.LateUpdate);
                CoroutineRunner.RunPhase(true);
                ProcessDestroyQueue();
            }
            finally
            {
                sInFrame = false;
            }
        }

        public static void Frames(int count, float deltaTime = 1f / 45f)
        {
            for (int i = 0; i < count; i++) Frame(deltaTime);
        }

        // Destroys every scene object (DontDestroyOnLoad ones too) and clears pending work, time, caches and scene state.
        public static void Reset()
        {
            // OnDestroy handlers may create objects again (lazy singletons): repeat a few passes.
            for (int pass = 0; pass < 8 && sObjects.Count > 0; pass++)
            {
                foreach (GameObject go in sRoots.ToArray()) DestroyNow(go);
                foreach (GameObject go in sObjects.ToArray()) DestroyNow(go);
            }
            sObjects.Clear();
            sRoots.Clear();
            sBehaviours.Clear();
            sDestroyQueue.Clear();
            sAsyncOps.Clear();
            com.unity3d.player.UnityPlayer.Clear();
            CoroutineRunner.Clear();
            Animator.Clear();
            Time.ResetClock();
            Resources.ClearCache();
            PlayerPrefs.ResetCache();
            Application.ResetState();
            Input.SetTouches();
            sInFrame = false;
        }

        private static void RunStarts()
        {
            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                if (mb.mStartCalled || !mb.mEnableCalled || mb.mDestroyed) continue;
                mb.mStartCalled = true;
                MethodInfo start = GetCallbacks(mb.GetType()).Start;
                if (start == null) continue;
                object result = Call(mb, start, null);
                if (result is IEnumerator routine && mb.mGameObject.activeInHierarchy) mb.StartCoroutine(routine);
            }
        }

        private static void RunCallback(Func<Callbacks, MethodInfo> pick)
        {
            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                if (!mb.mStartCalled || !mb.mEnableCalled || mb.mDestroyed) continue;
                MethodInfo m = pick(GetCallbacks(mb.GetType()));
                if (m != null) Call(mb, m, null);
            }
        }

        // ---- async operations (resource requests, scene loads) ----

        internal static void AddAsyncOperation(AsyncOperation op) { sAsyncOps.Add(op); }

        private static void TickAsyncOperations()
        {
            foreach (AsyncOperation op in sAsyncOps.ToArray())
            {
                try
                {
                    op.Tick();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    op.Complete();
                }
                if (op.isDone) sAsyncOps.Remove(op);
            }
        }

        // ---- scene registry ----

        internal static void RegisterObject(GameObject go)
        {
            go.mInScene = true;
            sObjects.Add(go);
            if (go.mTransform.mParent == null) sRoots.Add(go);
        }

        internal static void RegisterBehaviour(MonoBehaviour mb) { sBehaviours.Add(mb); }

        // Puts a hierarchy built off-scene (a copy) into the scene and runs Awake/OnEnable in hierarchy order.
        internal static void AddToScene(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            CollectHierarchy(root, all);
            foreach (GameObject go in all)
            {
                go.mIsAsset = false;
                go.mInScene = true;
                sObjects.Add(go);
                foreach (Component c in go.mComponents)
                {
                    if (c is MonoBehaviour mb) sBehaviours.Add(mb);
                }
            }
            if (root.mTransform.mParent == null) sRoots.Add(root);
            RefreshHierarchy(root);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in sRoots.ToArray()) CollectHierarchy(root, all);
            return all;
        }

        internal static List<GameObject> RootObjects() { return new List<GameObject>(sRoots); }

        internal static void CollectHierarchy(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.mTransform.mChildren) CollectHierarchy(child.mGameObject, into);
        }

        internal static void OnReparented(GameObject go, bool wasActive)
        {
            if (!go.mInScene) return;
            if (go.mTransform.mParent == null)
            {
                if (!sRoots.Contains(go)) sRoots.Add(go);
            }
            else
            {
                sRoots.Remove(go);
            }
            if (wasActive != go.activeInHierarchy) RefreshHierarchy(go);
        }

        internal static IEnumerable<Object> FindLive(Type type, bool includeInactive)
        {
            foreach (GameObject go in SceneObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (!c.mDestroyed && type.IsInstanceOfType(c)) yield return c;
                }
            }
        }

        internal static GameObject FindGameObject(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool anchored = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in SceneObjects())
            {
                if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                Transform t = go.mTransform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.mParent;
                    match = t != null && t.mGameObject.name == parts[i];
                }
                if (match && anchored && t.mParent != null) match = false;
                if (match) return go;
            }
            return null;
        }

        // ---- activation ----

        internal static void RefreshHierarchy(GameObject root)
        {
            if (!root.mInScene) return;
            List<GameObject> all = new List<GameObject>();
            CollectHierarchy(root, all);
            foreach (GameObject go in all)
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c is Behaviour b) RefreshBehaviour(b);
                }
            }
        }

        // Brings one behaviour's Awake/OnEnable/OnDisable state in line with its object's activity and its enabled flag.
        internal static void RefreshBehaviour(Behaviour b)
        {
            GameObject go = b.mGameObject;
            if (b.mDestroyed || b.mDestroying || go == null || !go.mInScene || go.mDestroyed) return;
            Callbacks cb = GetCallbacks(b.GetType());
            bool goActive = go.activeInHierarchy;
            if (goActive && !b.mAwakeCalled)
            {
                b.mAwakeCalled = true;
                if (cb.Awake != null) Call(b, cb.Awake, null);
                if (b.mDestroyed || b.mDestroying) return;
                goActive = go.activeInHierarchy;
            }
            bool want = goActive && b.enabled;
            if (want && !b.mEnableCalled)
            {
                b.mEnableCalled = true;
                if (cb.OnEnable != null) Call(b, cb.OnEnable, null);
                if (b is Animator animator) animator.Enabled();
            }
            else if (!want && b.mEnableCalled)
            {
                b.mEnableCalled = false;
                if (cb.OnDisable != null) Call(b, cb.OnDisable, null);
            }
            if (!go.activeInHierarchy && b is MonoBehaviour mb) CoroutineRunner.StopAll(mb);
        }

        // ---- destruction ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            sDestroyQueue.Add(new PendingDestroy { Target = obj, Due = Time.time + Math.Max(0f, delay) });
        }

        private static void ProcessDestroyQueue()
        {
            if (sDestroyQueue.Count == 0) return;
            List<PendingDestroy> due = new List<PendingDestroy>();
            sDestroyQueue.RemoveAll(p =>
            {
                if (p.Due > Time.time) return false;
                due.Add(p);
                return true;
            });
            foreach (PendingDestroy p in due) DestroyNow(p.Target);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj) || obj.mDestroying) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform t) Debug.LogError("Destroying the Transform component of '" + t.name + "' is not permitted. Destroy its GameObject instead.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.mDestroyed = true;
        }

        private static void DestroyGameObject(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            CollectHierarchy(root, all);
            foreach (GameObject go in all)
            {
                go.mDestroying = true;
                foreach (Component c in go.mComponents) c.mDestroying = true;
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c is Behaviour b && b.mEnableCalled)
                    {
                        b.mEnableCalled = false;
                        MethodInfo m = GetCallbacks(b.GetType()).OnDisable;
                        if (m != null) Call(b, m, null);
                    }
                }
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c is MonoBehaviour mb) CoroutineRunner.StopAll(mb);
                    if (c is Behaviour b && b.mAwakeCalled)
                    {
                        MethodInfo m = GetCallbacks(b.GetType()).OnDestroy;
                        if (m != null) Call(b, m, null);
                    }
                }
            }
            Transform parent = root.mTransform.mParent;
            if (parent != null) parent.mChildren.Remove(root.mTransform);
            foreach (GameObject go in all)
            {
                go.mDestroyed = true;
                go.mInScene = false;
                foreach (Component c in go.mComponents) c.mDestroyed = true;
            }
            sObjects.RemoveAll(g => g.mDestroyed);
            sRoots.RemoveAll(g => g.mDestroyed);
            sBehaviours.RemoveAll(b => b.mDestroyed);
        }

        private static void DestroyComponent(Component c)
        {
            c.mDestroying = true;
            if (c is Behaviour b)
            {
                Callbacks cb = GetCallbacks(b.GetType());
                if (b.mEnableCalled)
                {
                    b.mEnableCalled = false;
                    if (cb.OnDisable != null) Call(b, cb.OnDisable, null);
                }
                if (b is MonoBehaviour mb) CoroutineRunner.StopAll(mb);
                if (b.mAwakeCalled && cb.OnDestroy != null) Call(b, cb.OnDestroy, null);
            }
            if (c.mGameObject != null) c.mGameObject.mComponents.Remove(c);
            c.mDestroyed = true;
            if (c is MonoBehaviour) sBehaviours.RemoveAll(x => x.mDestroyed);
        }

        // ---- reflection on behaviours ----

        private static Callbacks GetCallbacks(Type type)
        {
            Callbacks cb;
            if (sCallbacks.TryGetValue(type, out cb)) return cb;
            cb = new Callbacks();
            if (typeof(MonoBehaviour).IsAssignableFrom(type))
            {
                cb.Awake = FindMethod(type, "Awake", 0);
                cb.OnEnable = FindMethod(type, "OnEnable", 0);
                cb.Start = FindMethod(type, "Start", 0);
                cb.Update = FindMethod(type, "Update", 0);
                cb.LateUpdate = FindMethod(type, "LateUpdate", 0);
                cb.FixedUpdate = FindMethod(type, "FixedUpdate", 0);
                cb.OnDisable = FindMethod(type, "OnDisable", 0);
                cb.OnDestroy = FindMethod(type, "OnDestroy", 0);
            }
            sCallbacks[type] = cb;
            return cb;
        }

        // Finds an instance method by name declared anywhere in the class hierarchy, any access level.
        // paramCount -1 accepts a method with zero or one parameter (StartCoroutine by name).
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            (Type, string) key = (type, name + "/" + paramCount);
            MethodInfo found;
            if (sMethods.TryGetValue(key, out found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == paramCount || (paramCount == -1 && n <= 1))
                    {
                        found = m;
                        break;
                    }
                }
            }
            sMethods[key] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static object InvokeByName(MonoBehaviour target, string methodName, object value)
        {
            MethodInfo m = FindMethod(target.GetType(), methodName, -1);
            if (m == null) return null;
            return Call(target, m, m.GetParameters().Length == 1 ? new[] { value } : null);
        }

        // As SendMessage: the method on every behaviour of the object that has it, not yet destroyed; whether one had it.
        internal static bool SendMessage(GameObject go, string methodName, object value)
        {
            bool received = false;
            foreach (Component c in go.mComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                MethodInfo m = mb == null || mb.mDestroyed ? null : FindMethod(mb.GetType(), methodName, -1);
                if (m != null)
                {
                    received = true;
                    Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
                }
            }
            return received;
        }

    }
}
