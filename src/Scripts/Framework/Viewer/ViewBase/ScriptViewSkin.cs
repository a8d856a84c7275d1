using UnityEngine;

/// <summary>
/// The component on a view prefab's root: the view's bindings and its per-frame callbacks.
/// Bindings are two parallel arrays set in the prefab: propertyNames[i] is the name the view asks for,
/// propertyObjects[i] the object bound to it (a GameObject, or a component written as "path:Type").
/// </summary>
public class ScriptViewSkin : MonoBehaviour
{
    public ViewType viewType = ViewType.Normal;

    public string[] propertyNames = new string[0];

    public Object[] propertyObjects = new Object[0];

    public MonoBase.MonoUpdate update;

    public MonoBase.MonoLateUpdate lateUpdate;

    /// <summary>
    /// The object bound to this name, or null when the prefab binds nothing under it.
    /// </summary>
    public Object GetSingleProperty(string name)
    {
        for (int i = 0; i < propertyNames.Length; i++)
        {
            if (propertyNames[i] == name)
            {
                return propertyObjects[i];
            }
        }
        return null;
    }

    private void Update()
    {
        if (update != null)
        {
            update();
        }
    }

    private void LateUpdate()
    {
        if (lateUpdate != null)
        {
            lateUpdate();
        }
    }
}
