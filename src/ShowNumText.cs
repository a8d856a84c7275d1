/*
 * Lazily created singleton that formats numbers for display. Values from 10,000 up to 100,000,000
 * are divided by 10,000 and given one decimal plus "万". Larger values are divided by 100,000,000
 * plus "亿". Smaller values, including negatives, keep their default string form.
 */
using UnityEngine;

public class ShowNumText
{
    private static ShowNumText _instance;

    private ShowNumText()
    {

    }

    /// <summary>
    /// Created on first access, with no locking.
    /// </summary>
    public static ShowNumText Intance
    {
        get {
                if (_instance == null)
                {
                    _instance = new ShowNumText();
                }
                return _instance;
            }
    }

    public string ByNumToString(long Num)
    {
        // For example, 123456 gives "12.3万" and 250000000 gives "2.5亿". The "0.0" format uses the
        // current culture's decimal separator.
        if (Num >= 10000 && Num < 100000000)
        {
            return ((float)Num / 10000.0f).ToString("0.0") + "万";
        } 
        else if(Num >= 100000000)
        {
            return ((float)Num / 100000000.0f).ToString("0.0") + "亿";
        }
        return Num + "";
    }

    public string ByNumToString(int Num)
    {
        if (Num >= 10000 && Num < 100000000)
        {
            return ((float)Num / 10000.0f).ToString("0.0") + "万";
        }
        else if (Num >= 100000000)
        {
            return ((float)Num / 100000000.0f).ToString("0.0") + "亿";
        }
        return Num + "";
    }

    public string ByNumToString(float Num)
    {
        if (Num >= 10000 && Num < 100000000)
        {
            return ((float)Num / 10000.0f).ToString("0.0") + "万";
        }
        else if (Num >= 100000000)
        {
            return ((float)Num / 100000000.0f).ToString("0.0") + "亿";
        }
        // Small floats use default float formatting, so 12.5 stays "12.5".
        return Num + "";
}
}
