/*
 * Holds one snake table row, from the table JsonDataDefine names "Snake". Every numeric column is
 * a float, including counts and times such as bornTime and reviveCdTime. The id, skin, birth point
 * and the wing, trail, dash effect and death food references are kept as raw strings.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 蛇资源表结构
/// </summary>
[System.Serializable]
public class SnakeJsonData
{
    public string id;
    public string skinId;
    public float maxRadius;
    public float bornTime;
    public float speedRatio;
    public string bornPoint;
    public float radius;
    public float initLength;
    public float maxLength;
    public float speed;
    public float eatNormalFoodRatio;
    public float reviveCdTimePercent;
    public float bulletDamageImmune;
    public float reviveLength;
    public float deathFoodPercent;
    public float sprintExpendPercent;
    public float sprintSpeed;
    public float normalFoodPercent;
    public float sprintExpend;
    public float reviveCdTime;
    public float deathProduceFoodRatio;
    public float eatDeathFoodRatio;
    public float deathProduceFoodPercent;
    public float eatRange;
    public float speedPercent;
    public float sprintSpeedPercent;
    public float radiusRate;
    public string wing;
    public string trail;
    public string dashEffect;
    public string deathFood;
    public float bloodSuckingRatio;
}
