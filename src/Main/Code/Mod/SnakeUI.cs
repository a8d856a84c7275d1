/*
 * Shows a snake on a UI screen rather than in the game world. SetSnakeData builds a straight chain
 * of nodes along +x, its mesh and its head. SetPart, SetSkinEffectID and the load handlers attach
 * wings, a pendant, body effects and speed-effect material values. Each Update, while the update
 * flag is set, adds a sine offset to every node's y (skipped when mSpeedUp is set), rebuilds the
 * mesh from that waved copy and re-aims the head and wings; when the flag is cleared, only the
 * wings are placed. SetMove, SetSpeed and SetIdle switch between these modes, and all of them rely
 * on the mesh, nodes and head that SetSnakeData creates, so it must run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FrameBase;
using Protocol;

public class SnakeUI : SnakeBase
{
    public delegate void SendBulletCallBak(float x, float y);
    public SendBulletCallBak mAction = null;
    public delegate void CreateFoodCallBak(Vector3 pos);
    public CreateFoodCallBak mActionFood = null;

    /// <summary>
    /// Stored in mMoveMode by SetMode.
    /// </summary>
    public enum UIShowMode
    {
        Move = 0,
        Bullet,
        Move2,
        SpeedUp,
    }

    /// <summary>
    /// mNodeList is the straight template chain, built once in SetSnakeData. mCurNodeList is the
    /// waved copy that Update clears and refills every frame.
    /// </summary>
    List<Vector2> mNodeList = new List<Vector2>();
    List<Vector2> mCurNodeList = new List<Vector2>();
    Vector3 mStartPos;
    float mStartDirX;
    float mStartDirY;
    /// <summary>
    /// Both arrays are taken from the mesh after its first build in SetSnakeData.
    /// </summary>
    Vector3[] mSnakeTemplent;
    Vector3[] mSnakeVertices;
    Vector2[] mSnakeUV2;
    float mTime;
    protected DrawType mDrawType;
    /// <summary>
    /// Index of the first even vertex found equal to zero in SetSnakeData's scan; it stays 0 if
    /// none is found.
    /// </summary>
    int mCount=0;
    UIShowMode mMoveMode;
	/// <summary>
	/// When false, Update only repositions the wings and skips the wave and the mesh rebuild.
	/// </summary>
	private bool update = true;
    private float time;
    /// <summary>
    /// Wave settings: time advances 0.01 × mTimeScale per frame (0.09 by default), node i is
    /// phase-shifted by i × mSinPre × mTimeScale, and mDis is the amplitude.
    /// </summary>
    public float mTimeScale = 9;
    public float mSinPre = 0.015f;
    public float mDis = 1.5f;
    private int mStep;



    /// <summary>
    /// Even vertex indices i where vertex i equals vertex i+2, found in SetSnakeData.
    /// </summary>
    List<int> mRepeatPoint = new List<int>();

	public SnakeUI()
    {
        
    }

    /// <summary>
    /// Unlike the player snake, this one works in the x/y plane, so the angle is flipped to 0..360
    /// on a negative y. The start position and direction are kept as well.
    /// </summary>
    public override void InitPosAndDir(float x, float y, float dirx, float diry)
    {
        mPos.x = x;
        mPos.y = y;
        mCurDirX = dirx;
        mCurDirY = diry;
        Vector3 dir = CommonUtil.V3Zero;
        dir.x = dirx;
        dir.y = diry;

        mCurAngle = Vector3.Angle(dir, Vector3.right);
        if (dir.y < 0)
        {
            mCurAngle = 360.0f - mCurAngle;
        }


        mEndAngle = mCurAngle;
        mTime = 0;
        mStartPos = mPos;
        mStartDirX = dirx;
        mStartDirY = diry;
    }


    public override void SetSnakeData(SnakeData gSnake)
    {
        mSnakeData = gSnake;
        mSnakeMesh = new NewSnakeMesh(this,true);
        mSnakeMesh.UpdateAlpha(mColor.a);
        mUpdateBorn = false;

        ActorAsset actorAsset = mSnakeMesh.GetActorAsset();
        // Enough nodes to span 45 units: a spacing of 5 gives per 9 and count 10, with nodes at x
        // 0, 5 … 45.
        float per = 45.0f / actorAsset.SnakeBetweenDis;

        int count = Mathf.RoundToInt(per) + 1;

        Vector2 temp = Vector2.right * actorAsset.SnakeBetweenDis;
        for (int i = 0; i < count; i++)
        {
            mNodeList.Add(i * temp);
        }
        mSnakeMesh.BuildEditor(mNodeList, 3f);
        // Mesh.vertices returns a new array on each read, so mSnakeVertices and mSnakeTemplent are
        // separate copies.
        mSnakeVertices = mSnakeMesh._mesh.vertices;
        mSnakeTemplent = mSnakeMesh._mesh.vertices;
        mSnakeUV2 = mSnakeMesh._mesh.uv2;



        int length = mSnakeVertices.Length;
        Vector3 i3 = Vector3.zero;
        // Steps through vertices in pairs. The scan stops at the first vertex equal to zero,
        // recording its index in mCount, and on the way it collects indices whose vertex repeats
        // two places later.
        for (int i = 0; i < length; i+=2)
        {
            if (mSnakeVertices[i] == i3&&mCount==0)
            {
                mCount = i;
                break;
            }
            else if (mSnakeVertices[i] == mSnakeVertices[i + 2])
            {
                mRepeatPoint.Add(i);

            }

        }



        // The head component is added to the first child of this object, so that child must exist.
        mHead = this.transform.GetChild(0).gameObject.AddComponent<SnakeHead>();
        mHead.Init(GameConfig.SnakeHeadR * mSnakeMesh.GetActorAsset().SnakeZip, IsSelf, actorAsset);
        mHead.SetAlpha(1);
        mHead.gameObject.layer = LayerMask.NameToLayer("Default");

        // The wave phase step depends on the build type and overrides any value set on the field.
        mDrawType = actorAsset.SnakeBuildType;
        if (mDrawType == DrawType.One)
        {
            mSinPre = 0.015f;
        }
        else {
            mSinPre = 0.075f;
        }

    }
    

    public void SetSkinEffectID(string id)
    {
        mBodyEffectID = id;
        ShowSkinEffect();
       
    }

    protected override  void ShowSkinEffect()
    {
        // Without an effect id nothing is placed or created.
        if (mBodyEffectID == null || mBodyEffectID.Length == 0) return;

        int index = mNodeList.Count;
		int gap = 0;
		// Places one effect about every 15 units of body. With DrawType.One, the spacing is
		// reduced by LengthOff. With a spacing of 5 on another type, gap is 3; for 10 nodes, count
		// is 3, with effects at nodes 3, 6 and 9.
		if (mSnakeData.actorAsset.SnakeBuildType == DrawType.One) {
			gap = (int)(15 / (mSnakeData.actorAsset.SnakeBetweenDis - mSnakeData.LengthOff));
		} else {
			gap = (int)(15 / mSnakeData.actorAsset.SnakeBetweenDis);
		}
		int count = 0;
		for (int i = gap; i < index; i+=gap) count++;

        Vector3 pos = CommonUtil.V3Zero;

        Vector2 temp = CommonUtil.V2Zero;

        // When more effects already exist than are needed, the first count are moved onto their
        // nodes and the rest are parked at CommonUtil.V3Out2, with no new instances.
        if (mSkinBodyEffect.Count > count)
        {
            for (int i = 0; i < count; i++)
            {
				temp = mNodeList [gap * (i+1)];
                pos.x = temp.x;
                pos.z = temp.y;
                 mSkinBodyEffect[i].transform.position = pos;
            }
            for (int i = count; i < mSkinBodyEffect.Count; i++)
            {
                mSkinBodyEffect[i].transform.position = CommonUtil.V3Out2;
            }

           return;
        }

        // Otherwise existing effects are reused in order, and the missing ones are instantiated
        // under a root child of this transform, created on first need.
        for (int i = 0; i < count; i++)
        {
			temp = mNodeList [gap * (i+1)];
            pos.x = temp.x;
            pos.z = temp.y;

            if (i < mSkinBodyEffect.Count)
            {
                mSkinBodyEffect[i].transform.position = pos;
                continue;
            }


            if(mBodyEffectRoot == null)
            {
                mBodyEffectRoot = new GameObject();
                mBodyEffectRoot.transform.parent = this.transform;
                mBodyEffectRoot.transform.localPosition = CommonUtil.V3Zero;
                mBodyEffectRoot.transform.localScale = CommonUtil.V3One;
            }

            GameObject node = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(mBodyEffectID, LoadType.Type_Wings, TextData.Asset_Prefab);
            node.transform.parent = mBodyEffectRoot.transform;
            node.transform.localPosition = pos;
            node.transform.localScale = CommonUtil.V3One;
            mSkinBodyEffect.Add(node);
        }

    }



    protected void LoadPendantOver(GameObject obj)
    {
        base.LoadPendantOver(obj, null);

        // Walks from node 0 down the chain, subtracting segment lengths until the pendant distance
        // is used up. With SnakeInitR 3, dis2 is 9; with 5-unit spacing it is 4 after node 1 and
        // -1 after node 2. That gives t 0.2 from node 2 back to node 1, which is x 9. If the chain
        // is too short, pos and dir stay as mSnakeData's mPoint and mRotate.
        float dis2 = (3.0f / GameConfig.SnakeInitR) * 9;
        int index = mNodeList.Count;
        Vector2 temp = CommonUtil.V2Zero;
        Vector3 pos = mSnakeData.mPoint;
        Vector3 dir = mSnakeData.mRotate;
        for (int i = 1; i < index; i++)
        {
            float dis = Vector2.Distance(mNodeList[i], mNodeList[i-1]);
            
           
            dis2 -= dis;

            if (dis2 <= 0)
            {
                getPosInfo(mNodeList[i], mNodeList[i - 1], ref temp, Mathf.Abs(dis2) / dis);
                pos.x = temp.x;
                pos.z = temp.y;
                Vector2 curDir = mNodeList[i - 1] - mNodeList[i];
                curDir = curDir.normalized;
                
                dir.x = curDir.x;
                dir.z = curDir.y;
                dir.y = 0;
                break;
            }
        }

        if (mPendantObj != null)
        {
            mPendantObj.position = pos;
            pos = CommonUtil.V3Zero;
            // Points the pendant at the walk direction turned 90 degrees in the x/z plane, (dir.z,
            // 0, -dir.x). Its scale is reset to R/6 only while R differs from ToR.
            pos.z = -dir.x;
            pos.x = dir.z;
            mPendantObj.forward = pos;
            if (mSnakeData.R != mSnakeData.ToR)
            {
                mPendantObj.localScale = CommonUtil.V3One * mSnakeData.R / 6;
            }
        }
    }

    protected void LoadWingsOver(GameObject obj, string id)
    {
        mWings = new Wings();
        mWings.InitUIWings(obj, id);
        mWings._wingsTran.localScale = CommonUtil.V3One * mSnakeData.R / 6;

        if (IsSelf)
        {
            mWings.SetLayer(10);

        }
        if (!ReferenceEquals(mWings, null))
        {
            // Wing offset along the body is 3/SnakeInitR times 8, 9 or 10 for wing levels 0 to 2;
            // any other level keeps the base value. The chain walk then works as in
            // LoadPendantOver.
            float dis = 3.0f / GameConfig.SnakeInitR;
            switch (mSnakeData.mWingLevel)
            {
                case 0:
                    dis *= 8;
                    break;
                case 1:
                    dis *= 9;
                    break;
                case 2:
                dis *= 10;
                break;
            }
            int count = mNodeList.Count;
            Vector2 temp = CommonUtil.V2Zero;
            Vector3 pos = mSnakeData.mPoint;
            Vector3 dir = mSnakeData.mRotate;
            for (int i = 1; i < count; i++)
            {
                float nodeDis =  Vector2.Distance(mNodeList[i], mNodeList[i - 1]);


                dis -= nodeDis;

                if (dis <= 0)
                {
                    getPosInfo(mNodeList[i], mNodeList[i - 1], ref temp, Mathf.Abs(dis) / nodeDis);
                    pos.x = temp.x;
                    pos.z = temp.y;
                    Vector2 curDir = mNodeList[i - 1] - mNodeList[i];
                    curDir = curDir.normalized;

                    dir.x = curDir.x;
                    dir.z = curDir.y;
                    dir.y = 0;
                    break;
                }
            }
            mWings._wingsTran.position = pos;
            mWings._wingsTran.forward = dir;
            if (mSnakeData.R != mSnakeData.ToR)
            {
                mWings._wingsTran.localScale = CommonUtil.V3One * mSnakeData.R / 6;
            }
        }
    }


    public Wings GetWings()
    {
        return mWings;
    }

    protected override void LateUpdate()
    {

    }

    protected override void updateMesh()
    {
    }

    public void SetMode(UIShowMode mode,SendBulletCallBak action = null)
    {
        // The callback is always overwritten, so calling without one clears any earlier callback.
        mMoveMode = mode;
        mAction = action;
    }




    /// <summary>
    /// SetMove and SetSpeed both restart the per-frame animation and differ only in isSpeedUp.
    /// </summary>
    public void SetMove()
    {
		isSpeedUp = false;

        update = true;

    }

    public void SetSpeed()
    {
        update = true;
		isSpeedUp = true;
        
    }

    public override void SetPart(string swing,string speedEffect, string pendantID)
    {
        // Wings are loaded only for ids longer than 2 characters, while a pendant takes any
        // non-empty id.
        if(swing!=null && swing.Length > 2)
        {
            GameObject obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(swing, LoadType.Type_Wings, TextData.Asset_Prefab);
            LoadWingsOver(obj, swing);
        }

        if(pendantID != null && pendantID.Length > 0)
        {
            GameObject obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(pendantID, LoadType.Type_Wings, TextData.Asset_Prefab);
            LoadPendantOver(obj);
        }

        // A non-null id shorter than 2 characters is replaced with the speed effect that
        // DressDataManager returns for "301000"; a null id is passed to GetItem unchanged.
        if(speedEffect != null && speedEffect.Length < 2)
        {
            speedEffect = Singleton<DressDataManager>.Instance.GetSpeedEffect("301000", 1);
        }

        Speed speedItem = Singleton<SpeedDataManager>.Instance.GetItem(speedEffect);

        Texture2D tex = SingletonExtendMono<ResourceManager>.Instance.LoadResources(speedItem.ParamA1, LoadType.Type_SnakeOtherTex, TextData.Asset_Tga) as Texture2D;

        // Speed-item parameters go into the material: A1 is the effect texture, A2–A5 are 0..255
        // colour channels scaled to 0..1, A6–A9 fill _Speed, and A10–A11 set the effect texture's
        // tiling.
        mSnakeMesh._meshRenderer.material.SetTexture("_EffectTex", tex);
        Color SpeedColor = Color.white;
        SpeedColor.r = speedItem.ParamA2 / 255.0f;
        SpeedColor.g = speedItem.ParamA3 / 255.0f;
        SpeedColor.b = speedItem.ParamA4 / 255.0f;
        SpeedColor.a = speedItem.ParamA5 / 255.0f;
        Vector4 SpeedInfo = Vector4.zero;
        SpeedInfo.x = speedItem.ParamA6;
        SpeedInfo.y = speedItem.ParamA7;
        SpeedInfo.z = speedItem.ParamA8;
        SpeedInfo.w = speedItem.ParamA9;


        mSnakeMesh._meshRenderer.material.SetColor("_MainColor", SpeedColor);
        mSnakeMesh._meshRenderer.material.SetVector("_Speed", SpeedInfo);
        Vector2 test = Vector2.one;
        test.x = speedItem.ParamA10;
        test.y = speedItem.ParamA11;
        mSnakeMesh._meshRenderer.material.SetTextureScale("_EffectTex", test);

    }


    /// <summary>
    /// Freezes the snake: animation stops, and the mesh is rebuilt once from the unwaved nodes. The
    /// head keeps its last bob offset from time, and the wings go 3/SnakeInitR times 3, 4 or 5 down
    /// the body.
    /// </summary>
    public void SetIdle()
    {
        isSpeedUp = false;

		update = false;

        Vector2 curDir = mNodeList[1] - mNodeList[0];
        curDir = curDir.normalized;



        if (mHead!=null)
        {

            float angle = Vector2.Angle(Vector2.right, curDir);
            // The cross product's z sign tells a clockwise curDir from a counter-clockwise one, so
            // the angle covers 0..360: curDir (0,-1) gives Angle 90, z -1, then 270.
            if (Vector3.Cross(Vector2.right, curDir).z < 0)
            {
                angle = 360.0f - angle;
            }

            float anglerad = CommonUtil.AngleToRad(angle);
            // The stored heading is the opposite of the node 0 to node 1 direction: for the
            // straight chain along +x it is (-1, 0).
            mCurDirX = -Mathf.Cos(anglerad);
            mCurDirY = -Mathf.Sin(anglerad);
            Vector2 pos = CommonUtil.V2Zero;
            curDir.x = mCurDirX;
            curDir.y = mCurDirY;

            Vector3 temp = CommonUtil.V3Zero;
			temp.y = -angle;
			mHead.transform.localEulerAngles = temp;

            mHead.transform.localScale = CommonUtil.V3One * mSnakeData.R / GameConfig.SnakeInitR;
            Vector3 headPos = CommonUtil.V3Zero;
            headPos.z = Mathf.Sin(time) * mDis;
            mHead.transform.localPosition = headPos;
        }

        mSnakeMesh.BuildEditor(mNodeList, 3f);

        if (mWings != null)
        {
            float dis = (3.0f / GameConfig.SnakeInitR);
            switch (mSnakeData.mWingLevel)
            {
                case 0:
                    dis *= 3;
                    break;
                case 1:
                    dis *= 4;
                    break;
                case 2:
                    dis *= 5;
                    break;
            }

            int count = mNodeList.Count;
            Vector2 temp = CommonUtil.V2Zero;
            Vector3 pos = mSnakeData.mPoint;
            Vector3 dir = mSnakeData.mRotate;
            for (int i = 1; i < count; i++)
            {
                float nodeDis = Vector2.Distance(mNodeList[i], mNodeList[i - 1]);


                dis -= nodeDis;

                if (dis <= 0)
                {
                    getPosInfo(mNodeList[i], mNodeList[i - 1], ref temp, Mathf.Abs(dis) / nodeDis);
                    pos.x = temp.x;
                    pos.z = temp.y;
                    Vector2 curDir2 = mNodeList[i - 1] - mNodeList[i];
                    curDir2 = curDir2.normalized;

                    dir.x = curDir2.x;
                    dir.z = curDir2.y;
                    dir.y = 0;
                    break;
                }
            }

            mWings._wingsTran.position = pos;
            mWings._wingsTran.forward = dir;

            if (mSnakeData.R != mSnakeData.ToR)
            {
                mWings._wingsTran.localScale = CommonUtil.V3One * mSnakeData.R / 6;
            }


         }

    }


    protected override void Update()
    {
        // Resource loading is checked every frame before the mode check, so it also runs while
        // frozen.
        CheckLoadRes();
        
		if (!update) {

			if (mWings != null) {
				float dis = 0;
				ActorAsset asset = mSnakeMesh.GetActorAsset ();
				if (mDrawType == DrawType.One) {
					dis = asset.SnakeBetweenDis * 0.6f;
				} else {
					dis = asset.SnakeBetweenDis;
				}

				// Frozen mode places the wings with the same 3, 4 or 5 multipliers and chain walk
				// as SetIdle, using the straight mNodeList.
				float tempDis = 3.0f / GameConfig.SnakeInitR;
				switch (mSnakeData.mWingLevel) {
				case 0:
					tempDis *= 3;
					break;
				case 1:
					tempDis *= 4;
					break;
				case 2:
					tempDis *= 5;
					break;
				}
				int count = mNodeList.Count;
				Vector2 temp = CommonUtil.V2Zero;
				Vector3 pos = mSnakeData.mPoint;
				Vector3 dir = mSnakeData.mRotate;
				for (int i = 1; i < count; i++) {
					float nodeDis = Vector2.Distance (mNodeList [i], mNodeList [i - 1]);


					tempDis -= nodeDis;

					if (tempDis <= 0) {
						getPosInfo (mNodeList [i], mNodeList [i - 1], ref temp, Mathf.Abs (tempDis) / nodeDis);
						pos.x = temp.x;
						pos.z = temp.y;
						Vector2 curDir2 = mNodeList [i - 1] - mNodeList [i];
						curDir2 = curDir2.normalized;

						dir.x = curDir2.x;
						dir.z = curDir2.y;
						dir.y = 0;
						break;
					}
				}
				mWings._wingsTran.position = pos;
				mWings._wingsTran.forward = dir;

				if (mSnakeData.R != mSnakeData.ToR) {
					mWings._wingsTran.localScale = CommonUtil.V3One * mSnakeData.R / 6;
				}
			}
			return;

		}

        

       mCurNodeList.Clear();

	   time += 0.01f * mTimeScale;


        Vector2 TestHeadDir = CommonUtil.V2Zero;

        Vector2 up = CommonUtil.V2Up;
        Vector2 zero = CommonUtil.V2Zero;
        // With mSpeedUp the nodes are copied straight. Otherwise node i is raised by sin(time + i
        // × mSinPre × mTimeScale) × mDis: with DrawType.One defaults, that is a 0.135 radian phase
        // step per node and an amplitude of 1.5.
        if (mSpeedUp)
        {
            for (int i = 0; i < mNodeList.Count; i++)
            {
                mCurNodeList.Add(mNodeList[i]);
            }
        }
        else
        {

            for (int i = 0; i < mNodeList.Count; i++)
            {
                float dis = Mathf.Sin(time + i * mSinPre * mTimeScale) * mDis;
                zero.y = dis;
                mCurNodeList.Add(mNodeList[i] + zero);
            }
        }

        // The head direction comes from the first two waved nodes, so the head swings with the
        // wave.
        Vector2 curDir = mCurNodeList[1] - mCurNodeList[0];
        curDir = curDir.normalized;



        if (mHead != null)
        {
            float angle = Vector2.Angle(Vector2.right, curDir);
            if (Vector3.Cross(Vector2.right, curDir).z < 0)
            {
                angle = 360.0f - angle;
            }

            float anglerad = CommonUtil.AngleToRad(angle);
            mCurDirX = -Mathf.Cos(anglerad);
            mCurDirY = -Mathf.Sin(anglerad);
            Vector2 pos = new Vector2(mCurDirX, mCurDirY);
            curDir.x = mCurDirX;
            curDir.y = mCurDirY;




			mHead.transform.localEulerAngles = new Vector3(0,-angle,0);

            mHead.transform.localScale = CommonUtil.V3One * mSnakeData.R / GameConfig.SnakeInitR;
            // The head bobs only when mSpeedUp is not set; otherwise it keeps its last local
            // position.
            if (!mSpeedUp)
            {

                Vector3 headPos = CommonUtil.V3Zero;
                headPos.z = Mathf.Sin(time) * mDis;
                mHead.transform.localPosition = headPos;
            }

        }

        mSnakeMesh.BuildEditor(mCurNodeList, 3f);

        // Wing placement walks the unwaved mNodeList, so the wings do not follow the wave.
        if (mWings != null)
        {
            float dis2 = (3.0f / GameConfig.SnakeInitR);
            switch (mSnakeData.mWingLevel)
            {
                case 0:
                    dis2 *= 3;
                    break;
                case 1:
                    dis2 *= 4;
                    break;
                case 2:
                    dis2 *= 5;
                    break;
            }

            int count = mNodeList.Count;
            Vector2 temp = CommonUtil.V2Zero;
            Vector3 pos = mSnakeData.mPoint;
            Vector3 dir = mSnakeData.mRotate;
            for (int i = 1; i < count; i++)
            {
                float dis = Vector2.Distance(mNodeList[i], mNodeList[i - 1]);


                dis2 -= dis;

                if (dis2 <= 0)
                {
                    getPosInfo(mNodeList[i], mNodeList[i - 1], ref temp, Mathf.Abs(dis2) / dis);
                    pos.x = temp.x;
                    pos.z = temp.y;
                    Vector2 curDir3 = mNodeList[i - 1] - mNodeList[i];
                    curDir3 = curDir3.normalized;

                    dir.x = curDir3.x;
                    dir.z = curDir3.y;
                    dir.y = 0;
                    break;
                }
            }
            if (dis2 > 0)
            {
                mWings._wingsTran.position = pos;
                mWings._wingsTran.forward = dir;
                if (mSnakeData.R != mSnakeData.ToR)
                {
                    mWings._wingsTran.localScale = CommonUtil.V3One * mSnakeData.R / 6;
                }
            }
        }
    }
    /// <summary>
    /// Same linear interpolation as SnakePlayer's: t 0 gives begin, t 1 gives end, and the result
    /// is also written into temp.
    /// </summary>
    Vector2 getPosInfo(Vector2 begin, Vector2 end, ref Vector2 temp, float t)
    {
        temp.x = begin.x + (end.x - begin.x) * t;
        temp.y = begin.y + (end.y - begin.y) * t;
        return temp;
    }
}
