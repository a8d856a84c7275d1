/*
 * Wraps one tower object in a fight scene. The constructors read its spawn point, HP anchor,
 * animators and debris renderers from named children. They also create its HP name UI through
 * NamePanelProxy, and that UI holds the tower's HP from then on. UpdateAttribute feeds HP changes
 * into that UI; at zero HP, PlayDestory plays the destroy effect and sound, disables the collider
 * and fades the debris out in UpdateAlpha. ShowWraingEffect and HidenWraingEffect manage a pooled
 * warning effect on enemy towers. isDestory and mHidenEffect decide whether an effect that
 * finishes loading late is played or returned to the pool.
 */
using UnityEngine;
using Protocol;
using FrameBase;

public class Tower:IAttribute
{
    public GameObject mBuild;

    private Vector3 mPoint = CommonUtil.V3Zero;//出生点

    public Vector3 mPos = CommonUtil.V3Zero;//头顶UI位置

    protected GameObject mPoSuiRoot;

    protected GameObject mAnimRoot;
    /// <summary>
    /// Camp used for the own-camp checks; both constructors set it, while mCampType and mData are
    /// set only by the PsMapTower constructor.
    /// </summary>
    private PsCampType mTowerType;

    private Animator mAnimator;
    private Animator mAnimatorDestory;

    /// <summary>
    /// Renderers under the "Destory" child, collected once so UpdateAlpha can fade all their
    /// materials.
    /// </summary>
    private MeshRenderer[] mRenderArr;

    public PsCampType mCampType;

    public PsMapTower mData = null;

    TowerNameProxy mUIProxy;

    EffectControl mWraingEffect;

    /// <summary>
    /// True while no warning effect is requested. ShowWraingEffect clears it before any
    /// asynchronous load, so a HidenWraingEffect call during loading makes LoadOver return the
    /// effect to the pool.
    /// </summary>
    private bool mHidenEffect = true;
    private bool isDestory = false;

    private float mAnimTime = 0;

    private GcNoticeInfo info = new GcNoticeInfo();

    public Tower(GameObject obj,PsMapTower data)
    {
        Transform trans = obj.transform;
        mBuild = obj;
        mPoint = trans.Find("Point").position;

        

        mCampType = data.camp;
        mData = data;

        // The HP UI is anchored at the "Hp" child when there is one, otherwise at the tower root.
        if (trans.Find("Hp") != null)
        {
            mPos = trans.Find("Hp").position;
        }
        else
        {
            mPos = trans.position;
        }



        mUIProxy = NamePanelProxy.Instance.AddTowerNameUI(mPos,data);

        mTowerType = data.camp;

        mAnimator = obj.GetComponent<Animator>();

        Transform poto = trans.Find("Destory");

        mRenderArr = poto.transform.GetComponentsInChildren<MeshRenderer>();

        mAnimRoot = trans.Find("Object2098").gameObject;

        mPoSuiRoot = poto.gameObject;

        mAnimatorDestory = mPoSuiRoot.GetComponent<Animator>();

        mPoSuiRoot.SetActive(false);

        poto = null;
       
        trans = null;

        // A tower whose UI reports zero HP at creation starts out destroyed: debris and animated
        // parts are hidden and the collider is off. isDestory is also set, so Destory and
        // ShowWraingEffect do nothing.
        if (mUIProxy.GetHp() == 0)
        {
            mPoSuiRoot.SetActive(false);
            mAnimRoot.SetActive(false);
            isDestory = true;
            mBuild.GetComponent<SphereCollider>().enabled = false;

        }
    }

