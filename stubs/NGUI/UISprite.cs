// Stand-in for the NGUI plug-in: UIBasicSprite (type, flip, fill), UISprite with its UIAtlas, and UITexture.
// Nothing is drawn; they hold their state and size themselves from the atlas/texture on MakePixelPerfect.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
        Advanced,
    }

    public enum FillDirection
    {
        Horizontal,
        Vertical,
        Radial90,
        Radial180,
        Radial360,
    }

    public enum Flip
    {
        Nothing,
        Horizontally,
        Vertically,
        Both,
    }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
    [SerializeField] protected float mFillAmount = 1f;
    [SerializeField] protected Flip mFlip = Flip.Nothing;

    /// <summary>
    /// These setters only store the value, while NGUI's also mark the widget as changed so that its
    /// geometry is rebuilt on the next update.
    /// </summary>
    public virtual Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    public FillDirection fillDirection
    {
        get { return mFillDirection; }
        set { mFillDirection = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    public Flip flip
    {
        get { return mFlip; }
        set { mFlip = value; }
    }

    // Simple and filled sprites take their native size when made pixel-perfect.
    protected void ApplyNativeSize(int w, int h)
    {
        if (w <= 0 || h <= 0) return;
        if (mType == Type.Simple || mType == Type.Filled)
        {
            width = w;
            height = h;
        }
    }
}

[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int width = 0;
    public int height = 0;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] protected List<UISpriteData> mSprites = new List<UISpriteData>();

    public List<UISpriteData> spriteList
    {
        get { return mSprites; }
        set { mSprites = value; }
    }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name) || mSprites == null) return null;
        foreach (UISpriteData sd in mSprites)
        {
            if (sd != null && sd.name == name) return sd;
        }
        return null;
    }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] protected UIAtlas mAtlas;
    [SerializeField] protected string mSpriteName;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public override void MakePixelPerfect()
    {
        UISpriteData sd = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
        if (sd != null) ApplyNativeSize(sd.width, sd.height);
        base.MakePixelPerfect();
    }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] protected Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public override void MakePixelPerfect()
    {
        if (mTexture != null) ApplyNativeSize(mTexture.width, mTexture.height);
        base.MakePixelPerfect();
    }
}
