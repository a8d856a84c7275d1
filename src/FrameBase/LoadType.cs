namespace FrameBase
{
    // Kind of asset asked of ResourceManager; picks the bundle and the Resources folder.
    public enum LoadType
    {
        Type_UI,
        Type_UIAtals,
        Type_UITex,
        Type_Font,
        Type_Shader,
        Type_Audio,
        Type_Datas,
        Type_Build,
        Type_Bullet,
        Type_Food,
        Type_Wings,
        Type_SnakeSkin,
        /// <summary>
        /// Shares the snaketex bundle with Type_SnakeOtherTex, but its Resources path is under the
        /// Actor folder.
        /// </summary>
        Type_SnakeSpeedSkin,
        Type_SnakeOtherTex,
        Type_FightEffect,
        Type_UnFightEffect,
    }
}