    /// <summary>
    /// Guide variant: HP comes from curhp and maxhp. mData stays null, so UpdateAttribute does not
    /// dispatch Action_UpdateTowerHp for this tower.
    /// </summary>
    public Tower(GameObject obj, PsCampType camp, float curhp,float maxhp)
    {

        Transform trans = obj.transform;
        mBuild = obj;
       
        mPoint = trans.Find("Point").position;

        if (trans.Find("Hp") != null)
        {
            mPos = trans.Find("Hp").position;
        }
        else
        {
            mPos = trans.position;
        }

        mUIProxy = NamePanelProxy.Instance.AddGuideTowerNameUI(mPos, curhp,maxhp);

        mTowerType = camp;

        mAnimator = obj.GetComponent<Animator>();

        Transform poto = trans.Find("Destory");
        mRenderArr = poto.transform.GetComponentsInChildren<MeshRenderer>();

        mAnimRoot = trans.Find("Object2098").gameObject;


        mPoSuiRoot = poto.gameObject;

        mAnimatorDestory = mPoSuiRoot.GetComponent<Animator>();

        mPoSuiRoot.SetActive(false);

        poto = null;

        trans = null;
    }


    public Vector3 GetStartPos()
    {
        return mPoint;
    }


    public int GetHp()
    {
        return mUIProxy.GetHp();
    }

    public float GetPreHp()
    {
        return mUIProxy.GetHpPre();
    }

    public void ShowWraingEffect()
    {
        // Returns when the tower is destroyed, when an effect is already requested, or when the
        // tower belongs to the player's own camp.
        if (isDestory == true || mHidenEffect == false)
        {
            return;
        }

        if (mTowerType == SceneSnakeManager.Instance.GetSelfSnakeData().camp)
        {

            return;

        }
       
        // Takes effect 12030 from the pool; if the pool has none, the effect is loaded and
        // LoadOver places it.
        mWraingEffect = SceneEffectManager.Instance.Pop("12030",false);
        mHidenEffect = false;
        if (mWraingEffect == null)
        {
            ResourceManager.Instance.LoadEffect("12030", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, new object[] { "12030" });
        }
        else if (mWraingEffect != null)
        {
            mWraingEffect.transform.position = mBuild.transform.position;
            mWraingEffect.OnPlay(null);
        }
    }

    void LoadOver(GameObject obj, object[] args)
    {
        if (obj == null)
        {
            return;
        }

        mWraingEffect = obj.AddComponent<EffectControl>();
        mWraingEffect.Name =(string) args[0];
        
        mWraingEffect.transform.position = mBuild.transform.position;
        // If the effect was hidden or the tower destroyed while loading, the effect goes straight
        // back to the pool.
        if (mHidenEffect == true || isDestory == true)
        {

            SceneEffectManager.Instance.Put(mWraingEffect);
            mWraingEffect = null;
        }
        else
        {
            mWraingEffect.OnPlay(null);
        }
    }

    void LoadOver2(GameObject obj, object[] args)
    {
        if (obj == null)
        {
            return;
        }
        // Guide load callback. On a tower destroyed during loading, the loaded object is only
        // deactivated; otherwise the effect plays at half particle scale.
        if (isDestory == true)
        {
            obj.gameObject.SetActive(false);
            return;
        }
        mWraingEffect = obj.AddComponent<EffectControl>();
        mWraingEffect.Name = (string)args[0];

        mWraingEffect.transform.position = mBuild.transform.position;
        mWraingEffect.SetParticleScale(0.5f);
        mWraingEffect.OnPlay(null);


    }

    /**
     * 新手指引推进信息
     * **/
	public void GuideShowWraingEffect()
    {

        // Guide path: there is no camp or mHidenEffect check, and the effect always plays at half
        // particle scale.
        if (mWraingEffect == null)
        {
			ResourceManager.Instance.LoadEffect("12030", LoadType.Type_FightEffect, LoadOver2, TextData.Asset_Prefab, new object[] { "12030" });
        }
        else if (mWraingEffect != null)
        {
            mWraingEffect.transform.position = mBuild.transform.position;
            mWraingEffect.SetParticleScale(0.5f);
            mWraingEffect.OnPlay(null);
        }


    }

    public void HidenWraingEffect()
    {
        mHidenEffect = true;
        if (mWraingEffect == null)
        {
            return;
        }
        
        
        // Returns the effect to the pool and drops the reference, so the next ShowWraingEffect
        // pops or loads one again.
        SceneEffectManager.Instance.Put(mWraingEffect);
        
        mWraingEffect = null;
    }

