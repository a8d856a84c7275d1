/*
 * Moves one pooled scene object each frame in one of several ways: circling a centre point,
 * growing from zero scale, or sliding and scaling toward a snake or a fixed point. Callers pick
 * the behaviour with SetRotate, SetToScale or an Init overload, then call Update every frame;
 * Update circles when mIsRotate is set and otherwise runs the move step. When a move finishes it
 * can play effect "12012" at the snake's position, taking one from the effect pool or loading one
 * asynchronously. It then calls and clears the callback, or returns the object to PoolManager
 * unless it is marked as a land mine. InitFoodScene must run first, because every other method
 * uses mTran.
 */
using UnityEngine;
using FrameBase;

namespace FrameBase
{
    public class SceneFood
    {
        public string mMetaID;

        public Transform mTran;

        /// <summary>
        /// Angle in radians, because UpdateRotate feeds it straight into Cos and Sin.
        /// </summary>
        public float mRotateAngle;
        public int mSpeed;
        public float mRotateDis;

        public Vector3 mCenterPos;

        public float mSize;

        public string mElementID;

        public bool mIsRotate;

        public bool mBackPool = true;

        public SnakeBase mSnake;

        private Vector3 mStartPos;
        private Vector3 mEndPos;
        private Vector3 mStartScale;
        private Vector3 mTargetPos;
        private float mCurTime;
        /// <summary>
        /// Move duration in seconds, used as the divisor of the interpolation factor; each Init
        /// overload resets it to 0.2, to 2 or to the caller's value.
        /// </summary>
        private float mMoveTime = 0.2f;
        private ItemMoveType mType;

        /// <summary>
        /// While true, UpdateMoveTo returns at once; it starts true, so a new object stays still
        /// until an Init clears it.
        /// </summary>
        public bool mMoveEnd = true;

        public bool mPlayEffect;

        public bool mFreezing;
        public bool mShowFreezing;

        public EffectControl mEffect;

        public MoveEndCallBack mCallBack;

        /// <summary>
        /// When set and no callback is pending, a finished move leaves the object out of the pool.
        /// </summary>
        private bool mLandMine = false;

        public bool mToScale;
        private float mToScaleValue;

        public void SetIsLandMine()
        {
            mLandMine = true;
        }

        public void InitFoodScene(GameObject obj)
        {
            mTran = obj.transform;
        }

        /// <summary>
        /// Random.Range(1, 3) with ints excludes 3 and so gives 1 or 2; with speed 3 the orbit
        /// turns at 3 or 6 radians per second, at a radius between 1 and 2.
        /// </summary>
        public void SetRotate(int speed, Vector3 centerpos)
        {
            mRotateAngle = Random.Range(0f, 1f);
            mRotateDis = Random.Range(1, 2f);
            mCenterPos = centerpos;
            mIsRotate = true;
            mSpeed = Random.Range(1, 3) * speed;
        }

        public void SetMoveTo()
        {
            
        }

        /// <summary>
        /// Update then grows the scale from 0 to the given value over a fixed 0.3 s; mCurTime is
        /// reset here and is also the move timer.
        /// </summary>
        public void SetToScale(float scale)
        {
            mToScale = true;
            mToScaleValue = scale;
            mCurTime = 0;
            mMoveTime = 0.3f;
        }

        public void Update()
        {
            if(mToScale)
            {
                mCurTime += Time.deltaTime;
                // Mathf.Lerp clamps t, so at mCurTime 0.15 the scale is half the target and past
                // 0.3 it stays at the target.
                float s = Mathf.Lerp(0f, mToScaleValue, mCurTime / 0.3f);
                mTran.localScale = CommonUtil.V3One * s;
                if(mCurTime > 0.3f)
                {
                    mToScale = false;
                }
            }
            // Scaling and circling or moving can run in the same frame, and both advance through
            // the shared mCurTime.
            if (mIsRotate)
            {
                UpdateRotate();
            }
            else
            {
                UpdateMoveTo();
            }
        }
        
        private void UpdateRotate()
        {
            mRotateAngle += mSpeed * Time.deltaTime;
            // Y is kept from the current position, so the orbit lies in the horizontal plane
            // around the centre's x and z.
            Vector3 pos = mTran.position;
            pos.x = mCenterPos.x + Mathf.Cos(mRotateAngle) * mRotateDis;
            pos.z = mCenterPos.z + Mathf.Sin(mRotateAngle) * mRotateDis;
            mTran.position = pos;
        }

        /// <summary>
        /// Puts the object back to idle and drops the snake reference; the transform is left as it
        /// is.
        /// </summary>
        public void Clear()
        {
            mIsRotate = false;
            mMoveEnd = true;
            mSnake = null;
            mType = ItemMoveType.DontMove;
        }

        /// <summary>
        /// Flies into the snake over 0.2 s while shrinking to zero; the start position and scale
        /// are captured now, so the transform must already be placed.
        /// </summary>
        public void Init(SnakeBase snake,bool playEffect)
        {
            mSnake = snake;
            mStartPos = mTran.position;
            mStartScale = mTran.localScale;
            mCurTime = 0;
            mType = ItemMoveType.MoveToSanke;
            mMoveTime = 0.2f;
            mIsRotate = false;
            mMoveEnd = false;
            mPlayEffect = playEffect;
            mToScale = false;
        }

