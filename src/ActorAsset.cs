/*
 * Holds serialized fields only, with no logic. Unity matches stored asset values to fields by
 * name, so renaming or retyping a field changes what existing skin assets load.
 */
using UnityEngine;

// Drawing data of a snake skin, loaded as "<skin>.asset" (LoadType.Type_SnakeSkin).
public class ActorAsset : ScriptableObject
{
    public string SnakeID;
    public DrawType SnakeBuildType;
    public float SnakeZip;
    public float SnakeBetweenDis;
    public float SnakeBodyLength;
    public int SnakeRepeatCount;
    public int SnakeBodyHeadCount;
    public int SnakeBodyMidCount;
    public int SnakeBodyTailCount;
    public UVRect[] SnakeUVRects;
    public float SnakeUVPre;
    public bool HandTwoPart;
    public HeadType SnakeHeadType;
    public int SnakeHeadSize;
    public bool HaveHeadEffect;
    public bool HaveSkinEffect;
    /// <summary>
    /// TwinkleType declares only Speed.
    /// </summary>
    public TwinkleType BodyTwinkleType;
    public bool SpeedChangeSkin;
}
