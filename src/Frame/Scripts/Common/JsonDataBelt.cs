/// <summary>
/// Holds one Belt table row: id, name, icon, level and low and up bounds. Score and reward entries
/// are raw strings, kept separately for 3v3 and 5v5. Tower damage, shield and tower and base hit
/// points are floats for each mode.
/// </summary>
[System.Serializable]
public class Belt {
    public string id;
    public string name;
    public string icon;
    public float level;
    public float low;
    public float up;
    /// <summary>
    /// Each mode has its own win, fail and show score strings. Further down, a trailing 3 marks a
    /// 3v3 field.
    /// </summary>
    public string winBaseScore3v3;
    public string failBaseScore3v3;
    public string winBaseScore5v5;
    public string failBaseScore5v5;
    public string showScore3v3;
    public string showScore5v5;
    public string offlineScore;
    public string exitScore;
    public string halfOfflineScore;
    public string halfExitScore;

    public string winReward;
    public string failReward;
    public string mvpExtraReward;
    //3v3防御塔基础伤害,防御塔基础护盾值,5v5防御塔基础伤害,5v5防御塔基础叠加护盾值,5v5基地基础血量,3v3基地基础血量,5v5防御塔基础血量,3v3防御塔基础血量,5v5防御塔上限护盾值,3v3防御塔上限护盾值
    public float damageTower3;
    public float shieldInit3;
    public float damageTower5;
    public float shieldInit5;
    public float crystalHp5;
    public float crystalHp3;
    public float hpTower5;
    public float hpTower3;
    public float shieldMax3;
    public float shieldMax5;
    //3v3里的额外奖励
    public string mvpExtraReward3;
    public string otherExtraReward3;
    public string winReward3;
    public string failReward3;
    //5v5额外奖励
    public string otherExtraReward;
}
