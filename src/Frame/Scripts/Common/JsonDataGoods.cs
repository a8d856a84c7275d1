/*
 * Holds one goods row. Type, rarity, stacking, expiry, dress id and chip ratio are floats; five
 * generic parameters and the icon are strings.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 记录当前物资表数据
/// </summary>
[System.Serializable]
public class Goods
{
    public float useable;
    public float expireTime;
    public string name;
    public float subType;
    public string des;
    public string id;
    public float rareLevel;
    public float type;
    public float maxStack;
    public string param0;
    public string param1;
    public string param2;
    public string param3;
    public string param4;
    public float itemLevel;
    public string Icon;
	//皮肤，挂坠，腰带的ID
	public float dressId;
	//碎片的转化比例
	public float tradeChipProportion;
}
