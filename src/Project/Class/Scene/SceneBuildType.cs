// Build kind of a SceneInitManager (its mType); nothing reads a value.
public enum SceneBuildType
{
}