    public void UpdateAttribute(PsAttributeInfo data)
    {


        if (data.type == PsAttributeType.ATTR_HP)
        {
            if (FrameBase.Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData() != null )
            {
                if (TeamFightMainProxy.Instance != null && TeamFightMainProxy.Instance.NoticeTowerFight)
                {
                    if (FrameBase.Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == mTowerType)
                    {


                        //受到攻击了
                        if (mUIProxy.mHp > 0 && mUIProxy.mHp > data.value)
                        {
                            TeamFightMainProxy.Instance.NoticeTowerFight = false;

                            info.type = PsNoticeType.NOTICE_FIGHT;
                            info.content = "keyNotice203";

                            FrameBase.Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NoticeTwo, info);

                        }
                    }
                }
            }


            mUIProxy.SetHp(data.value);
            if (data.value <= 0f)
			{
                
				PlayDestory();
			}

            if (mData != null)
            {
                EventManager.Instance.DispachEvent(GameEventDefine.Action_UpdateTowerHp,mData.element.elementId);
            }
        }




    }

    void LoadOver3(GameObject obj,object[] arg)
    {
        if (obj == null)
        {
            return;
        }
        EffectControl DestoryObj = obj.AddComponent<EffectControl>();

        DestoryObj.Name = (string)arg[0];
        DestoryObj.transform.position = mBuild.transform.position;
        
        DestoryObj.OnPlay(null);
    }

    void PlayDestory()
    {
        AudioManager.Instance.PlayAudio("TowerDestory", mBuild);
        // Effect 12006 comes from the pool or, when the pool is empty, is loaded and played by
        // LoadOver3.
        EffectControl DestoryObj = SceneEffectManager.Instance.Pop("12006", false);
        if (DestoryObj == null)
        {
            ResourceManager.Instance.LoadEffect("12006", LoadType.Type_FightEffect, LoadOver3, TextData.Asset_Prefab, new object[] { "12006" });
        }
        else
        {
            DestoryObj.transform.position = mBuild.transform.position;
            DestoryObj.OnPlay(null);
        }

        // The collider is turned off and isDestory is set before the rest, so Destory and
        // ShowWraingEffect ignore the tower from here on.
        mBuild.gameObject.GetComponent<SphereCollider>().enabled = false;
        isDestory = true;

        mAnimator.Play("Stop");
        HidenWraingEffect();
        if (mUIProxy != null)
        {
            mUIProxy.mView.gameObject.SetActive(false);

        }

        mPoSuiRoot.SetActive(true);
        mAnimRoot.SetActive(false);
        mAnimatorDestory.Play("Destory");



		// Resetting mAnimTime makes the fade start at full alpha.
		mAnimTime = 0;

		FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1, new TimeAction(UpdateAlpha), 0, false, false);

    }

    void UpdateAlpha()
    {
        int count = mRenderArr.Length;


        mAnimTime += Time.deltaTime;

        // Alpha falls by one per second of accumulated deltaTime: after 0.25 s it is 0.75, and at
        // about 1 s it reaches 0.
        float alpha = 1 - mAnimTime;

        int materialCount = 0;
        MeshRenderer mr = null;
        for (int i = 0; i < count; ++i)
        {
            mr = mRenderArr[i];

            materialCount = mr.materials.Length;

            for (int j = 0; j < materialCount; ++j)
            {
                // Sets the _Alpha shader property on every material of every debris renderer.
                mr.materials[j].SetFloat("_Alpha",alpha);
            }
            
        }




        // Once the debris is fully transparent, the callback unregisters itself and the debris
        // root is hidden.
        if (alpha <= 0)
        {

            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(UpdateAlpha), false);
            mPoSuiRoot.SetActive(false);
        }
        
    }

    public void Destory()
    {
        // A second call does nothing, because the first call or a zero-HP update has already run
        // PlayDestory and set isDestory.
        if (isDestory)
        {
            return;
        }
        PlayDestory();
    }
    

    public void UpdateBuff(GcMapElementStateUpdate data)
    {

    }
}
