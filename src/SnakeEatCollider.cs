/*
 * Gives a snake a sphere collider on layer 23 with a kinematic, gravity-free rigidbody, sized from
 * radius and bonuses by UpdateEatRadius. On trigger entry, food goes to the owning snake through
 * SceneFood.Init when that snake's mesh is being updated, and back to its pool otherwise. mData
 * must be assigned before any trigger fires, since every entry reads it.
 */
using UnityEngine;
using FrameBase;
using Protocol;

//蛇吃豆子的碰撞
public class SnakeEatCollider : MonoBehaviour
{
    public SnakeBase mData;		//乘载自己的类
    private SphereCollider mEatCollider;
    public Transform mTran;

    void Awake()
    {
        mTran = transform;
        //碰撞盒
        mEatCollider = gameObject.AddComponent<SphereCollider>();

        //设置layer
        gameObject.layer = 23;
        //添加刚体
        Rigidbody rigidbody = gameObject.AddComponent<Rigidbody>();
        //设置刚体
        rigidbody.useGravity = false;
        // Kinematic, so the body is moved by its transform only and still produces trigger events.
        rigidbody.mass = 100000;
        rigidbody.isKinematic = true;
        rigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
    }

    //刷新吃食物半径
    public void UpdateEatRadius(float r, float attrr, float eatRange)//attrr为属性加值
    {
        // For example r 1, attrr 0.5 and eatRange 1 give a radius of 1.5 + 0.5 + 1 = 3.
        mEatCollider.radius = r * 1.5f + attrr + eatRange;
    }

    //吃食物
    void OnTriggerEnter(Collider collision)
    {
        //非活跃蛇直接返回
        if (false == mData.GetActive())
        {
            return;
        }
        //查看将要吃的食物
        SceneFood food = collision.GetComponent<SceneFood>();
        // A snake whose mesh is not being updated, such as an off-screen remote snake, sends food
        // straight back to the pool without eating it.
        if (food != null && mData.GetSnakeData().updateMesh)
        {
            food.Init(mData, false);
        }
        else
        {
            if (food != null)
            {
                food.PutPool();
            }
        }
        // The sound plays on any trigger entry by the player's own snake, whether or not food was
        // found.
        if (mData.IsSelf)
        {
            Singleton<AudioManager>.Instance.PlayAudio(AudioType.FoodAudio, "EatFood");
        }
    }
}
