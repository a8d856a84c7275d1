/// <summary>
/// Holds one row of the weapon table, which GunDataManager reads from JSON with LitJson. Numeric
/// columns are floats; ids, icons, sounds and asset references are strings.
/// </summary>
[System.Serializable]
public class GunItem
{
    public float damage;
    /// <summary>
    /// GunDataManager.GetGunCD returns this field as the weapon cooldown.
    /// </summary>
    public float durationTime;
    public string icon;
    public string buffIcon;
    public float bulletNum;
    public float range;
    public float expendLength;
    public float type;
    public float expendLengthPercent;
    public float maxNum;
    public float speed;
    public float speedPercent;
    public string assert;//资源ID
    public float cdTime;
    public string initNum;
    public string name;
    public float keepRate;
    public string id;
    public float radius;
    public string soundEffect;
    public float level;
    public float param;
}
