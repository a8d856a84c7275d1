/*
 * Plays UI skill and death effects in answer to events. Idle effect objects are pooled. A Show
 * handler takes the first pooled object when one exists. Otherwise it loads the prefab
 * asynchronously, and the load callback builds the effect. Each built effect is given
 * PutEffectSkill or PutDieEffect, which adds it back to its pool. Listeners are added in OnInit
 * and removed only in OnDestroy, so they stay active while the view is closed.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using System;
using Protocol;

public class UIEffectProxy : FrameBase.BaseViewProxy {
	
	private UIEffectView mUIEffectView;
	/// <summary>
	/// An effect is in its list only while idle. Taking one removes it from index 0.
	/// </summary>
	private List<SkillEffect> mSkillEffect = new List<SkillEffect>();
	private List<DieEffect> mDieEffect = new List<DieEffect>();
	public UIEffectProxy()
	{
	}
	#region Init
	public override void OnInit(GameObject obj)
	{
		mView = new UIEffectView(obj);
		mUIEffectView = mView as UIEffectView;
		EventManager eMgr = Singleton<EventManager>.Instance;
		eMgr.AddEventListener(GameEventDefine.Action_ShowSkillEffect,ShowSkillEffect);
		eMgr.AddEventListener(GameEventDefine.Action_ShowSkillEffect2,ShowSkillEffect2);
		eMgr.AddEventListener(GameEventDefine.Action_DieEffect,ShowDieEffect);
		OnOpen();
	}
	#endregion
	private void ShowDieEffect(object obj)
	{
		if(mDieEffect.Count>0)
		{
			DieEffect de = mDieEffect[0];
			// The event argument must be a boxed Vector3, or the cast throws.
			de.SetData((Vector3)obj);
			mDieEffect.RemoveAt(0);
		}
		else
		{
			// The position is passed through as args[0] of LoadDieEffectOver.
			SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(UIResourceDefine.UIPrefabPath[UI_SkinID.UI_DieEffect],LoadType.Type_UI,LoadDieEffectOver,TextData.Asset_Prefab,obj);
		}
	}
	private void PutDieEffect(DieEffect se)
	{
		mDieEffect.Add(se);
	}
	private void LoadDieEffectOver(GameObject obj,object[] args)
	{
		
		DieEffect se = obj.AddComponent<DieEffect>();
		// Death effects are parented under _effectPos2 and reset to unit scale.
		obj.transform.parent = mUIEffectView._effectPos2.transform;
		obj.transform.localScale = CommonUtil.V3One;
		se.Init(PutDieEffect);
		se.SetData((Vector3)args[0]);
	}
	private void ShowSkillEffect(object obj)
	{
		string effectName =(string)obj;
		if(mSkillEffect.Count>0)
		{
			SkillEffect se = mSkillEffect[0];
			se.SetData(effectName,mUIEffectView._effectPos.transform);
			mSkillEffect.RemoveAt(0);
		}
		else
		{
			SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(UIResourceDefine.UIPrefabPath[UI_SkinID.UI_SkillEffect],LoadType.Type_UI,LoadEffectOver,TextData.Asset_Prefab,obj);
		}
	}
	private void LoadEffectOver(GameObject obj,object[] args)
	{
		// Fresh effects join the pool only through the callback. They are not added here.
		SkillEffect se = new SkillEffect(obj,PutEffectSkill);
		se.SetData((string)args[0],mUIEffectView._effectPos.transform);
	}
	private void LoadEffectOver2(GameObject obj,object[] args)
	{
		SkillEffect se = new SkillEffect(obj,PutEffectSkill);
		// args[0] is the effect name and args[1] the snake position, in the order passed as
		// trailing load arguments in ShowSkillEffect2.
		se.SetData((string)args[0],mUIEffectView._effectPos2.transform,(Vector3)args[1]);
	}
	private void PutEffectSkill(SkillEffect se)
	{
		mSkillEffect.Add(se);
	}
	
	//正常的显示技能特效
	private void ShowSkillEffect2(object obj)
	{
		SnakeBase sb = obj as SnakeBase;
		SnakeData sd = sb.GetSnakeData();
		// "-1" marks a skin with no skill, and nothing is shown.
		string skillId = Singleton<DressDataManager>.Instance.GetSkillID(sd.skinID,sd.skinLevel);
		if(!skillId.Equals("-1"))
		{
			Skill sk = Singleton<SkillManager>.Instance.GetSkill(skillId);
			if(sk != null)
			{
				// This return also skips the hit effect below.
				if(sk.triggerCondition != 3)//主动触发才会出现施法特效
					return ;
				// The cast effect needs the snake on camera. The local snake always shows it, and
				// other snakes show it only when CastIsBroadcast is 1.
				if(Singleton<CamerManager>.Instance.IsPointInCamera(sb.mPos))
				{
					if(sb.IsSelf)//自己播放出来特效
					{
						if(mSkillEffect.Count>0)
						{
							SkillEffect se = mSkillEffect[0];
							se.SetData(sk.CastEffect,mUIEffectView._effectPos.transform,sb.mPos);
							mSkillEffect.RemoveAt(0);
						}
						else
						{
							SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(UIResourceDefine.UIPrefabPath[UI_SkinID.UI_SkillEffect],LoadType.Type_UI,LoadEffectOver2,TextData.Asset_Prefab,sk.CastEffect,sb.mPos);
						}
					}
					else if(sk.CastIsBroadcast == 1)//播放了
					{
						if(mSkillEffect.Count>0)
						{
							SkillEffect se = mSkillEffect[0];
							se.SetData(sk.CastEffect,mUIEffectView._effectPos.transform,sb.mPos);
							mSkillEffect.RemoveAt(0);
						}
						else
						{
							SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(UIResourceDefine.UIPrefabPath[UI_SkinID.UI_SkillEffect],LoadType.Type_UI,LoadEffectOver2,TextData.Asset_Prefab,sk.CastEffect,sb.mPos);
						}
					}
				}
				// The hit effect does not depend on the camera check above. An empty HitEffect
				// name skips it.
				if(sk.HitEffect.Length > 0)//受击
				{
					if(sb.IsSelf || sk.HitIsBroadcast == 1)//播放了
					{
						// The scene effect pool is tried first, and on a miss the effect is loaded
						// and played in HitEffectLoadOver.
						EffectControl n_control = Singleton<SceneEffectManager>.Instance.Pop(sk.HitEffect,false);
						if(n_control != null)
						{
							n_control.transform.position = sb.mPos;
							n_control.OnPlay(null);
						}
						else
						{
							SingletonExtendMono<ResourceManager>.Instance.LoadEffect(sk.HitEffect,LoadType.Type_FightEffect,HitEffectLoadOver,TextData.Asset_Prefab,sb.mPos,sk.HitEffect);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// args[0] is the position and args[1] the effect name, matching the trailing arguments of
	/// LoadEffect above.
	/// </summary>
	private void HitEffectLoadOver(GameObject obj,object[] args)
	{
		if( obj ==null)
		{
			GameDebug.LogError("HitEffectLoadOver obj is null");
			return ;
		}
		EffectControl n_control = obj.AddComponent<EffectControl>();
		n_control.Name = (string)args[1];
		n_control.transform.position = (Vector3)args[0];
		n_control.OnPlay(null);
	}
	#region Dispose
	
	public override void OnOpen()
	{
		base.OnOpen();
	}
	
	public override void OnClose()
	{
		base.OnClose();
	}
	
	public override void OnDestroy()
	{
		// Idle skill effects are dropped from the pool, and the three event listeners added in
		// OnInit are removed.
		mSkillEffect.Clear();
		EventManager eMgr = Singleton<EventManager>.Instance;
		eMgr.RemoveEventListener(GameEventDefine.Action_ShowSkillEffect,ShowSkillEffect);
		eMgr.RemoveEventListener(GameEventDefine.Action_ShowSkillEffect2,ShowSkillEffect2);
		eMgr.RemoveEventListener(GameEventDefine.Action_DieEffect,ShowDieEffect);
		base.OnDestroy();
		mUIEffectView = null;
	}
	#endregion
}
