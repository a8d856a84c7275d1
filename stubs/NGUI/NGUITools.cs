// Stand-in for the NGUI plug-in: NGUITools, the helpers the game calls.
using UnityEngine;

public static class NGUITools
{
    // Puts `child` under `parent` at the parent's origin, unrotated and unscaled, on the parent's layer.
    public static void SetParent(GameObject parent, GameObject child)
    {
        if (parent == null || child == null) return;
        Transform t = child.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        SetLayer(child, parent.layer);
    }

    static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i) SetLayer(t.GetChild(i).gameObject, layer);
    }
}
