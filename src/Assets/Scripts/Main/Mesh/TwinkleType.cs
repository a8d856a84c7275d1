// Skin effect of a snake body (ActorAsset.BodyTwinkleType).
public enum TwinkleType
{
    Speed,
}
