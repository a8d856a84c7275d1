// Scenes entered by name (value.ToString() is the scene name).
public enum SceneType
{
    /// <summary>
    /// Renaming a member changes the scene name it loads.
    /// </summary>
    MainScene,
    FinalScene,
    TimeLimitScene,
}
