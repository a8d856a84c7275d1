// Holds the per-frame callbacks a view's ScriptViewSkin calls in its Update/LateUpdate.
public static class MonoBase
{
    /// <summary>
    /// Per-frame callback, given to a view through SetUpdateDelegate.
    /// </summary>
    public delegate void MonoUpdate();

    public delegate void MonoLateUpdate();
}
