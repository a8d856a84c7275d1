// Stand-in for the NGUI plug-in: UILabel (text widget; resizing overflows measure the text roughly), UIFont,
// UITextList and NGUIText's symbol handling. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    [SerializeField] protected string mText = "";
    [SerializeField] protected int mFontSize = 16;
    [SerializeField] protected Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] protected Color mEffectColor = Color.black;
    [SerializeField] protected int mMaxLineCount = 0;

    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = "";
            if (mText == value) return;
            mText = value;
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            if (mFontSize == value) return;
            mFontSize = Math.Max(value, 1);
            ProcessText();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            if (mOverflow == value) return;
            mOverflow = value;
            ProcessText();
        }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    public int maxLineCount
    {
        get { return mMaxLineCount; }
        set
        {
            if (mMaxLineCount == value) return;
            mMaxLineCount = Math.Max(value, 0);
            ProcessText();
        }
    }

    // The resizing overflows take the size of the text: each CJK character is one font size wide, others half.
    void ProcessText()
    {
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
        string[] paragraphs = NGUIText.StripSymbols(mText).Split('\n');
        int lines = 0;
        float widest = 0f;
        foreach (string p in paragraphs)
        {
            float w = NGUIText.MeasureWidth(p, mFontSize);
            widest = Math.Max(widest, w);
            lines += mOverflow == Overflow.ResizeHeight && mWidth > 0 ? Math.Max(1, Mathf.CeilToInt(w / mWidth)) : 1;
        }
        if (mMaxLineCount > 0) lines = Math.Min(lines, mMaxLineCount);
        if (mOverflow == Overflow.ResizeFreely) width = Mathf.CeilToInt(widest);
        height = lines * mFontSize;
    }
}

public class UIFont : MonoBehaviour
{
    [SerializeField] protected Font mDynamicFont;

    // Font art is not shipped: a UIFont with no font assigned hands out a blank font named after itself.
    public Font dynamicFont
    {
        get
        {
            if (mDynamicFont == null) mDynamicFont = new Font(name);
            return mDynamicFont;
        }
        set { mDynamicFont = value; }
    }
}

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public int paragraphHistory = 100;

    [NonSerialized] protected List<string> mParagraphs = new List<string>();

    public void Add(string text)
    {
        mParagraphs.Add(text);
        while (paragraphHistory > 0 && mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
        if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
    }
}

public static class NGUIText
{
    // Removes NGUI's inline codes: colours [rrggbb] [rrggbbaa] [-], styles [b] [i] [u] [s] [sub] [sup] [c] and
    // their closers, and [url=...] [/url].
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; )
        {
            int len = SymbolLength(text, i);
            if (len > 0)
            {
                i += len;
                continue;
            }
            sb.Append(text[i]);
            ++i;
        }
        return sb.ToString();
    }

    // The length of the code starting at index, or 0 if none starts there.
    internal static int SymbolLength(string text, int index)
    {
        if (text[index] != '[') return 0;
        int close = text.IndexOf(']', index + 1);
        if (close < 0) return 0;
        string code = text.Substring(index + 1, close - index - 1);
        switch (code)
        {
            case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
            case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
                return code.Length + 2;
        }
        if (code.StartsWith("url=", StringComparison.Ordinal)) return code.Length + 2;
        if ((code.Length == 6 || code.Length == 8) && IsHex(code)) return code.Length + 2;
        return 0;
    }

    static bool IsHex(string s)
    {
        foreach (char c in s)
        {
            if (!Uri.IsHexDigit(c)) return false;
        }
        return true;
    }

    internal static float MeasureWidth(string line, int fontSize)
    {
        float w = 0f;
        foreach (char c in line) w += c < 0x2E80 ? fontSize * 0.5f : fontSize;
        return w;
    }
}
