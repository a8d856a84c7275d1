/*
 * Unity asset that stores one rectangle, a string ID and a list of string IDs.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SceneDataAsset : ScriptableObject
{
    public Rect mRect;

    public string mID;

    public List<string> mNeedLoadID;
}
