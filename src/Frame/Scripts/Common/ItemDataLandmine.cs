/*
 * Holds one landmine row, whose table JsonDataDefine names "Mine". Radii, damage, count, expiry
 * and cooldown are floats; asset and buff references are strings.
 */
using UnityEngine;
using LitJson;

[System.Serializable]
public class LandmineItem
{
    public float effectRadius;
    public float damage;
    public string assert;
    public float triggerRadius;
    public float num;
    public string name;
    public string id;
    public string itemAssert;
    public float expireTime;
    public float scale;
    public float type;
    public float coolDown;
    public string buffID;
}
