/*
 * Plain holder pairing a name with a string-to-string data map.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

public class RuneStrc
{
    public string name;
    public Dictionary<string, string> data;
}
