/*
 * Holds one row of the bullet table. Damage, speed, range, radius and cooldown figures are floats;
 * the id, initial count, asset and hit and fire effects are strings.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 子弹资源表
/// </summary>
[System.Serializable]
public class BulletItem
{
    public float damage;
    public float speedPercent;
    public float cdTime;
    public string initNum;
    public float keepRate;
    public float range;
    public float expendLength;
    public string id;
    public float radius;
    public float expendLengthPercent;
    public float maxNum;
    public float speed;
    public string assert;
    public string hitEffect;
    public string fireEffect;
}
