// Stand-in for the NGUI plug-in: input widgets (UIInput, UIToggle, UIProgressBar/UISlider/UIScrollBar) holding
// their values and running their EventDelegate lists, and UIScrollView. No real input is read.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected string mValue = "";
    [NonSerialized] protected string mDefaultText;
    [NonSerialized] protected bool mSelected;

    protected void Awake()
    {
        if (label != null) mDefaultText = label.text;
        UpdateLabel();
    }

    // Setting the value shows it on the label (the label's first text when empty) and runs onChange.
    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            Run(onChange);
        }
    }

    /// <summary>
    /// Only a flag is stored here, unlike NGUI, where selecting an input makes it UICamera's
    /// selected object.
    /// </summary>
    public bool isSelected
    {
        get { return mSelected; }
        set { mSelected = value; }
    }

    public void Submit()
    {
        Run(onSubmit);
    }

    void UpdateLabel()
    {
        if (label == null) return;
        if (mDefaultText == null) mDefaultText = label.text;
        label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
    }

    void Run(List<EventDelegate> list)
    {
        UIInput before = current;
        current = this;
        try
        {
            EventDelegate.Execute(list);
        }
        finally
        {
            current = before;
        }
    }
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected bool mIsActive = false;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (mIsActive == value) return;
            mIsActive = value;
            UIToggle before = current;
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = before;
            }
        }
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            UIProgressBar before = current;
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = before;
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public Movement movement = Movement.Horizontal;

    [NonSerialized] protected UIPanel mPanel;
    [NonSerialized] protected bool mStartKept;
    [NonSerialized] protected Vector3 mStartPosition;
    [NonSerialized] protected Vector2 mStartOffset;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    protected void Awake()
    {
        KeepStart();
    }

    // Nothing drags the view here, so its starting place is the top of its content: go back there.
    public void ResetPosition()
    {
        // The start is whatever position and clip offset were kept first, at Awake or at this
        // call, unlike NGUI, which works the start out from the content's bounds and contentPivot.
        KeepStart();
        transform.localPosition = mStartPosition;
        if (panel != null) panel.clipOffset = mStartOffset;
    }

    void KeepStart()
    {
        if (mStartKept) return;
        mStartKept = true;
        mStartPosition = transform.localPosition;
        mStartOffset = panel != null ? panel.clipOffset : Vector2.zero;
    }
}
