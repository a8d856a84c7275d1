using System.Collections.Generic;
using Protocol;

/// <summary>
/// 符文属性对照: a rune's properties are its Goods param2, "id|value" pairs joined by ';',
/// where id is the number of the PsAttributeType the rune raises and value the amount.
/// </summary>
public static class RuneDataContrast
{
    /// <summary>
    /// "id|value" as text: "name+value", or "name|+value" when split (the caller shows the two apart).
    /// </summary>
    public static string GetPropertyByID(string data, bool split = false)
    {
        string[] pair = data.Split('|');
        string name = GetPropertyName(pair[0]);
        string value = "+" + pair[1];
        if (split)
        {
            return name + "|" + value;
        }
        return name + value;
    }

    /// <summary>
    /// The total of each property over the given runes (their param2 strings), by property id.
    /// </summary>
    public static Dictionary<string, float> GetRuneNowData(List<string> runes)
    {
        Dictionary<string, float> total = new Dictionary<string, float>();
        for (int i = 0; i < runes.Count; i++)
        {
            string[] properties = runes[i].Split(';');
            for (int j = 0; j < properties.Length; j++)
            {
                // param2 may end with ';'
                if (properties[j].Length == 0)
                {
                    continue;
                }
                string[] pair = properties[j].Split('|');
                float value = float.Parse(pair[1]);
                if (total.ContainsKey(pair[0]))
                {
                    total[pair[0]] += value;
                }
                else
                {
                    total.Add(pair[0], value);
                }
            }
        }
        return total;
    }

    private static string GetPropertyName(string id)
    {
        switch ((PsAttributeType)int.Parse(id))
        {
            case PsAttributeType.ATTR_HP:
                return "生命";
            case PsAttributeType.ATTR_SHIELD:
                return "护盾";
            case PsAttributeType.ATTR_SNAKE_SPEED:
                return "移动速度";
            case PsAttributeType.ATTR_SNAKE_SPRINT_SPEED:
                return "冲刺速度";
            case PsAttributeType.ATTR_FOOD_EAT_RANGE:
                return "吞噬范围";
            // Ids beyond the protocol's, carried by the runes of the Goods table (DeadProxy reads 34).
            case (PsAttributeType)34:
                return "复活时间减少";
            case (PsAttributeType)35:
                return "防御";
            case (PsAttributeType)36:
                return "速度";
        }
        return id;
    }
}
