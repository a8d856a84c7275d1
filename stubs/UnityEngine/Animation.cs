// Stand-in for the Unity engine (UnityEngine): Animator and Animation. No curve is sampled; an Animator's clips are
// given in the prefab as their plainest stand-in, per state its length and its events in time order ("states":
// [ { "name", "length", "events": [ { "time", "functionName" } ] } ], the first state the default one). An enabled
// Animator plays its default state, Play switches to the named state, and over the frames the engine runs each event
// whose time is reached calls its method on the behaviours of the Animator's object, as the engine's SendMessage does.
// A clip plays once.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string mName;
        internal float mLength;

        public float length { get { return mLength; } }
    }

    [Serializable]
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    // One state of an Animator's controller with the clip it plays.
    [Serializable]
    public class AnimatorState
    {
        public string name;
        public float length;
        public List<AnimationEvent> events = new List<AnimationEvent>();
    }

    public class Animator : Behaviour
    {
        // The Animators that have been enabled in the scene; EngineHost advances them each frame.
        private static readonly List<Animator> sPlaying = new List<Animator>();

        public List<AnimatorState> states = new List<AnimatorState>();

        private readonly Dictionary<string, bool> mBools = new Dictionary<string, bool>();
        [NonSerialized] private AnimatorState mState;
        [NonSerialized] private float mTime;
        [NonSerialized] private int mNextEvent;

        public void Play(string stateName)
        {
            Play(stateName, 0, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (states.Count == 0)
            {
                return;
            }
            AnimatorState state = states.Find(s => s.name == stateName);
            if (state == null)
            {
                Debug.LogWarning("Animator.GotoState: State could not be found (" + stateName + " on " + name + ")");
                return;
            }
            Enter(state, normalizedTime * state.length);
        }

        public void SetBool(string name, bool value) { mBools[name] = value; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { mName = mState != null ? mState.name : string.Empty, mLength = mState != null ? mState.length : 0f };
        }

        private void Enter(AnimatorState state, float time)
        {
            mState = state;
            mTime = time;
            mNextEvent = 0;
            while (mNextEvent < state.events.Count && state.events[mNextEvent].time < time)
            {
                mNextEvent++;
            }
        }

        // The object became active with the Animator enabled: the controller starts again at its default state.
        internal void Enabled()
        {
            if (!sPlaying.Contains(this))
            {
                sPlaying.Add(this);
            }
            if (states.Count > 0)
            {
                Enter(states[0], 0f);
            }
        }

        internal static void UpdateAll(float deltaTime)
        {
            sPlaying.RemoveAll(a => a.mDestroyed);
            foreach (Animator a in sPlaying.ToArray())
            {
                if (a.mEnableCalled && !a.mDestroyed)
                {
                    a.Advance(deltaTime);
                }
            }
        }

        internal static void Clear() { sPlaying.Clear(); }

        private void Advance(float deltaTime)
        {
            AnimatorState state = mState;
            if (state == null)
            {
                return;
            }
            mTime = Math.Min(mTime + deltaTime, state.length);
            while (mState == state && mEnableCalled && !mDestroyed && mNextEvent < state.events.Count && state.events[mNextEvent].time <= mTime)
            {
                AnimationEvent e = state.events[mNextEvent++];
                SendEvent(e.functionName, state.name);
            }
        }

        // As SendMessage: the method on every behaviour of this object that has it; none is an error, as in the engine.
        private void SendEvent(string functionName, string clip)
        {
            if (!EngineHost.SendMessage(mGameObject, functionName, null))
            {
                Debug.LogError("AnimationEvent '" + functionName + "' on animation '" + clip + "' has no receiver! Are you missing a component?");
            }
        }
    }

    public class Animation : Behaviour
    {
    }
}
