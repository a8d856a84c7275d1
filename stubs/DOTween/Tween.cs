// Stand-in for DOTween (DG.Tweening): Tween, one animation advanced each frame by the DOTween runner until it completes or its target is destroyed.
// Like DOTween, it starts on the first frame after creation (taking its start value then), eases with OutQuad (DOTween's default)
// and is killed when done.
namespace DG.Tweening
{
    public abstract class Tween
    {
        internal UnityEngine.Object mTarget;
        internal float mDuration;
        internal float mElapsed;
        internal bool mStarted;
        internal bool mKilled;
        internal TweenCallback mOnComplete;

        // Takes the start value from the target.
        internal abstract void Startup();

        // Applies the value at eased progress (0..1).
        internal abstract void Apply(float easedProgress);

        // Advances by deltaTime; returns true while the tween is still alive.
        internal bool Advance(float deltaTime)
        {
            if (mKilled)
            {
                return false;
            }
            if (mTarget == null)
            {
                mKilled = true;
                return false;
            }
            if (!mStarted)
            {
                mStarted = true;
                Startup();
            }
            mElapsed += deltaTime;
            if (mElapsed < mDuration)
            {
                Apply(EaseOutQuad(mElapsed / mDuration));
                return true;
            }
            Apply(1f);
            mKilled = true;
            if (mOnComplete != null)
            {
                mOnComplete();
            }
            return false;
        }

        private static float EaseOutQuad(float t)
        {
            return -t * (t - 2f);
        }
    }
}