        /// <summary>
        /// Places and scales the object at once. mType and mCurTime are left as they were, so the
        /// next UpdateMoveTo goes on with the earlier move type.
        /// </summary>
        public void Init(Vector3 pos,float scale)
        {
            mTran.position = pos;
            Vector3 scales = CommonUtil.V3One * scale;
            mTran.localScale = scales;
            mIsRotate = false;
            mMoveEnd = false;
            mToScale = false;
        }

        public void Init(float scale)
        {

        }

        /// <summary>
        /// Starts at source with zero scale, then moves to pos over movetime while growing to
        /// scaleend.
        /// </summary>
        public void Init(Vector3 source, Vector3 pos, float scaleend, float movetime = 2f)
        {
            mTran.position = source;
            mSnake = null;
            mTran.localScale = CommonUtil.V3Zero;
            mStartPos = source;
            mEndPos = pos;
            mStartScale = CommonUtil.V3One * scaleend;
            mCurTime = 0;
            mType = ItemMoveType.MoveToPostion2;
            mMoveTime = movetime;
            mIsRotate = false;
            mMoveEnd = false;
            mToScale = false;
            
        }

        /// <summary>
        /// The start is the current transform position. Only the two MoveToPostion types grow to
        /// scaleend; DontMove sets that scale at once and marks the move finished; any other type
        /// targets scale one.
        /// </summary>
        public void Init(Vector3 pos, ItemMoveType moveType = ItemMoveType.MoveToPostion, float scaleend = 1f, float movetime = 2f)
        {
            mSnake = null;
            mTran.localScale = CommonUtil.V3Zero;
            mStartPos = mTran.position;
            mEndPos = pos;
            if (moveType == ItemMoveType.MoveToPostion2 || moveType == ItemMoveType.MoveToPostion)
                mStartScale = Vector3.one * scaleend;
            else
                mStartScale = CommonUtil.V3One;
            mCurTime = 0;
            mType = moveType;
            mMoveTime = movetime;
            if (mType == ItemMoveType.DontMove)
            {
                mTran.localScale = Vector3.one * scaleend;
                mMoveEnd = true;
            }
            else
                mMoveEnd = false;


            mIsRotate = false;
            mToScale = false;
        }

        /// <summary>
        /// Replaces the start captured by Init, so call it after Init.
        /// </summary>
        public void SetStartPos(Vector3 startpos)
        {
            mStartPos = startpos;
        }

        private void UpdateMoveTo()
        {
            if (mMoveEnd)return;
            mCurTime += Time.deltaTime;
            // The interpolation factor is mCurTime / mMoveTime, clamped by Vector3.Lerp; 0.1 s
            // into a 0.2 s move puts the object halfway.
            if(mType == ItemMoveType.MoveToSanke)
            {
                
                // If the snake reference was cleared, the object goes straight back to the pool.
                if (mSnake == null)
                {
                    SingletonExtendMono<PoolManager>.Instance.Put(this);
                    return;
                }
                // The snake's position is read every frame, so the object follows a moving snake.
                mTran.position = Vector3.Lerp(mStartPos, mSnake.mPos, mCurTime / mMoveTime);
                mTran.localScale = Vector3.Lerp(mStartScale, CommonUtil.V3Zero, mCurTime / mMoveTime);
            }else if(mType == ItemMoveType.MoveToPostion)
            {
                mTran.position = Vector3.Lerp(mStartPos, mEndPos, mCurTime / mMoveTime);
                mTran.localScale = Vector3.Lerp(CommonUtil.V3Zero, mStartScale, mCurTime / mMoveTime);
            }else if(mType == ItemMoveType.MoveToPostion2)
            {
                mTran.position = Vector3.Lerp(mStartPos, mEndPos, mCurTime / mMoveTime);
                mTran.localScale = Vector3.Lerp(CommonUtil.V3Zero, mStartScale, mCurTime / mMoveTime);
            }
            // The clamped factor has already put the object exactly on its target in this frame.
            if (mCurTime >= mMoveTime)
            {
                mMoveEnd = true;
                // On this path mSnake is kept until the effect is placed; an asynchronous load
                // clears it later in LoadOver.
                if (mPlayEffect)
                {
                    EffectControl effect = Singleton<SceneEffectManager>.Instance.Pop("12012", false);
                    if (effect == null)
                    {
                        // "12012" is passed again as the extra argument and becomes the effect's
                        // Name in LoadOver.
                        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12012"
                        , LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, "12012");
                    }
                    else
                    {

                        effect.transform.position = mSnake.mPos;
                        effect.OnPlay();
                    }
                }
                else
                {
                    mSnake = null;
                }
                mPlayEffect = false;
                // A pending callback takes over the object: it is called once with the final
                // position, cleared, and the object is not pooled here.
                if (mCallBack != null)
                {
                    mCallBack(mTran.position);
                    mCallBack = null;
                }
                else if (!mLandMine)
                {
                    SingletonExtendMono<PoolManager>.Instance.Put(this);
                }
               
            }
        }

        /// <summary>
        /// Stops the move and the scaling before pooling, so a later Update does nothing to the
        /// object.
        /// </summary>
        public void PutPool()
        {
            mMoveEnd = true;
            mToScale = false;
            SingletonExtendMono<PoolManager>.Instance.Put(this);
        }

        /// <summary>
        /// Adds EffectControl to the loaded object, names it from args[0] and plays it at the
        /// snake's position, which relies on mSnake still being set.
        /// </summary>
        private void LoadOver(GameObject obj,object[] args)
        {
            EffectControl eff = obj.AddComponent<EffectControl>();
            eff.Name = (string)args[0];
            eff.transform.position = mSnake.mPos;
            eff.OnPlay();
            mSnake = null;
        }
    }
}
