/*
 * Drives the player's snake in guide scenes: joystick input arrives in ChangeForward, and head
 * trigger hits arrive in ChangeForwardByCollision and ChangeForwardByExit. Collision handling
 * keeps three parallel lists (collider, slide direction, forbidden joystick side) that grow and
 * shrink together at the same index. While any collider is held, joystick input passes through
 * CheckCollisionJoy, which only lets a direction through if every held collider allows it. Every
 * accepted heading restarts a timed turn that Update interpolates before moving mPos and pushing
 * it into SnakeData.updatePos2. SetSnakeData must run before input arrives, because ChangeAngle
 * reads mSnakeData.R.
 */
using FrameBase;
using Protocol;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引导蛇
/// </summary>
public class SnakeGuide : SnakeBase
{
    /// <summary>
    /// 蛇碰撞器
    /// </summary>
    private SnakeCollider mSnakeCollider;
    /// <summary>
    /// 摇杆控制
    /// </summary>
    private JoyStickContol mJoyStickControl;

    /// <summary>
    /// 摄像机
    /// </summary>
    private Transform mCamera;

    /// <summary>
    /// 摄像机
    /// </summary>
    private Camera mSceneCamera;

    /// <summary>
    /// Set for the length of a collision computation; ChangeForward drops joystick input while it
    /// is set, and every exit path of ChangeForwardByCollision clears it again.
    /// </summary>
    private bool mJoystickLock = false;

    /// <summary>
    /// Entry i here, in InCollisionDirList and in ForbiddenJoystickList all describe the same
    /// collider, so these three lists must always be added to and removed from together.
    /// </summary>
    private List<MapColliderClient2> CollisionList = new List<MapColliderClient2>();

    private List<Vector3> InCollisionDirList = new List<Vector3>();

    /// <summary>
    /// Slide direction chosen for the latest collider; a further collision uses it instead of the
    /// live heading while any collider is still held.
    /// </summary>
    private Vector3 CollisionDir = Vector3.zero;

    /// <summary>
    /// Side recorded for the newest collider; a line collider with a zero side test keeps whatever
    /// value the previous collision left here.
    /// </summary>
    private ForbiddenJoystick mForbiddenJoystick = ForbiddenJoystick.None;

    /// <summary>
    /// Used in the turn length formula in ChangeAngle: with RotateTime 0.25, FixedRotateTime 0.08
    /// and R two above SnakeInitR, a turn takes 0.25 + 0.25 * 2 * 0.08 = 0.29 seconds.
    /// </summary>
    public float RotateTime = 0.25f;

    public float FixedRotateTime = 0.08f;

    /// <summary>
    /// Length of the current turn; Update keeps interpolating the heading only while DeltaTime is
    /// below this.
    /// </summary>
    private float LerpTime = 0.2f;

    private int mLastDir = -1;

    private List<ForbiddenJoystick> ForbiddenJoystickList = new List<ForbiddenJoystick>();

    #region 引导无敌
    /// <summary>
    /// 引导无敌
    /// </summary>
    /// <param name="time"></param>
    public void SetWuDi(float time)
    {
        // Reuses the base born-state fields, so the given time runs as a born period even after
        // BuildInit or MatchGuide cleared the flag.
        mUpdateBorn = true;
        mBornTime = time;
    }
    #endregion

    #region BuildInit
    public void BuildInit(List<Vector2> nodelist, float r)
    {
        // Clearing the flag after building cancels any born period still pending from SetSnakeData
        // or SetWuDi.
        mSnakeMesh.Build(nodelist, r);
        mUpdateBorn = false;
    }
    #endregion

