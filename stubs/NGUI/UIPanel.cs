// Stand-in for the NGUI plug-in: UIPanel (depth, alpha, clipping region), UIDrawCall and UIRoot (the UI's
// reference height and scale). Nothing is drawn, so panels make no draw calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None,
        SoftClip,
        GrayLightColor,
    }

    [NonSerialized] public int renderQueue;
    [NonSerialized] protected Material mDynamicMat;

    public Material dynamicMaterial
    {
        get { return mDynamicMat; }
    }

    public MeshRenderer GetMeshRenderer()
    {
        return GetComponent<MeshRenderer>();
    }
}

public class UIPanel : UIRect
{
    [SerializeField] protected float mAlpha = 1f;
    [SerializeField] protected int mDepth = 0;
    [SerializeField] protected UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] protected Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] protected Vector2 mClipOffset = Vector2.zero;

    public bool isLateUpdate = true;

    [NonSerialized] protected List<UIDrawCall> mDrawCalls;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    // Clip region as (center x, center y, width, height) in the panel's space, before the offset.
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    // The region with the offset applied; setting it moves the base region so the final one matches.
    public Vector4 finalClipRegion
    {
        get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
        set { mClipRange = new Vector4(value.x - mClipOffset.x, value.y - mClipOffset.y, value.z, value.w); }
    }

    public List<UIDrawCall> drawCalls
    {
        get
        {
            if (mDrawCalls == null) mDrawCalls = new List<UIDrawCall>();
            return mDrawCalls;
        }
    }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        Flexible,
        Constrained,
    }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth = false;
    public bool fitHeight = true;

    // The virtual height of the screen in UI units.
    public int activeHeight
    {
        get
        {
            int sw = Math.Max(Screen.width, 1);
            int sh = Math.Max(Screen.height, 1);
            if (scalingStyle == Scaling.Flexible) return Mathf.Clamp(sh, minimumHeight, maximumHeight);
            float designAspect = manualWidth / (float)manualHeight;
            float screenAspect = sw / (float)sh;
            bool useWidth = fitWidth && (!fitHeight || screenAspect < designAspect);
            if (useWidth) return Mathf.RoundToInt(manualWidth / screenAspect);
            return manualHeight;
        }
    }

    protected void Awake()
    {
        UpdateScale();
    }

    protected void Update()
    {
        UpdateScale();
    }

    // Like NGUI, the root is scaled so that the screen's height spans two world units.
    void UpdateScale()
    {
        float size = 2f / activeHeight;
        Vector3 ls = transform.localScale;
        if (Mathf.Abs(ls.x - size) > 1e-7f || Mathf.Abs(ls.y - size) > 1e-7f || Mathf.Abs(ls.z - size) > 1e-7f)
        {
            transform.localScale = new Vector3(size, size, size);
        }
    }
}
