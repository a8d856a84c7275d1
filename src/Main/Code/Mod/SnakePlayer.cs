/*
 * Drives a snake from server position and heading updates. SetTargetPos turns a target point into
 * a new end angle and a turn duration (LerpTime), and for far targets it also sets up a position
 * lerp from StartPos to EndPos. Each frame, Update advances deltTime, lerps the heading from
 * oldAngle to mEndAngle, then either lerps toward EndPos or moves along the heading at mMoveSpeed,
 * and writes the result into mSnakeData. FixedSnakePlayer instead snaps the snake to a server
 * point, filling the gap with new body nodes.
 */
using UnityEngine;
using Protocol;


/// 玩家控制的蛇类型
public class SnakePlayer : SnakeBase
{
    /// <summary>
    /// True while Update lerps the position from StartPos to EndPos instead of moving along the
    /// heading; SetTargetPos sets it for targets farther than 15 units, and Update clears it when
    /// the turn completes.
    /// </summary>
    bool SpeedToPos = false;
    /// <summary>
    /// Duration in seconds of the current turn and position lerp; Update compares it with deltTime.
    /// </summary>
    float LerpTime = 1.0f;
    Vector3 StartPos = CommonUtil.V3Zero;
    Vector3 EndPos = CommonUtil.V3Zero;

    public SnakePlayer()
    {

    }
   
    /// <summary>
    /// Linear interpolation written into temp and also returned: begin (0,0), end (10,20), t 0.25
    /// gives (2.5,5).
    /// </summary>
    Vector2 getPosInfo(Vector2 begin, Vector2 end, ref Vector2 temp, float t)
    {
        temp.x = begin.x + (end.x - begin.x) * t;
        temp.y = begin.y + (end.y - begin.y) * t;
        return temp;
    }

    /// <summary>
    /// The server point is in data.x/data.y, while mPos uses x and z as the ground plane, so the y
    /// of each 2D vector holds the z coordinate.
    /// </summary>
    public override void FixedSnakePlayer(PsSnakePath data)
    {
        Vector2 temp = CommonUtil.V2Zero;
        Vector2 endPos = CommonUtil.V2Zero;
        endPos.x = data.x;
        endPos.y = data.y;
        Vector2 myPos = CommonUtil.V2Zero;
        myPos.x = mPos.x;
        myPos.y = mPos.z;

        // Corrections closer than 25 units are ignored and the snake keeps its own motion.
        if (Vector2.Distance(myPos, endPos) < 25)
        {
            return;
        }

        Vector3 dir = CommonUtil.V3Zero;
        dir.x = data.directX;
        dir.z = data.directY;
        dir = dir.normalized;

        // Vector3.Angle gives 0..180 with no sign, so a negative z maps it to 0..360
        // counter-clockwise from +x: dir (0,0,-1) gives 90, then 270.
        float angle = Vector3.Angle(dir, Vector3.right);
        if (dir.z < 0)
        {
            angle = 360.0f - angle;
        }


        // All three angles are set to the new heading, so the heading snaps at once with no turn
        // lerp.
        mEndAngle = oldAngle = mCurAngle = angle;
        if (mEndAngle != angle)
        {
            UpdateAngle(angle);
        }
        // The turn window is 0.1 s minus the fixed step, falling back to 0.05 when that is not
        // positive.
        LerpTime = 0.1f - GameConfig.s_FixedTime;
        if (LerpTime <= 0)
        {
            LerpTime = 0.05f;
        }
        deltTime = 0;
        mState = SnakeState.Move;

        float dis = Vector2.Distance(myPos, endPos);

        // One node per SnakeBetweenDis of the gap: distance 100 and spacing 20 give 5 nodes at t
        // 0, 0.2 … 0.8. Each is inserted at index 0, so the t 0.8 node ends up first in the list
        // and myPos last.
        int count = (int)(dis / mSnakeData.actorAsset.SnakeBetweenDis);
        float step = 1.0f/count;
        for (int i=0; i<count; i++)
        {
            mSnakeData.nodeList.Insert(0, getPosInfo(myPos, endPos, ref temp, i * step));
        }

        mPos.x = endPos.x;
        mPos.z = endPos.y;
    }


