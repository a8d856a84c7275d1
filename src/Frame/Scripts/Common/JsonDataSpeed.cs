/*
 * Holds one speed table row of eleven parameters. ParamA1 is a string; ParamA2 through ParamA11
 * are floats.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 加速表数据
/// </summary>
[System.Serializable]
public class Speed
{
	public float ParamA8;
	public float ParamA9;
	public float ParamA4;
	public float ParamA5;
	public float ParamA6;
	public float ParamA7;
	public string ParamA1;
	public float ParamA2;
	public float ParamA3;
	public string id;
	public float ParamA10;
	public float ParamA11;
}
