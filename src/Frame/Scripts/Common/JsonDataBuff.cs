using UnityEngine;
using LitJson;

/// <summary>
/// Holds one Buff table row. BuffDataManager reads mutex as ';'-separated buff types and, for one
/// buff, parses the second '|' field of effectPro.
/// </summary>
[System.Serializable]
public class BuffData
{
	public float level;
	public string mutex;
	public string effectPro;
	public string deadRemove;
	public float type;
	public float maxStack;
	public float duration;
	public string effectId;
	public string assert;
	public string name;
	public string exclude;
	public string id;
	public float effectState;
	public string effect;
	public float effectPart;
}