    #region 设置角色数据
    /// <summary>
    /// 设置角色数据
    /// </summary>
    /// <param name="gSnake"></param>
    public override void SetSnakeData(SnakeData gSnake)
    {
        // Marked as self whatever playerId holds; only the audio listener step below actually
        // compares the id with the local role.
        IsSelf = true;
        //蛇数据
        mSnakeData = gSnake;
        mSnakeMesh = new NewSnakeMesh(this,true);
        // This child object keeps no reference; when the id matches it carries the snake's audio
        // listener.
        GameObject SnakeMeshParent = new GameObject();
        SnakeMeshParent.transform.parent = transform;
        //设置听器
        if (mSnakeData.playerId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
        {
            SnakeMeshParent.AddComponent<AudioListener>();
            // Unity expects only one active AudioListener in a scene, so the UI root's listener is
            // turned off once the snake carries its own.
            FrameBase.SingletonExtendMono<UIManager>.Instance.GetUIRoot().gameObject.GetComponent<AudioListener>().enabled = false;
        }
        mSnakeMesh.UpdateAlpha(1f);

        // In MatchGuide the born state is skipped entirely.
        if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
        {
            mUpdateBorn = false;
        }
        //蛇碰撞
        mHead = transform.GetChild(0).gameObject.AddComponent<SnakeHead>();
        // Head radius is the configured head radius scaled by the skin's SnakeZip.
        mHead.Init(GameConfig.SnakeHeadR * mSnakeMesh.GetActorAsset().SnakeZip, IsSelf, mSnakeMesh.GetActorAsset());
        mHead.InitCollider(this, new OnTrigger(ChangeForwardByCollision), new OnTrigger(ChangeForwardByExit));
    }

    protected override void UpdateSnakeBornAplha()
    {
        base.UpdateSnakeBornAplha();
    }
    #endregion

    #region 设置蛇状态
    /// <summary>
    /// 设置蛇状态
    /// </summary>
    /// <param name="state"></param>
    public override void SetSnakeState(SnakeState state)
    {
        // Only Move restores full head alpha; other states leave the head's alpha as it was.
        mState = state;
        if (mHead != null && state == SnakeState.Move)
        {
            mHead.SetAlpha(1f);
        }
    }
    #endregion

    #region SetJoyStick
    /// <summary>
    /// 设置摇杆
    /// </summary>
    /// <param name="joy">摇杆</param>
    public void SetJoyStick(JoyStickContol joy)
    {
        mJoyStickControl = joy;
        // InitJoyStick reads mJoyStickControl, so the assignment above must come first.
        InitJoyStick();

        //设置摄像机
        mCamera = CamerManager.Instance.SceneCamera.transform;
        mSceneCamera = CamerManager.Instance.SceneCamera;
    }
    #endregion

    #region 初始化摇杆
    //初始化摇杆
    private void InitJoyStick()
    {
        // Each joystick move reports raw x and y, which ChangeForward treats as a direction on the
        // x/z ground plane.
        mJoyStickControl.Init(new JoyStickContol.OnMove(ChangeForward));
    }
    #endregion

    #region 从碰撞中移出
    //从碰撞中移出来
    public override void ChangeForwardByExit(Collider collision)
    {
        // Matches by GameObject name against the names of held map colliders and removes only the
        // first match from all three lists; an unrecorded name removes nothing.
        string Name = collision.gameObject.name;
        for (int i = 0; i < CollisionList.Count; i++)
        {
            if (Name.Equals(CollisionList[i].name))
            {
                CollisionList.RemoveAt(i);
                InCollisionDirList.RemoveAt(i);
                ForbiddenJoystickList.RemoveAt(i);
                break;
            }
        }

        // Reaching zero, including when the exit matched nothing and the lists were already empty,
        // puts the snake back in Move so joystick input is no longer filtered.
        if (CollisionList.Count == 0)
        {
            mState = SnakeState.Move;
        }
    }
    #endregion

    #region ChangeForward
    private void ChangeForward(float x, float y)
    {
        if (mJoystickLock)
        {
            return;
        }

        // Idle ignores input; Collision filters it against the held colliders; any other state
        // turns straight to the stick direction.
        if (mState == SnakeState.Idle)
        {
            return;
        }

        if (mState == SnakeState.Collision)
        {
            CheckCollisionJoy(x, y);
        }
        else
        {
            ChangeAngle(x, y);
        }
    }
    #endregion

    #region 蛇转弯碰撞
    //蛇头碰撞
    public override void ChangeForwardByCollision(Collider collision)
    {
        if (mState == SnakeState.Idle)
        {
            return;
        }

        // In TimeLimitGuide, triggers with these names are step markers: each is deactivated so it
        // fires once and the guide advances, and no turning happens; "Bullet" hits are ignored.
        if (GuideProxy.Instance.GuideRunning(GuideType.TimeLimitGuide))
        {
            string name = collision.gameObject.name;
            if (name.Equals("InSnakeAI") || name.Equals("EatFood") || name.Equals("Stop"))
            {
                collision.gameObject.SetActive(false);
                GuideProxy.Instance.NextStep();
                return;
            }
            else if (collision.gameObject.name.Equals("Bullet"))
            {
                return;
            }
        }


        // MatchGuide uses its own marker names in the same way.
        if (GuideProxy.Instance.GuideRunning(GuideType.MatchGuide))
        {
            string name = collision.gameObject.name;
            if (name.Equals("InHome") || name.Equals("InStop"))
            {
                collision.gameObject.SetActive(false);
                GuideProxy.Instance.NextStep();
                return;
            }
            else if (collision.gameObject.name.Equals("Bullet"))
            {
                return;
            }
        }

        mJoystickLock = true;
        string str = collision.gameObject.name;
        // Any wall hit ends speed-up locally and sends the speed-off message first.
        if (isSpeedUp)
        {
            Singleton<NetMessageSendManager>.Instance.SendSpeed(false);
            isSpeedUp = false;
        }
        // Only colliders registered by name in mMapDatas can be slid along; anything else is
        // logged, the lock released, and the hit ignored.
        if (false == BattleCollisionManager.Instance.mMapDatas.ContainsKey(str))
        {
            Debug.LogError("" + FightSceneBase._FightType + " " + str);
            mJoystickLock = false;
            return;
        }
        MapColliderClient2 mapCollider = BattleCollisionManager.Instance.mMapDatas[str];
        // Contact point on the trigger's bounds nearest the snake, flattened onto the ground
        // plane.
        Vector3 pos = collision.ClosestPointOnBounds(mPos);
        Vector3 dir3 = Vector3.zero;
        pos.y = 0f;
        Vector3 CurDir = Vector3.zero;
        // On the first hit the live heading (mCurDirX, mCurDirY mapped to x and z) is the
        // reference; with colliders already held the previous slide direction is used, so stacked
        // walls chain.
        if (CollisionList.Count == 0)
        {
            CurDir.x = mCurDirX;
            CurDir.z = mCurDirY;
        }
        else
        {
            CurDir = CollisionDir;
        }
        // Type 1 colliders turn the heading 90 degrees by mapping (x, z) to (-z, x), so a heading
        // of (1, 0, 0) becomes (0, 0, 1), and they always forbid the Right side.
        if (mapCollider.colliderType == 1)
        {
            CollisionDir.x = -CurDir.z;
            CollisionDir.z = CurDir.x;
            dir3 = Vector3.Cross(CurDir, CollisionDir);
            CollisionList.Add(mapCollider);
            CollisionDir = CollisionDir.normalized;

            mForbiddenJoystick = ForbiddenJoystick.Right;
            InCollisionDirList.Add(CollisionDir);
            ForbiddenJoystickList.Add(mForbiddenJoystick);
            ChangeAngle(CollisionDir);
            mState = SnakeState.Collision;
            mJoystickLock = false;
            return;
        }

        // For line colliders, picks whichever of the line direction and its reverse is closer in
        // angle to the heading; heading (1, 0, 0) against dir2 (-0.6, 0, 0.8) gives about 127 and
        // 53 degrees, so -dir2 wins with dirType -1.
        Vector3 dir2 = mapCollider.CheckInLine(pos);
        float dirAngle1 = Vector3.Angle(CurDir, dir2);
        float dirAngle2 = Vector3.Angle(CurDir, -dir2);
        int dirType = 1;
        // Equal angles mean the heading is square to the line; the slide then points from the
        // nearer endpoint to the one farther from the snake.
        if (dirAngle1 == dirAngle2)
        {
            Vector3 p1 = mapCollider.GetPointByDir(1);
            Vector3 p2 = mapCollider.GetPointByDir(-1);
            if (CommonUtil.Magnitude(p1.x - mPos.x, p1.z - mPos.z) >= CommonUtil.Magnitude(p2.x - mPos.x, p2.z - mPos.z))
            {
                CollisionDir = p1 - p2;
            }
            else
            {
                CollisionDir = p2 - p1;
            }
        }
        else if (dirAngle1 > dirAngle2)
        {
            dirType = -1;
            CollisionDir = -dir2;
        }
        else
        {
            CollisionDir = dir2;
        }
        // With walls already held, the y sign of the cross product (CurDir.z * x - CurDir.x * z)
        // flips the slide when it turns to the side dirType does not allow.
        if (CollisionList.Count > 0)
        {
            dir3 = Vector3.Cross(CurDir, CollisionDir);
            if (dirType == 1)
            {
                if (dir3.y > 0)
                {
                    CollisionDir *= -1;
                }
            }
            else if (dir3.y < 0)
            {
                CollisionDir *= -1;
            }
        }
        CollisionList.Add(mapCollider);
        // The 2D cross of (collider centre minus the endpoint on the chosen side) with the slide
        // direction decides which side the wall body lies on: positive forbids Right, negative
        // forbids Left.
        Vector3 fixedPoint = mapCollider.GetPointByDir(dirType);
        Vector3 vec3 = ((collision.transform.position - fixedPoint));
        float v = vec3.x * CollisionDir.z - vec3.z * CollisionDir.x;
        if (v > 0)
        {
            mForbiddenJoystick = ForbiddenJoystick.Right;
        }
        if (v < 0)
        {
            mForbiddenJoystick = ForbiddenJoystick.Left;
        }

        // Stored normalized together with the side, at the same index as the collider added above.
        CollisionDir = CollisionDir.normalized;
        InCollisionDirList.Add(CollisionDir);
        ForbiddenJoystickList.Add(mForbiddenJoystick);
        ChangeAngle(CollisionDir);
        mState = SnakeState.Collision;
        mJoystickLock = false;
        mLastDir = dirType;
    }
    #endregion

    #region ChangeAngle
    private void ChangeAngle(Vector3 dir)
    {
        // Vector3.Angle is unsigned from 0 to 180, so a negative z maps it to 360 minus the angle;
        // (0, 0, -1) gives 90 and becomes 270.
        float angle = Vector3.Angle(dir, Vector3.right);
        if (dir.z < 0)
        {
            angle = 360 - angle;
        }
        // A turn restarts only for a new target; the start angle is captured before UpdateAngle
        // receives the new target.
        if (mEndAngle != angle)
        {
            AngleStart = mCurAngle;
            UpdateAngle(angle);
            // Adding 720 before the modulo keeps the result in [0, 360) for angles down to -720,
            // since C# % keeps the dividend's sign.
            mCurAngle = (mCurAngle + 720) % 360;
            DeltaTime = 0f;
            LerpTime = RotateTime + RotateTime * (mSnakeData.R - GameConfig.SnakeInitR) * FixedRotateTime;
        }
    }
    /// <summary>
    /// Same turn logic for raw stick input, normalized first so the stick's magnitude does not
    /// matter.
    /// </summary>
    private void ChangeAngle(float x, float y)
    {
        Vector3 dir = CommonUtil.V3Zero;
        dir.x = x;
        dir.z = y;
        dir = dir.normalized;

        float angle = Vector3.Angle(dir, Vector3.right);
        if (dir.z < 0)
        {
            angle = 360 - angle;
        }
        if (mEndAngle != angle)
        {
            AngleStart = mCurAngle;
            UpdateAngle(angle);
            mCurAngle = (mCurAngle + 720) % 360;
            DeltaTime = 0f;
            LerpTime = RotateTime + RotateTime * (mSnakeData.R - GameConfig.SnakeInitR) * FixedRotateTime;
        }
    }

    #endregion

    private float AngleStart;

    private float mTime;
    /// <summary>
    /// Setting the current value does nothing; turning it on also restarts the one-second length
    /// drain timer in Update.
    /// </summary>
    public override bool isSpeedUp
    {
        get { return mSpeedUp; }
        set
        {
            if (mSpeedUp == value)
            {
                return;
            }
            mSpeedUp = value;
            mSnakeMesh.UpdateSpeedUp(mSpeedUp);
            if (mSpeedUp)
            {
                mTime = 0;
                mMoveSpeed = mSpeedUpSpeed;
            }
            else
            {
                mMoveSpeed = mNormalSpeed;
            }
        }
    }

    private float DeltaTime;

    #region CheckCollisionJoy
    /// <summary>
    /// A stick direction passes only if it satisfies every held collider: the cross value (x *
    /// dir1.z - z * dir1.x) must be negative for Right and positive for Left, and the first failure
    /// rejects it. With dir1 (0, 0, 1) and Right forbidden, stick (1, 0) gives 1 and is rejected
    /// while (-1, 0) gives -1 and passes. Entries marked None neither pass nor fail, so a list
    /// holding only None rejects every input.
    /// </summary>
    private void CheckCollisionJoy(float x, float y)
    {
        Vector3 dir2 = Vector3.zero;
        dir2.x = x;
        dir2.z = y;
        dir2 = dir2.normalized;
        int count = InCollisionDirList.Count;
        if (count > 0)
        {
            Vector3 dir1 = CommonUtil.V3Zero;
            bool b = false;
            ForbiddenJoystick joy = ForbiddenJoystick.None;
            for (int i = 0; i < count; i++)
            {
                dir1 = InCollisionDirList[i];
                joy = ForbiddenJoystickList[i];
                float CrossValue = dir2.x * dir1.z - dir2.z * dir1.x;
                if (joy == ForbiddenJoystick.Right)
                {
                    if (CrossValue < 0)
                    {
                        b = true;
                    }
                    else
                    {
                        b = false;
                        break;
                    }
                }
                else if (joy == ForbiddenJoystick.Left)
                {
                    if (CrossValue > 0)
                    {
                        b = true;
                    }
                    else
                    {
                        b = false;
                        break;
                    }
                }
            }
            if (b)
            {
                ChangeAngle(x, y);
            }
        }
        else
        {
            ChangeAngle(x, y);
        }
    }
    #endregion

    #region Update
    protected override void Update()
    {
        // Idle or inactive snakes neither turn nor move.
        if (mState == SnakeState.Idle)
        {
            return;
        }
        if (false == mSnakeData.active)
        {
            return;
        }
        base.Update();

        if (isSpeedUp)
        {
            // Each full second of speed-up aims length at five less than the current length, with
            // a floor of 37 that also ends speed-up: length 40 gives 35, clamped to 37, and
            // speed-up stops.
            mTime += Time.deltaTime;
            if (mTime >= 1)
            {
                mTime = 0;
                mSnakeData.ToLength = mSnakeData.length - 5;
                if (mSnakeData.ToLength < 37)
                {
                    mSnakeData.ToLength = 37;
                    isSpeedUp = false;
                }
            }
        }

        // LerpAngle takes the shorter way round; at the end the angle snaps to the target,
        // normalized, and the heading vector is recomputed only while a turn runs.
        if (LerpTime > DeltaTime)
        {
            DeltaTime += Time.deltaTime;
            mCurAngle = Mathf.LerpAngle(AngleStart, mEndAngle, DeltaTime / LerpTime);
            if (DeltaTime >= LerpTime)
            {
                mCurAngle = (mEndAngle + 720) % 360;
            }

            float radAngle = CommonUtil.AngleToRad(mCurAngle);
            mCurDirX = Mathf.Cos(radAngle);
            mCurDirY = Mathf.Sin(radAngle);
        }

        // The head moves along the heading by speed times frame time; the x/z position is then
        // pushed into the node trail as a 2D point.
        mPos.x += Time.deltaTime * mCurDirX * mMoveSpeed;
        mPos.z += Time.deltaTime * mCurDirY * mMoveSpeed;

        mSnakeData.updatePos2(mPos.x, mPos.z);
    }
    #endregion

    #region 更新相机
    /// <summary>
    /// 更新相机
    /// </summary>
    public void UpdateCamera()
    {
        // Hands this snake to the camera follower; the true flag is passed as is.
        CameraFollow._Instance.SetSnakePos(this, true);
    }
    #endregion

}
