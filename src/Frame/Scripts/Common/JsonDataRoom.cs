/*
 * Holds one room row. Player count, experience, revive, speed-up, turn and AI tuning values are
 * floats. The snake, map, bullet and resource references and both start times are kept as raw
 * strings.
 */
using UnityEngine;
using LitJson;

[System.Serializable]
public class Room
{
    public string snakeId;
    public string resourceId;
    public float expireTime;
    public float deathRemainRate;
    public string mapId;
    public string id;
    public float playerNum; //对局人数
    public float exp; //个人经验
    public string bulletId;
    public float timeStep;
    public float reviveBaseCd;
    public float reviveRatio;
    public string startTime;
    public string UnityStartTime;
    public float aiBulletPeriod;
    public float avoidPercent;
    public float speedUpHP;
    public float speedDownHP;
    public float speedUpMin;
    public float speedUpMax;
    public float speedUpCD;
    public float aiATKaiPercent;
    public string param;
    public float turnCD;
}
