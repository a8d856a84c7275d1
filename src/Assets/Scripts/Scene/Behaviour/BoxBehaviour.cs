/*
 * Keeps one map box's scene object, its floating name label and its state effects in step with
 * server data. The constructor or SetData places the object from a PsMapBox and requests a label
 * from NamePanelProxy; the constructor also attaches the BoxMove component. Later calls route
 * movement, speed and hit reactions to BoxMove and attribute changes to the label. UpdateBuff
 * shows or hides two state effects, loading them asynchronously through LoadOver when no instance
 * is at hand, and the mShowFreezing flag tells a late load whether it is still wanted. Destory
 * dispatches a recover event and parks the label at CommonUtil.V3Out.
 */
using Protocol;
using UnityEngine;

/// <summary> A box on the map with its name UI, movement and state effects. </summary> 
public class Boxes : IAttribute
{
    /// <summary>
    /// World-space lift of the name label above the box. Example: map x=10, y=20 puts the box at
    /// world x=10, z=20, and the label at the same x and z but 38.4 higher on the y axis.
    /// </summary>
    static Vector3 BoxOffV3 = new Vector3(0, 38.4f, 0);
    public GameObject mBuild;
    private FightNameItemProxy mUIProxy;
    private BoxMove mBoxMove;

    public PsMapBox mData;

    /// <summary>
    /// Freeze effect instance, taken from the SceneEffectManager pool or created by LoadOver; set
    /// back to null when the freeze state is removed.
    /// </summary>
    private EffectControl mEffect;

    /// <summary>
    /// Effect object for STATE_WUDI; after it is loaded it is only toggled active and repositioned,
    /// never returned to the pool.
    /// </summary>
    private GameObject mWuDiEffect;

    /// <summary>
    /// Set when either state is added and cleared when either is removed; LoadOver reads it to
    /// decide whether a freshly loaded effect should be shown.
    /// </summary>
    private bool mShowFreezing;

    /// <summary>
    /// Map coordinates are 2D: data.x goes to world x and data.y to world z, so the box sits on the
    /// ground plane.
    /// </summary>
    public Boxes(GameObject obj, PsMapBox data, bool canMove)
    {
        mBuild = obj;
        mData = data;
        Vector3 pos = CommonUtil.V3Zero;
        pos.x = data.x;
        pos.z = data.y;
        Vector3 offPos = pos + BoxOffV3;
        obj.transform.position = pos;
        mBoxMove = obj.AddComponent<BoxMove>();
        mBoxMove.mCanMove = canMove;

        mUIProxy = NamePanelProxy.Instance.AddBoxNameUI(offPos, data);
        mUIProxy.SetData(this, canMove);

        // The label copies the scene camera's rotation as it is at this moment, so it faces the
        // camera.
        mUIProxy.mView.gameObject.transform.rotation =
            FrameBase.Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
    }

    public void PlayAttacked()
    {
        if (null != mBoxMove)
        {
            mBoxMove.PlayAttacked();
        }
    }

    /// <summary>
    /// Passes the server movement update to BoxMove, which sets up the box's motion from it.
    /// </summary>
    public void SetBoxMove(GcMapBoxUpdate data)
    {
        if (null != mBoxMove)
        {
            mBoxMove.InitMoveBehaviour(data);
        }
    }

    /// <summary>
    /// The label is a separate object that does not follow mBuild, so this must run after the box
    /// moves to keep the label 38.4 above it.
    /// </summary>
    public void UpdatePos()
    {
        mUIProxy.mView.gameObject.transform.position = this.mBoxMove.transform.position + BoxOffV3;
    }

    public void UpdateSpeed(float speed)
    {
        if (null != mBoxMove)
        {
            mBoxMove.mSpeed = speed;
        }
    }

    /// <summary>
    /// Reuses an existing box for new data: it repositions mBuild, requests a fresh label and
    /// reactivates mBuild. Unlike the constructor, it calls SetUpdate on the label when canMove is
    /// true. It does not write mCanMove, so BoxMove keeps the value set in the constructor.
    /// </summary>
    public void SetData(PsMapBox data, bool canMove)
    {
        mData = data;

        Vector3 pos = CommonUtil.V3Zero;
        pos.x = data.x;
        pos.z = data.y;
        Vector3 offPos = pos + BoxOffV3;
        mBuild.transform.position = pos;

        mUIProxy = NamePanelProxy.Instance.AddBoxNameUI(offPos, data);
        mUIProxy.SetData(this, canMove);
        mUIProxy.mView.gameObject.transform.rotation =
            FrameBase.Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
        mBuild.gameObject.SetActive(true);
        if (canMove)
        {
            mUIProxy.SetUpdate();
        }
    }

