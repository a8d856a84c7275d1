// Movement state of a snake. The fight screens test for speeding up with Normal or Free,
// which are the plain moving state.
public enum SnakeState
{
    Idle,
    Move,
    Collision,
    /// <summary>
    /// Normal and Free are aliases of Move and compare equal to it.
    /// </summary>
    Normal = Move,
    Free = Move,
}
