// Stand-in for DOTween (DG.Tweening): the live tweens and the hidden "[DOTween]" object (kept across scene loads)
// whose component advances them by Time.deltaTime every frame the engine runs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        private static readonly List<Tween> mTweens = new List<Tween>();
        private static DOTweenComponent mRunner;

        internal static T Add<T>(T tween) where T : Tween
        {
            if (mRunner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideInHierarchy;
                UnityEngine.Object.DontDestroyOnLoad(go);
                mRunner = go.AddComponent<DOTweenComponent>();
            }
            mTweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            // Tweens made by a callback during this pass start on the next frame.
            Tween[] running = mTweens.ToArray();
            foreach (Tween tween in running)
            {
                bool alive;
                try
                {
                    alive = tween.Advance(deltaTime);
                }
                catch (Exception e)
                {
                    tween.mKilled = true;
                    alive = false;
                    Debug.LogException(e);
                }
                if (!alive)
                {
                    mTweens.Remove(tween);
                }
            }
        }
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            TweenManager.Update(Time.deltaTime);
        }
    }
}
