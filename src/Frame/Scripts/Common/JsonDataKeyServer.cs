/*
 * Holds one keyword row that pairs a Chinese and an English term under an id.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 服务器端执行逻辑的关键词表
/// </summary>
[System.Serializable]
public class KeyServer
{
    public string chinese;
    public string english;
    public string id;
}
