/*
 * Holds one map box row. Hit points, radius, speed, stay time and drop radius are floats; spawn,
 * move and drop points, drops and buffs are strings.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 记录当前地图中的Bx
/// </summary>
[System.Serializable]
public class MapBoxData
{
    public string dropId;
    public string dropPoints;
    public string assert;
    public string id;
    public float hp;
    public string bornPoint;
    public float radius;
    public string dropBuff;
    public string bornSpeak;
    public string movePoints;
    public float stayTime;
    public float speed;
    public float dropRadius;
    public string buffId;

}
