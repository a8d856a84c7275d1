// Stand-in for the Unity engine (UnityEngine): GameObject, a named node holding components (its Transform first),
// with activation, tags, layers and the component searches. Not the engine; holds state so the game's code runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> mComponents = new List<Component>();
        [NonSerialized] internal Transform mTransform;
        [NonSerialized] internal bool mActiveSelf = true;
        [NonSerialized] internal bool mIsAsset;
        [NonSerialized] internal bool mDontDestroyOnLoad;
        [NonSerialized] internal bool mInScene;
        [NonSerialized] private string mTag = "Untagged";
        [NonSerialized] private int mLayer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false)
        {
            EngineHost.RegisterObject(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        // Builds an object that is not yet in the scene (prefab assets and copies under construction).
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            mIsAsset = asset;
            mTransform = new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
        }

        public Transform transform { get { return mTransform; } }
        public GameObject gameObject { get { return this; } }

        public string tag
        {
            get { return mTag; }
            // Any non-empty string is stored and null or empty becomes "Untagged", whereas Unity
            // throws when the tag is not defined in the project's tag list.
            set { mTag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        public int layer
        {
            get { return mLayer; }
            // Any integer is stored here, whereas Unity accepts only layers 0 to 31 and logs an
            // error for any other value.
            set { mLayer = value; }
        }

        public bool activeSelf { get { return mActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = mTransform; t != null; t = t.mParent)
                {
                    if (!t.mGameObject.mActiveSelf) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (mActiveSelf == value) return;
            bool before = activeInHierarchy;
            mActiveSelf = value;
            if (before != activeInHierarchy) EngineHost.RefreshHierarchy(this);
        }

        /// <summary>
        /// A plain string comparison, so an undefined tag just gives false here, whereas Unity
        /// reports an error for it.
        /// </summary>
        public bool CompareTag(string tag) { return mTag == tag; }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add a component of type " + componentType);
                return null;
            }
            foreach (object attr in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                RequireComponent req = (RequireComponent)attr;
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && t != componentType && GetComponent(t) == null) AddComponent(t);
                }
            }
            Component c = AttachNew(componentType);
            if (mInScene && c is Behaviour b) EngineHost.RefreshBehaviour(b);
            return c;
        }

        internal Component AttachNew(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.mGameObject = this;
            mComponents.Add(c);
            if (mInScene && c is MonoBehaviour mb) EngineHost.RegisterBehaviour(mb);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        /// <summary>
        /// A type that is neither a Component nor an interface simply finds nothing here, whereas
        /// Unity throws an ArgumentException for it.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && c is T t) results.Add(t);
            }
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform child in mTransform.mChildren)
            {
                if (!includeInactive && !child.mGameObject.mActiveSelf) continue;
                c = child.mGameObject.GetComponentInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            CollectInChildren(includeInactive, results);
        }

        private void CollectInChildren<T>(bool includeInactive, List<T> results)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && c is T t) results.Add(t);
            }
            foreach (Transform child in mTransform.mChildren) child.mGameObject.CollectInChildren(includeInactive, results);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(includeInactive, list);
            list.RemoveAll(c => !type.IsInstanceOfType(c));
            return list.ToArray();
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                if (!t.mGameObject.activeInHierarchy) continue;
                Component c = t.mGameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                if (!includeInactive && !t.mGameObject.activeInHierarchy) continue;
                foreach (Component c in t.mGameObject.mComponents)
                {
                    if (!c.mDestroyed && c is T v) list.Add(v);
                }
            }
            return list.ToArray();
        }

        // ---- searches ----

        public static GameObject Find(string name) { return EngineHost.FindGameObject(name); }

        /// <summary>
        /// An undefined tag gives null in this stub, whereas Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (go.activeInHierarchy && go.mTag == tag) return go;
            }
            return null;
        }

    }
}
