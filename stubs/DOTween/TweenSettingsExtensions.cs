// Stand-in for DOTween (DG.Tweening): the chained settings of a tween (only OnComplete is used by the game).
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            // This sets the callback on a killed tween too, unlike DOTween, which leaves an
            // inactive tween unchanged.
            if (t != null)
            {
                t.mOnComplete = action;
            }
            return t;
        }
    }
}
