// Stand-in for the Unity engine (UnityEngine): Component, Behaviour and MonoBehaviour (callbacks are driven by
// EngineHost; coroutines by CoroutineRunner). Not the engine; holds state so the game's code runs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject mGameObject;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject != null ? mGameObject.mTransform : null; } }

        public override string name
        {
            get { return mGameObject != null ? mGameObject.name : base.name; }
            set
            {
                if (mGameObject != null) mGameObject.name = value;
                else base.name = value;
            }
        }

        public string tag
        {
            get { return mGameObject.tag; }
            set { mGameObject.tag = value; }
        }

        public bool CompareTag(string tag) { return mGameObject.CompareTag(tag); }

        public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
        public Component GetComponent(string type) { return mGameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
        public void GetComponents<T>(List<T> results) { mGameObject.GetComponents(results); }
        public Component[] GetComponents(Type type) { return mGameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return mGameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return mGameObject.GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive) { return mGameObject.GetComponentInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(List<T> results) { mGameObject.GetComponentsInChildren(false, results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { mGameObject.GetComponentsInChildren(includeInactive, results); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return mGameObject.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return mGameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return mGameObject.GetComponentInParent(type); }
        public T[] GetComponentsInParent<T>() { return mGameObject.GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return mGameObject.GetComponentsInParent<T>(includeInactive); }

    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [NonSerialized] internal bool mAwakeCalled;
        [NonSerialized] internal bool mEnableCalled;
        [NonSerialized] internal bool mStartCalled;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (mGameObject != null && mGameObject.mInScene) EngineHost.RefreshBehaviour(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && mGameObject != null && mGameObject.activeInHierarchy && mEnableCalled; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (mGameObject == null || !mGameObject.mInScene || !mGameObject.activeInHierarchy || mDestroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return CoroutineRunner.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = EngineHost.InvokeByName(this, methodName, value) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            Coroutine c = StartCoroutine(routine);
            if (c != null) c.mMethodName = methodName;
            return c;
        }

        public void StopCoroutine(IEnumerator routine) { CoroutineRunner.Stop(this, routine, null, null); }
        public void StopCoroutine(Coroutine routine) { CoroutineRunner.Stop(this, null, routine, null); }
        public void StopCoroutine(string methodName) { CoroutineRunner.Stop(this, null, null, methodName); }

    }
}
