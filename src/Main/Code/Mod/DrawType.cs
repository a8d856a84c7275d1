// How a snake skin's body mesh is built (ActorAsset.SnakeBuildType).
public enum DrawType
{
    One,
    Two,
}
