/*
 * Holds one key and value row of the fight settings table, all as strings.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 战斗设置表数据
/// </summary>
[System.Serializable]
public class FightSetting
{
    public string id;
    public string key;
    public string value;
}
