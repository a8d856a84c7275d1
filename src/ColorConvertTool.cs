/*
 * Converts between hex color strings and Unity Colors through a lazily created shared object. Each
 * channel is a two-digit byte scaled to 0–1 by dividing by 255, or rounded back from it.
 */
using UnityEngine;
using System.Globalization;

public class ColorConvertTool
{
    private static ColorConvertTool _instance;
    private ColorConvertTool()
    {
    }

    public static ColorConvertTool Intance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ColorConvertTool();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 十六进制字符串转颜色
    /// </summary>
    public Color HexToColor(string hex)
    {
        // A six-digit string gets full alpha appended. For example, "fa1b1b" becomes "fa1b1bFF",
        // which gives (250/255, 27/255, 27/255, 1). No '#' prefix is accepted.
        if (hex.Length == 6)
        {
            hex += "FF";
        }

        byte br;
        byte bg;
        byte bb;
        byte ba;
        br = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        bg = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        bb = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        ba = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);

        float cr = br / 255f;
        float cg = bg / 255f;
        float cb = bb / 255f;
        float ca = ba / 255f;

        return new Color(cr, cg, cb, ca);
    }

    /// <summary>
    /// 颜色转十六进制
    /// </summary>
    public string ColorToHex(Color color)
    {
        // Each channel is scaled to 0–255 and rounded, then printed as uppercase RRGGBBAA; for
        // example, Color(1, 0, 0, 1) gives "FF0000FF".
        int r = Mathf.RoundToInt(color.r * 255);
        int g = Mathf.RoundToInt(color.g * 255);
        int b = Mathf.RoundToInt(color.b * 255);
        int a = Mathf.RoundToInt(color.a * 255);
        string hex = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", r, g, b, a);
        return hex;
    }
}
