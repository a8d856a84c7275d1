/*
 * Drives the shrinking safe circle of the PUBG mode on the ground shader, the minimap shader and
 * two minimap sprites. SetMapMat caches the minimap material, and InitSphere later writes to it,
 * so that event must arrive first. InitSphere sets the current circle and the target circle from
 * the join message. If the circle is already moving, InitSphere starts UpdateSphere; otherwise it
 * tells the UI how long to wait. SphereMove stores the next circle and starts UpdateSphere again.
 * UpdateSphere interpolates toward the target, promotes the stored circle to the new target at the
 * end of the phase, and then removes itself.
 */
using Protocol;
using UnityEngine;
using FrameBase;

/// <summary>
/// 吃鸡地图
/// </summary>
public class PubgScene : FightSceneBase
{
    /// <summary>
    /// mCurPos is the centre drawn now, and mStartPos and mToPos are the ends of the current
    /// interpolation. mNextPos holds the centre from the latest move message and becomes mToPos
    /// only when the current phase ends.
    /// </summary>
    private Vector2 mCurPos = Vector2.zero;
    private Vector2 mStartPos = Vector2.zero;
    private Vector2 mToPos = Vector2.zero;
    private Vector2 mNextPos = Vector2.zero;

    /// <summary>
    /// The ground and minimap materials always receive the same circle vectors, with the minimap
    /// copy multiplied by MiniMapProxy.MINITOMAP.
    /// </summary>
    private Material mGroundMat;
    private Material mMapMat;
    //小地图外圈
    private UISprite mMiniShpereOuter;
    //小地图内圈
    private UISprite mMiniShpereInner;

    //等待事件
    private float mWaitingTime;
    //下一个半径
    private float mNextR;

    //当前半径
    private float mCurR;
    //起始半径
    private float mStartR;
    //目标半径
    private float mToR;

    //0为缩小阶段  1为移动收缩圈中心阶段
    private int mMoveType;
    //当前时间
    private float mCurTime;
    /// <summary>
    /// Phase length in seconds. InitSphere scales the message time by 0.001, while SphereMove
    /// copies gcCircle.time unchanged.
    /// </summary>
    private float mAllTime;

    //小地图父节点
    private Transform mMiniParent;

