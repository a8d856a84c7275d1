// Snake head drawing (ActorAsset.SnakeHeadType).
public enum HeadType
{
    Anim,
}
