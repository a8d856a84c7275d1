/*
 * Keeps one lazily created cache of SnakeBase entries keyed by string id, filled all at once by
 * SetData and queried for sex and robot status, with logged fallbacks for an empty cache or an
 * unknown id.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class CacheSnake
{
	private static CacheSnake _instance;

	public Dictionary<string,SnakeBase> SnakeDic;


	private CacheSnake(){
		SnakeDic = new Dictionary<string, SnakeBase>();
	}

	public static CacheSnake Intance{
		get{
			if (_instance==null){
				_instance = new CacheSnake();
			}
			return _instance;
		}
	}
	/// <summary>
	/// Existing entries are cleared before the null check, so passing null leaves the cache empty.
	/// </summary>
	public void SetData(Dictionary<string,SnakeBase> data){
		if (SnakeDic!=null){
			SnakeDic.Clear();
		}
		if (data==null){
			Debug.LogError("data没有值");
			return;
		}
		foreach (string info in data.Keys){
			if (SnakeDic.ContainsKey(info)){
				Debug.LogError("已经有这个蛇?"+info+data[info].GetName());
				continue;
			}
			SnakeDic.Add(info,data[info]);
		}
	}

	public int GetSexByCacheSnake(string ids){
		if (SnakeDic==null ||SnakeDic.Count == 0){
			Debug.LogError("Dic没有内容");
			return 0;
		}
		if (SnakeDic.ContainsKey(ids)){
			return SnakeDic[ids].GetSex();
		}
		Debug.LogError("没有这条蛇"+ids);
		return 1;
	}

	/// <summary>
	/// An empty cache or an unknown id answers true, and a null or empty id answers false. A found
	/// entry is a robot only when its element type is ROBOT.
	/// </summary>
	public bool GetIsRobotSnake(string ids){
		if (SnakeDic==null ||SnakeDic.Count == 0){
			Debug.LogError("Dic没有内容");
			return true;
		}
		if(string.IsNullOrEmpty(ids)){
			Debug.LogError("Dic没有内容");
			return false;
		}
		if (SnakeDic.ContainsKey(ids)){
			PsElementType pT = SnakeDic[ids].GetElementType();
			if (pT==PsElementType.ROBOT){
				return true;
			}
			return false;
		}
		Debug.LogError("没有这条蛇"+ids);
		return true;
	}

}
