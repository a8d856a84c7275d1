/*
 * Builds a flat four-vertex quad on the XZ plane for a snake head and gives it its own material
 * copy, with a render queue set by ownership. For animated heads it steps the quad's UVs through a
 * square sprite sheet, forward when speeding up and backward when slowing down. Init must run
 * first because it sets _tran, mat and _mesh, and InitCollider must run before SetScale. The two
 * coroutines share _CurIndex and the speed flags, so starting one stops the other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SnakeHead : MonoBehaviour {

	private Material mat;
	private float s_uvX;
	private float s_uvY;

	private float s_uvPre = 1.0f / 3.0f;
	private float s_uvXM = 1.0f;
	private float s_uvYM = 1.0f;
	private int s_preCount = 2;
	private int s_allCount = 3;

	private Vector2[] _uvs = new Vector2[4];
	private Mesh _mesh;

	private GameObject _animRoot;
	public Transform _tran;
	private HeadType _headType;

	WaitForSeconds shortWait10 = new WaitForSeconds (0.03f);
	private OnTrigger mTriggerEnter;
	private OnTrigger mTriggerExit;
	private SnakeCollider mSnakeCollider;

	/// <summary>
	/// The collider is added only once, so later calls return it with its first data and callbacks.
	/// Monster heads get queue 3005, which draws them after self heads (3004) and other heads
	/// (3002).
	/// </summary>
	public SnakeCollider InitCollider(SnakeBase data, OnTrigger enter, OnTrigger exit){
		if (mSnakeCollider == null) {
			mSnakeCollider = gameObject.AddComponent<SnakeCollider> ();
			mSnakeCollider.SetSnakeData (data, enter, exit);
		}
		if (data.GetElementType () == Protocol.PsElementType.MONSTER) {
			mat.renderQueue = 3005;
		}
		return mSnakeCollider;
	}

	public Vector3 GetSnakeHeadTopPos(){
		// Vertices 0 and 1 are (-R,0,-R) and (-R,0,R), so this returns (-R,0,0) in mesh space.
		return (_mesh.vertices [0] + _mesh.vertices [1]) / 2f;
	}

    /// <summary>
    /// 改变缩放
    /// </summary>
    public void SetScale(float scale){
		_tran.localScale = CommonUtil.V3One * scale;
		mSnakeCollider.SetRadius (scale);
	}

    /// <summary>
    /// 初始化 面片，创建mesh图像，中心点为初始模型 mesh 的中心点
    /// </summary>
    /// <param name="R">radius 取顶点坐标 x 或 z 的绝对值</param>
    public void Init(float R,bool isSelf,ActorAsset data) {
		_headType = data.SnakeHeadType;
		_tran = transform;
		MeshRenderer mr = GetComponent<MeshRenderer>();
		mat = new Material(mr.sharedMaterial);
		if (isSelf) {
			mat.renderQueue = 3004;
		} else {
			mat.renderQueue = 3002;
		}
		mr.sharedMaterial = mat;
		MeshFilter mf = GetComponent<MeshFilter>();
		_mesh = mf.mesh;
			
		#region UV 动画
		if (_headType == HeadType.Anim) {
			// The sheet holds SnakeHeadSize by SnakeHeadSize frames, and the first frame is the
			// top-left cell. For size 3, each cell is 1/3 wide, so frame 0 spans u 0..1/3 and v
			// 2/3..1.
			s_uvPre = 1.0f / data.SnakeHeadSize;
			s_allCount = data.SnakeHeadSize;
			s_preCount = data.SnakeHeadSize - 1;
			_uvs [0].x = 0;
			_uvs [0].y = s_uvPre * s_preCount;
			_uvs [1].y = 1;
			_uvs [1].x = 0;
			_uvs [2].x = s_uvPre;
			_uvs [2].y = s_uvPre * s_preCount;
			_uvs [3].y = 1;
			_uvs [3].x = s_uvPre;
		} else {
			_uvs [0] = CommonUtil.V2Zero;
			_uvs [1] = CommonUtil.V2Up;
			_uvs [2] = CommonUtil.V2Right;
			_uvs [3] = CommonUtil.V2One;
		}
		#endregion
			
		// The two triangles share the 1–2 edge and together cover the square.
		int[] tri = new int[6] { 0, 1, 2, 2, 1, 3 };
		Vector3[] vec = new Vector3[4];
		vec[0] = new Vector3(-R, 0,-R);
		vec[1] = new Vector3(-R, 0,R);
		vec[2] = new Vector3(R, 0,-R);
		vec[3] = new Vector3(R, 0,R);
		_mesh.MarkDynamic();
		_mesh.Clear();
		_mesh.vertices = vec;
		_mesh.uv = _uvs;
		if (data.HaveHeadEffect) {
			Vector2[] uv2 = new Vector2[4];
			uv2 [0] = CommonUtil.V2Zero;
			uv2[1] = CommonUtil.V2Up;
			uv2[2] = CommonUtil.V2Right;
			uv2[3] = CommonUtil.V2One;
			_mesh.uv2 = uv2;
		}
		_mesh.SetTriangles(tri, 0);
			
		mf.mesh = _mesh;

		// The first child is the speed effect; it stays hidden until SnakeToSpeed shows it.
		if (_animRoot == null && _tran.childCount > 0) {
			_animRoot = _tran.GetChild(0).gameObject;
		}
		if (_animRoot != null) {
			_animRoot.SetActive(false);
		}
	}

	public int _CurIndex = 0;
	public bool _ToSpeed;
	public bool _ToBack;

    public void SnakeToSpeedBack() {
		_ToSpeed = false;
		_ToBack = true;
		if (_headType == HeadType.Anim) {
			StartCoroutine (ToBack ());
		}
		if (_animRoot != null) {
			_animRoot.SetActive (false);
		}
	}

	public void SnakeToSpeed() {
		_ToSpeed = true;
		_ToBack = false;
		if (_headType == HeadType.Anim) {
			StartCoroutine (ToSpeed ());
		}
		if (_animRoot != null) {
			_animRoot.SetActive (true);
		}
	}

	public void SetAlpha(float alpha){
		mat.SetFloat ("_Alpha", alpha);
	}

	IEnumerator ToSpeed() {
		yield return new WaitForEndOfFrame ();
		int start = _CurIndex;
		// Example with size 3 and i=4: the code computes row 1 and col 1, so u runs 1/3..2/3 and v
		// runs 1/3..2/3.
		for (int i = start; i < 9; i++) {
			int row = i % s_allCount;
			int col = i / s_allCount;
			_uvs [0].x = row * s_uvPre;
			_uvs [0].y = s_uvPre * (s_preCount - col);
			_uvs [1].x = row * s_uvPre;
			_uvs [1].y = s_uvPre * (s_preCount - col + 1);
			_uvs [2].x = (row + 1) * s_uvPre;
			_uvs [2].y = s_uvPre * (s_preCount - col);
			_uvs [3].x = (row + 1) * s_uvPre;
			_uvs [3].y = s_uvPre * (s_preCount - col + 1);
			yield return null;
			// The new UVs are applied only after the frame wait. If a slowdown starts during that
			// wait, the pending frame is dropped and _CurIndex keeps the last frame that was
			// shown.
			if(_ToBack)
				break;
			_mesh.uv = _uvs;
			_CurIndex = i;
		}
		yield return null;
	}

	IEnumerator ToBack() {
		yield return new WaitForEndOfFrame ();
		int start = _CurIndex;
		// Walks back from the shown frame to frame 0, applying each frame before it waits. A new
		// SnakeToSpeed stops the walk and then resumes forward from _CurIndex.
		for (int i = start; i >= 0; i--) {
			int row = i % s_allCount;
			int col = i / s_allCount;
			_uvs [0].x = row * s_uvPre;
			_uvs [0].y = s_uvPre * (s_preCount - col);
			_uvs [1].x = row * s_uvPre;
			_uvs [1].y = s_uvPre * (s_preCount - col + 1);
			_uvs [2].x = (row + 1) * s_uvPre;
			_uvs [2].y = s_uvPre * (s_preCount - col);
			_uvs [3].x = (row + 1) * s_uvPre;
			_uvs [3].y = s_uvPre * (s_preCount - col + 1);
			_mesh.uv = _uvs;
			_CurIndex = i;
			yield return null;
			if(_ToSpeed)
				break;
		}
		yield return null;
	}
}
