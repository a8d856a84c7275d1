/*
 * Holds one tower row. TowerDataManager finds rows by id and reports hp as the tower's maximum hit
 * points.
 */
using UnityEngine;
using LitJson;

[System.Serializable]
public class ToweItem
{
    public float defenceRadius;
    public string bulletId;
    public string assert;
    public string name;
    public float hp;
    public string gunId;
    public string id;
    public float radius;
    public string bornPoint;
    public string deathSpeak;
    public float locType;
}
