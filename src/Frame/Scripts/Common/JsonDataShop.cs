/*
 * Holds one shop row. The goodsId, bugNum and name are strings; currency type and value, consume,
 * and the global and personal limits and counts are floats.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 记录当前商店表数据
/// </summary>
[System.Serializable]
public class Shop
{
    public string id;
    public string  goodsId;
    public string bugNum;
    public string name;
    public float currencyType;
    public float currencyValue;
    public float consume;
    public float gloablLimit;
    public float gloablNum;
    public float personalLimit;
    public float personalNum;
}
