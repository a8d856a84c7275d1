// A part of a snake skin texture, in UV units (ActorAsset.SnakeUVRects).
[System.Serializable]
public struct UVRect
{
    public float x;
    public float y;
    public float width;
    public float height;
}
