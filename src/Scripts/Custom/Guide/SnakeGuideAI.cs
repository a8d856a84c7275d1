/*
 * Drives a scripted guide snake toward points set from outside: ChangeDir stores a target and the
 * start offset and starts a fixed 0.1 second turn, and Update turns, moves straight along the
 * heading and checks for arrival. Arrival is judged only on the x axis, by the remaining offset's
 * x changing sign against the offset taken at ChangeDir. Depending on the current MatchGuide step,
 * arrival advances the guide, stops the snake, or calls mEvent. ToDie runs the base death handling
 * and advances TimeLimitGuide at step 6.
 */
using Protocol;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 引导AI蛇
/// </summary>
public class SnakeGuideAI : SnakeBase
{
    /// <summary>
    /// 蛇碰撞器
    /// </summary>
    private SnakeCollider mSnakeCollider;

    /// <summary>
    /// 传递事件
    /// </summary>
    public delegate void ArrivateTarget();

    /// <summary>
    /// Called on arrival outside the special MatchGuide steps; it fires every frame once past the
    /// target until the state or target changes, and a null handler makes the snake go Idle
    /// instead.
    /// </summary>
    public ArrivateTarget mEvent = null;

    private Vector3 mTargetPos;
    private Vector3 mStartPos;

    /// <summary>
    /// Offset from start to target taken in ChangeDir; the sign of its x is the reference for the
    /// arrival test.
    /// </summary>
    private Vector3 disPos;

    private float AngleStart;

    private float LertTime;

    private float DeltaTime;
    /// <summary>
    /// 中专点得位置
    /// </summary>
    public int mPathIndex = -1;
    #region 设置角色数据
    /// <summary>
    /// 设置角色数据
    /// </summary>
    /// <param name="gSnake"></param>
    public override void SetSnakeData(SnakeData gSnake)
    {
        //蛇数据
        mSnakeData = gSnake;
        // Unlike the player snake, no audio listener is added and IsSelf is not set here, so the
        // head is initialised with whatever IsSelf already holds.
        mSnakeMesh = new NewSnakeMesh(this,true);
        GameObject SnakeMeshParent = new GameObject();
        SnakeMeshParent.transform.parent = transform;
        //蛇碰撞
        mHead = transform.GetChild(0).gameObject.AddComponent<SnakeHead>();
        mHead.Init(GameConfig.SnakeHeadR * mSnakeMesh.GetActorAsset().SnakeZip, IsSelf, mSnakeMesh.GetActorAsset());
        mHead.InitCollider(this, new OnTrigger(ChangeForwardByCollision), new OnTrigger(ChangeForwardByExit));
    }
    #endregion

    #region SetColliderPos
    public void SetColliderPos(Vector2 pos)
    {
        // Maps the 2D point to world x and z, keeps the head's height, and moves mPos too so
        // movement starts from there.
        Vector3 tempPos = mHead.transform.position;
        tempPos.x = pos.x;
        tempPos.z = pos.y;
        mHead.transform.position = tempPos;
        mPos = tempPos;
        mHead.tag = "Guide";
    }
    #endregion

    #region 设置蛇状态
    /// <summary>
    /// 设置蛇状态
    /// </summary>
    /// <param name="state"></param>
    public override void SetSnakeState(SnakeState state)
    {
        mState = state;

        //吃东西动画播放完成之后，蛇变为透明效果（走向目的地）
        if (mHead != null && state == SnakeState.Move)
        {
            mHead.SetAlpha(1f);
        }

        // In TimeLimitGuide every state change forces full alpha on both the head and the body
        // mesh.
        if (mHead != null && GuideProxy.Instance.GetCurGuideType() == GuideType.TimeLimitGuide)
        {
            mHead.SetAlpha(1f);
            mSnakeMesh.UpdateAlpha(1f);
        }
    }
    #endregion

    #region BuildInit
    public void BuildInit(List<Vector2> nodelist, float r)
    {
        mSnakeMesh.Build(nodelist, r);
        // Clearing the flag after building skips the born period for this snake.
        mUpdateBorn = false;
    }
    #endregion

