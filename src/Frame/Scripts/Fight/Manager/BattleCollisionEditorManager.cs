/*
 * Holds quadrilateral colliders and answers geometry questions on the XZ plane, where each yN
 * field supplies a z coordinate. CheckInLine finds the edge a point lies on, stores it in
 * FinalLineType and returns it as a vector. GetPointByDir reads an end of that stored edge, so it
 * must follow CheckInLine on the same collider. The manager parses the JSON list and indexes
 * colliders by name.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using FrameBase;

[System.Serializable]
public class MapColliderClient
{
	public float x1;
	public float y1;//左上
	public float x2;
	public float y2;
	public float x3;
	public float y3;
	public float x4;
	public float y4;
	public int colliderType;
	public string name;
	public float angle;
	/// <summary>
	/// Length of the best qualifying edge so far; -1 means none yet.
	/// </summary>
	private float MinDis = -1;
	public LineType FinalLineType = LineType.None;
	public Vector3 A = CommonUtil.V3Zero;
	public Vector3 B = CommonUtil.V3Zero;
	public Vector3 C = CommonUtil.V3Zero;
	public Vector3 D = CommonUtil.V3Zero;
	public Vector3 Center = CommonUtil.V3Zero;
	/// <summary>
	/// While this is false, CheckInLine refills A, B, C, D and Center from the raw coordinates on
	/// every call.
	/// </summary>
	public bool init = false;

	/// <summary>
	/// Splits the quad into triangles ABC and CDA built from local corners, not from the A to D
	/// fields.
	/// </summary>
	public bool CheckInRect(Vector3 P,Vector3 OP)
	{
		Vector3 A = CommonUtil.V3Zero;
		A.x= x1;
		A.z = y1;
		Vector3 B = CommonUtil.V3Zero;
		B.x = x2;
		B.z = y2;
		Vector3 C = CommonUtil.V3Zero;
		C.x = x3;
		C.z = y3;
		Vector3 D = CommonUtil.V3Zero;
		D.x = x4;
		D.z = y4;
		return PointInTriangle2 (A, B, C, P) || PointInTriangle2 (C, D, A, P);
	}


	/// <summary>
	/// A dir of 1 gives the stored edge's start corner and any other value gives its end; with no
	/// edge found, both give zero.
	/// </summary>
	public Vector3 GetPointByDir(int dir){
		if (dir == 1) {
			switch (FinalLineType) {
			case LineType.AB:
				return A;
			case LineType.BC:
				return B;
			case LineType.CD:
				return C;
            case LineType.DA:
                return D;
            default:
				return Vector3.zero;
			}
		} else {
			switch (FinalLineType) {
			case LineType.AB:
				return B;
			case LineType.BC:
				return C;
			case LineType.CD:
				return D;
			case LineType.DA:
				return A;
            default:
				return Vector3.zero;
			}
		}




	}

	public Vector3 CheckInLine(Vector3 pf){

		if (!init)
		{
			A.x= x1;
			A.z = y1;

			B.x = x2;
			B.z = y2;

			C.x = x3;
			C.z = y3;

			D.x = x4;
			D.z = y4;
			Center = (A + C) / 2;
		}
	
		MinDis = -1;
		FinalLineType = LineType.None;
		GetPointIsInLine (pf, A, B, LineType.AB);
		GetPointIsInLine (pf, B, C, LineType.BC);
		GetPointIsInLine (pf, C, D, LineType.CD);
		GetPointIsInLine (pf, D, A, LineType.DA);


		// Returns start minus end, e.g. A=(0,0,0) and B=(10,0,0) on AB give (-10,0,0).
		switch (FinalLineType) {
		case LineType.AB:
			{
				return A-B;
			}
			
		case LineType.BC:
			{
				return B-C;
			}
			
		case LineType.CD:
			{
				return C-D;
			}
			
		case LineType.DA:
			{
				return D-A;
			}	
		default:
			return Vector3.zero;
		}
	}

	/// <summary>
	/// The point counts as on the segment when its distances to both ends sum to within 5 of the
	/// segment length. For example, p1=(0,0), p2=(10,0) and pf=(5,3) give val≈1.66, which
	/// qualifies. The longest qualifying edge wins, and ties keep the earlier edge.
	/// </summary>
	private void GetPointIsInLine(Vector3 pf,Vector3 p1,Vector3 p2,LineType type){
		float d1 = CommonUtil.Magnitude(p2.x - p1.x, p2.z - p1.z);
		float d2 = CommonUtil.Magnitude(pf.x - p2.x, pf.z - p2.z);
		float d3 = CommonUtil.Magnitude(pf.x - p1.x, pf.z - p1.z);
		float val = Mathf.Abs(d1 - d2- d3);
		if (val >= 0 && val <= 5) {
			if (MinDis == -1) {
				MinDis = CommonUtil.Magnitude (p1.x - p2.x, p1.z - p2.z);
				FinalLineType = type;
			} else {
				float tempdis = CommonUtil.Magnitude (p1.x - p2.x, p1.z - p2.z);
				if (MinDis < tempdis) {
					MinDis = tempdis;
					FinalLineType = type;
				}
			}
		}
	}

	/// <summary>
	/// All three XZ cross products must be zero or positive, so edge points count as inside and
	/// corner order matters. A=(0,0), B=(0,1), C=(1,0) and P=(0.2,0.2) give u=0.2, v=0.6, w=0.2,
	/// which is true; the order A, C, B makes all three negative.
	/// </summary>
	public bool PointInTriangle2(Vector3 A, Vector3 B, Vector3 C, Vector3 P)  {  
	
		Vector3 AB =B - A;  
		Vector3 AP = P - A;  
		float u = AP.x* AB.z - AP.z*AB.x;
		
		
		Vector3 BC = C - B;  
		AP = P - B;  
		float v = AP.x* BC.z - AP.z*BC.x;

		Vector3 CA =A-C;     
		AP = P - C;  
		float w = AP.x* CA.z - AP.z*CA.x;
		
		
		
		if (u >= 0 && v >= 0 && w >= 0) 
		     return true;  
		     return false;  

	}
	
	public enum LineType{
		AB,
		BC,
		CD,
		DA,
		None,
	}
}

/// <summary>
/// InitData replaces the list, then rebuilds the name index in place; Dictionary.Add throws if two
/// colliders share a name.
/// </summary>
public class BattleCollisionEditorManager : Singleton<BattleCollisionEditorManager>,IJsonData
{
	public List<MapColliderClient> mDatas;
	public Dictionary<string,MapColliderClient> mMapDatas;
	
	public void InitData(string text)
	{
		mDatas = JsonMapper.ToObject<List<MapColliderClient>>(text);
		if (null == mMapDatas )
		{
			mMapDatas = new Dictionary<string,MapColliderClient>();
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
