/*
 * Wraps one crystal building in the scene. A constructor looks up the "Point", "Destory",
 * "Object2092" and "Object2093" children and registers a name and health UI through
 * NamePanelProxy. It also attaches a shield effect, taken from the effect pool or loaded
 * asynchronously, and health and shield are read back from that UI. Destruction runs as a chain:
 * Destory detaches the follow camera and glides it over the crystal, then the move callback
 * PlayDestory swaps the intact meshes for debris and starts a timed fade. Separately, TwOver hides
 * the debris and marks the scene over.
 */
using FrameBase;
using Protocol;
using System;
using UnityEngine;

public class Crystal : IAttribute
{
	public GameObject mBuild;
    /// <summary>
    /// Renderer of the shield effect's "baohuzhao" child. It stays null until an effect is
    /// attached, or if that child is missing, so every effect method checks it first.
    /// </summary>
    private MeshRenderer mRender;
    private CrystalNameViewProxy mUIProxy;
	public Vector3 mPos;
    private Animator mAnimator;
    private Animator mAnimatorDestory;
    protected GameObject mPoSuiRoot;
    protected GameObject mRoot1;
    protected GameObject mRoot2;
    public PsCampType mCampType;
    /// <summary>
    /// Renderers under "Destory" that UpdateAlpha fades; those on objects named "Dont" are set to
    /// null so the fade skips them.
    /// </summary>
    private MeshRenderer[] mRenderArr;
    public PsMapCrystal mData;
    /// <summary>
    /// Seconds since the fade began; UpdateAlpha uses 1 minus this as the alpha.
    /// </summary>
    private float mAnimTime;

