namespace FrameBase
{
    // How a SceneFood moves after it appears.
    public enum ItemMoveType
    {
        DontMove,
        MoveToPostion,
        MoveToPostion2,
        MoveToSanke,
    }
}