    public override void OnEnterScene(object info)
    {
        _SceneType = PsRoomType.PUBG;
        Singleton<SceneBulletManger>.Instance.InitEventListener();
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_InitPubgSphere, InitSphere);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_PubgSphereMove, SphereMove);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetMapMat, SetMapMat);
        SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        base.OnEnterScene(info);

        var asset = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.PubgMapCollider], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
        if (null != asset)
        {
            Singleton<BattleCollisionManager>.Instance.InitData(asset.ToString());
        }

        Singleton<LoadingManger>.Instance.StartLoading(PsRoomType.PUBG, mSceneManager);
    }

    /// <summary>
    /// obj must be a MeshRenderer. Reading .material gives this renderer its own material instance,
    /// so the later SetVector calls affect only this renderer.
    /// </summary>
    protected void SetMapMat(object obj)
    {
        var mr = obj as MeshRenderer;

        mMiniParent = mr.gameObject.transform.parent;
        mMapMat = mr.material;
    }

    protected void UpdateSphere()
    {
        // Once the fight is over this returns early but stays registered; only the end of a phase
        // or OnExitScene removes it.
        if (Singleton<SceneData>.Instance.GetFightOver())
        {
            return;
        }
        // t = mCurTime / mAllTime, and Mathf.Lerp clamps it at 1. For example, with mAllTime 10
        // and 4 s elapsed, t is 0.4, so a radius going from 100 to 50 is drawn at 80.
        mCurTime += Time.deltaTime;
        if(mMoveType == 0)
        {
            mCurR = Mathf.Lerp(mStartR, mToR, mCurTime / mAllTime);
            // Mode 0 shrinks only the radius and switches to mode 1 once the target circle touches
            // or pokes out of the current one. For example, a current circle of radius 80 at (0,0)
            // and a target of radius 50 at (30,0) give 30 + 50 >= 80.
            if (isIntersect(mCurPos, mCurR, mToPos, mToR))
            {
                mStartR = mCurR;
                mMoveType = 1;
            }
            else
            {
                mMoveType = 0;
            }
        }
        else if (mMoveType == 1)
        {
            // Centre and radius move with the same t, so both reach the target together.
            mCurPos = Vector2.Lerp(mStartPos,mToPos,mCurTime/mAllTime);
            mCurR = Mathf.Lerp(mStartR, mToR, mCurTime / mAllTime);
        }
        //吃鸡圈当前圈大小
        var prm = CommonUtil.V4Zero;
        prm.x = mCurPos.x;
        prm.y = mCurPos.y;
        prm.z = mCurR;
        // The shader vector packs the centre into x,y and the radius into z.
        mGroundMat.SetVector("_Origin",prm);
        mMapMat.SetVector("_Origin",prm * MiniMapProxy.MINITOMAP);
        //更新小地图上的圈
        var lPos = mMiniShpereOuter.transform.localPosition;
        lPos.x = prm.x * MiniMapProxy.MINITOMAP;
        // The sprite's local y uses the same fixed 266 offset as InitSphere, so the circle lines
        // up with the minimap.
        lPos.y = prm.y * MiniMapProxy.MINITOMAP - 266;
        mMiniShpereOuter.transform.localPosition = lPos;
        // Sprite size is the scaled diameter truncated to int, so a radius of 50 gives (int)(100 *
        // MINITOMAP).
        mMiniShpereOuter.height = mMiniShpereOuter.width = (int)(prm.z*2 * MiniMapProxy.MINITOMAP);

        // mCurPos is snapped to mToPos before the check below, so that check compares the next
        // centre with the one just reached.
        if (mCurTime > mAllTime)
        {
            mCurPos = mToPos;
            mCurR = mToR;
            //初始化下一个圈
            mToPos = mNextPos;

            //当半径为0并且圆心不变
            if (mNextR == 0f && mNextPos == mCurPos)
            {
                //将圆的半径改为0
                mToR = 0;
                //将圆心移动到地图中心
                prm.x = prm.y = mNewSceneAsset._MaxLength / 2;

                prm.z = 1;
                mGroundMat.SetVector("_Origin", prm);
                mMapMat.SetVector("_Origin", prm * MiniMapProxy.MINITOMAP);
            }
            else if (mNextR == 0)
            {
                //刚开始时候的校正
                mToR = 1;
            }
            else
            {
                mToR = mNextR;
            }
            prm.x = mToPos.x;
            prm.y = mToPos.y;
            prm.z = mToR;
            // The new target circle goes to "_Origin2" and the inner sprite, which show where the
            // circle will shrink next.
            mGroundMat.SetVector("_Origin2", prm);
            mMapMat.SetVector("_Origin2", prm * MiniMapProxy.MINITOMAP);
            //变更小地图上的下一个圈
            lPos = mMiniShpereInner.transform.localPosition;
            lPos.x = prm.x * MiniMapProxy.MINITOMAP; 
            lPos.y = prm.y * MiniMapProxy.MINITOMAP - 266;
            mMiniShpereInner.transform.localPosition = lPos;
            mMiniShpereInner.height = mMiniShpereInner.width = (int)(prm.z*2 * MiniMapProxy.MINITOMAP);
            // Removing itself stops interpolation until the next SphereMove. The UI then counts
            // down the stopTime saved by SphereMove.
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateSphere);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetUITime, mWaitingTime);
        }
    }

    //初始化
    protected void InitSphere(object obj)
    {
        // The join message carries the current circle (x, y, r) and the next circle (newX, newY,
        // newR). If no object is tagged PubgGround, mGroundMat keeps any earlier value.
        var gcPubg = obj as GcPubgJoin;
        var ground = GameObject.FindGameObjectWithTag("PubgGround");
        if(null != ground)
        {
            mGroundMat = ground.GetComponent<MeshRenderer>().material;
        }

        //获取UI
        var uiInfo = SingletonExtendMono<UIManager>.Instance.GetUI(UI_SkinID.UI_FightEat);
        // UI_FightEat must already be open with a FightEatProxy, because the minimap sprites come
        // from it.
        var proxy = uiInfo.m_ViewBaseProxy as FightEatProxy;
        //从UI中获取小地图上的内圈和外圈
        mMiniShpereInner = proxy.GetInner();
        mMiniShpereOuter = proxy.GetOuter();
        var param = CommonUtil.V4Zero;
        mCurPos.x = mStartPos.x = param.x = gcPubg.x;
        mCurPos.y = mStartPos.y = param.y = gcPubg.y;
        mCurR = mStartR = param.z = gcPubg.r;
        mGroundMat.SetVector("_Origin", param);

        mMapMat.SetVector("_Origin", param * MiniMapProxy.MINITOMAP);

        //修改小地图上的外圈
        var lPos = mMiniShpereOuter.transform.localPosition;
        lPos.x = param.x * MiniMapProxy.MINITOMAP;
        lPos.y = param.y * MiniMapProxy.MINITOMAP - 266;
        mMiniShpereOuter.transform.localPosition = lPos;
        mMiniShpereOuter.height = mMiniShpereOuter.width = (int)(param.z*2 * MiniMapProxy.MINITOMAP);

        //修改小地图上的内圈
        param = CommonUtil.V4Zero;
        mToPos.x = param.x = gcPubg.newX;
        mToPos.y = param.y = gcPubg.newY;
        mToR = param.z = gcPubg.newR;
        mGroundMat.SetVector("_Origin2", param);
        mMapMat.SetVector("_Origin2", param * MiniMapProxy.MINITOMAP);

        lPos = mMiniShpereInner.transform.localPosition;
        lPos.x = param.x * MiniMapProxy.MINITOMAP;
        lPos.y = param.y * MiniMapProxy.MINITOMAP - 266;
        mMiniShpereInner.transform.localPosition = lPos;

        mMiniShpereInner.height = mMiniShpereInner.width = (int)(param.z*2 * MiniMapProxy.MINITOMAP);

        // When moving, time is a duration scaled to seconds. Otherwise it is a timestamp compared
        // with GameManager.mNowTime: 65000 against 50000 gives a 15-second wait.
        if(gcPubg.isMove)
        {
            mCurTime = 0;
            mAllTime = gcPubg.time * 0.001f;
            mMoveType = 1;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetUIMove, mAllTime);
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1f, UpdateSphere);
        }
        else
        {
            var sec = (gcPubg.time - GameManager.mNowTime) * 0.001f;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetUITime, sec);
        }

    }

    /// <summary>
    /// 判断两个圆是否有重叠部分
    /// </summary>
    /// <returns><c>true</c>, if intersect was ised, <c>false</c> otherwise.</returns>
    /// <param name="p_outer">外部圆心.</param>
    /// <param name="r_outer">外部半径.</param>
    /// <param name="p_inner">内置圆心.</param>
    /// <param name="r_inner">内置半径.</param>
    public bool isIntersect(Vector2 p_outer, float r_outer, Vector2 p_inner, float r_inner)
    {
        // m is the distance between centres. The result is true unless the inner circle lies
        // strictly inside the outer one. For outer radius 100 at the origin, an inner radius 30 at
        // (80,0) gives 110 >= 100 (true), while at (50,0) it gives 80 (false).
        float m = Mathf.Sqrt((p_outer.x - p_inner.x) * (p_outer.x - p_inner.x) + (p_outer.y - p_inner.y) * (p_outer.y - p_inner.y));
        if (m + r_inner >= r_outer)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    //收缩圈移动
    protected void SphereMove(object obj)
    {
        // The new phase starts from wherever the circle is drawn now. Its target stays mToPos/mToR
        // from the previous phase, and the received circle waits in mNext* until this phase ends.
        var gcCircle = obj as GcCircleMove;
        mStartPos = mCurPos;
        mStartR = mCurR;
        mNextPos.x = gcCircle.x;
        mNextPos.y = gcCircle.y;
        mNextR = gcCircle.r;
        mCurTime = 0;
        mAllTime = gcCircle.time;
        mWaitingTime = gcCircle.stopTime;
        mMoveType = 1;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetUIMove, mAllTime);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1f, UpdateSphere);
    }

    /// <summary>
    /// 退出战斗场景
    /// </summary>
    public override void OnExitScene()
    {
        // Removing these listeners and the time event keeps circle updates from running against
        // this scene after it is left.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_InitPubgSphere);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_PubgSphereMove);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SetMapMat);

        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateSphere);
        Singleton<SceneBulletManger>.Instance.Clear();

        _LoadingOver = false;
        base.OnExitScene();
    }

    /// <summary>
    /// This scene closes no UI of its own here.
    /// </summary>
    public override void ClearSceneUIData()
    {
    }
}