	public Crystal(GameObject obj, PsMapCrystal data)
	{
        Transform trans = obj.transform;
        Transform meshT = obj.transform.Find("Point");
        mBuild = obj;
        mPos = meshT.position;
        this.mData = data;
        mCampType = data.camp;
        mUIProxy = NamePanelProxy.Instance.AddCrystalNameUI(mPos, data);
        mUIProxy.SetData(this);
        GameObject root = null;
        // The blue camp uses effect "12049" and every other camp uses "12048". Pop returns a
        // pooled instance or null. On null the load is asynchronous and LoadOverEffect attaches
        // the effect later, so mRender can still be null after construction.
        if (data.camp == PsCampType.CAMP_BLUE)
        {
            EffectControl control = Singleton<SceneEffectManager>.Instance.Pop("12049",false);
            if (control == null)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12049", LoadType.Type_FightEffect, LoadOverEffect, TextData.Asset_Prefab);
            }
            else
                root = control.gameObject;
        }
        else
        {
            EffectControl control = Singleton<SceneEffectManager>.Instance.Pop("12048",false);
            if (control == null)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12048", LoadType.Type_FightEffect, LoadOverEffect, TextData.Asset_Prefab);
            }
            else
                root = control.gameObject;
        }
        if (root != null)
        {
            root.transform.parent = obj.transform;
            root.transform.localPosition = CommonUtil.V3Zero;
            Transform tl = root.transform.Find("baohuzhao");
            if (tl != null)
            {
                mRender = tl.gameObject.GetComponent<MeshRenderer>();
            }
        }
        mAnimator = obj.GetComponent<Animator>();
        Transform t0 = trans.Find("Destory");
        // The renderers are collected while the debris root is still active, because
        // GetComponentsInChildren without includeInactive skips inactive objects; the root is
        // deactivated just after.
        mRenderArr = t0.transform.GetComponentsInChildren<MeshRenderer>();
        int length = mRenderArr.Length;
        for (int i = 0; i < length; i++)
        {
            if (mRenderArr[i].gameObject.name.Equals("Dont"))
                mRenderArr[i] = null;
        }
        mPoSuiRoot = t0.gameObject;
        mPoSuiRoot.gameObject.SetActive(false);
        mAnimatorDestory = mPoSuiRoot.GetComponent<Animator>();
        mRoot1 = trans.Find("Object2092").gameObject;
        mRoot2 = trans.Find("Object2093").gameObject;
        t0 = null;
        trans = null;
	}

    /// <summary>
    /// Variant that takes explicit health and shield values instead of a PsMapCrystal; it always
    /// uses the "12048" effect and passes the camp only to the UI.
    /// </summary>
    public Crystal(GameObject obj, PsCampType camp, float curhp, float maxhp, float curshild, float maxsheild)
    {
        Transform trans = obj.transform;
        Transform meshT = obj.transform.Find("Point");
        mBuild = obj;
        mPos = meshT.position;
        mUIProxy = NamePanelProxy.Instance.AddGuideCrystalNameUI(mPos, curhp, maxhp, curshild, maxsheild);
        mUIProxy.SetData(this);
        mUIProxy.SetCamp(camp);
        EffectControl control = Singleton<SceneEffectManager>.Instance.Pop("12048",false);
        if (control == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12048", LoadType.Type_FightEffect, LoadOverEffect, TextData.Asset_Prefab);
        }
        else
        {
            GameObject go = control.gameObject;
            go.transform.parent = obj.transform;
            go.transform.localPosition = CommonUtil.V3Zero;
            Transform tl = go.transform.Find("baohuzhao");
            if (tl != null)
            {
                mRender = tl.gameObject.GetComponent<MeshRenderer>();
            }
        }
        mUIProxy.SetShield(curshild);
        mAnimator = obj.GetComponent<Animator>();
        Transform t0 = trans.Find("Destory");
        mRenderArr = t0.transform.GetComponentsInChildren<MeshRenderer>();
        int length = mRenderArr.Length;
        for (int i = 0; i < length; i++)
        {
            if (mRenderArr[i].gameObject.name.Equals("Dont"))
                mRenderArr[i] = null;
        }
        mPoSuiRoot = t0.gameObject;
        mPoSuiRoot.gameObject.SetActive(false);
        mAnimatorDestory = mPoSuiRoot.GetComponent<Animator>();
        mRoot1 = trans.Find("Object2092").gameObject;
        mRoot2 = trans.Find("Object2093").gameObject;
        t0 = null;
        trans = null;
    }

    /// <summary>
    /// The crystal stores no health itself; both getters read the UI proxy.
    /// </summary>
    public int GetHp()
    {
        return mUIProxy.GetHp();
    }

    public int GetSheild()
    {
        return mUIProxy.GetSheild();
    }

    /// <summary>
    /// Callback for the asynchronous load; a null result returns early and leaves mRender unset.
    /// </summary>
    void LoadOverEffect(GameObject obj, params object[] args)
    {
        if (obj == null)
            return;
        
        obj.transform.parent = mBuild.transform;
        obj.transform.localPosition = CommonUtil.V3Zero;
        Transform tl = obj.transform.Find("baohuzhao");
        if (tl != null)
        {
            mRender = tl.gameObject.GetComponent<MeshRenderer>();
        }
    }

    public void TwOver()
    {
        mPoSuiRoot.gameObject.SetActive(false);
        Singleton<SceneData>.Instance.SetOver();
    }

    public void SetEffect(float v)
    {
        if (mRender == null)
            return;
        // Renderer.material gives this renderer its own material instance, so the value changes
        // only this crystal's shield.
        mRender.material.SetFloat("_node_9882", v);
    }

    public void HidenEffect()
    {
        if (mRender == null)
            return;
        mRender.gameObject.SetActive(false);
    }

    public void ShowEffect()
    {
        if (mRender == null)
            return;
        // Returning when the shield is already visible keeps repeated calls from resetting the
        // shader value to 1.
        if (mRender.gameObject.activeInHierarchy)
            return;
        mRender.gameObject.SetActive(true);
        mRender.material.SetFloat("_node_9882", 1);
    }

    public void UpdateAttribute(PsAttributeInfo data)
    {
        mUIProxy.UpdateAttribute(data);
    }

    /// <summary>
    /// PlayDestory registers this with TimeEventManger. Each call adds the frame's deltaTime, so
    /// alpha is 0.75 after 0.25 s, and the event removes itself once alpha reaches 0.
    /// </summary>
    void UpdateAlpha()
    {
        int length = mRenderArr.Length;
        mAnimTime += Time.deltaTime;
        float v = 1f - mAnimTime;
        int mlength = 0;
        MeshRenderer m = null;
        for (int i = 0; i < length; i++)
        {
            m = mRenderArr[i];
            if (m == null)
                continue;
            mlength = m.materials.Length;
            for (int j = 0; j < mlength; j++)
            {
                m.materials[j].SetFloat("_Alpha",v);
            }
        }
        if (v <= 0)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateAlpha,false);
        }
    }

    /// <summary>
    /// args[0] is the effect name that PlayDestory passes as the extra argument of LoadEffect.
    /// </summary>
    void LoadOver(GameObject obj, object[] args)
    {
        EffectControl e = obj.AddComponent<EffectControl>();
        e.Name = (string)args[0];
        e.transform.position = mBuild.transform.position;
        e.OnPlay(null);
    }

    /// <summary>
    /// Steps in order: play the break effect, hide the UI, stop the animator, show the debris, hide
    /// the intact parts, play the debris animation, then start the fade from zero time.
    /// </summary>
    void PlayDestory()
    {
        EffectControl control = Singleton<SceneEffectManager>.Instance.Pop("12004",false);
        if (control == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12004", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, "12004");
        }
        else
        {
            control.transform.position = mBuild.transform.position;
            control.OnPlay(null);
        }
        if (mUIProxy != null)
            mUIProxy.mView.gameObject.SetActive(false);
        if (mAnimator != null)
        {
            mAnimator.Play("Stop");
        }
        mPoSuiRoot.SetActive(true);
        mRoot1.SetActive(false);
        mRoot2.SetActive(false);
        mAnimatorDestory.Play("Destory");
        Singleton<SceneData>.Instance.mCryStalDestoryToOver = true;
        mAnimTime = 0f;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1f,UpdateAlpha,1.0f,false,false);
    }

    public void Destory()
    {
        // The follow camera is cleared before the move, so its LateUpdate does not pull the camera
        // back during the 0.8 s glide.
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SnakeToIdle, null);
        CameraFollow._Instance.SetSnakePos(null);
        CameraMove move = Singleton<CamerManager>.Instance.SceneCamera.gameObject.GetComponent<CameraMove>();
        if (move == null)
        {
            move = Singleton<CamerManager>.Instance.SceneCamera.gameObject.AddComponent<CameraMove>();
        }
        // The camera target keeps the crystal's x, sits 175 units lower in z and 510 high;
        // PlayDestory runs when the glide ends.
        Vector3 p = mBuild.transform.position;
        p.z -= 175f;
        p.y = 510f;
        move.SetMove(p, 0.8f, PlayDestory);
    }

    public void UpdateBuff(GcMapElementStateUpdate data){}
}
