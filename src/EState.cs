// Snake state as the eat-chicken fight screen names it; compared with SnakeBase.mState.
public static class EState
{
    /// <summary>
    /// Speed requests are only sent with the press state while the snake is in this state
    /// (FightEatProxy.OnPressSpeed).
    /// </summary>
    public const SnakeState eStateNormal_0 = SnakeState.Move;
}
