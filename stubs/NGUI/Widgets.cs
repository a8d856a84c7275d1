// Stand-in for the NGUI plug-in: UIRect and UIWidget, the base of every widget (colour, alpha, size, pivot, depth).
// Nothing is drawn; widgets hold their state in serialized fields so copies and prefabs keep it.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    // The draw call this widget is batched into; nothing is drawn here, so it stays null.
    [NonSerialized] public UIDrawCall drawCall;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = Math.Max(value, 2); }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = Math.Max(value, 2); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    // Where the pivot sits inside the widget's rectangle: (0,0) bottom-left, (1,1) top-right.
    internal Vector2 pivotOffset
    {
        get
        {
            int p = (int)mPivot;
            float x = (p % 3) * 0.5f;
            float y = 1f - (p / 3) * 0.5f;
            return new Vector2(x, y);
        }
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        transform.localPosition = pos;
    }
}
