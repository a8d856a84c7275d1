// Stand-in for DOTween (DG.Tweening): the callback a tween calls, e.g. when it completes.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
