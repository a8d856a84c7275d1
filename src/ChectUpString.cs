/*
 * Checks a string for forbidden characters; the list holds only a space, added in the constructor.
 * ChectBlankStrToByteLength returns -1 if the string contains any listed character, otherwise its
 * length. One shared object is created on first read of Intance.
 */
using System;
using System.Collections.Generic;

public class ChectUpString
{
    private static ChectUpString _instance;
    private List<char> AnomaliesFont = new List<char>();
    private ChectUpString()
    {
        AnomaliesFont.Add(' ');
    }

    public static ChectUpString Intance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChectUpString();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Despite "ByteLength", the result is the UTF-16 char count. For example, "ab c" gives -1,
    /// "abc" gives 3 and an empty string gives 0.
    /// </summary>
    public int ChectBlankStrToByteLength(string str)
    {
        char[] charList = str.ToCharArray();
        int CharCount = charList.Length;
        for (int i = 0; i < CharCount; i++)
        {
            if (AnomaliesFont.Contains(charList[i]))
            {
                return -1;
            }
        }
        return CharCount;
    }
}
