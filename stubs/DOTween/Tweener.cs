// Stand-in for DOTween (DG.Tweening): Tweener, a tween that moves one value of a target from where it is to an end value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
    }

    internal sealed class Vector3Tweener : Tweener
    {
        private readonly Func<Vector3> mGetter;
        private readonly Action<Vector3> mSetter;
        private readonly Vector3 mEnd;
        private Vector3 mStart;

        public Vector3Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            mTarget = target;
            mGetter = getter;
            mSetter = setter;
            mEnd = endValue;
            mDuration = duration;
        }

        internal override void Startup()
        {
            mStart = mGetter();
        }

        internal override void Apply(float easedProgress)
        {
            mSetter(easedProgress >= 1f ? mEnd : mStart + (mEnd - mStart) * easedProgress);
        }
    }
}
