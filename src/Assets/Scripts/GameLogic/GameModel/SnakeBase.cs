/*
 * Base MonoBehaviour for one snake in a fight scene. It keeps the snake's SnakeData, head position
 * and heading, and each frame drives the mesh, head, name label and attached items and effects
 * from that data. Server-driven changes come in through UpdateBuff, UpdateAttribute, SetGun,
 * SetTools, FixedPostion, OnDie and OnRevive. These change speed, eat range, the invulnerability
 * blink and which items hang on the body. Update runs the blink timer and starts at most one
 * queued asset load per frame; LateUpdate checks food, rebuilds the mesh through updateMesh, then
 * places the head and name label. SetSnakeData must run before most members, because it creates
 * the mesh and head that they use.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using DG.Tweening;
using Protocol;

/// <summary>
/// Abstract base: the hooks with empty bodies near the end (target position, path fix, collision,
/// camera follow, message timing) do nothing here and only act when a subclass overrides them.
/// </summary>
public abstract class SnakeBase : MonoBehaviour , IFightObject
{
	/// <summary>
	/// Shared model of the snake: nodes, radius, camp, flags. It stays null until SetSnakeData, and
	/// LateUpdate skips all mesh work while it is null.
	/// </summary>
	protected SnakeData mSnakeData;
	/// <summary>
	/// Seconds of blink left, counted down by UpdateSnakeBornAplha; -1 means no blink is running.
	/// </summary>
	protected float mBornTime = -1f;
	/// <summary>
	/// Only the alpha channel changes here. It swings between 0.3 and 1 while mBornTime is
	/// positive.
	/// </summary>
	protected UnityEngine.Color mColor = Color.white;
	/// <summary>
	/// Direction of the alpha swing, +1 or -1, flipped whenever the alpha hits either bound.
	/// </summary>
	protected int mColorDir = -1;
	protected bool mUpdateBorn = false;
	protected NewSnakeMesh mSnakeMesh;
	/// <summary>
	/// Speed currently in use. The isSpeedUp, SpeedUpSpeed and NormalSpeed setters keep it equal to
	/// mSpeedUpSpeed while sprinting and to mNormalSpeed otherwise.
	/// </summary>
	protected int mMoveSpeed = 30;
	protected int mNormalSpeed = 30;
	protected int mSpeedUpSpeed = 60;
	protected bool mSpeedUp = false;
	/// <summary>
	/// Head position in world space: map x goes into x and map y goes into z.
	/// </summary>
	public Vector3 mPos = Vector3.zero;
	protected bool mIsSelf = false;
	/// <summary>
	/// Active buffs, changed only by UpdateBuff. Removal matches on the instance id, while
	/// CanEatTools matches on buffMetaId.
	/// </summary>
	protected List<PsBuffInfo> mBuffList = new List<PsBuffInfo>();
	
	protected PsElementType mType;
	public int SnakeKillNum = 0;
	
	/// <summary>
	/// Heading in degrees in [0, 360), measured from +x. UpdateAngle sets mEndAngle as the target
	/// and mDirAngle (+1 or -1) as the turn direction.
	/// </summary>
	protected float mCurAngle ;
	protected int mDirAngle ;
	protected float mEndAngle ;
	protected float oldAngle;
	protected float deltTime;
	/// <summary>
	/// Unit heading components; X maps to world x and Y to world z, so every forward vector here is
	/// built as (mCurDirX, 0, mCurDirY).
	/// </summary>
	public float mCurDirX ;
	public float mCurDirY ;
	protected FightNameItemProxy mUIProxy ;
	protected Transform mUITransform;
	
	public SnakeHead mHead;
	protected EffectControl mBuffEffect;
	protected Transform mBuffEffectTran;
	protected EffectControl mMoveEffectTran;
	protected EffectControl mSkinEffect ;

	protected EffectControl mFireEffect;
	protected bool mFireEffectLoading = false;

	protected int mSnakeType = -1;

	protected float cp;
	protected float cq;
	
	/// <summary>
	/// Extra eat radius granted by a buff. UpdateAttribute folds it into mEatRange.
	/// </summary>
	protected float mAttribute_EatR = 0f;

	protected Transform mPendantObj;
	public bool Rebuild = false;

	/// <summary>
	/// Food pickup radius, recomputed only when an ATTR_FOOD_EAT_RANGE attribute arrives.
	/// </summary>
	public float mEatRange;
	public bool mPlayDieAnim;
	protected Texture mSnakeTex;
	/// <summary>
	/// OnDie plays its death effect only when this is non-null; the effect it plays is a fixed id,
	/// not this value.
	/// </summary>
	public string mDieEffect;
	
	/// <summary>
	/// Plays a one-shot effect at the head, pointing along the heading. A pooled instance plays at
	/// once. Otherwise the effect loads asynchronously and LoadFireEffectOver plays it.
	/// FireEffectPlayOver clears both fields when playback ends so the next call can play again.
	/// </summary>
	public void PlayFireEffect(string fireEffect)
	{
		// A load is already in flight; a second request here would start a duplicate load.
		if(mFireEffect == null && mFireEffectLoading)
		{
			return;
		}
		
		mFireEffect = Singleton<SceneEffectManager>.Instance.Pop(fireEffect);
		if(mFireEffect == null)
		{
			mFireEffectLoading = true;
			SingletonExtendMono<ResourceManager>.Instance.LoadEffect(fireEffect , LoadType.Type_FightEffect , LoadFireEffectOver , TextData.Asset_Prefab , fireEffect);
		}
		else
		{
			Vector3 t_forward = CommonUtil.V3Zero;
			t_forward.x = mCurDirX;
			t_forward.z = mCurDirY;
			// The heading lies in the XZ plane, so it is normalized to give a unit forward even if
			// the stored components drift from length 1.
			mFireEffect.transform.forward = t_forward.normalized;
			mFireEffect.transform.position = GetHeadPos();
			mFireEffect.SetOnePramEffectEvent(FireEffectPlayOver , null);
			mFireEffect.OnPlay();
		}
	}

	public int GetSnakeType()
	{
		return mSnakeType;
	}

	private void FireEffectPlayOver(System.Object obj)
	{
		mFireEffectLoading = false;
		mFireEffect = null;
	}

	/// <summary>
	/// Callback for the load started in PlayFireEffect. objs[0] is the effect name passed as the
	/// last load argument there.
	/// </summary>
	private void LoadFireEffectOver(GameObject obj , object[] objs)
	{
		if(obj == null)
		{
			return;
		}

		mFireEffect = obj.AddComponent<EffectControl>();
		mFireEffect.Name = (string)objs[0];
		
		Vector3 t_forward = CommonUtil.V3Zero;
		t_forward.x = mCurDirX;
		t_forward.z = mCurDirY;
		mFireEffect.transform.forward = t_forward.normalized;
		mFireEffect.transform.position = GetHeadPos();
		mFireEffect.SetOnePramEffectEvent(FireEffectPlayOver , null);
		mFireEffect.OnPlay();

	}

	protected static Texture mSnakeDieTex = null;

	/// <summary>
	/// Half of the scaled screen size, filled in lazily the first time UpdateNameUI runs; -1 marks
	/// it as not yet computed.
	/// </summary>
	private int _SceneX = -1;
	private int _SceneY = -1;
	
	/// <summary>
	/// Holds at most one buff effect. Assigning a new value first returns the old effect to the
	/// SceneEffectManager pool, so assigning null both releases and clears it. The transform is
	/// cached for the per-frame placement in updateMesh.
	/// </summary>
	public EffectControl BuffEffect
	{
		set
		{
			if(mBuffEffect != null)
				Singleton<SceneEffectManager>.Instance.Put(mBuffEffect);
			mBuffEffect = value;
			if(mBuffEffect != null)
				mBuffEffectTran = mBuffEffect.transform;
		}
		get{return mBuffEffect;}
	}
	
	/// <summary>
	/// Server correction for the player's own snake. The last point of the path is treated as the
	/// true head, and small drift is ignored. Example: local head (100,0,100) and server point
	/// (120,100) are 20 apart, under 35, so nothing moves. Larger gaps snap mPos and take the
	/// heading from the last two points, pointing from the last point toward the one before it. The
	/// path must hold at least one point.
	/// </summary>
	public void FixedPostion(List<PsVector> list)
	{
		if(!IsSelf)
			return;

		int _last = list.Count - 1;
		Vector3 pos = CommonUtil.V3Zero;
		pos.x = list[_last].x;
		pos.z = list[_last].y;
		// Runs before the distance test, so even an ignored correction resets the message timer.
		ClearSendMsgTime();
		if(Vector3.Distance(pos , mPos) < 35)
			return;
		cq = 0f;
		mPos = pos;
		
		if(list.Count > 1)
		{
			float offX = list[_last - 1].x - list[_last].x;
			float offY = list[_last - 1].y - list[_last].y;
			
			Vector3 temp = CommonUtil.V3Zero;
			temp.x = offX;
			temp.y = offY;
			temp = temp.normalized;
			float _angle = Vector3.Angle(temp , Vector3.right);
			if(temp.z < 0)
			{
				_angle = 360f - _angle;
			}
			mEndAngle = cp = mCurAngle;
			mCurDirX = temp.x;
			mCurDirY = temp.y;
		}
		// The data model gets the full path, so the body nodes follow the corrected head.
		mSnakeData.FixedPostion(list);
	}

	/// <summary>
	/// Gun currently carried. mLastData holds a gun that is still shrinking out, until GunTimeOut
	/// returns it to the pool.
	/// </summary>
	protected SceneGun mGunData;
	protected SceneGun mLastData;

	/// <summary>
	/// Tool currently carried. mLastTools holds the outgoing tool while its exit tween runs.
	/// </summary>
	protected SceneGun mTools;
	protected SceneGun mLastTools;

	protected Wings mWings;

	/// <summary>
	/// How the outgoing tool leaves: mine types shrink in place and keep following the body, while
	/// a shield flies home and is left to its tween.
	/// </summary>
	protected PsStateType mLastBackToolsType = PsStateType.STATE_UNKNOW;
	public SnakeState mState = SnakeState.Idle;
	/// <summary>
	/// True while an outgoing shield tween runs. While it is set, updateMesh and hidenAllEffect
	/// leave mTools' object where it is.
	/// </summary>
	protected bool mToolsMove = false;
	/// <summary>
	/// Load queue as two parallel lists: the asset id and its kind (0 skin effect, 1 wings, 2
	/// pendant). Entries are always added and removed in pairs, so index i of one list belongs to
	/// index i of the other.
	/// </summary>
	protected List<string> mLoadList = new List<string>(2);
	protected List<int> mLoadTypeList = new List<int>(2);

	/// <summary>
	/// Objects spaced along the body by ShowSkinEffect. Any not needed this frame are parked at
	/// V3Out2 rather than destroyed.
	/// </summary>
	protected List<GameObject> mSkinBodyEffect = new List<GameObject>();

	protected PsStateType mCurToolsType = PsStateType.STATE_UNKNOW;


	/// <summary>
	/// Takes the skin effect from the pool. If none is free, it queues a kind-0 load, whose result
	/// comes back through LoadOver with type 1.
	/// </summary>
	public virtual void SetSkinEffect(string effectID)
	{
		mSkinEffect = Singleton<SceneEffectManager>.Instance.Pop(effectID);
		if(mSkinEffect == null)
		{
			mLoadList.Add(effectID);
			mLoadTypeList.Add(0);
		}
	}

	/// <summary>
	/// Called every Update, so queued loads drain one per frame.
	/// </summary>
	public virtual void CheckLoadRes()
	{
		if(mLoadList.Count > 0)
		{
			StartLoad();
		}
	}
	
	/// <summary>
	/// Pops the front of both lists together. Kind 0 passes 1 and the id as extra arguments, which
	/// sends LoadOver into its skin-effect branch. Kind 1 passes the id for Wings.Init. Kind 2
	/// passes nothing extra.
	/// </summary>
	public virtual void StartLoad()
	{
		if(mLoadList.Count > 0)
		{
			string loadID = mLoadList[0];
			int type = mLoadTypeList[0];
			mLoadList.RemoveAt(0);
			mLoadTypeList.RemoveAt(0);
			
			switch(type)
			{
			case 0:
				SingletonExtendMono<ResourceManager>.Instance.LoadEffect(loadID ,  LoadType.Type_FightEffect , LoadOver , TextData.Asset_Prefab ,  1 , loadID);
				break;
			case 1:
				SingletonExtendMono<ResourceManager>.Instance.LoadEffect(loadID ,  LoadType.Type_Wings , LoadWingsOver , TextData.Asset_Prefab , loadID);
				break;
			case 2:
				SingletonExtendMono<ResourceManager>.Instance.LoadEffect(loadID , LoadType.Type_Wings , LoadPendantOver , TextData.Asset_Prefab);
				break;
			}
		}
	}
	
	public Vector3 GetHeadPos()
	{
		return mSnakeMesh.HeadPos();
	}

	/// <summary>
	/// Camera target ahead of the head by 1.852 × radius along the heading. Example: R = 10 and
	/// heading (1,0) give mPos + (18.52, 0, 0).
	/// </summary>
	public Vector3 GetSnakeCamerFollowerPoint()
	{
		Vector3 t_temp = CommonUtil.V3Zero;
		float _r = mSnakeData.R * 1.852f;
		t_temp.x = _r * mCurDirX;
		t_temp.z = _r * mCurDirY;
		return mPos + t_temp;
	}

	/// <summary>
	/// If the snake's data is gone by the time the load finishes, the object is destroyed instead
	/// of attached. Wings scale with radius / 6, so R = 6 gives scale 1.
	/// </summary>
	protected virtual void LoadWingsOver(UnityEngine.GameObject obj , params object[] args)
	{
		if(mSnakeData == null)
		{
			UnityEngine.Object.DestroyImmediate(obj);
			return;
		}
		
		mWings = new Wings();
		mWings.Init(obj , (string)args[0]);
		
		mWings._wingsTran.localScale = CommonUtil.V3One * mSnakeData.R / 6f;
		if(IsSelf)
			mWings.SetLayer(10);
	}



	/// <summary>
	/// Queues wings (only ids longer than 2 chars) and a pendant for async loading. The speed
	/// effect is applied to the body material right away, with a synchronous texture load.
	/// </summary>
	public virtual void SetPart(string swing , string speedEffect , string pendantID)
	{
		if(swing != null && swing.Length > 2)
		{
			mLoadList.Add(swing);
			mLoadTypeList.Add(1);
		}
		
		if(pendantID != null && pendantID.Length > 0)
		{
			mLoadList.Add(pendantID);
			mLoadTypeList.Add(2);
		}

		// An id shorter than 2 chars is swapped for the DressDataManager default. A null id is not
		// swapped and goes to GetItem as is.
		if(speedEffect != null && speedEffect.Length < 2)
		{
			speedEffect = Singleton<DressDataManager>.Instance.GetSpeedEffect("301000" , 1);
		}

		Speed t_speddItem = Singleton<SpeedDataManager>.Instance.GetItem(speedEffect);

		Texture2D t_tempTex = SingletonExtendMono<ResourceManager>.Instance.LoadResources(t_speddItem.ParamA1 , LoadType.Type_SnakeOtherTex , TextData.Asset_Tga) as Texture2D;

		mSnakeMesh._meshRenderer.material.SetTexture("_EffectTex" , t_tempTex);

		Color color = Color.white;
		// Config values are 0–255 and the shader expects 0–1. Example: 255 gives 1 and 128 gives
		// about 0.502.
		color.r = t_speddItem.ParamA2 / 255f;
		color.g = t_speddItem.ParamA3 / 255f;
		color.b = t_speddItem.ParamA4 / 255f;
		color.a = t_speddItem.ParamA5 / 255f;
		Vector4 speed = Vector4.zero;
		// ParamA6–A9 fill the shader's _Speed vector, and ParamA10–A11 below set the tiling of
		// _EffectTex.
		speed.x = t_speddItem.ParamA6;
		speed.y = t_speddItem.ParamA7;
		speed.z = t_speddItem.ParamA8;
		speed.w = t_speddItem.ParamA9;

		mSnakeMesh._meshRenderer.material.SetColor("_MainColor" , color);
		mSnakeMesh._meshRenderer.material.SetVector("_Speed" , speed);
		Vector2 tilling = Vector2.one;
		tilling.x = t_speddItem.ParamA10;
		tilling.y = t_speddItem.ParamA11;

		mSnakeMesh._meshRenderer.material.SetTextureScale("_EffectTex" , tilling);
	}
	
	
	/// <summary>
	/// Picks the label colour. The player's own snake always gets SourceNameColor. During a running
	/// guide, other snakes get it only in MatchGuide. In blue or red camps, other snakes get it
	/// only when they share the local player's camp. Every other case gets TargetNameColor. The
	/// label transform is cached here for the per-frame placement.
	/// </summary>
	public void SetNameUI(FightNameItemProxy proxy)
	{
		mUIProxy = proxy;
		mUITransform = mUIProxy.mView.gameObject.transform;

		PsCampType camp = mSnakeData.camp;
		if(camp == PsCampType.CAMP_BLUE)
		{
			if(IsSelf)
			{
				mUIProxy.SetNameColor(TextData.SourceNameColor);
			}
			else
			{
				if(GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning())
				{
					if(GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
					{
						mUIProxy.SetNameColor(TextData.SourceNameColor);
					}
					else
					{
						mUIProxy.SetNameColor(TextData.TargetNameColor);
					}
				}
				else
				{
					if(Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == PsCampType.CAMP_BLUE)
					{
						mUIProxy.SetNameColor(TextData.SourceNameColor);
					}
					else
					{
						mUIProxy.SetNameColor(TextData.TargetNameColor);
					}
				}
			}
		}
		else if(camp == PsCampType.CAMP_RED)
		{
			if(IsSelf)
			{
				mUIProxy.SetNameColor(TextData.SourceNameColor);
			}
			else
			{
				if(GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning())
				{
					if(GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
					{
						mUIProxy.SetNameColor(TextData.SourceNameColor);
					}
					else
					{
						mUIProxy.SetNameColor(TextData.TargetNameColor);
					}
				}
				else
				{
					if(Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == PsCampType.CAMP_RED)
					{
						mUIProxy.SetNameColor(TextData.SourceNameColor);
					}
					else
					{
						mUIProxy.SetNameColor(TextData.TargetNameColor);
					}
				}
			}
		}
		else
		{
			if(IsSelf)
			{
				mUIProxy.SetNameColor(TextData.SourceNameColor);
			}
			else
			{
				mUIProxy.SetNameColor(TextData.TargetNameColor);
			}
		}
		
		
		
	}

	/// <summary>
	/// Same effect as SetState, but virtual, so calls through this one reach subclass overrides
	/// while SetState never does.
	/// </summary>
	public virtual void SetSnakeState(SnakeState state)
	{
		mState = state;
	}
	
	/// <summary>
	/// Returns false when any active buff's meta id equals any id in the list. An empty list or an
	/// empty buff list returns true.
	/// </summary>
	public virtual bool CanEatTools(List<string> list)
	{
		int count = list.Count;
		int buffSize = mBuffList.Count;
		
		for(int i = 0 ; i < count ; ++ i)
		{
			for(int j = 0 ; j < buffSize ; j ++)
			{
				if(mBuffList[j].buffMetaId.Equals(list[i]))
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Removals run before additions, so a message that removes one buff and adds another leaves
	/// only the new one. Each removal id drops only the first buff whose instance id matches.
	/// </summary>
	public virtual void UpdateBuff(GcBuffChange buff)
	{
		List<PsBuffInfo> _toAdd = buff.buffs;
		List<string> _toDelete = buff.removeBuffIds;
		int buffSize = mBuffList.Count;
		string effectID = string.Empty;

		PsBuffInfo t_buffInfo = null;
		string _buffID = null;
		for(int i = 0 ; i < _toDelete.Count ; i ++)
		{
			buffSize = mBuffList.Count;
			for(int j = 0 ; j < buffSize ; j ++)
			{
				t_buffInfo = mBuffList[j];
				_buffID = t_buffInfo.buffMetaId;

				if(t_buffInfo.id.Equals(_toDelete[i]))
				{
					// Only buffs whose config names an effect release the shared buff-effect slot
					// on removal.
					effectID = Singleton<BuffDataManager>.Instance.GetBuffData(t_buffInfo.buffMetaId).effect;
					if(effectID != null && effectID.Length > 0)
						BuffEffect = null;
					
					// These two meta ids start the blink in the add loop below, so removing them
					// ends it at once.
					if(_buffID.Equals("20101") || _buffID.Equals("20106"))
						ClearBornAlpha();
					else if(_buffID.Equals("10301"))
					{
						// mEatRange is not recomputed here. The smaller radius takes effect at the
						// next ATTR_FOOD_EAT_RANGE update.
						mAttribute_EatR = 0;
					}
					
					mBuffList.RemoveAt(j);
					
					break;
				}
			}
		}
		
		for(int i = 0 ; i < _toAdd.Count ; i ++)
		{
			mBuffList.Add(_toAdd[i]);
			t_buffInfo = _toAdd[i];
			_buffID = t_buffInfo.buffMetaId;

			BuffData _data = Singleton<BuffDataManager>.Instance.GetBuffData(t_buffInfo.buffMetaId);

			effectID = _data.effect;
			if(effectID != null && effectID.Length > 0)
			{
				// There is a single buff-effect slot, so a newly added buff with an effect
				// replaces the current one, and the setter returns the old one to the pool. If the
				// pool is empty, LoadOver fills the slot later with type 3.
				BuffEffect = Singleton<SceneEffectManager>.Instance.Pop(effectID);
				if(BuffEffect == null)
				{
					SingletonExtendMono<ResourceManager>.Instance.LoadEffect(effectID , LoadType.Type_FightEffect , LoadOver , TextData.Asset_Prefab , 3 , effectID);
				}
			}

			if(_buffID.Equals("20101") || _buffID.Equals("20106"))
				SetBornAlpha(_buffID);
			else if(_buffID.Equals("10301"))
			{
				mAttribute_EatR = Singleton<BuffDataManager>.Instance.GetCiTieR();
				// The tools UI event fires only for the local player's snake. It reuses one static
				// config object, created on first use.
				if(mSnakeData.playerId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
				{
					if(GameConfig.sToolsUIConfig == null)
						GameConfig.sToolsUIConfig = new GameConfig.ToolsUIConfig();
					GameConfig.sToolsUIConfig.icon = _data.assert;
					GameConfig.sToolsUIConfig.name = _data.name;
					Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_AddToolsShowUI , GameConfig.sToolsUIConfig);
				}

			}
			else if(_buffID.Equals("10302"))
			{
				if(mSnakeData.playerId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
				{
					if(GameConfig.sToolsUIConfig == null)
						GameConfig.sToolsUIConfig = new GameConfig.ToolsUIConfig();
					GameConfig.sToolsUIConfig.icon = _data.assert;
					GameConfig.sToolsUIConfig.name = _data.name;
					Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_AddToolsShowUI , GameConfig.sToolsUIConfig);
				}
			}

		}

	}

	public void SetState(SnakeState state)
	{
		mState = state;
	}

	public void SetBulletCount(int count)
	{
		mSnakeData.bulletCount = count;
	}

	public SnakeData GetSnakeData()
	{
		return mSnakeData;
	}


	/// <summary>
	/// Speeds go through the property setters, so mMoveSpeed follows whichever mode is active.
	/// </summary>
	public virtual void UpdateAttribute(PsAttributeInfo info)
	{
		if(info.type == PsAttributeType.ATTR_SNAKE_SPEED)
		{
			NormalSpeed = (int)info.value;;
		}
		else if(info.type == PsAttributeType.ATTR_SNAKE_SPRINT_SPEED)
		{
			SpeedUpSpeed = (int)info.value;
		}
		else if(info.type == PsAttributeType.ATTR_FOOD_EAT_RANGE)
		{
			mEatRange = (int)info.value;
			// The value is truncated to int first. Example: ToR 10, mAttribute_EatR 5 and value
			// 20.7 give 10 × 1.5 + 5 + 20 + 3 = 43.
			mEatRange = mSnakeData.ToR * 1.5f + mAttribute_EatR + mEatRange + 3;
		}
	}
	
	public void SetElementType(PsElementType eletype)
	{
		mType = eletype;
	}
	
	public PsElementType GetElementType()
	{
		return mType;
	}


	public bool IsSelf
	{
		set{mIsSelf = value;}
		get{return mIsSelf;}
	}

	public bool GetUpdateData()
	{
		return mSnakeData.updateData;
	}

	public bool GetActive()
	{
		return mSnakeData.active;
	}

	public Vector4 GetNodeLast()
	{
		return (Vector4)mSnakeData.nodeList[mSnakeData.nodeList.Count - 1];
	}

	public string GetRoleID()
	{
		return mSnakeData.playerId;
	}
	public PsCampType GetRoleCamp()
	{
		return mSnakeData.camp;
	}
	public string GetName()
	{
		return mSnakeData.name;
	}
	public int GetSex()
	{
		return mSnakeData.sex;
	}
	/// <summary>
	/// Robots get a random city. Roles get their stored location, or a fixed default when it is
	/// empty or contains either of two marker substrings. Any other element type gets an empty
	/// string.
	/// </summary>
	public string GetLocal()
	{
		if(mType == PsElementType.ROBOT)
		{
			return RandomCity.Intance.GetRandonCity();
		}
		else if(mType == PsElementType.ROLE)
		{
			if(string.IsNullOrEmpty(mSnakeData.local) || mSnakeData.local.Contains("失败") || mSnakeData.local.Contains("未知"))
			{
				return "中国";
			}
			return mSnakeData.local;
		}
		return string.Empty;
	}

	public int GetLength()
	{
		return (int)mSnakeData.length;
	}
	public int GetHp()
	{
		return mSnakeData.hp;
	}

	public float GetR()
	{
		return mSnakeData.R;
	}

	public string GetSkinId()
	{
		return mSnakeData.skin;
	}
	
	/// <summary>
	/// True when this snake's head lies strictly within R of any node of the target, comparing head
	/// (x, z) with node (x, y). Example: R = 5, node (10,10) and head (13,14) give distance exactly
	/// 5, which is not a hit.
	/// </summary>
	protected virtual bool CheckColliderSnake(SnakeBase target)
	{
		List<Vector2> _list = target.mSnakeData.nodeList;
		int length = _list.Count;
		int i = 0;
		bool bo = false;
		for(; i < length ; i ++)
		{
			Vector4 vec = (Vector4)_list[i];
			float dis = CommonUtil.Magnitude(vec.x - mPos.x , vec.y - mPos.z);
			if(dis < mSnakeData.R)
			{
				bo = true;
				break;
			}
		}
		
		//添加蛇身最后一个节点做判断
		if(i >= length && length > 0)
		{
			Vector4 vec = (Vector4)_list[length - 1];
			float dis = CommonUtil.Magnitude(vec.x - mPos.x , vec.y - mPos.z);
			if(dis < mSnakeData.R)
			{
				bo = true;
			}
		}
		
		return bo;
	}

	protected virtual void Awake()
	{
	}

	/// <summary>
	/// Vector3.Angle returns 0–180, so a negative y maps to 360 minus that value, putting the
	/// result in [0, 360). Example: direction (0,-1) gives 90, so the angle becomes 270. The start
	/// and target angles are equal afterwards, so no turn is pending.
	/// </summary>
	public virtual void InitPosAndDir(float x , float y, float dirx , float diry)
	{
		if(!IsSelf)
		{
			Rebuild = true;
		}
		
		mPos.x = x;
		mPos.z = y;
		mCurDirX = dirx;
		mCurDirY = diry;
		Vector3 temp = CommonUtil.V3Zero;
		temp.x = dirx;
		temp.y = diry;
		mCurAngle = Vector3.Angle(temp , Vector3.right);
		if(temp.y < 0)
		{
			mCurAngle = 360 - mCurAngle;
		}
		mEndAngle = mCurAngle;
	}

	public void SetMainColor(Color color)
	{
		mSnakeMesh.SetMainColor(color);
	}
	
	/// <summary>
	/// The mesh and head are built only on the first call, and later calls reuse them with new
	/// data. The head goes on child 0, so the object needs at least one child. ClearBornAlpha needs
	/// mSnakeMesh, so it must stay after the creation block.
	/// </summary>
	public virtual void SetSnakeData(SnakeData gSnake)
	{
		mSnakeData = gSnake;
		if (mSnakeMesh == null)
		{
			mSnakeMesh = new NewSnakeMesh(this, false);
			
			mHead = transform.GetChild(0).gameObject.AddComponent<SnakeHead>();
			mHead.Init(GameConfig.SnakeHeadR * mSnakeMesh.GetActorAsset().SnakeZip, IsSelf, mSnakeMesh.GetActorAsset());
			mHead.InitCollider(this , ChangeForwardByCollision , ChangeForwardByExit);

		}
		
		ClearBornAlpha();
	}
	
	/// <summary>
	/// Switches every sprint-dependent part together: mesh, wing animation, skin (when the actor
	/// asset asks for it), head animation and mMoveSpeed. It needs mHead and mSnakeData to be set.
	/// </summary>
	public virtual bool isSpeedUp
	{
		set
		{
			mSpeedUp = value;
			mSnakeMesh.UpdateSpeedUp(mSpeedUp);
			if(mSpeedUp)
			{
				if(mWings != null)
				{
					mWings.PlaySpeedAnim();
				}
				if(mSnakeData.actorAsset.SpeedChangeSkin)
				{
					mSnakeMesh.SetSkin(true);
				}
				mHead.SnakeToSpeed();
				mMoveSpeed = mSpeedUpSpeed;
			}
			else
			{
				if(mWings != null)
				{
					mWings.PlayNormal();
				}
				if(mSnakeData.actorAsset.SpeedChangeSkin)
				{
					mSnakeMesh.SetSkin(false);
				}
				mHead.SnakeToSpeedBack();
				mMoveSpeed = mNormalSpeed;
			}
		}
		get
		{
			return mSpeedUp;
		}
	}
	
	/// <summary>
	/// Only updates mMoveSpeed while sprinting. Example: when not sprinting, setting 80 stores it,
	/// and it takes effect on the next sprint.
	/// </summary>
	public int SpeedUpSpeed
	{
		set
		{
			mSpeedUpSpeed = value;
			if(mSpeedUp)
				mMoveSpeed = mSpeedUpSpeed;
		}
		
		get
		{
			return mSpeedUpSpeed;
		}
	}
	
	/// <summary>
	/// Only updates mMoveSpeed while not sprinting. Example: while sprinting, setting 40 leaves
	/// mMoveSpeed at the sprint value.
	/// </summary>
	public int NormalSpeed
	{
		set
		{
			mNormalSpeed = value;
			if(!mSpeedUp)
				mMoveSpeed = mNormalSpeed;
		}
		get
		{
			return mNormalSpeed;
		}
	}

	/// <summary>
	/// The blink length comes from GetWuDiTime for the buff id.
	/// </summary>
	protected virtual void SetBornAlpha(string id)
	{
		mUpdateBorn = true;
		mBornTime = Singleton<BuffDataManager>.Instance.GetWuDiTime(id);
	}
	
	/// <summary>
	/// Ends the blink at once at full opacity, then sets layer 10 according to the shadow setting.
	/// None leaves layers untouched, and OnlySelf changes only the player's own snake.
	/// </summary>
	protected virtual void ClearBornAlpha()
	{
		mBornTime = -1f;
		mColor = Color.white;
		mSnakeMesh.UpdateAlpha(1f);
		if(mWings != null)
		{
			mWings.UpdateAlpha(1f);
		}
		if(mHead != null)
		{
			mHead.SetAlpha(mColor.a);
		}

		mUpdateBorn = false;
		switch(GameConfig.shadowType)
		{
		case GameConfig.ShadowType.None:
			break;
		case GameConfig.ShadowType.OnlySelf:
			if(IsSelf)
			{
				gameObject.layer = 10;
				if(mWings != null)
				{
					mWings.SetLayer(10);
				}
			}
			break;
		case GameConfig.ShadowType.All:
			gameObject.layer = 10;
			if(mWings != null)
			{
				mWings.SetLayer(10);
			}
			break;
		}
	}

	protected float mDieAnimAllTime = 0.7f;

	/// <summary>
	/// The countdown runs even while the mesh is not being drawn; the label is just kept off-screen
	/// then. Example: at 60 fps the alpha drops about 0.0167 per frame, so it goes from 1 to 0.3 in
	/// about 0.7 s and a full swing takes about 1.4 s. When time runs out, it does the same reset
	/// as ClearBornAlpha.
	/// </summary>
	protected virtual void UpdateSnakeBornAplha()
	{
		if(!mUpdateBorn)
			return;
		
		if(mBornTime > 0)
		{
			mBornTime -= Time.deltaTime;
		}
		
		if(!mSnakeData.updateMesh)
		{
			if(mUITransform != null && mUITransform.position != CommonUtil.V3Out)
			{
				mUITransform.position = CommonUtil.V3Out;
			}
			return;
		}


		if(mBornTime > 0)
		{
			mColor.a += Time.deltaTime * mColorDir;
			if(mColor.a > 1)
			{
				mColor.a = 1;
				mColorDir = -1;
			}
			else if(mColor.a < 0.3f)
			{
				mColor.a = 0.3f;
				mColorDir = 1;
			}
			mSnakeMesh.UpdateAlpha(mColor.a);
			if(mWings != null)
			{
				mWings.UpdateAlpha(mColor.a);
			}
			if(mHead != null)
			{
				mHead.SetAlpha(mColor.a);
			}
		}
		else
		{
			mColor = Color.white;
			mSnakeMesh.UpdateAlpha(1f);
			if(mWings != null)
			{
				mWings.UpdateAlpha(1f);
			}
			if(mHead != null)
			{
				mHead.SetAlpha(1f);
			}
			mUpdateBorn = false;
			
			switch(GameConfig.shadowType)
			{
			case GameConfig.ShadowType.None:
				break;
			case GameConfig.ShadowType.OnlySelf:
				if(IsSelf)
				{
					gameObject.layer = 10;
					if(mWings != null)
					{
						mWings.SetLayer(10);
					}
				}
				break;
			case GameConfig.ShadowType.All:
				gameObject.layer = 10;
				if(mWings != null)
				{
					mWings.SetLayer(10);
				}
				break;
			}
		}
	}

	protected virtual void Update()
	{
		UpdateSnakeBornAplha();
		CheckLoadRes();
	}

	protected float mDieAnimTime = 0f;
	protected bool mDieAnimPlaying = false;

	/// <summary>
	/// Fades over mDieAnimAllTime (0.7 s) using the time OnDie reset to 0. Example: at 0.35 s,
	/// alpha = 1 − 0.35 / 0.7 = 0.5. After that, the own snake reports its death to the manager,
	/// the mesh is cleared and the head is parked at V3Out2.
	/// </summary>
	protected virtual void UpdateDie()
	{
		mDieAnimTime += Time.deltaTime;

		if(mDieAnimTime <= mDieAnimAllTime)
		{
			float alpha = 1 - mDieAnimTime / mDieAnimAllTime;
			mSnakeMesh.UpdateDie(alpha);
			if(mWings != null)
			{
				mWings.UpdateAlpha(alpha);
			}
			if(mHead != null)
			{
				mHead.SetAlpha(alpha);
			}
		}
		else
		{
			mDieAnimPlaying = false;
			if(IsSelf)
			{
				Singleton<SceneSnakeManager>.Instance.SelfDie();
			}
			mSnakeMesh.ClearMesh();
			if(mHead._tran.position != CommonUtil.V3Out2)
			{
				mHead._tran.position = CommonUtil.V3Out2;
			}
		}
	}

	/// <summary>
	/// Both angles are normalized to [0, 360) (the +720 handles inputs down to −720), and the
	/// shorter turn is chosen. Example: current 350 and new 10 give sub = −340, so the turn is 20
	/// with direction +1, and 370 normalizes to 10. Current 10 and new 350 give direction −1 and
	/// end at 350.
	/// </summary>
	public void UpdateAngle(float angle)
	{
		float _newAngle = (angle + 720) % 360;
		float _curAngle = (mCurAngle + 720) % 360;
		float sub = _newAngle - _curAngle;
		if(sub > 0)
		{
			if(sub > 180)
			{
				sub = 360 - sub;
				mDirAngle = -1;
				mEndAngle = _curAngle + sub * mDirAngle;
			}
			else
			{
				mDirAngle = 1;
				mEndAngle = _curAngle + sub * mDirAngle;
			}
		}
		else if(sub < -180)
		{
			sub = 360 + sub;
			mDirAngle = 1;
			mEndAngle = _curAngle + sub * mDirAngle;
		}
		else
		{
			mDirAngle = -1;
			mEndAngle = _curAngle + Mathf.Abs(sub) * mDirAngle;
		}
		mEndAngle = (mEndAngle + 720) % 360;
	}
	
	/// <summary>
	/// Projects the head through the scene camera's viewport into the UI camera's world space, with
	/// z flattened to 0. Snakes with 3 or fewer nodes, or with mesh updates off, keep the label
	/// parked at V3Out.
	/// </summary>
	public virtual void UpdateNameUI()
	{
		if(!mSnakeData.active)
			return;

		if(mSnakeData.updateMesh)
		{
			if(mUITransform != null)
			{
				if(_SceneX == -1)
				{
					float scalP = SingletonExtendMono<UIManager>.Instance.GetScalePre();
					_SceneY = Mathf.CeilToInt(Screen.height * scalP) / 2;
					_SceneX = Mathf.CeilToInt(Screen.width * scalP) / 2;
				}

				if(mSnakeData.nodeList.Count > 3)
				{
					Vector3 t_posView = Singleton<CamerManager>.Instance.SceneCamera.WorldToViewportPoint(mPos);
					Vector3 uiPos = Singleton<CamerManager>.Instance.UICamera.ViewportToWorldPoint(t_posView);
					uiPos.z = 0;
					mUITransform.position = uiPos;
				}
				else
				{
					if(mUITransform.position != CommonUtil.V3Out)
					{
						mUITransform.position = CommonUtil.V3Out;
					}
				}
			}
		}
		else
		{
			if(mUITransform != null && mUITransform.position != CommonUtil.V3Out)
			{
				mUITransform.position = CommonUtil.V3Out;
			}
		}
	}
	
	/// <summary>
	/// Order matters: food is checked first, then, without a scene camera, the method returns
	/// before the mesh and the name label are updated.
	/// </summary>
	protected virtual void LateUpdate()
	{
		if(mSnakeData != null)
		{
			if(mSnakeData.active)
			{
				if(mState != SnakeState.Idle)
				{
					EatFood();
				}
				
				if(Singleton<CamerManager>.Instance.SceneCamera == null)
				{
					return;
				}
				
				updateMesh();
				
				if(mHead != null)
				{
					Vector3 t_headPos = mPos;
					t_headPos.y = 0;
					mHead._tran.localPosition = t_headPos;
					t_headPos = CommonUtil.V3Zero;
					// The head's forward is (dirY, 0, -dirX), perpendicular to the heading in the
					// XZ plane. OnRevive and the pendant use the same mapping.
					t_headPos.z = -mCurDirX;
					t_headPos.x = mCurDirY;
					mHead._tran.forward = t_headPos;
					
					mHead.SetScale(mSnakeData.R / GameConfig.SnakeInitR);
					if(mBodyEffectRoot != null)
					{
						mBodyEffectRoot.transform.localScale = CommonUtil.V3One * mSnakeData.R / GameConfig.SnakeInitR;
					}
				}
			}
			else
			{
				if(mUITransform != null && mUITransform.position != CommonUtil.V3Out)
				{
					mUITransform.position = CommonUtil.V3Out;
				}
			}
		}

		UpdateNameUI();

	}
	
	protected virtual void updateDie()
	{
	}
	
	/// <summary>
	/// Parks every attachment at V3Out (body effects at V3Out2) instead of disabling it, so
	/// updateMesh can bring it back by setting a position.
	/// </summary>
	protected virtual void hidenAllEffect()
	{
		Vector3 t_posView = CommonUtil.V3Out;
		if(mGunData != null && mGunData.mItemObj != null)
		{
			mGunData.mItemObj.transform.position = t_posView;
		}

		if(mLastData != null)
		{
			mLastData.mItemObj.transform.position = t_posView;
		}
		
		if(mBuffEffect != null)
		{
			mBuffEffectTran.position = t_posView;
		}
		
		if(mMoveEffectTran != null)
		{
			mMoveEffectTran.transform.position = t_posView;
		}
		
		if(mSkinEffect != null)
		{
			mSkinEffect.transform.position = t_posView;
		}
		
		if(mTools != null && mTools.mItemObj != null && !mToolsMove)
		{
			mTools.mItemObj.transform.position = t_posView;
		}

		if(mLastTools != null)
		{
			if(mLastBackToolsType == PsStateType.STATE_MINEUSABLE || mLastBackToolsType == PsStateType.STATE_MINEUSABLE_SKILL)
			{
				mLastTools.mItemObj.transform.position = t_posView;
			}
		}
		
		if(mWings != null && mSnakeData.mShowBackObj)
		{
			mWings._wingsTran.position = t_posView;
		}
		
		if(mUITransform != null)
		{
			mUITransform.position = t_posView;
		}
		
		if(mPendantObj != null)
		{
			mPendantObj.position = t_posView;
		}

		if(mSkinBodyEffect.Count > 0)
		{
			for(int i = 0 ; i < mSkinBodyEffect.Count ; i ++)
			{
				mSkinBodyEffect[i].transform.position = CommonUtil.V3Out2;
			}
		}
	}
	
	public void FightOverSetShowSnake()
	{
		updateMesh();
	}

	protected string mBodyEffectID;
	protected GameObject mBodyEffectRoot;

	public void SetBodyEffectID(string id)
	{
		mBodyEffectID = id;
	}

	/// <summary>
	/// Places body effects every splice nodes along nodeList2. splice = 15 / node spacing, using
	/// LengthOff only for DrawType.One. Example: spacing 1.5 gives splice 10, and 45 nodes give
	/// slots at 10, 20, 30 and 40, so allCount is 4. Extra objects are parked. When objects are
	/// short, at most one new one is created per call (the break), so the set grows one per frame.
	/// </summary>
	protected virtual void ShowSkinEffect()
	{
		int length = mSnakeData.nodeList2.Count;
		int splice = 0;
		if(mSnakeData.actorAsset.SnakeBuildType == DrawType.One)
		{
			splice = (int)(15 / (mSnakeData.actorAsset.SnakeBetweenDis - mSnakeData.LengthOff));
		}
		else
		{
			splice = (int)(15 / mSnakeData.actorAsset.SnakeBetweenDis);
		}
		
		int allCount = 0;
		Vector3 pos = CommonUtil.V3Zero;
		Vector2 temp = CommonUtil.V2Zero;
		for(int i = splice ; i < length ; i += splice)
		{
			allCount ++;
		}
		
		if(mSkinBodyEffect.Count > allCount)
		{
			for(int i = 0 ; i < allCount ; i ++)
			{
				temp = mSnakeData.nodeList2[splice * (i+1)];
				pos.x = temp.x;
				pos.z = temp.y;
				mSkinBodyEffect[i].transform.position = pos;
			}
			
			for(int j = allCount ; j < mSkinBodyEffect.Count ; j ++)
			{
				mSkinBodyEffect[j].transform.position = CommonUtil.V3Out2;
			}
		}
		else
		{
			for( int i = 0 ; i < allCount ; i ++)
			{
				temp = mSnakeData.nodeList2[splice * (i+1)];
				pos.x = temp.x;
				pos.z = temp.y;
				
				if(i < mSkinBodyEffect.Count)
				{
					mSkinBodyEffect[i].transform.position = pos;
				}
				else
				{
					if(mBodyEffectRoot == null)
					{
						mBodyEffectRoot = new GameObject();
						mBodyEffectRoot.transform.parent = transform;
						mBodyEffectRoot.transform.localPosition = CommonUtil.V3Zero;
						mBodyEffectRoot.transform.localScale = CommonUtil.V3One;
					}
					
					GameObject t_body = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(mBodyEffectID , LoadType.Type_Wings , TextData.Asset_Prefab);
					t_body.transform.parent = mBodyEffectRoot.transform;
					t_body.transform.localPosition = pos;
					t_body.transform.localScale = CommonUtil.V3One;
					mSkinBodyEffect.Add(t_body);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Needs more than 3 nodes. The radius eases toward ToR at a rate of deltaTime × 2. Example: R
	/// 10, ToR 20 and dt 0.05 give 10 + 10 × 0.1 = 11. With mesh updates off, the mesh is cleared
	/// and every attachment is parked.
	/// </summary>
	protected virtual void updateMesh()
	{
		int length = mSnakeData.nodeList.Count;
		if(length <= 3)
			return;

		if(mSnakeData.R != mSnakeData.ToR)
		{
			mSnakeData.R = Mathf.Lerp(mSnakeData.R , mSnakeData.ToR , Time.deltaTime * 2);
		}

		
		if(mSnakeData.updateMesh)
		{
			mSnakeMesh.Build(mSnakeData.nodeList2 , mSnakeData.R);
		}
		else
		{
			mSnakeMesh.ClearMesh();
			hidenAllEffect();
			return;
		}
		
		if(mBodyEffectID != null)
		{
			ShowSkinEffect();
		}
		
		// Each attachment has its own anchor from the data: point 2 for gun and tools, point 1 for
		// wings and point 3 for the pendant, all lifted to y = 0.3. Head effects use HeadMidPos.
		Vector3 t_pos = mSnakeData.mPoint2;
		t_pos.y = 0.3f;
		Vector3 t_forward = mSnakeData.mRotate2;
		
		if(mGunData != null && mGunData.mItemObj != null)
		{
			mGunData.mItemObj.transform.position = t_pos;
		}
		
		if(mLastData != null)
		{
			mLastData.mItemObj.transform.position = t_pos;
		}
		
		if(mTools != null && mTools.mItemObj != null && !mToolsMove)
		{
			mTools.mItemObj.transform.position = t_pos;
			mTools.mItemObj.transform.forward = t_forward;
			
			// Scale is rewritten only while the radius is still easing. Once R reaches ToR, the
			// last value stays.
			if(mSnakeData.R != mSnakeData.ToR)
			{
				mTools.mItemObj.transform.localScale = CommonUtil.V3One * mSnakeData.R / 6f;
			}
		}

		if(mLastTools != null)
		{
			if(mLastBackToolsType == PsStateType.STATE_MINEUSABLE || mLastBackToolsType == PsStateType.STATE_MINEUSABLE_SKILL)
			{
				mLastTools.mItemObj.transform.position = t_pos;
			}
		}
		
		t_pos = mSnakeData.mPoint;
		t_pos.y = 0.3f;
		t_forward = mSnakeData.mRotate;
		if(mWings != null && mSnakeData.mShowBackObj)
		{
			mWings._wingsTran.position = t_pos;
			mWings._wingsTran.forward = t_forward;
			
			if(mSnakeData.R != mSnakeData.ToR)
			{
				mWings._wingsTran.localScale = CommonUtil.V3One * mSnakeData.R / 6f;
			}
		}
		
		t_pos = mSnakeData.mPoint3;
		t_pos.y = 0.3f;
		t_forward = mSnakeData.mRotate3;
		if(mPendantObj != null)
		{
			mPendantObj.position = t_pos;
			t_pos = CommonUtil.V3Zero;
			t_pos.z = -t_forward.x ;
			t_pos.x = t_forward.z ;
			mPendantObj.forward = t_pos;

			mPendantObj.localScale = CommonUtil.V3One * mSnakeData.R / GameConfig.SnakeInitR;
		}

		Vector3 t_temp = CommonUtil.V3Zero;
		t_temp.x = mCurDirX;
		t_temp.z = mCurDirY;

		if(mBuffEffect != null)
		{
			Vector3 t_headPos = mSnakeMesh.HeadMidPos();
			mBuffEffectTran.position = t_headPos;
			mBuffEffectTran.forward = t_temp.normalized;
			mBuffEffectTran.localScale = CommonUtil.V3One * mSnakeData.R / 6f;
		}
		
		if(mMoveEffectTran != null)
		{
			Vector3 t_headPos = mSnakeMesh.HeadMidPos();
			mMoveEffectTran.transform.position = t_headPos;
			mMoveEffectTran.transform.forward = t_temp.normalized;
			mMoveEffectTran.SetParticleScale(mSnakeData.R / 6f);
		}
		
		if(mSkinEffect != null)
		{
			Vector3 t_headPos = mSnakeMesh.HeadMidPos();
			mSkinEffect.transform.position = t_headPos;
			mSkinEffect.transform.forward = t_temp.normalized;
			mSkinEffect.SetParticleScale(mSnakeData.R / 6f);
		}
	}
	
	/// <summary>
	/// Parents the pendant to the snake at unit scale; updateMesh gives it its place, rotation and
	/// scale afterwards.
	/// </summary>
	protected virtual void LoadPendantOver(UnityEngine.GameObject obj , object[] args)
	{
		if(transform == null || obj == null)
			return;
		
		mPendantObj = obj.transform;
		mPendantObj.transform.parent = transform;
		mPendantObj.transform.localScale = CommonUtil.V3One;
	}

	/// <summary>
	/// args[0] picks the use: 1 is the skin effect queued by StartLoad, 2 is a one-shot played at
	/// args[2] as in OnDie, and 3 is the buff effect from UpdateBuff. Type 3 goes through the
	/// BuffEffect setter, which pools any current effect.
	/// </summary>
	protected void LoadOver(UnityEngine.GameObject obj , object[] args)
	{
		int t_type = (int)args[0];
		if(t_type == 1)
		{
			mSkinEffect = obj.AddComponent<EffectControl>();
			mSkinEffect.Name = (string)args[1];
			mSkinEffect.OnPlay();
		}
		else if(t_type == 2)
		{
			EffectControl t_temp = obj.AddComponent<EffectControl>();
			t_temp.Name = (string)args[1];
			t_temp.transform.position = (Vector3)args[2];
			t_temp.OnPlay();
		}
		else if(t_type == 3)
		{
			BuffEffect = obj.AddComponent<EffectControl>();
			BuffEffect.Name = (string)args[1];
		}
	}

	/// <summary>
	/// The own snake, or any snake whose mesh is being drawn, plays the death effect and starts the
	/// fade run by UpdateDie. Others show the effect only if the head is in the camera view, and
	/// lose the mesh and head at once. Either way, the data is marked dead with length 0, sprint
	/// stops and every attachment is parked.
	/// </summary>
	public virtual void OnDie()
	{
		if(IsSelf || mSnakeData.updateMesh)
		{
			if(mDieEffect != null)
			{
				EffectControl t_effect = Singleton<SceneEffectManager>.Instance.Pop("12050");
				if(t_effect == null)
				{
					SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12050" , LoadType.Type_FightEffect , LoadOver , TextData.Asset_Prefab , 2 , "12050" , mSnakeMesh.HeadMidPos());
				}
				else
				{
					t_effect.transform.position = mSnakeMesh.HeadMidPos();
					t_effect.OnPlay();
				}
			}
			
			mSnakeMesh.OnDie();
			mDieAnimPlaying = true;
			mDieAnimTime = 0f;
		}
		else
		{
			if(mDieEffect != null && Singleton<CamerManager>.Instance.IsPointInCamera(mSnakeMesh.HeadMidPos()))
			{
				EffectControl t_effect = Singleton<SceneEffectManager>.Instance.Pop("12050");
				if(t_effect == null)
				{
					SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12050" , LoadType.Type_FightEffect , LoadOver , TextData.Asset_Prefab , 2 , "12050" , mSnakeMesh.HeadMidPos());
				}
				else
				{
					t_effect.transform.position = mSnakeMesh.HeadMidPos();
					t_effect.OnPlay();
				}
			}
			
			mSnakeMesh.ClearMesh();
			mDieAnimPlaying = false;
			if(mHead._tran.position != CommonUtil.V3Out2)
			{
				mHead._tran.position = CommonUtil.V3Out2;
			}
		}
		
		mSnakeData.die();
		mSnakeData.length = 0;
		
		// Going through the property also plays the head's and wings' back-to-normal animations
		// and restores normal speed.
		isSpeedUp = false;
		gameObject.layer = 0;
		
		if(mWings != null)
		{
			mWings.UpdateAlpha(0f);
			mWings.SetLayer(0);
			mWings.Hiden();
		}
		
		
		if(mBuffEffect != null)
		{
			mBuffEffectTran.position = CommonUtil.V3Out;
		}
		
		if(mSkinEffect != null)
		{
			mSkinEffect.transform.position = CommonUtil.V3Out;
		}
		
		if(mPendantObj != null)
		{
			mPendantObj.transform.position = CommonUtil.V3Out;
		}
		
		if(mUITransform != null)
		{
			mUITransform.position = CommonUtil.V3Out;
		}
		
		if(mSkinBodyEffect.Count > 0)
		{
			for(int i = 0 ; i < mSkinBodyEffect.Count ; i ++)
			{
				mSkinBodyEffect[i].transform.position = CommonUtil.V3Out2;
			}
		}
	}
	
	/// <summary>
	/// args[0] is the position passed with the load in OnRevive.
	/// </summary>
	private void LoadReiveEffectCallBack(GameObject obj ,params object[] args)
	{
		EffectControl t_temp = obj.AddComponent<EffectControl>();
		t_temp.transform.position = (Vector3)args[0];
		t_temp.Name = "12057";
		t_temp.OnPlay();
	}


	/// <summary>
	/// The first path entry is the respawn point, so ps.paths must not be empty. InitPosAndDir sets
	/// Rebuild for other players' snakes. Wings are parked and rescaled from the new radius, and
	/// updateMesh places them again once mesh updates run.
	/// </summary>
	public virtual void OnRevive(Protocol.PsSnake ps)
	{
		mDieAnimPlaying = false;
		
		gameObject.layer = 0;
		isSpeedUp = false;
		mSnakeMesh.OnReLive();

		mSnakeData.revive(ps);
		
		PsSnakePath _pos = ps.paths[0];
		
		mState = SnakeState.Move;
		Vector3 t_pos = CommonUtil.V3Zero;
		t_pos.x = _pos.x;
		t_pos.z = _pos.y;
		
		if(IsSelf)
		{
			EffectControl t_temp = Singleton<SceneEffectManager>.Instance.Pop("12057");
			if(t_temp == null)
			{
				SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12057" , LoadType.Type_FightEffect , LoadReiveEffectCallBack , TextData.Asset_Prefab , t_pos);
			}
			else
			{
				t_temp.transform.position = t_pos;
				t_temp.OnPlay();
			}
		}
		
		InitPosAndDir(_pos.x , _pos.y , _pos.directX , _pos.directY);
		
		
		if(mWings != null)
		{
			mWings.SetLayer(0);
			mWings._wingsTran.position = CommonUtil.V3Out;
			mWings._wingsTran.localScale = CommonUtil.V3One * ps.radius / 6f;
		}
		
		if(mHead != null)
		{
			mHead._tran.position = mPos;
			t_pos = CommonUtil.V3Zero;
			t_pos.z = -mCurDirX;
			t_pos.x = mCurDirY;
			mHead._tran.forward = t_pos;

			mHead.transform.localScale = CommonUtil.V3One * mSnakeData.R / GameConfig.SnakeHeadR;
		}

		if(mBodyEffectRoot != null)
		{
			mBodyEffectRoot.transform.localScale = CommonUtil.V3One * mSnakeData.R / GameConfig.SnakeInitR;
		}
		
		if(mSnakeTex != null)
		{
			mSnakeMesh.SetSnakeDieTex(mSnakeTex);
		}

		// For the own snake, a skin skill with id other than "-1" and triggerCondition 1 sends its
		// cast effect to the UI.
		if(IsSelf)
		{
			string skillID = Singleton<DressDataManager>.Instance.GetSkillID(mSnakeData.skinID ,mSnakeData.skinLevel);
			if(!skillID.Equals("-1"))
			{
				Skill _skill = Singleton<SkillManager>.Instance.GetSkill(skillID);
				if(_skill != null)
				{
					if(_skill.triggerCondition == 1)
					{
						Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShowSkillEffect , _skill.CastEffect);
					}
				}
			}
		}
	}

	public virtual void SetTargetPos(float x , float y , float Dirx , float Diry)
	{
	}

	public virtual void FixedSnakePlayer(PsSnakePath data)
	{
	}

	public virtual Protocol.PsStateType GetCurToolsType()
	{
		return mCurToolsType;
	}

	/// <summary>
	/// A null metaID removes the current tool. With a visible object it becomes mLastTools and
	/// leaves by tween: mines shrink over 1 s, and a shield flies over 2 s to home 0 for red or
	/// home 1 otherwise. ToolsTimeOut then returns it to the pool. A tool without an object goes
	/// back to the pool at once. A non-null metaID pools the old tool, takes a landmine or shield
	/// and grows it to R / 6 over 1 s.
	/// </summary>
	public virtual void SetTools(string metaID , PsStateType type)
	{
		if(metaID == null)
		{
			if(mTools != null)
			{
				if(mTools.mItemObj != null)
				{
					mLastTools = mTools;
					if(type == PsStateType.STATE_MINEUSABLE || type == PsStateType.STATE_MINEUSABLE_SKILL)
					{
						// Both mine states are stored as STATE_MINEUSABLE, which is one of the two
						// values updateMesh and hidenAllEffect check for.
						mLastBackToolsType = PsStateType.STATE_MINEUSABLE;
						mTools.mItemObj.transform.DOScale(CommonUtil.V3Zero , 1f).OnComplete(ToolsTimeOut);
					}
					else if(type == PsStateType.STATE_SHIELD)
					{
						mLastBackToolsType = PsStateType.STATE_SHIELD;
						Vector3 t_pos = CommonUtil.V3Zero;
						if(mSnakeData.camp == PsCampType.CAMP_RED)
						{
							t_pos = Singleton<FightSettingManager>.Instance.GetHomePos(0);
						}
						else
						{
							t_pos = Singleton<FightSettingManager>.Instance.GetHomePos(1);
						}
						mLastTools.mItemObj.transform.DOMove(t_pos , 2f).OnComplete(ToolsTimeOut);		
						mToolsMove = true;
					}

				}
				else
				{
					Singleton<SceneGunManager>.Instance.PutGun(mTools);
					mLastTools = null;
				}

				mTools = null;
				mCurToolsType = PsStateType.STATE_UNKNOW;
			}
		}
		else
		{
			if(mTools != null)
			{
				Singleton<SceneGunManager>.Instance.PutGun(mTools);
			}

			if(type == PsStateType.STATE_MINEUSABLE || type == PsStateType.STATE_MINEUSABLE_SKILL)
			{
				mTools = Singleton<SceneGunManager>.Instance.GetLandmineMetaID(metaID);
			}
			else if(type == PsStateType.STATE_SHIELD)
			{
				mTools = Singleton<SceneGunManager>.Instance.GetShiledMetaID(metaID);
			}

			if(mTools.mItemObj != null)
			{
				mTools.mItemObj.transform.DOScale(CommonUtil.V3One * mSnakeData.R / 6 , 1f);
			}
			
			mCurToolsType = type;
		}
	}


	/// <summary>
	/// Tween completion for an outgoing tool: returns it to the pool and clears the flags, so
	/// updateMesh stops tracking it.
	/// </summary>
	private void ToolsTimeOut()
	{
		Singleton<SceneGunManager>.Instance.PutGun(mLastTools);
		mLastTools = null;
		mToolsMove = false;
		mLastBackToolsType = PsStateType.STATE_UNKNOW;
	}
	
	/// <summary>
	/// Tween completion for a gun shrunk out by SetGun.
	/// </summary>
	private void GunTimeOut()
	{
		Singleton<SceneGunManager>.Instance.PutGun(mLastData);
		mLastData = null;
	}


	/// <summary>
	/// A null metaID shrinks the held gun over 1 s and pools it in GunTimeOut, or pools it at once
	/// if it has no object. A non-null metaID pools any held gun and grows the new one to unit
	/// scale over 1 s.
	/// </summary>
	public virtual void SetGun(string metaID)
	{
		if(metaID == null)
		{
			if(mGunData == null)
			{
				Singleton<SceneGunManager>.Instance.PutGun(mGunData);
				mLastData = null;
			}
			
			if(mGunData != null && mGunData.mItemObj != null)
			{
				mGunData.mItemObj.transform.DOScale(CommonUtil.V3Zero , 1f).OnComplete(GunTimeOut);
				mLastData = mGunData;
			}
			else
			{
				Singleton<SceneGunManager>.Instance.PutGun(mGunData);
				mLastData = null;
			}
			
			mGunData = null;
		}
		else
		{
			if(mGunData != null)
			{
				Singleton<SceneGunManager>.Instance.PutGun(mGunData);
			}
			mGunData = Singleton<SceneGunManager>.Instance.GetGunByMetaID(metaID);
			if(mGunData.mItemObj != null)
			{
				mGunData.mItemObj.transform.DOScale(CommonUtil.V3One , 1f);
			}
		}
	}

	/// <summary>
	/// Called from LateUpdate whenever the state is not Idle. The food manager gets this snake to
	/// test against.
	/// </summary>
	public virtual void EatFood()
	{
		Singleton<SceneFoodManager>.Instance.CheckEatFood(this);
	}


	/// <summary>
	/// Registered on the head's collider in SetSnakeData, together with ChangeForwardByCollision.
	/// </summary>
	public virtual void ChangeForwardByExit(Collider collision)
	{
	}
	
	public virtual void ChangeForwardByCollision(Collider collision)
	{
	}

	public virtual void SetCamerFlower()
	{
	}
	public virtual void ClearCamerFlower()
	{
	}
	/// <summary>
	/// FixedPostion calls this before its distance test.
	/// </summary>
	public virtual void ClearSendMsgTime()
	{
	}
}
