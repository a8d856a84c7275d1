namespace FrameBase
{
    // PreLoad table types passed to ScenePreLoadingManager.PreLoadMoreSceneObjectByType(int);
    // int constants because that method takes an int (it acts on 4 and knows 3 and 7).
    public static class SceneObjectType
    {
        public const int SceneFood = 3;
        public const int DropFood = 4;
        public const int DropItem = 7;
    }
}
