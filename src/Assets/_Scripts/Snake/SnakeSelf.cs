/*
 * Drives the locally controlled snake. Joystick input reaches ChangeForward through a callback
 * registered in Awake, and the obstacle enter and exit handlers keep three parallel lists that
 * limit which turns are accepted while the snake is in contact. A turn does not snap: ChangeAngle
 * sets a start angle, a target and a duration, and Update blends toward the target each frame and
 * then moves mPos along the resulting heading. Update also sends the position at most once per 0.1
 * s, and only while the static sCanSendMoveMsg flag allows it. It also raises events for the
 * latency display and the low-water effect.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// 玩家控制的蛇
/// </summary>
public class SnakeSelf : SnakeBase
{
    /// <summary>
	/// 摇杆模块
	/// </summary>
	private JoyStickContol mJoyStickControl;

    /// <summary>
    /// 障碍物容器
    /// </summary>
    private List<MapColliderClient2> CollisionList = new List<MapColliderClient2>();
    /// <summary>
    /// 碰撞到障碍物内部时的方向容器
    /// </summary>
    private List<Vector3> InCollisionDirList = new List<Vector3>();
    /// <summary>
    /// 碰撞到障碍物内部时禁止方向的容器
    /// </summary>
    private List<ForbiddenJoystick> ForbiddenJoystickList = new List<ForbiddenJoystick>();
    /// <summary>
    /// 碰撞的方向
    /// </summary>
    private Vector3 CollisionDir = Vector3.zero;

    /// <summary>
    /// Keeps its value between collision calls, so a contact whose side test gives exactly zero
    /// reuses the previous side.
    /// </summary>
    private ForbiddenJoystick mForbiddenJoystick = ForbiddenJoystick.None;


    /// <summary>
    /// 上次与障碍物碰撞墙的法线方向
    /// </summary>
    private int mLastDir = -1;

    /// <summary>
    /// 从StartAngle到EndAngle的时间
    /// </summary>
    public float mFreezTime = 0.2f;

    /// <summary>
    ///从ReflectAngle到EndAngle的时间
    /// </summary>
    public float RotateTime = 0.2f;
    /// <summary>
    /// 从ReflectAngle到EndAngel的最大时间
    /// </summary>
    private float LerpTime = 0.2f;

    /// <summary>
    /// 收到消息的时间
    /// </summary>
    public static float sGetMsgTime;

    /// <summary>
    /// 是否可以发送位置信息
    /// </summary>
    public static bool sCanSendMoveMsg = true;
    /// <summary>
    /// 是否发送频率清0
    /// </summary>
    public static bool sClearSendCD = true;

    /// <summary>
    /// 摇杆数据锁
    /// </summary>
    private bool mJoystickLock = false;

    /// <summary>
    /// 反射的角度
    /// </summary>
    public float mReflectAngle = 0;

    /// <summary>
    /// 玩家储水低于该值发送提醒
    /// </summary>
    protected float mMinLength = 0;

    /// <summary>
    /// 前一针走的距离
    /// </summary>
    protected float mAddDistance = 0;

    /// <summary>
    /// Extra turn time per unit of R above GameConfig.SnakeInitR. For example, RotateTime 0.2, R −
    /// SnakeInitR = 2 and FixedRotateTime 0.05 give a LerpTime of 0.3 s.
    /// </summary>
    public float FixedRotateTime = 0;

    public SnakeSelf()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        // Registers ChangeForward as the joystick callback, so all steering input passes through
        // it.
        SetJoyStick();
    }

    /// <summary>
    /// 设置摇杆
    /// </summary>
    public void SetJoyStick()
    {
        Singleton<LoadingManger>.Instance.mJoyStickContol.Init(ChangeForward);
    }

    /// <summary>
    /// Handles leaving an obstacle. It removes the first entry whose name matches the collider's
    /// object name from all three lists at the same index, which keeps them aligned. A name that
    /// was never added removes nothing.
    /// </summary>
    public override void ChangeForwardByExit(Collider collision)
    {
        if (mState == SnakeState.Idle)
        {
            return;
        }
        string name = collision.gameObject.name;

        for (int i = 0; i < CollisionList.Count; i++)
        {
            if (name.Equals(CollisionList[i].name))
            {
                CollisionList.RemoveAt(i);
                InCollisionDirList.RemoveAt(i);
                ForbiddenJoystickList.RemoveAt(i);
                break;
            }
        }

        // Normal steering returns only after every contact has been released.
        if (CollisionList.Count == 0)
            mState = SnakeState.Move;
    }

    /// <summary>
    /// 碰撞到障碍物边界
    /// </summary>
    public override void ChangeForwardByCollision(Collider collision)
    {
        if (mState == SnakeState.Idle)
        {
            return;
        }

        // Blocks joystick input while the lists and CollisionDir are being rebuilt. Each return
        // path below clears the lock again.
        mJoystickLock = true;

        string name = collision.gameObject.name;

        // Touching an obstacle ends any speed-up and tells the server.
        if (isSpeedUp)
        {
            Singleton<NetMessageSendManager>.Instance.SendSpeed(false);
            isSpeedUp = false;
        }


        // An unknown collider name is logged and ignored, and the state stays as it was.
        if (!Singleton<BattleCollisionManager>.Instance.mMapDatas.ContainsKey(name))
        {
            Debug.LogError(FightSceneBase._FightType + " " + name);
            mJoystickLock = false;
            return;
        }

        //障碍物
        MapColliderClient2 mapData = Singleton<BattleCollisionManager>.Instance.mMapDatas[name];

        //碰撞点
        Vector3 point = collision.ClosestPointOnBounds(mPos);
        Vector3 n = Vector3.zero;
        // Flattens the contact point onto the ground plane before the obstacle looks it up.
        point.y = 0;

        //原来的方向
        Vector3 oldDir = Vector3.zero;

        // On first contact the reference is the current heading. With contacts already held, it is
        // the current slide direction.
        if (CollisionList.Count == 0)
        {
            oldDir.x = mCurDirX;
            oldDir.z = mCurDirY;
        }
        else oldDir = CollisionDir;

        //墙法线方向
        Vector3 dir = Vector3.zero;


        //碰撞的墙壁
        if (mapData.colliderType == 1)
        {
            // Rotates the reference direction by 90° in the XZ plane. For example, heading (1,0,0)
            // gives a slide direction of (0,0,1).
            CollisionDir.x = -oldDir.z;
            CollisionDir.z = oldDir.x;
            n = Vector3.Cross(oldDir, CollisionDir);
            CollisionList.Add(mapData);
            CollisionDir = CollisionDir.normalized;
            mForbiddenJoystick = ForbiddenJoystick.Right;
            InCollisionDirList.Add(CollisionDir);
            ForbiddenJoystickList.Add(mForbiddenJoystick);
            ChangeAngle(CollisionDir);

            mState = SnakeState.Collision;
            mJoystickLock = false;
            return;
        }
        else
        {
            // The result is compared against the heading below, and either it or its negation
            // becomes the slide direction.
            dir = mapData.CheckInLine(point);
        }

        //摸到了墙壁的方向
        float dotValue = Vector3.Angle(oldDir, dir);

        // Both angles lie in 0–180 and add up to 180, so they are equal only when the heading is
        // perpendicular to dir.
        float angle2 = Vector3.Angle(oldDir, -dir);

        int dirSign = 1;

        if (dotValue == angle2)
        {
            // For a perpendicular hit, the slide runs toward whichever endpoint is farther from
            // the snake. On a tie, it runs toward the endpoint returned for +1.
            Vector3 p1 = mapData.GetPointByDir(1);
            Vector3 p2 = mapData.GetPointByDir(-1);

            if (CommonUtil.Magnitude(p1.x - mPos.x, p1.z - mPos.z) >= CommonUtil.Magnitude(p2.x - mPos.x, p2.z - mPos.z))
            {
                CollisionDir = p1 - p2;
            }
            else
            {
                CollisionDir = p2 - p1;
            }
        }
        else if (dotValue > angle2)
        {
            // dir points more than 90° away from the heading, so the snake slides along −dir and
            // dirSign records that choice.
            dirSign = -1;
            CollisionDir = -dir;
        }
        else
        {
            CollisionDir = dir;
        }

        if (CollisionList.Count > 0)
        {
            // While other contacts are held, the Y component of the cross product decides whether
            // to reverse the slide. With dirSign 1 it reverses when n.y > 0, and with dirSign −1
            // when n.y < 0.
            n = Vector3.Cross(oldDir, CollisionDir);

            if (dirSign == 1)
            {
                if (n.y > 0)
                {
                    CollisionDir *= -1;
                }
            }
            else
            {
                if (n.y < 0)
                {
                    CollisionDir *= -1;
                }
            }
        }

        // This add and the two below give each list one entry per accepted contact. That shared
        // index is what ChangeForwardByExit removes by.
        CollisionList.Add(mapData);

        //碰撞游戏物体中心方向

        Vector3 pointx = mapData.GetPointByDir(dirSign);

        Vector3 deltaPoint = collision.transform.position - pointx;

        // A 2D cross product whose sign shows which side of the slide line the obstacle's centre
        // lies on. Positive forbids Right and negative forbids Left.
        float result = deltaPoint.x * CollisionDir.z - deltaPoint.z * CollisionDir.x;

        if (result > 0)
        {
            mForbiddenJoystick = ForbiddenJoystick.Right;
        }
        if (result < 0)
        {
            mForbiddenJoystick = ForbiddenJoystick.Left;
        }



        CollisionDir = CollisionDir.normalized;
        InCollisionDirList.Add(CollisionDir);
        ForbiddenJoystickList.Add(mForbiddenJoystick);
        // Starts a timed turn onto the slide direction rather than snapping to it.
        ChangeAngle(CollisionDir);
        mState = SnakeState.Collision;
        mJoystickLock = false;

        // Resets the joystick's update timer after the forced turn.
        Singleton<LoadingManger>.Instance.mJoyStickContol.ClearUpdateTime();

        mLastDir = dirSign;
    }

    /// <summary>
    /// 设置玩家数据
    /// </summary>
    /// <param name="gSnake"></param>
    public override void SetSnakeData(SnakeData gSnake)
    {
        base.SetSnakeData(gSnake);

        // Only the local player's head gets an AudioListener. The UI root's listener is disabled
        // so that only one listener stays active.
        if (mSnakeData.playerId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
        {
            mHead.gameObject.AddComponent<AudioListener>();

            FrameBase.SingletonExtendMono<UIManager>.Instance.GetUIRoot().GetComponent<AudioListener>().enabled = false;
        }

        // Sets the low-water threshold by room type. Any other type keeps the previous value,
        // which starts at 0.
        switch (FightSceneBase._FightType)
        {
            case PsRoomType.FIGHT:
                mMinLength = Singleton<SnakeManager>.Instance.GetInitLengthById("2");
                break;
            case PsRoomType.ITEM:
                mMinLength = Singleton<SnakeManager>.Instance.GetInitLengthById("1");
                break;
            case PsRoomType.MATCH:
                mMinLength = Singleton<SnakeManager>.Instance.GetInitLengthById("3");
                break;
        }
    }

    /// <summary>
    /// 改变方向并计算角度
    /// </summary>
    private void ChangeAngle(Vector3 dir)
    {
        float endAngle = Vector3.Angle(dir, Vector3.right);
        // Converts the 0–180 angle to a full 0–360 heading measured from +X toward +Z. For
        // example, (0,0,−1) gives 90, which becomes 270.
        if (dir.z < 0) endAngle = 360 - endAngle;

        if (mEndAngle != endAngle)
        {
            // cp is the turn's start angle and cq its elapsed time. Update blends from cp to
            // mEndAngle over LerpTime.
            cp = mCurAngle;
            UpdateAngle(endAngle);

            // Wraps the angle into [0,360) for inputs above −720. For example, −30 gives 690 % 360
            // = 330.
            mCurAngle = (mCurAngle + 720) % 360; ;
            cq = 0;

            LerpTime = RotateTime + (mSnakeData.R - GameConfig.SnakeInitR) * FixedRotateTime;
        }
    }

    /// <summary>
    /// 改变方向并计算角度
    /// </summary>
    private void ChangeAngle(float x, float y)
    {
        Vector3 dir = CommonUtil.V3Zero;

        dir.x = x;
        dir.z = y;
        dir = dir.normalized;

        float endAngle = Vector3.Angle(dir, Vector3.right);
        if (dir.z < 0) endAngle = 360 - endAngle;

        if (mEndAngle != endAngle)
        {
            // Ignores joystick changes under 5°. The difference is taken without wrapping, so 359
            // to 2 counts as 357 and still turns.
            if (Mathf.Abs(mEndAngle - endAngle) < 5f) return;

            cp = mCurAngle;
            UpdateAngle(endAngle);

            mCurAngle = (mCurAngle + 720) % 360; ;
            cq = 0;

            LerpTime = RotateTime + (mSnakeData.R - GameConfig.SnakeInitR) * FixedRotateTime;
        }
    }

    /// <summary>
    /// 处理与障碍物接触时的输入
    /// </summary>
    private void CheckCollisionJoy(float x, float y)
    {
        Vector3 dir = Vector3.zero;
        dir.x = x;
        dir.z = y;
        dir = dir.normalized;

        int num = InCollisionDirList.Count;
        if (num > 0)
        {
            Vector3 v = CommonUtil.V3Zero;
            bool bResult = false;
            ForbiddenJoystick f = ForbiddenJoystick.None;
            for (int i = 0; i < num; i++)
            {
                v = InCollisionDirList[i];

                f = ForbiddenJoystickList[i];

                // The same 2D cross-product sign test as in the collision handler, here between
                // the input and each slide direction.
                float n = dir.x * v.z - dir.z * v.x;
                if (f == ForbiddenJoystick.Right)
                {
                    // Input is accepted only if it lies on the allowed side of every contact. A
                    // zero result or one failing contact rejects it. Entries marked None leave
                    // bResult unchanged, so a list holding only None entries rejects all input.
                    if (n < 0)
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        break;
                    }
                }
                else if (f == ForbiddenJoystick.Left)
                {
                    if (n > 0)
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        break;
                    }
                }
            }

            if (bResult)
                ChangeAngle(x, y);
        }
        else
            ChangeAngle(x, y);
    }

    /// <summary>
    /// 改变方向
    /// </summary>
    private void ChangeForward(float x, float y)
    {
        // Input arriving while a collision is being processed is dropped, not queued.
        if (mJoystickLock) return;

        if (mState == SnakeState.Idle)
        {
            return;
        }

        //障碍物碰撞中
        if (mState == SnakeState.Collision)
        {
            CheckCollisionJoy(x, y);
        }
        else
        {
            ChangeAngle(x, y);
        }
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();
    }



    /// <summary>
    /// 发送计时清零
    /// </summary>
    public override void ClearSendMsgTime()
    {
        // t is the timer that gates sending in Update.
        t = 0;
    }

    /// <summary>
    /// 发送指令的时间
    /// </summary>
    private float mSendTime = 0;

    /// <summary>
    /// 改变Frame的fps
    /// </summary>
    private int mChangeUIFps = 0;


    public override void OnRevive(PsSnake ps)
    {
        mAddDistance = 0;

        base.OnRevive(ps);

        // Places the camera straight onto the revived snake.
        CameraFollow._Instance.SetSnakePos(this, true);
    }

    #region 更新数据

    /// <summary>
    /// 全局计时器
    /// </summary>
    private float t = 0;
    protected override void Update()
    {
        if (mState == SnakeState.Idle)
        {
            return;
        }

        if (mSnakeData.active == false)
        {
            // An inactive snake only plays its death animation and does not move or send.
            if (mDieAnimPlaying) UpdateDie();
            return;
        }

        base.Update();

        float delta = Time.deltaTime;

        if (LerpTime > cq)
        {
            if (InCollisionDirList.Count > 0)
            {
                // During contact, each frame advances the turn by at most 1/30 s, so a long frame
                // cannot jump most of the way around the corner.
                if (delta >= 0.033333335f)
                {
                    cq += 0.033333335f;
                }
                else
                {
                    cq += delta;
                }
            }
            else cq += delta;

            // LerpAngle takes the shorter way around 360 and clamps the fraction to 1.
            mCurAngle = Mathf.LerpAngle(cp, mEndAngle, cq / LerpTime);

            if (cq >= LerpTime)
            {
                mCurAngle = (mEndAngle + 720) % 360; ;
            }

            float tempRad = CommonUtil.AngleToRad(mCurAngle);
            mCurDirX = Mathf.Cos(tempRad);
            // mCurDirY holds the Z component of the unit heading.
            mCurDirY = Mathf.Sin(tempRad);
        }

        float deltaX = delta * mCurDirX * mMoveSpeed;
        float deltaZ = delta * mCurDirY * mMoveSpeed;

        mPos.x += deltaX;
        mPos.z += deltaZ;

        // Accumulates distance travelled since the last send. It is reported with the next move
        // and then reset.
        mAddDistance += Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ);

        t += delta;
        if (t > 0.1f)
        {
            if (sCanSendMoveMsg)
            {
                //求修正值
                GameConfig.s_FixedTime = (sGetMsgTime - mSendTime) * 0.5f;

                // On every tenth send, reports the same half-gap in milliseconds, since ×500
                // equals ×1000 / 2.
                if (mChangeUIFps % 10 == 0)
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateFps, (int)((sGetMsgTime - mSendTime) * 500));

                mSendTime = Time.realtimeSinceStartup;

                Singleton<NetMessageSendManager>.Instance.SendMove(mCurDirX, mCurDirY, mPos.x, mPos.z, mAddDistance);

                // Subtracts rather than zeroing, so after a 0.35 s stall t drops to 0.25 and the
                // next allowed frame sends at once.
                t -= 0.1f;

                //并且将移动量变为0
                mAddDistance = 0;

                // Blocks further sends until sCanSendMoveMsg is set true again.
                sCanSendMoveMsg = false;
                sClearSendCD = false;

                mChangeUIFps++;
            }
            else
            {
                // While sending is blocked past 0.2 s, reports the wait in milliseconds on every
                // tenth frame. Past 0.5 s it reports 500 on every fifth frame instead.
                if (t > 0.2f)
                {
                    if (t > 0.5f)
                    {
                        if (mChangeUIFps % 5 == 0)
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateFps, 500);
                    }
                    else
                    {
                        if (mChangeUIFps % 10 == 0)
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateFps, (int)(t * 1000));
                    }
                    mChangeUIFps++;
                }
            }
        }

        mSnakeData.updatePos2(mPos.x, mPos.z);

        // The low-water event is raised on every frame, with true or false.
        if (mSnakeData.hp < mMinLength)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetHpLowEffect, true);
        }
        else Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetHpLowEffect, false);
    }

    #endregion

    public override void SetGun(string metaID)
    {
        base.SetGun(metaID);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_GetGunID, metaID);

        GunItem mItem = Singleton<GunDataManager>.Instance.GetItem(metaID);

        if (mItem != null)
        {
            if (GameConfig.sToolsUIConfig == null)
            {
                // A single shared config object is created once and then overwritten for each gun
                // that is found.
                GameConfig.sToolsUIConfig = new GameConfig.ToolsUIConfig();
            }
            GameConfig.sToolsUIConfig.icon = mItem.icon;
            GameConfig.sToolsUIConfig.name = mItem.name;

            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_AddToolsShowUI, GameConfig.sToolsUIConfig);
        }
    }
}
