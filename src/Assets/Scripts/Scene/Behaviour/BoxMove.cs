/*
 * Moves a map box across the ground plane toward a target from a box update, plays a short scale
 * pulse when it is hit, and hides it on death. Awake stores the starting scale, which both the
 * pulse and OnDie return to.
 */
using DG.Tweening;
using Protocol;
using UnityEngine;

/// <summary>
/// 地图宝箱的移动：走向服务器给的目标点，被打时抖一下，死亡时隐藏
/// </summary>
public class BoxMove : MonoBehaviour
{
    /// <summary>
    /// 是否是会移动的宝箱
    /// </summary>
    public bool mCanMove;

    /// <summary>
    /// 移动速度（每秒）
    /// </summary>
    public float mSpeed;

    private Vector3 mTargetPos;
    private bool mMoving;
    private Vector3 mScale;
    private bool mAttacked;

    void Awake()
    {
        // The scale is captured once, so the pulse and OnDie always restore this value and never
        // one caught in the middle of a pulse.
        mScale = transform.localScale;
    }

    public void InitMoveBehaviour(GcMapBoxUpdate data)
    {
        if (!mCanMove)
        {
            return;
        }
        // Height is kept from the current position. The update's targetY is the map's second axis
        // and becomes world Z.
        mTargetPos = transform.position;
        mTargetPos.x = data.targetX;
        mTargetPos.z = data.targetY;

        Vector3 dir = mTargetPos - transform.position;
        // A zero direction has no facing, so when the target equals the current position the box
        // keeps its rotation.
        if (dir != Vector3.zero)
        {
            transform.forward = dir.normalized;
        }
        mMoving = true;
    }

    void Update()
    {
        if (!mMoving)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, mTargetPos, mSpeed * Time.deltaTime);
        // MoveTowards never overshoots. For example, at speed 5 and 0.02 s per frame the box moves
        // 0.1 units per frame and stops exactly on the target, which ends the movement.
        if (transform.position == mTargetPos)
        {
            mMoving = false;
        }
    }

    /// <summary>
    /// 被攻击
    /// </summary>
    public void PlayAttacked()
    {
        // Hits that arrive during a pulse are ignored, so the 1.1x scale can never compound. The
        // flag is cleared only after both 0.1 s tweens finish, or by OnDie.
        if (mAttacked)
        {
            return;
        }
        mAttacked = true;
        transform.DOScale(mScale * 1.1f, 0.1f).OnComplete(AttackedBack);
    }

    private void AttackedBack()
    {
        transform.DOScale(mScale, 0.1f).OnComplete(AttackedOver);
    }

    private void AttackedOver()
    {
        mAttacked = false;
    }

    /// <summary>
    /// 宝箱被打碎，回收到对象池前隐藏
    /// </summary>
    public void OnDie()
    {
        mMoving = false;
        mAttacked = false;
        transform.localScale = mScale;
        gameObject.SetActive(false);
    }
}
