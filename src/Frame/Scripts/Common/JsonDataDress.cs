using UnityEngine;
using LitJson;

/// <summary>
/// 记录当前装扮表数据
/// </summary>
[System.Serializable]
public class Dress
{
    /// <summary>
    /// 解锁方式
    /// </summary>
    public float unlock;
    /// <summary>
    /// 解锁参数
    /// </summary>
    public string unlockParam;
    /// <summary>
    /// Fields here are bound by their JSON key names. A renamed field or a changed float/string
    /// type no longer matches the dress table.
    /// </summary>
    public string icon;
    /// <summary>
    /// 是否决定商店是否可以展示
    /// </summary>
    public float show;
    //装扮类型
    public float type;
    /// <summary>
    /// 获取类型
    /// </summary>
    public float obtainType;
    //资源获取
    public string param1;//array
    /// <summary>
    /// 品质
    /// </summary>
    public float quality;
    /// <summary>
    /// 时效
    /// </summary>
    public float expireTime;
    /// <summary>
    /// tab and skillId follow the same name binding as the documented fields above.
    /// </summary>
    public float tab;
    public string assert;
    public string name;
    public string id;
    public string describe;
    /// <summary>
    /// 获取参数(比如价格)
    /// </summary>
    public string obtainParam;
    /// <summary>
    /// 获取描述
    /// </summary>
    public string getDes;
    /// <summary>
    /// 限制等级
    /// </summary>
    public float level;
    public string skillId;

	/// <summary>
	/// 天赋
	/// </summary>
	public string universalChip;

	/// <summary>
	/// 效果
	/// </summary>
	public string effect;
}
