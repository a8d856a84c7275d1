/*
 * Flies a guide-battle bullet on the client along the ground plane at 150 units per second and
 * retires it after 450 units or on a hit. Hits are resolved against GuideScene.Instance. The
 * player's bullet kills the AI snake or damages a Tower or Crystal found in mAllObject, while an
 * AI bullet stops only on the player's snake. Over hides the bullet and returns it to the scene's
 * pool, so Init must run again before the bullet is reused.
 */
using Protocol;
using UnityEngine;

/// <summary>
/// 引导战斗的子弹：由客户端自己飞行和判定命中（引导里没有服务器）
/// </summary>
public class BulletGuide : MonoBehaviour
{
    //引导子弹的飞行速度、射程和对建筑的伤害
    private const float Speed = 150f;
    private const float Range = 450f;
    private const int Damage = 25;

    /// <summary>
    /// 是否是自己发射的子弹（否则是AI蛇的）
    /// </summary>
    public bool mSelfBullet;

    private Vector3 mDir;
    private float mMoveDis;
    private bool mMove;

    /// <summary>
    /// The direction is normalized, so speed doesn't depend on the input's length. For example, (3,
    /// 4) becomes (0.6, 0, 0.8).
    /// </summary>
    public void Init(float x, float z, float dirX, float dirY)
    {
        Vector3 pos = transform.position;
        pos.x = x;
        pos.z = z;
        transform.position = pos;

        mDir = Vector3.zero;
        mDir.x = dirX;
        mDir.z = dirY;
        mDir = mDir.normalized;
        transform.forward = mDir;

        // Reset so that a bullet taken from the pool gets its full 450-unit range again.
        mMoveDis = 0;
        mMove = true;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 配合引导建筑的静态碰撞体触发碰撞
    /// </summary>
    public void AddRigidbody()
    {
        // The body is kinematic and has no gravity, so only Update moves the bullet, while the
        // body still lets Unity raise trigger events against the guide buildings' colliders.
        Rigidbody body = gameObject.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.isKinematic = true;
    }

    void Update()
    {
        if (!mMove)
        {
            return;
        }
        float dis = Speed * Time.deltaTime;
        transform.position += mDir * dis;
        // At 60 fps each frame moves 2.5 units, so the range is reached after about 180 frames, or
        // 3 seconds.
        mMoveDis += dis;
        if (mMoveDis >= Range)
        {
            Over();
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        // A bullet that has already been retired ignores any further triggers.
        if (!mMove || GuideScene.Instance == null)
        {
            return;
        }
        SnakeCollider snake = collision.GetComponent<SnakeCollider>();
        if (snake != null)
        {
            // Any snake contact ends the check. A bullet touching its own shooter's snake matches
            // neither branch and keeps flying.
            if (mSelfBullet && snake.mData == GuideScene.Instance.mSnakeAI)
            {
                GuideScene.Instance.mSnakeAI.ToDie();
                Over();
            }
            else if (!mSelfBullet && snake.mData == GuideScene.Instance.mSelf)
            {
                Over();
            }
            return;
        }
        // AI bullets never damage buildings.
        if (!mSelfBullet)
        {
            return;
        }
        foreach (var item in GuideScene.Instance.mAllObject)
        {
            Tower tower = item.Value.mObj as Tower;
            // The collider hit may belong to a child of the building, so InBuild looks up the
            // parent chain.
            if (tower != null && InBuild(collision.transform, tower.mBuild))
            {
                GuideScene.Instance.UpdateAttribute(item.Key, Damage, PsAttributeType.ATTR_HP);
                Over();
                return;
            }
            Crystal crystal = item.Value.mObj as Crystal;
            if (crystal != null && InBuild(collision.transform, crystal.mBuild))
            {
                //先打护盾再打血
                if (crystal.GetSheild() > 0)
                {
                    // While the crystal has any shield left, the whole Damage is sent as a shield
                    // change.
                    GuideScene.Instance.UpdateAttribute(item.Key, Damage, PsAttributeType.ATTR_SHIELD);
                }
                else
                {
                    GuideScene.Instance.UpdateAttribute(item.Key, Damage, PsAttributeType.ATTR_HP);
                }
                Over();
                return;
            }
        }
    }

    /// <summary>
    /// Walks up from the hit transform through its parents. It returns true on reaching the
    /// building's root transform and false on passing the top of the hierarchy.
    /// </summary>
    private static bool InBuild(Transform tran, GameObject build)
    {
        while (tran != null && tran != build.transform)
        {
            tran = tran.parent;
        }
        return tran != null;
    }

    /// <summary>
    /// 子弹结束，回收到引导场景的子弹池
    /// </summary>
    private void Over()
    {
        // mMove is cleared first, so Update and OnTriggerEnter stop acting on the bullet before it
        // goes back into the pool.
        mMove = false;
        gameObject.SetActive(false);
        GuideScene.Instance.PutBullet(this, mSelfBullet);
    }
}
