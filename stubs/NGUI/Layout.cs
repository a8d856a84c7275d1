// Stand-in for the NGUI plug-in: UIGrid and UITable (lay their children out by localPosition) and UIWrapContent
// (a short list of item objects standing for a long data list, refilled through UpdateItem as it scrolls).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = false;
    public bool repositionNow = false;

    protected void Start()
    {
        Reposition();
    }

    protected void Update()
    {
        if (repositionNow) Reposition();
    }

    // Places the children in sibling order: along a row (Horizontal) or a column (Vertical), starting a new
    // line every maxPerLine items (0 = one line); rows go down, columns go right.
    public void Reposition()
    {
        repositionNow = false;
        int i = 0;
        foreach (Transform t in LayoutUtil.Children(transform, hideInactive))
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int inLine = maxPerLine > 0 ? i % maxPerLine : i;
            float x, y;
            if (arrangement == Arrangement.Horizontal)
            {
                x = cellWidth * inLine;
                y = -cellHeight * line;
            }
            else
            {
                x = cellWidth * line;
                y = -cellHeight * inLine;
            }
            t.localPosition = new Vector3(x, y, t.localPosition.z);
            ++i;
        }
    }
}

public class UITable : MonoBehaviour
{
    public enum Direction
    {
        Down,
        Up,
    }

    public int columns = 0;
    public Direction direction = Direction.Down;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow = false;

    protected void Start()
    {
        Reposition();
    }

    protected void LateUpdate()
    {
        if (repositionNow) Reposition();
    }

    // Places the children in sibling order in a grid of `columns` (0 = one row); each column is as wide and each
    // row as tall as its largest child (measured from the widgets under it), with `padding` around every cell.
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> children = LayoutUtil.Children(transform, hideInactive);
        int n = children.Count;
        Vector3[] min = new Vector3[n];
        Vector3[] max = new Vector3[n];
        int cols = columns > 0 ? Math.Min(columns, Math.Max(n, 1)) : Math.Max(n, 1);
        int rows = (n + cols - 1) / cols;
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[Math.Max(rows, 1)];
        for (int i = 0; i < n; ++i)
        {
            LayoutUtil.WidgetBounds(children[i], out min[i], out max[i]);
            colWidth[i % cols] = Math.Max(colWidth[i % cols], max[i].x - min[i].x);
            rowHeight[i / cols] = Math.Max(rowHeight[i / cols], max[i].y - min[i].y);
        }
        for (int i = 0; i < n; ++i)
        {
            int c = i % cols, r = i / cols;
            float x = padding.x;
            for (int k = 0; k < c; ++k) x += colWidth[k] + padding.x * 2f;
            float y = padding.y;
            for (int k = 0; k < r; ++k) y += rowHeight[k] + padding.y * 2f;
            Transform t = children[i];
            float px = x - min[i].x;
            float py = direction == Direction.Down ? -y - max[i].y : y - min[i].y;
            t.localPosition = new Vector3(px, py, t.localPosition.z);
        }
    }
}

public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;

    [NonSerialized] protected int mMaxIndex = -1;
    [NonSerialized] protected bool mInited;
    [NonSerialized] protected bool mHorizontal;
    [NonSerialized] protected UIPanel mPanel;
    [NonSerialized] protected List<Transform> mChildren = new List<Transform>();

    // Lays the item children out from real index 0 at itemSize steps along the scroll view's direction and fills
    // every one through UpdateItem(child index, real index); items wrap only within real indices 0..maxIndex.
    public void Init(int maxIndex)
    {
        mMaxIndex = maxIndex;
        UIScrollView sv = GetComponentInParent<UIScrollView>();
        mPanel = sv != null ? sv.panel : GetComponentInParent<UIPanel>();
        mHorizontal = sv != null && sv.movement == UIScrollView.Movement.Horizontal;
        mChildren = LayoutUtil.Children(transform, false);
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i];
            Vector3 pos = t.localPosition;
            if (mHorizontal) pos.x = i * itemSize;
            else pos.y = -i * itemSize;
            t.localPosition = pos;
            UpdateItem(i, i);
        }
        mInited = true;
    }

    protected virtual void UpdateItem(int index, int realIndex)
    {
    }

    protected void LateUpdate()
    {
        if (mInited) WrapContent();
    }

    // Moves items that fell more than half the list's length behind the visible centre to the other end.
    protected void WrapContent()
    {
        if (mPanel == null || itemSize <= 0 || mChildren.Count == 0) return;
        Vector4 clip = mPanel.finalClipRegion;
        Vector3 offset = Vector3.zero;
        for (Transform t = transform; t != null && t != mPanel.transform; t = t.parent) offset += t.localPosition;
        float center = mHorizontal ? clip.x - offset.x : clip.y - offset.y;
        float extents = itemSize * mChildren.Count * 0.5f;
        float span = extents * 2f;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i];
            if (t == null) continue;
            Vector3 pos = t.localPosition;
            bool moved = false;
            while (true)
            {
                float along = mHorizontal ? pos.x : pos.y;
                float distance = along - center;
                float next;
                if (distance < -extents) next = along + span;
                else if (distance > extents) next = along - span;
                else break;
                int real = Mathf.RoundToInt((mHorizontal ? next : -next) / itemSize);
                if (real < 0 || real > mMaxIndex) break;
                if (mHorizontal) pos.x = next;
                else pos.y = next;
                moved = true;
            }
            if (!moved) continue;
            t.localPosition = pos;
            UpdateItem(i, Mathf.RoundToInt((mHorizontal ? pos.x : -pos.y) / itemSize));
        }
    }
}

static class LayoutUtil
{
    public static List<Transform> Children(Transform parent, bool activeOnly)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform t = parent.GetChild(i);
            if (!activeOnly || t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    // The rectangle covered by the active widgets under `root`, in root's local space (rotation ignored).
    public static void WidgetBounds(Transform root, out Vector3 min, out Vector3 max)
    {
        min = new Vector3(float.MaxValue, float.MaxValue, 0f);
        max = new Vector3(float.MinValue, float.MinValue, 0f);
        Accumulate(root, root, Vector3.zero, Vector3.one, ref min, ref max);
        if (min.x > max.x)
        {
            min = Vector3.zero;
            max = Vector3.zero;
        }
    }

    static void Accumulate(Transform root, Transform t, Vector3 origin, Vector3 scale, ref Vector3 min, ref Vector3 max)
    {
        if (t != root && !t.gameObject.activeSelf) return;
        UIWidget w = t.GetComponent<UIWidget>();
        if (w != null && w.enabled)
        {
            Vector2 po = w.pivotOffset;
            float x0 = -po.x * w.width, y0 = -po.y * w.height;
            Vector3 a = origin + new Vector3(x0 * scale.x, y0 * scale.y, 0f);
            Vector3 b = origin + new Vector3((x0 + w.width) * scale.x, (y0 + w.height) * scale.y, 0f);
            min = new Vector3(Math.Min(min.x, Math.Min(a.x, b.x)), Math.Min(min.y, Math.Min(a.y, b.y)), 0f);
            max = new Vector3(Math.Max(max.x, Math.Max(a.x, b.x)), Math.Max(max.y, Math.Max(a.y, b.y)), 0f);
        }
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform c = t.GetChild(i);
            Vector3 lp = c.localPosition, ls = c.localScale;
            Vector3 o = origin + new Vector3(lp.x * scale.x, lp.y * scale.y, 0f);
            Accumulate(root, c, o, new Vector3(scale.x * ls.x, scale.y * ls.y, 1f), ref min, ref max);
        }
    }
}
