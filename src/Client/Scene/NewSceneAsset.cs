/*
 * Serializable ScriptableObject data for a scene layout: map grids, placed builds and tower
 * groups. Each build records a prefab name, its position, rotation and scale, and its lightmap
 * index and scale-offset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class NewSceneAsset : ScriptableObject
{
    //所有的建筑物
    public List<MapGrid> _Map;
    //所有场景上建筑物
    public List<NewSceneBuild> _WorldBuilds;
    //-----------以下数据生成工具来更新
    //地图长度
    public int _MaxLength;
    //格子长度
    public int _Grid;
    //峡谷部分的所有塔信息
    public List<MapTower> _WorldTowers;
}

[Serializable]
public class MapTower
{
    public string _prefabName;
    public List<NewSceneBuild> _sceneBuilds;
    public int _locPosType = -1; //-1表示不需要同位置合并
    public Vector3 _pos;
    public Vector3 _rotate;
    public Vector3 _scale;
}

[Serializable]
public class MapGrid
{
    public List<NewSceneBuild> _sceneBuilds;
}

[Serializable]
public class NewSceneBuild
{
    public string _prefabName;
    public Vector3 _pos;
    public Vector3 _rotate;
    public Vector3 _scale;
    /// <summary>
    /// In Unity's lightmap scale-offset, x,y scale the lightmap UVs and z,w offset them.
    /// </summary>
    public int _lightmapIndex;
    public Vector4 _lightmapScaleOffset;
}
