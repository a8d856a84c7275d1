/*
 * Moves a fight bullet over the ground plane from the server's start point in the server's
 * direction, at the speed and range of its BulletManager entry. Each frame adds speed × deltaTime
 * to the distance flown; at the range it is removed from SceneBulletManger and a recycle event is
 * sent. A trigger with another snake or a tagged building that is not the shooter sets
 * mTriggerEnter, which stops the flight where it is. SetFllowerSnake switches to homing: the
 * bullet then chases that snake and, on reaching it, plays the hit effect and damage number and
 * hides itself. InitMoveBehaviour resets all of this state, so a bullet hidden earlier can be
 * flown again.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// 战斗中的子弹：从服务器给的位置和方向飞出，飞完射程后交给SceneBulletManger回收
/// </summary>
public class Bullet : MonoBehaviour
{
    /// <summary>
    /// 服务器的子弹数据
    /// </summary>
    public PsBullet mData;

    /// <summary>
    /// 已碰到目标，停下等服务器判定（未命中时由SceneBulletManger清掉）
    /// </summary>
    public bool mTriggerEnter;

    /// <summary>
    /// Set through SetMeateID; UpdateFllower uses it as the key for the hit effect.
    /// </summary>
    private string mMateID;
    private string mResID;

    /// <summary>
    /// Unit vector on the XZ plane, also used as the bullet's forward.
    /// </summary>
    private Vector3 mDir;
    private float mSpeed;
    private float mRange;
    /// <summary>
    /// Distance flown so far, including the catch-up from SetOffPostion; compared with mRange in
    /// Update.
    /// </summary>
    private float mMoveDis;
    private bool mMove;

    //淋巴炸弹/防御塔子弹命中后追着蛇飞
    private SnakeBase mFllowerSnake;
    /// <summary>
    /// The number shown by HpHudManager when the homing bullet reaches its snake.
    /// </summary>
    private int mFllowerDamage;

    public string GetBulletID()
    {
        return mData.id;
    }

    public string GetElementID()
    {
        return mData.elementId;
    }

    public string GetMateID()
    {
        return mMateID;
    }

    public void SetMeateID(string id)
    {
        mMateID = id;
    }

    public string GetResID()
    {
        return mResID;
    }

    public void SetResID(string id)
    {
        mResID = id;
    }

    public Vector3 GetPos()
    {
        return transform.position;
    }

    /// <summary>
    /// 开始飞行
    /// </summary>
    public void InitMoveBehaviour(PsBullet data, string fireEffect)
    {
        mData = data;
        // speed is distance per second, and range is in the same units as the distance flown.
        BulletItem item = Singleton<BulletManager>.Instance.GetItem(data.metaId);
        mSpeed = item.speed;
        mRange = item.range;

        mDir = Vector3.zero;
        mDir.x = data.directX;
        // The server's 2D y becomes world z; the height stays at the object's current y.
        mDir.z = data.directY;
        // A zero server direction normalizes to zero: the bullet stays put, but mMoveDis still
        // grows each frame, so it is removed once the range is reached.
        mDir = mDir.normalized;

        Vector3 pos = transform.position;
        pos.x = data.x;
        pos.z = data.y;
        transform.position = pos;
        transform.forward = mDir;

        mMoveDis = 0;
        mMove = true;
        // These flags and the target are cleared because a bullet hidden earlier may be started
        // again here.
        mTriggerEnter = false;
        mFllowerSnake = null;
        gameObject.SetActive(true);
        Collider collider = GetComponent<Collider>();
        if (collider != null)
        {
            // Turned back on since ColliderDisable may have switched it off during an earlier
            // flight.
            collider.enabled = true;
        }

        //开火特效
        SnakeBase snake = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(data.elementId);
        // The fire effect plays only when the shooter is known, an effect name is given and the
        // shooter is within the camera view.
        if (snake != null && !string.IsNullOrEmpty(fireEffect) && Singleton<CamerManager>.Instance.IsPointInCamera(snake.mPos))
        {
            snake.PlayFireEffect(fireEffect);
        }
    }

    /// <summary>
    /// 停止飞行并隐藏（追踪中的子弹追到蛇后自己隐藏）
    /// </summary>
    public void DestroyMoveBehaviour()
    {
        mMove = false;
        mTriggerEnter = false;
        // A homing bullet stays visible; UpdateFllower hides it when it reaches its snake.
        if (mFllowerSnake == null)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 补上加载子弹所花的时间
    /// </summary>
    public void SetOffPostion(float time)
    {
        // Catches up the time spent loading: speed 20 and time 0.15 move it 3 units, which also
        // count toward the range.
        float dis = mSpeed * time;
        transform.position += mDir * dis;
        mMoveDis += dis;
    }

    public void ColliderDisable()
    {
        Collider collider = GetComponent<Collider>();
        if (collider != null)
        {
            collider.enabled = false;
        }
    }

    /// <summary>
    /// 命中音效（子弹预制体上的AudioSource）
    /// </summary>
    public void SetPlayAudio()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null && Singleton<AudioManager>.Instance.MusicSound)
        {
            source.Play();
        }
    }

    /// <summary>
    /// 追着命中的蛇飞，追到后显示伤害
    /// </summary>
    public void SetFllowerSnake(SnakeBase snake, int damage)
    {
        mFllowerSnake = snake;
        mFllowerDamage = damage;
        // Homing replaces straight flight; Update checks mFllowerSnake before anything else.
        mMove = false;
    }

    void Update()
    {
        // Homing ignores mMove and mTriggerEnter, so it works even after a trigger stopped the
        // bullet.
        if (mFllowerSnake != null)
        {
            UpdateFllower();
            return;
        }
        if (!mMove || mTriggerEnter)
        {
            return;
        }
        float dis = mSpeed * Time.deltaTime;
        transform.position += mDir * dis;
        mMoveDis += dis;
        // Speed 20 and range 10 at 0.0167 s per frame make 0.333 units a frame, so the bullet is
        // removed after about 30 frames.
        if (mMoveDis >= mRange)
        {
            Singleton<SceneBulletManger>.Instance.RemoveBullet(mData.id);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RecycleBullet, this);
        }
    }

    private void UpdateFllower()
    {
        Vector3 target = mFllowerSnake.mPos;
        // The target is flattened to the bullet's height so the chase stays level.
        target.y = transform.position.y;
        // MoveTowards lands exactly on the target once the step is larger than the gap, so the !=
        // test below then fails.
        transform.position = Vector3.MoveTowards(transform.position, target, mSpeed * Time.deltaTime);
        // The chase goes on while the target is not reached and the snake is active.
        if (transform.position != target && mFllowerSnake.GetActive())
        {
            return;
        }
        // If the snake went inactive, the bullet just hides with no effect or damage number.
        if (mFllowerSnake.GetActive())
        {
            string effectName = Singleton<BulletManager>.Instance.GetHitEffect(mMateID);
            EffectControl effect = Singleton<SceneEffectManager>.Instance.Pop(effectName);
            effect.transform.position = target;
            effect.OnPlay(null);
            Singleton<HpHudManager>.Instance.SetHpHud(mFllowerDamage, target);
            // A hit on the local player's snake also sends Action_BeHit.
            if (mFllowerSnake.GetRoleID().Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
            {
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_BeHit, null);
            }
        }
        mFllowerSnake = null;
        gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider collision)
    {
        // Triggers are ignored while the bullet is not flying or has already stopped.
        if (!mMove || mTriggerEnter)
        {
            return;
        }
        SnakeCollider snake = collision.GetComponent<SnakeCollider>();
        if (snake != null)
        {
            // The shooter's own snake is passed through: its RoleID equals the bullet's elementId.
            if (!snake.mData.GetRoleID().Equals(mData.elementId))
            {
                mTriggerEnter = true;
            }
            // A snake collider never goes on to the building checks below.
            return;
        }
        //建筑的碰撞体以其elementId命名，防御塔的子弹不停在自己身上
        if ((collision.tag.Equals("Crystal") || collision.tag.Equals("Tower") || collision.tag.Equals("Boxes") || collision.tag.Equals("Build"))
            && !collision.gameObject.name.Equals(mData.elementId))
        {
            mTriggerEnter = true;
        }
    }
}