    #region 死亡处理
    /// <summary>
    /// 死亡处理
    /// </summary>
    public void ToDie()
    {
        //交给基类做死亡处理
        base.OnDie();

        // Only step 6 of TimeLimitGuide advances the guide on death.
        if (GuideProxy.Instance.GuideCheckStep(GuideType.TimeLimitGuide, 6))
        {
            GuideProxy.Instance.NextStep();
        }

    }
    #endregion

    #region Update
    protected override void Update()
    {
        // Inactive snakes only play out their death animation.
        if (!mSnakeData.active)
        {
            if (mDieAnimPlaying)
            {
                UpdateDie();
            }
            return;
        }
        
        if (mState == SnakeState.Idle)
        {
            return;
        }
        base.Update();

        #region 转弯

        // Same timed turn as the player snake, with the duration fixed by ChangeDir.
        if (LertTime > DeltaTime)
        {
            DeltaTime += Time.deltaTime;
            mCurAngle = Mathf.LerpAngle(AngleStart, mEndAngle, DeltaTime / LertTime);
            if (DeltaTime >= LertTime)
            {
                mCurAngle = (mEndAngle + 720) % 360;
            }

            float radAngle = CommonUtil.AngleToRad(mCurAngle);
            mCurDirX = Mathf.Cos(radAngle);
            mCurDirY = Mathf.Sin(radAngle);
        }

        #endregion

        #region 移动

        mPos.x += Time.deltaTime * mCurDirX * mMoveSpeed;
        mPos.z += Time.deltaTime * mCurDirY * mMoveSpeed;

        mSnakeData.updatePos2(mPos.x, mPos.z);
        #endregion

        #region 判断是否达到目标点
        // Start (0, 0, 0) and target (10, 0, 5) give disPos.x 10; once mPos.x passes 10, dir1.x
        // turns negative and the snake has arrived. A target with the same x as the start never
        // arrives.
        Vector3 dir1 = mTargetPos - mPos;

        // Step 13 advances the guide but keeps the snake moving; steps 17 and 14 stop it and
        // advance.
        if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 13))
        {
            if ((disPos.x > 0 && dir1.x < 0) || (disPos.x < 0 && dir1.x > 0))
            {
                GuideProxy.Instance.NextStep();
            }
        }
        else if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 17))
        {
            if ((disPos.x > 0 && dir1.x < 0) || (disPos.x < 0 && dir1.x > 0))
            {
                mState = SnakeState.Idle;
                GuideProxy.Instance.NextStep();
            }
        }
        else if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 14))
        {
            if ((disPos.x > 0 && dir1.x < 0) || (disPos.x < 0 && dir1.x > 0))
            {
                mState = SnakeState.Idle;
                GuideProxy.Instance.NextStep();
            }
        }
        else
        {
            if ((disPos.x > 0 && dir1.x < 0) || (disPos.x < 0 && dir1.x > 0))
            {
                if (mEvent != null)
                {
                    mEvent();
                }
                else
                {
                    mState = SnakeState.Idle;
                }
            }
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// 攻击Ai吧
    /// </summary>
    public void SetBullet(float deltaTime)
    {
        // The frame time passed in is not used; GuideScene fires the bullet.
        GuideScene.Instance.SendBullet();
    }
    #region ChangeDir
    /// <summary>
    /// 改变移动方向（通过）
    /// </summary>
    /// <param name="targetPos">目标</param>
    public void ChangeDir(Vector3 targetPos)
    {
        mStartPos = mPos;
        Vector3 dir1 = targetPos;
        disPos = dir1 - mPos;
        Vector3 dir = disPos.normalized;
        mTargetPos = dir1;
        // Heading angle from the x axis mapped to 0 to 360 as in the player snake; the 0.1 second
        // turn restarts even when the angle is unchanged.
        float angle = Vector3.Angle(disPos, Vector3.right);
        if (dir.z < 0)
        {
            angle = 360 - angle;
        }
        AngleStart = mCurAngle;
        if (mEndAngle != angle)
        {
            UpdateAngle(angle);
        }
        LertTime = 0.1f;
        DeltaTime = 0f;
    }
    #endregion
}
