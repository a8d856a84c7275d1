using UnityEngine;

public class HeartData
{
    /// <summary>
    /// No range check is made, so any int can be stored.
    /// </summary>
    public int index;    //1 表示大头娃娃   2 自己   3队友
    public float time;
}
