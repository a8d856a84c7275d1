// Stand-in for the NGUI plug-in: UITweener and the tweens the game uses (position, scale, rotation, alpha), and
// TypewriterEffect. They advance each frame in Update by the engine stand-in's frame time.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        SineEaseIn,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool ignoreTimeScale = true;
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [NonSerialized] protected bool mStarted;
    [NonSerialized] protected float mDelayLeft;
    [NonSerialized] protected float mAmountPerDelta = 1000f;
    [NonSerialized] protected float mFactor;

    protected float amountPerDelta
    {
        get
        {
            float speed = duration > 0f ? 1f / duration : 1000f;
            if (Mathf.Abs(mAmountPerDelta) != speed) mAmountPerDelta = mAmountPerDelta < 0f ? -speed : speed;
            return mAmountPerDelta;
        }
    }

    protected void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
            delta = 0f;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f) return;
            delta = -mDelayLeft;
            mDelayLeft = 0f;
        }

        float step = amountPerDelta;
        mFactor += duration > 0f ? step * delta : (step > 0f ? 1.001f : -1.001f);

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            UITweener before = current;
            current = this;
            try
            {
                EventDelegate.Execute(onFinished);
            }
            finally
            {
                current = before;
            }
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    public void Sample(float factor, bool isFinished)
    {
        // Unlike NGUI's Sample, which passes the eased value through the tween's animationCurve
        // when it has one, this stub has no curve and hands the eased value straight to OnUpdate.
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn:
            case Method.SineEaseIn:
                val = 1f - Mathf.Cos(0.5f * Mathf.PI * val);
                break;
            case Method.EaseOut:
                val = Mathf.Sin(0.5f * Mathf.PI * val);
                break;
            case Method.EaseInOut:
                // NGUI's EaseInOut is val - sin(2π·val)/(2π), whereas this stub uses half a cosine
                // wave; both run from 0 to 1 but follow different paths in between.
                val = 0.5f - 0.5f * Mathf.Cos(Mathf.PI * val);
                break;
        }
        OnUpdate(val, isFinished);
    }

    public void Play()
    {
        Play(true);
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>
    /// NGUI's Play ends by calling Update once, so the tween moves on that frame; this stub samples
    /// nothing until the next Update.
    /// </summary>
    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
    }

    // Back to the start of the current direction: factor 0 going forward, 1 going in reverse.
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    // A Begin with no duration lands on its end value at once.
    protected void EndAtOnceIfInstant()
    {
        if (duration <= 0f)
        {
            Sample(1f, true);
            enabled = false;
        }
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        // Unlike NGUI's Begin, which clears onFinished, this stub keeps the callbacks, so any left
        // by an earlier Begin on the same component run again when the new tween ends.
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Quaternion value
    {
        get { return transform.localRotation; }
        set { transform.localRotation = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Quaternion.Euler(from * (1f - factor) + to * factor);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    [NonSerialized] protected UIRect mRect;

    public float value
    {
        get
        {
            UIRect rect = CachedRect();
            return rect != null ? rect.alpha : 1f;
        }
        set
        {
            UIRect rect = CachedRect();
            if (rect != null) rect.alpha = value;
        }
    }

    UIRect CachedRect()
    {
        if (mRect == null)
        {
            mRect = GetComponent<UIRect>();
            if (mRect == null) mRect = GetComponentInChildren<UIRect>();
        }
        return mRect;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

// Reveals its UILabel's text a few characters per second; a new text set on the label starts it again.
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [NonSerialized] protected UILabel mLabel;
    [NonSerialized] protected string mFullText = "";
    [NonSerialized] protected string mShown;
    [NonSerialized] protected int mOffset;
    [NonSerialized] protected float mAccum;
    [NonSerialized] protected bool mActive;

    protected void OnEnable()
    {
        mLabel = GetComponent<UILabel>();
        if (mLabel == null) return;
        if (mShown == null || mLabel.text != mShown) mFullText = mLabel.text;
        mOffset = 0;
        mAccum = 0f;
        mActive = true;
        Show();
    }

    protected void Update()
    {
        if (mLabel == null) return;
        if (mLabel.text != mShown)
        {
            mFullText = mLabel.text;
            mOffset = 0;
            mAccum = 0f;
            mActive = true;
        }
        if (!mActive) return;

        mAccum += Time.unscaledDeltaTime * Mathf.Max(1, charsPerSecond);
        while (mAccum >= 1f && mOffset < mFullText.Length)
        {
            mAccum -= 1f;
            int symbol = NGUIText.SymbolLength(mFullText, mOffset);
            mOffset += symbol > 0 ? symbol : 1;
        }
        Show();
        if (mOffset >= mFullText.Length) Finish();
    }

    // Shows the whole text at once and reports the effect finished.
    public void Finish()
    {
        if (!mActive) return;
        mActive = false;
        mOffset = mFullText.Length;
        Show();
        EventDelegate.Execute(onFinished);
    }

    void Show()
    {
        if (mLabel == null) return;
        mShown = mFullText.Substring(0, Math.Min(mOffset, mFullText.Length));
        mLabel.text = mShown;
    }
}