    /// <summary>
    /// Only an HP attribute with a positive value triggers the hit reaction. Zero or negative HP
    /// and every other attribute type only go to the label.
    /// </summary>
    public void UpdateAttribute(PsAttributeInfo data)
    {
        if (data.type == PsAttributeType.ATTR_HP)
        {
            if (data.value > 0)
            {
                mBoxMove.PlayAttacked();
            }
        }

        mUIProxy.UpdateAttribute(data);
    }

    /// <summary>
    /// Runs in this order: the recover event goes out with this box as payload, then BoxMove.OnDie
    /// runs, then the label is moved to CommonUtil.V3Out and its updates are cleared.
    /// </summary>
    public void Destory()
    {
        FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_RecoverBoxes, this);
        mBoxMove.OnDie();
        mUIProxy.mView.gameObject.transform.position = CommonUtil.V3Out;
        mUIProxy.SetUpdateNull();
    }

    /// <summary>
    /// Load callback whose args are the trailing values UpdateBuff passes to LoadEffect: args[0] is
    /// the effect name, and args[1] is 0 for the freeze effect or any other value for the
    /// STATE_WUDI one.
    /// </summary>
    private void LoadOver(GameObject obj, params object[] args)
    {
        int type = (int)args[1];
        if (type == 0)
        {
            var effect = obj.AddComponent<EffectControl>();
            // If a state was removed while the effect loaded, the new instance goes straight back
            // to the pool without playing.
            if (!mShowFreezing)
            {
                FrameBase.Singleton<SceneEffectManager>.Instance.Put(effect);
            }
            else
            {
                this.mEffect = effect;
                mEffect.Name = (string)args[0];
                mEffect.transform.position = mBuild.transform.position;
                mEffect.OnPlay();
            }
        }
        else
        {
            // The STATE_WUDI object is stored even when no longer wanted, only hidden, so the next
            // add reuses it instead of loading again.
            mWuDiEffect = obj;
            if (!mShowFreezing)
            {
                mWuDiEffect.SetActive(false);
            }
            else
            {
                mWuDiEffect.transform.position = mBuild.transform.position;
            }
        }
    }

    /// <summary>
    /// Removals are handled before additions, so a message that removes and re-adds the same state
    /// leaves its effect shown.
    /// </summary>
    public void UpdateBuff(GcMapElementStateUpdate data)
    {
        var removes = data.removes;
        var state = PsStateType.STATE_OFFLINE;
        for (int i = 0; i < removes.Count; i++)
        {
            state = data.removes[i];
            if (state == PsStateType.STATE_ITEM_FREEZE)
            {
                mShowFreezing = false;
                if (null != mEffect)
                {
                    FrameBase.Singleton<SceneEffectManager>.Instance.Put(mEffect);
                }

                mEffect = null;
            }
            else if (state == PsStateType.STATE_WUDI)
            {
                mShowFreezing = false;
                if (null != mWuDiEffect)
                {
                    mWuDiEffect.SetActive(false);
                }
            }
        }

        var adds = data.adds;
        for (int i = 0; i < adds.Count; i++)
        {
            state = data.adds[i];
            if (state == PsStateType.STATE_ITEM_FREEZE)
            {
                // Tries the pool first. A null result means no spare instance, so one is loaded
                // asynchronously and shown by LoadOver if the flag is still set.
                mEffect = FrameBase.Singleton<SceneEffectManager>.Instance.Pop("12015");
                mShowFreezing = true;
                if (null == mEffect)
                {
                    FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect(
                        "12015",
                        FrameBase.LoadType.Type_FightEffect, this.LoadOver,
                        TextData.Asset_Prefab, "12015", 0);
                }
                else
                {
                    mEffect.transform.position = mBuild.transform.position;
                    mEffect.OnPlay();
                }
            }
            else if (state == PsStateType.STATE_WUDI)
            {
                mShowFreezing = true;
                // Loaded only on first use; later adds just reposition and reactivate the kept
                // object.
                if (null == mWuDiEffect)
                {
                    FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect(
                        "12060",
                        FrameBase.LoadType.Type_FightEffect, this.LoadOver,
                        TextData.Asset_Prefab, "12060", 1);
                }
                else
                {
                    mWuDiEffect.transform.position = mBuild.transform.position;
                    mWuDiEffect.gameObject.SetActive(true);
                }
            }
        }
    }
}
