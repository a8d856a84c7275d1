// Stand-in for the Unity engine (UnityEngine): Animator and Animation holding their state; no clips are sampled.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string mName;

        public float length { get { return 0f; } }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> mBools = new Dictionary<string, bool>();
        private string mState = string.Empty;

        public void Play(string stateName) { mState = stateName ?? string.Empty; }
        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
        public void SetBool(string name, bool value) { mBools[name] = value; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { mName = mState }; }
    }

    public class Animation : Behaviour
    {
    }
}
