namespace FrameBase
{
    // Anchors under "UI Root/Container"; each value names a child object there.
    public enum UIAnchorType
    {
        Center,
        BottomLeft,
        BottomRight,
    }
}