    /// 设置方向
    public override void SetTargetPos(float x, float y, float Dirx, float Diry)
    {

        // On the first target after the snake is inactive, it is reactivated, its mesh is cleared
        // and it is placed at the given point and heading, with no steering this call.
        if (!mSnakeData.active)
        {
            mSnakeData.active = true;
            if(mState == SnakeState.Idle)
            {
                mState = SnakeState.Move;                
            }
            mSnakeMesh.ClearMesh();
            InitPosAndDir(x, y, Dirx, Diry);
            mSnakeData.revive();
            return;
        }

        // Rebuild is one-shot: it only wakes an Idle snake into Move.
        if (Rebuild)
        {
            Rebuild = false;
            if (mState == SnakeState.Idle)
            {
                mState = SnakeState.Move;
            }
        }

        if (mState == SnakeState.Idle)
        {
            return;
        }

        Vector3 pos = CommonUtil.V3Zero;
        pos.x = x;
        pos.z = y;
        Vector3 Target = pos - mPos;
        float dis = CommonUtil.Magnitude(Target.x, Target.z);
        // Distance bands: beyond 15 the position is lerped to the target; from 5 to 15 the lerp is
        // dropped for plain heading movement; below 5 the current mode is kept.
        if (dis > 15.0f)
        {
            EndPos = pos;
            StartPos = mPos;
            SpeedToPos = true;
        }
        else if(dis < 5.0f)
        {
            
        }
        else
        {
            SpeedToPos = false;
        }

       



        Vector3 dir = Target.normalized;

        float angle = Vector3.Angle(Target, Vector3.right);
        if (dir.z < 0)
        {
            angle = 360.0f - angle;
        }

        // Normalises the current angle into 0..360 as the turn start: -30 becomes 330 and 400
        // becomes 40.
        oldAngle = (mCurAngle + 360.0f) % 360;
        if (mEndAngle != angle)
        {
            UpdateAngle(angle);
        }

        // LerpTime is the angle gap at 300 degrees per second. When the gap exceeds 180, an angle
        // below 180 is shifted up by 180 first: cur 10 and end 350 become 190 and 350, a gap of
        // 160 and 0.533 s before clamping.
        if (Mathf.Abs(mCurAngle - mEndAngle) > 180.0f)
        {
            if(mCurAngle < 180)
            {
                mCurAngle += 180.0f;
            }

            if(mEndAngle < 180)
            {
                mEndAngle += 180.0f;
            }

            LerpTime = Mathf.Abs(mCurAngle - mEndAngle) / 300.0f;
        }
        else
        {
            LerpTime = Mathf.Abs(mCurAngle - mEndAngle) / 300.0f;
        }


        // mCurAngle goes back to oldAngle so that Update's turn lerp starts from the pre-turn
        // heading.
        mCurAngle = oldAngle;
        UpdateAngle(angle);


        // LerpTime is clamped to between 0.05 and 0.1 minus the fixed step. The lower bound is
        // applied last, so it wins when that maximum is below 0.05.
        float maxTime = 0.1f - GameConfig.s_FixedTime;

        if (LerpTime > maxTime)
        {
            LerpTime = maxTime;
        }

        if (LerpTime < 0.05f)
        {
            LerpTime = 0.05f;
        }

        // Resetting deltTime restarts the turn and position lerps in Update.
        deltTime = 0;
        mState = SnakeState.Move;

    }



    /// 更新
    protected override void Update()
    {
        // While inactive, only the die animation advances.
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

        if (SpeedToPos)
        {
            // Mathf.LerpAngle takes the shorter way round. On the final frame the angle snaps to
            // mEndAngle, and adding 720 before the modulo keeps it in 0..360 for angles above
            // -720.
            if (LerpTime > deltTime)
            {
                deltTime += Time.deltaTime;
                mCurAngle = Mathf.LerpAngle(oldAngle, mEndAngle, deltTime / LerpTime);
                if (deltTime >= LerpTime)
                {
                    mCurAngle = (mEndAngle + 720.0f) % 360;
                    SpeedToPos = false;
                }
                float anglerad = CommonUtil.AngleToRad(mCurAngle);
                mCurDirX = Mathf.Cos(anglerad);
                mCurDirY = Mathf.Sin(anglerad);
            }
            // Vector3.Lerp clamps t to 0..1, so on the frame deltTime passes LerpTime the snake
            // lands exactly on EndPos.
            mPos = Vector3.Lerp(StartPos, EndPos, deltTime / LerpTime);
        }
        else
        {
            if (LerpTime > deltTime)
            {
                deltTime += Time.deltaTime;
                mCurAngle = Mathf.LerpAngle(oldAngle, mEndAngle, deltTime / LerpTime);
                if (deltTime >= LerpTime)
                {
                    mCurAngle = (mEndAngle + 720.0f) % 360;
                }
                float anglerad = CommonUtil.AngleToRad(mCurAngle);
                mCurDirX = Mathf.Cos(anglerad);
                mCurDirY = Mathf.Sin(anglerad);
            }
            // Outside the lerp, the snake advances mMoveSpeed units per second along the current
            // heading in the x/z plane.
            mPos.x += Time.deltaTime*mCurDirX*mMoveSpeed;
            mPos.z += Time.deltaTime * mCurDirY * mMoveSpeed;
        }
        mSnakeData.updatePos2(mPos.x, mPos.z);
    }



    protected override void LateUpdate()
    {
        base.LateUpdate();
    }


    public override void SetCamerFlower()
    {
        CameraFollow._Instance.SetSnakePos(this, false);
    }

    public override void ClearCamerFlower()
    {
        // Instead of detaching the camera, this only moves the UI transform to CommonUtil.V3Out.
        mUITransform.position = CommonUtil.V3Out;
        return;
    }

}
