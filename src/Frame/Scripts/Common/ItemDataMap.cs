/*
 * Holds one map object row, which MapResourceDataManager indexes by id.
 */
using UnityEngine;
using LitJson;


/// <summary>
/// 记录当前地图中的物件
/// </summary>
[System.Serializable]
public class MapItem
{
    public float mvType;
    /// <summary>
    /// MapResourceDataManager splits this on ';', and GetAssertId picks one part at random when
    /// there are several.
    /// </summary>
    public string assert; //array
    public float mvSpeed;
    public string bornBuffMetaId; //array
    public float scale;
    public float subType;
    public string id;
    public float type;
    public string param3;//array
    public float cycle;
    public string param1;//array
    public string param2;//array
    public string getTalk;
}
