/*
 * Serializable mesh data for combined scene objects. Each SelfGameObject stores raw vertices, UVs
 * and triangle indices, SceneGameObject groups them under an id, and SceneAsset holds the scene
 * and grass groups together with material names, a part count and the map length.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class SceneGameObject
{

	public List<SelfGameObject> _selfList;
	public int _id;
}

[Serializable]
public class SelfGameObject
{

	public Vector3[] _vertices;
	public Vector2[] _uvs;
	public int[] _triangles;
	public string _name;
	public int _id;
}

[Serializable]
public class SceneAsset : ScriptableObject
{
	//场景数据
	public List<SceneGameObject> _sceneCombinData;
	//草数据
	public List<SelfGameObject> _grassCombinData;
	//主城内需要异步加载的材质球
	public string[] _needLoadMaterial;
    //需要合并块数
    public int _part;
    //地图长度
    public int _MapLength;
}
