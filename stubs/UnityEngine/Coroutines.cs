// Stand-in for the Unity engine (UnityEngine): coroutines and the yield instructions (WaitForSeconds, WaitForEndOfFrame,
// CustomYieldInstruction, AsyncOperation), run by CoroutineRunner in the frame's coroutine phases.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        private bool mDone;
        internal float mProgress;

        public AsyncOperation()
        {
            allowSceneActivation = true;
        }

        public bool isDone { get { return mDone; } }
        public float progress { get { return mDone ? 1f : mProgress; } }
        /// <summary>
        /// AsyncOperation itself never reads this flag, so setting it to false does not hold an
        /// operation back; Unity's scene loads wait at 0.9 progress until it is true.
        /// </summary>
        public bool allowSceneActivation { get; set; }

        // Called by the engine at the start of each frame until done; by default it completes on the first tick.
        internal virtual void Tick() { Complete(); }

        internal void Complete()
        {
            if (mDone) return;
            mProgress = 1f;
            mDone = true;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour mOwner;
        internal readonly IEnumerator mRoutine;
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal string mMethodName;
        internal bool mDone;
        internal object mWait;
        internal int mWaitFrame;
        internal int mWaitPhase;
        internal float mWaitTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mRoutine = routine;
            mStack.Push(routine);
        }

        // Runs the routine until it yields something to wait for, descending into nested enumerators.
        internal void Step()
        {
            while (!mDone)
            {
                IEnumerator top = mStack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    CoroutineRunner.Finish(this);
                    return;
                }
                if (mDone) return;
                if (!moved)
                {
                    mStack.Pop();
                    if (mStack.Count == 0)
                    {
                        CoroutineRunner.Finish(this);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    mStack.Push(nested);
                    continue;
                }
                mWait = y;
                mWaitFrame = Time.frameCount;
                mWaitPhase = CoroutineRunner.sPhase;
                mWaitTime = y is WaitForSeconds ? Time.time : 0f;
                return;
            }
        }

        internal bool Ready(bool endOfFrame)
        {
            if (mWait is WaitForEndOfFrame) return endOfFrame && mWaitPhase < CoroutineRunner.sPhase;
            if (endOfFrame || Time.frameCount <= mWaitFrame) return false;
            if (mWait is WaitForSeconds w) return Time.time >= mWaitTime + w.mSeconds;
            if (mWait is AsyncOperation op) return op.isDone;
            if (mWait is Coroutine c) return c.mDone;
            if (mWait is CustomYieldInstruction custom) return !custom.keepWaiting;
            return true;
        }
    }

    internal static class CoroutineRunner
    {
        private static readonly List<Coroutine> sActive = new List<Coroutine>();
        private static readonly Dictionary<MonoBehaviour, List<Coroutine>> sByOwner = new Dictionary<MonoBehaviour, List<Coroutine>>(ReferenceEqualityComparer.Instance);
        internal static int sPhase;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine(owner, routine);
            co.mMethodName = methodName;
            sActive.Add(co);
            List<Coroutine> list;
            if (!sByOwner.TryGetValue(owner, out list))
            {
                list = new List<Coroutine>();
                sByOwner[owner] = list;
            }
            list.Add(co);
            co.Step();
            return co;
        }

        internal static void Finish(Coroutine co)
        {
            if (co.mDone) return;
            co.mDone = true;
            List<Coroutine> list;
            if (sByOwner.TryGetValue(co.mOwner, out list))
            {
                list.Remove(co);
                if (list.Count == 0) sByOwner.Remove(co.mOwner);
            }
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine, string methodName)
        {
            List<Coroutine> list;
            if (!sByOwner.TryGetValue(owner, out list)) return;
            foreach (Coroutine co in list.ToArray())
            {
                bool match = coroutine != null ? co == coroutine
                    : routine != null ? co.mRoutine == routine
                    : methodName != null && co.mMethodName == methodName;
                if (match) Finish(co);
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            List<Coroutine> list;
            if (!sByOwner.TryGetValue(owner, out list)) return;
            foreach (Coroutine co in list.ToArray()) Finish(co);
        }

        // Resumes every coroutine whose wait is over; endOfFrame selects the WaitForEndOfFrame phase.
        internal static void RunPhase(bool endOfFrame)
        {
            sPhase++;
            sActive.RemoveAll(c => c.mDone);
            foreach (Coroutine co in sActive.ToArray())
            {
                if (co.mDone) continue;
                bool ready;
                try
                {
                    ready = co.Ready(endOfFrame);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    continue;
                }
                if (ready) co.Step();
            }
        }

        internal static void Clear()
        {
            foreach (Coroutine co in sActive) co.mDone = true;
            sActive.Clear();
            sByOwner.Clear();
        }
    }
}
