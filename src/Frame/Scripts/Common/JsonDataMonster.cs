/*
 * Holds one monster row. The snake table link, buffs, bullet, drops, birth point and spawn speech
 * are strings; type, hit points and activity radius are floats.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 怪物数据结构
/// </summary>
[System.Serializable]
public class MonsterData
{
	public string id;
	public string snakeId;//蛇表ID
	public float type;
	public float hp;
	public string name;
	public string buffIds;
	public float activityRange;//活动半径
    public string bulletId;

	public string dropId;
	public string dropPoints;
	public string bornPoint;
	public string bornSpeak;
	public float dropRadius;
}
