using UnityEngine;
using LitJson;

/// <summary>
/// 磁吸资源表结构
/// </summary>
[System.Serializable]
public class SheildItem
{

    public string name;
    public string assert;
    public float value;//每次获得的优势资源点
    public string sideEffect;//副作用
    public float colliderRadius;//碰撞半径
    public string deathResource;//死亡后掉落的资源ID
    public string id;
}
