/*
 * Holds colliders made of explicit line segments and, for a given point, picks the segment it is
 * closest to lying on. CheckInLine scores every segment, records the winning type in FinalLineType
 * and the segment in CurLine, and returns that segment's direction. GetPointByDir then returns one
 * end of CurLine, so it relies on a prior CheckInLine that found a segment. BattleCollisionManager
 * parses the JSON list and indexes colliders by name.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using FrameBase;

/// <summary>
/// 碰撞的表结构
/// </summary>
[System.Serializable]
public  class MapColliderLine
{
	public float x1;
	public float x2;
	public float y1 ;
	public float y2 ;
	public LineType type;
}

[System.Serializable]
public class MapColliderClient2
{
	public string name;
	public List<MapColliderLine> mLines;
	public float colliderType;//碰撞体类型
	private float MinDis = -1;
	private MapColliderLine CurLine;
	public LineType FinalLineType = LineType.None;

	/// <summary>
	/// A dir of 1 gives (x1, y1) and any other value gives (x2, y2), with y placed in z; a null
	/// CurLine throws.
	/// </summary>
	public Vector3 GetPointByDir(int dir){
		Vector3 val = CommonUtil.V3Zero;
		if(dir == 1){
			val.x =CurLine.x1;
			val.z=CurLine.y1;
		}else{
			val.x =CurLine.x2;
			val.z=CurLine.y2;
		}
		return val;
	}

    //根据碰撞体获得方向
	public Vector3 CheckInLine(Vector3 pf){

		int count = mLines.Count;
		MapColliderLine line = null;
        MinDis = -1;
		FinalLineType = LineType.None;

		Vector3 p1 = CommonUtil.V3Zero;
		Vector3 p2 = CommonUtil.V3Zero;
		for (int i = 0 ;i<count; i++) {
			line = mLines[i];
			p1.x = line.x1;
			p1.z =line.y1;
			p2.x = line.x2;
			p2.z=line.y2;
			GetPointIsInLine(pf,p1,p2,line.type);
		}
		// This takes the first segment whose type equals the winning type. When several segments
		// share a type, the returned one may not be the segment that scored best.
		for (int i = 0 ;i<count; i++) {
			line = mLines[i];
			if(line.type == FinalLineType){
				CurLine = line;
				p1.x = line.x1;
				p1.z =line.y1;
				p2.x = line.x2;
				p2.z=line.y2;
				return p2-p1;
			}
		}
		CurLine = null;
		return CommonUtil.V3Zero;
	}


	/// <summary>
	/// There is no tolerance here: the segment with the smallest |d1 - d2 - d3| wins, and ties keep
	/// the earlier segment.
	/// </summary>
	private void GetPointIsInLine(Vector3 pf,Vector3 p1,Vector3 p2,LineType type){
		float d1 = CommonUtil.Magnitude (p2.x-p1.x,p2.z-p1.z);
		float d2 = CommonUtil.Magnitude (pf.x-p2.x,pf.z-p2.z);
		float d3 = CommonUtil.Magnitude (pf.x-p1.x,pf.z-p1.z);
		float val = Mathf.Abs(d1 - d2- d3);

		if (MinDis == -1) {
			MinDis = val;
			FinalLineType = type;
		} else {
			if (MinDis > val) {
				MinDis = val;
				FinalLineType = type;
			}
		}
	}

}

//碰撞数据的管理器
public class BattleCollisionManager : Singleton<BattleCollisionManager>,IJsonData
{
	public List<MapColliderClient2> mDatas;
	public Dictionary<string,MapColliderClient2> mMapDatas;
	public MapColliderClient mCurCollider;

	public void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<MapColliderClient2>>(text);
		if (null == mMapDatas )
		{
			mMapDatas = new Dictionary<string,MapColliderClient2>();
		}
		else
		{
			mMapDatas.Clear();
		}
		for (int i = 0;i< mDatas.Count;i++)
		{
			mMapDatas.Add(mDatas[i].name,mDatas[i]);
		}
	}
}
