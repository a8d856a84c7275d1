/*
 * Holds one gift table row. Price, charm, currency, type, level and isShow are floats; ids and
 * message text are strings.
 */
using LitJson;

/// <summary>
/// 记录当前礼物数据表结构
/// </summary>
[System.Serializable]
public class GiftData
{

	public float charm;
	public float price;
	public string leaveWords;
	public string itemMetaId;
	public float currency;
	public string id;
	public float type;
	public float isShow;
	public float  level;
}
