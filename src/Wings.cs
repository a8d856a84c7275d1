/*
 * Drives a wing model: Init and InitUIWings take its Animator, the first child renderer's material
 * and two bone transforms, park it at (-1000, -1000, -1000), and attach the particle effect named
 * by id plus "1". Init requests the effect through LoadEffect with LoadOver as callback, while
 * InitUIWings instantiates it at once and calls LoadOver itself. LoadOver places the effect under
 * the left bone, clones it under the right one and records each particle system with its start
 * size, which SetScale later multiplies.
 */
using System;
using UnityEngine;

public class Wings
{
    public Transform _wingsTranL;
    public Transform _wingsTranR;
    public Transform _wingsTran;
    /// <summary>
    /// Left-bone particle systems first, then the right clone's, index-aligned with mOldStartSize.
    /// </summary>
    ParticleSystem[] mParticles;
    protected float[] mOldStartSize;
    Animator _Animator;
    protected Material _wingsMat;
    public  void Init(GameObject obj,String id)
    {
        if(obj==null)
        {
            return;
        }
        Renderer render = obj.GetComponentInChildren<Renderer>();
        // render.material gives this renderer its own material copy, so UpdateAlpha changes stay
        // on this wing.
        _wingsMat = render.material;

        _Animator = obj.GetComponent<Animator>();
        _wingsTran = obj.transform;
        _wingsTranL = _wingsTran.Find("Bone001/Bone002");
        _wingsTranR = _wingsTran.Find("Bone004/Bone005");
        _wingsTran.position = -Vector3.one * 1000f;

        FrameBase. SingletonExtendMono <FrameBase.ResourceManager>.Instance.
            LoadEffect(id +"1", FrameBase.LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab);
        UpdateAlpha(1.0f);
	}
    /// <summary>
    /// 初始化UI翅膀
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="id"></param>
    public void InitUIWings(GameObject obj,  String id)
    {
        if(obj==null)
        {
            return;
        }

        Renderer render = obj.GetComponentInChildren<Renderer>();
        _wingsMat = render.material;
        
        _Animator = obj.GetComponent<Animator>();
        _wingsTran = obj.transform;
        _wingsTranL = _wingsTran.Find("Bone001/Bone002");
        _wingsTranR = _wingsTran.Find("Bone004/Bone005");

        _wingsTran.position = -Vector3.one * 1000f;

        GameObject wingp = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.
            LoadResourcesAndInstantiate(id + "1", FrameBase.LoadType.Type_FightEffect, TextData.Asset_Prefab);
        if (wingp != null)
        {
            LoadOver(wingp,null);
        }
        UpdateAlpha(1.0f);
    }
    /// <summary>
    /// Scales from the recorded sizes, not the current ones, so repeated calls don't compound: a
    /// recorded 0.5 with scale 2 gives 1. mParticles is null until LoadOver has run.
    /// </summary>
    public void SetScale(float scale)
    {
        int length = mParticles.Length;
        for (int i = 0; i < length; ++i)
        {
            mParticles[i].startSize = mOldStartSize[i] * scale;
        }
    }
    void LoadOver(GameObject obj,params object[] args)
    {
        if (obj != null)
        {
            GameObject l = obj;
            l.transform.parent = this._wingsTranL;
            l.transform.localPosition = CommonUtil.V3Zero;
            l.transform.localScale = CommonUtil.V3One;
            mParticles = l.GetComponentsInChildren<ParticleSystem>();
            int tempCount = mParticles.Length;
            mOldStartSize = new float[tempCount];
            for (int i = 0; i < tempCount; ++i)
            {
                ParticleSystem tempParticle = mParticles[i];
                if (tempParticle == null)
                {
                    continue;
                }
                mOldStartSize[i] = tempParticle.startSize;
            }
            l = GameObject.Instantiate(l) as GameObject;
            l.transform.parent = this._wingsTranR;
            l.transform.localPosition = CommonUtil.V3Zero;
            l.transform.localScale = CommonUtil.V3One;
            ParticleSystem[] tempRight = l.GetComponentsInChildren<ParticleSystem>();
            Array.Resize(ref mParticles, tempCount + tempRight.Length);
            Array.Copy(tempRight, 0, mParticles, tempCount, tempRight.Length);
            Array.Resize(ref mOldStartSize, tempCount + tempRight.Length);
            // The clone holds the same particle systems in the same order, so the left half's
            // recorded sizes are copied into the right half.
            Array.Copy(mOldStartSize, 0, mOldStartSize, tempCount, tempRight.Length);
        }
    }
    /// <summary>
    /// 冲刺时翅膀飞走
    /// </summary>
    public void Hiden()
    {
        // Moves to CommonUtil.V3Out, not the -1000 park position used at init.
        _wingsTran.position = CommonUtil.V3Out;
    }
	
	/// <summary>
	/// 设置翅膀碰撞层级
	/// </summary>
	/// <param name="layerIndex"></param>
	public void SetLayer(int layerIndex)
	{
        // Only the root object's layer changes; child objects keep theirs.
        if (_wingsTran == null) return;

        ( _wingsTran).gameObject.layer = layerIndex;
	}
    public   void UpdateAlpha(float alpha)
    {
        if(_wingsMat==null)
        {
            return;
        }
        _wingsMat.SetFloat("_Alpha", alpha);
    }

    public  void PlaySpeedAnim()
    {
        // The two flags are always set opposite each other, so only one transition condition holds
        // at a time.
        _Animator.SetBool("ToSpeed", true);
        _Animator.SetBool("SpeedBack", false);
    }
    public  void PlayNormal()
    {
        _Animator.SetBool("SpeedBack", true);
        _Animator.SetBool("ToSpeed", false);
    }
}
