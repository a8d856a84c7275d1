/*
 * Turns millisecond timestamp strings into local clock values. GetEatChectTime returns the hour of
 * day (0–23), and GetTime returns "year.month.day.hour:minutes". Both add the timestamp to
 * 1970-01-01 converted to local time, then read the hour from the culture's long time string.
 * GetTime reuses one StringBuilder field, clearing it on each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;
using FrameBase;

public class ConverTime
{
    private static ConverTime _instance;
    private StringBuilder mStringBuilder = new StringBuilder();
    private ConverTime()
    {
    }
    public static ConverTime Intance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConverTime();
            }
            return _instance;
        }
    }

    #region 数据转换

    /// <summary>
    /// Returns the milliseconds between 1970-01-01 08:00 and dt, as a decimal string.
    /// </summary>
    private string GetTimeStamp(DateTime dt)
    {
        DateTime dtStart = new DateTime(1970, 1, 1, 8, 0, 0);
        long timeStamp = Convert.ToInt64((dt - dtStart).TotalMilliseconds);
        return timeStamp + string.Empty;
    }

    /// <summary>
    /// 时间戳转时间
    /// </summary>
    public int GetEatChectTime(string dt)
    {
        string lTime = dt;
        DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending four zeros multiplies milliseconds by 10,000 to get ticks (100 ns each); for
        // example, "1000" becomes 10,000,000 ticks, which is one second.
        long lTime1 = long.Parse(lTime + "0000");
        TimeSpan toNow = new TimeSpan(lTime1);
        DateTime dtResult = origin.Add(toNow);
        string ddd = dtResult.ToLongTimeString().ToString();
        string[] xx = ddd.Split(':');
        int chectCount = 0;
        // A 12-hour culture string such as "3:05:00 PM" gives 3 + 12 = 15, while "12:30:00 PM"
        // stays on Hour, which is 12. When no "PM" appears, as in 24-hour formats, Hour is used
        // directly.
        if (dtResult.ToString().Contains("PM") && xx[0] != "12")
        {
            chectCount = int.Parse(xx[0]) + 12;
        }
        else
        {
            chectCount = dtResult.Hour;
        }
        return chectCount;
    }

    public string GetTime(string dt)
    {
        string lTime = dt;
        DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime1 = long.Parse(lTime + "0000");
        TimeSpan toNow = new TimeSpan(lTime1);
        DateTime dtResult = origin.Add(toNow);
        string eee = dtResult.ToLongTimeString().ToString();
        string[] yy = eee.Split(':');
        // The shared builder is emptied so text from an earlier call is not carried over.
        mStringBuilder.Remove(0, mStringBuilder.Length);
        if (dtResult.ToString().Contains("PM") && yy[0] != "12")
        {
            mStringBuilder.Append(dtResult.Year + ".");
            mStringBuilder.Append(dtResult.Month + ".");
            mStringBuilder.Append(dtResult.Day + ".");
            mStringBuilder.Append(int.Parse(yy[0]) + 12 + ":");
            // The minutes come from the second segment of the long time string, so "3:05:00 PM"
            // produces "…15:05".
            mStringBuilder.Append(yy[1]);
        }else
        {
            mStringBuilder.Append(dtResult.Year + ".");
            mStringBuilder.Append(dtResult.Month + ".");
            mStringBuilder.Append(dtResult.Day + ".");
            mStringBuilder.Append(dtResult.Hour + ":");
            mStringBuilder.Append(yy[1]);
        }
        return mStringBuilder.ToString();
    }

    #endregion


}
