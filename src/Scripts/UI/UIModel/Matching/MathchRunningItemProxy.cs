/*
 * Runs one player card on the match loading screen, showing name, VIP badge, avatar, grade and a
 * loading percentage bar. OnInit hides the card behind a placeholder, registers OnUpdate to run
 * each frame and loads the VIP effect. SetRoleInfo fills the card and resets the progress state.
 * OnUpdate then moves the bar. For the local player it follows LoadingManger, and for others it
 * moves toward the target that SetProcess stores. When the bar reaches 100, or SetProcess forces a
 * value, the completion effect is loaded if it is absent and the per-frame update is removed.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class MathchRunningItemProxy : BaseViewProxy
{
	MathchRunningItemView mMathchRunningItemView;
	GameObject Effect;
	/// <summary>
	/// Role id from SetRoleInfo. While it is null, SetProcess ignores calls and OnUpdate uses the
	/// remote branches.
	/// </summary>
	string userID;

	#region 特效
	private GameObject FrameEffect;
	#endregion

	/// <summary>
	/// 当前百分比
	/// </summary>
	private float mCurProcess;
	/// <summary>
	/// 最终百分比
	/// </summary>
	float mToProcess;
	/// <summary>
	/// Time gathered since the target last changed. It is the Lerp input in both remote modes.
	/// </summary>
	float mTime;

	/// <summary>
	/// Duration in seconds for a jump straight from 0 to 100, drawn from 2 to 5. Zero selects the
	/// quick-chase mode instead.
	/// </summary>
	float mLerpTime;

	/// <summary>
	/// When false, the completion effect is turned 180 degrees on Y so it mirrors.
	/// </summary>
	bool IsLeft = true;

	public override void OnInit(GameObject obj)
	{
		mView = new MathchRunningItemView(obj);
		mMathchRunningItemView = mView as MathchRunningItemView;
		mMathchRunningItemView._root.SetActive(false);
		mMathchRunningItemView._label.SetActive(true);
		mView.SetUpdateDelegate(OnUpdate);
		// The render offset 1 comes back to LoadInitEffect as data[1], with the VIP sprite's
		// transform as data[0].
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect081", LoadType.Type_UnFightEffect, LoadInitEffect, TextData.Asset_Prefab, mMathchRunningItemView._vip.transform, 1);	
		OnOpen();
	}

	/// <summary>
	/// Gets an object that already exists. It destroys the object when the target transform is
	/// missing, and otherwise places it at 0.7 scale under the VIP sprite without keeping a
	/// reference.
	/// </summary>
	void LoadInitEffect(GameObject obj, params object[] data)
	{
		if (data[0] == null)
		{
			GameObject.DestroyImmediate(obj);
			return;
		}
		var trans = data[0] as Transform;
		if (trans == null)
		{
			GameObject.DestroyImmediate(obj);
			return;
		}
		var tran = obj.transform;
		tran.SetParent(trans.transform);
		tran.localPosition = CommonUtil.V3Zero;
		tran.localScale = new Vector3(0.7f, 0.7f, 0.7f);

		int childCount = tran.childCount;
		Transform t;
		UIEffectQueue queue;
		int renderQueue = (int)data[1];
		for (int i = 0; i < childCount; i++)
		{
			t = tran.GetChild(i);
			queue = t.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget = trans.gameObject;
			queue.rendererOffset = renderQueue;
		}
	}

	/// <summary>
	/// 头像特效加载
	/// </summary>
	/// <param name="id">Identifier.</param>
	void InspectEffect(string id)
	{
		// A name match means the loaded clone is already this effect, so it is restarted.
		// Otherwise it is destroyed and a new one is loaded under the avatar icon with child scale
		// 0.5.
		if (FrameEffect != null)
		{
			if (FrameEffect.name.Contains(Singleton<FaceManager>.Instance.GetEffect(id)))
			{

				FrameEffect.SetActive(false);
				FrameEffect.SetActive(true);
			}
			else
			{
				GameObject.DestroyImmediate(FrameEffect);
				SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync( 
					Singleton<FaceManager>.Instance.GetEffect(id), 
					LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, 
					mMathchRunningItemView._icon.transform, 1,0.5f);
			}
		}
		else
		{
			SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync( 
				Singleton<FaceManager>.Instance.GetEffect(id), 
				LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, 
				mMathchRunningItemView._icon.transform, 1,0.5f);
		}
	}

	void DestoryEffect()
	{
		if (FrameEffect != null)
		{
			GameObject.DestroyImmediate(FrameEffect);
		}
	}

	/// <summary>
	/// Instantiates the avatar effect under data[0] and scales each direct child by data[2]. Each
	/// child is linked to that widget's render order plus data[1].
	/// </summary>
	void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
	{
		var trans = data[0] as Transform;
		FrameEffect = GameObject.Instantiate(obj) as GameObject;
		var tran = FrameEffect.transform;
		tran.SetParent(trans.transform);
		tran.localPosition = CommonUtil.V3Zero;
		tran.localScale = CommonUtil.V3One;
		int childCount = tran.childCount;
		Transform t;
		float scale = (float)data[2];
		Vector3 tempScale = new Vector3(scale, scale, scale);
		UIEffectQueue queue;
		int renderQueue = (int)data[1];
		for (int i = 0; i < childCount; i++)
		{
			t = tran.GetChild(i);
			t.transform.localScale = tempScale;
			queue = t.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget = trans.gameObject;
			queue.rendererOffset = renderQueue;
		}
	}

	void OnUpdate()
	{
		// 进度条计算
		if (userID != null && userID.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
		{

			// The local card copies the real load progress cut to a whole number, so 99.7 shows as
			// 99.
			mCurProcess = (int)(Singleton<LoadingManger>.Instance.LoadPorcess);


			if (mCurProcess == 100)
			{
				// Sent only once, because reaching 100 also removes this update below in the same
				// frame.
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetMemberLoadOver, null);
			}
		}
		else if (mLerpTime != 0)
		{
			// Timed mode: the bar runs from 0 to the target over mLerpTime. With mLerpTime 4,
			// after 2 s it shows Lerp(0,100,0.5) = 50, and Lerp clamps so it holds 100 from 4 s
			// on.
			mTime += Time.deltaTime;
			mCurProcess = (int)Mathf.Lerp(0, mToProcess, mTime / mLerpTime);
		}
		else
		{
			// Chase mode: each frame moves from the current value toward the target, and t reaches
			// 1 within 0.2 s. From 40 toward 60 with a 0.02 s frame, t = 0.1 gives 42.
			mTime += Time.deltaTime * 5;
			mCurProcess = (int)Mathf.Lerp(mCurProcess, mToProcess, mTime);
		}

		mMathchRunningItemView._process.text = mCurProcess + "%";
		// mCurProcess is a float, so 50 gives a fill of 0.5.
		mMathchRunningItemView._Slider.fillAmount = mCurProcess / 100;
		if(mCurProcess==100)
		{
			if(Effect==null)
			{
				SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect063", LoadType.Type_FightEffect, LoadEffect, TextData.Asset_Prefab, mMathchRunningItemView._Slider.transform, 1);
			}
			// Removing the update here freezes the bar at 100 until something registers it again.
			mView.SetUpdateDelegate(null);
		}
	}

	void LoadEffect(UnityEngine.Object obj, params object[] datas)
	{
		// A failed load adds no effect, and Effect stays null.
		if (obj == null)
		{
			return;
		}

		Transform tran = datas[0] as Transform;
		Effect = GameObject.Instantiate(obj) as GameObject;
		Transform trans = Effect.transform;
		trans.SetParent(tran.transform);
		trans.localPosition = CommonUtil.V3Zero;

		trans.localScale = Vector3.one;

		if(IsLeft)
		{
			trans.rotation = Quaternion.Euler( Vector3.zero);
		}
		else
		{
			trans.rotation =  Quaternion.Euler(new Vector3(0, 180, 0));
		}

		int childCount = trans.childCount;
		Transform t;
		int renderQueue = (int)datas[1];
		UIEffectQueue queue;
		for (int i = 0; i < childCount; i++)
		{
			t = trans.GetChild(i);
			queue = t.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget = tran.gameObject;
			queue.rendererOffset = renderQueue;
		}
	}

	/// <summary>
	/// A null record hides the name and icon and returns, keeping the previous userID and progress.
	/// </summary>
	public void SetRoleInfo(PsTeamMemberInfo info,bool isLeft=true)
	{
		IsLeft = isLeft;
		if (info == null)
		{
			Debug.Log("Protocol.PsTeamMemberInfo 信息为空");
			mMathchRunningItemView._name.gameObject.SetActive(false);
			mMathchRunningItemView._icon.gameObject.SetActive(false);
			return;
		}
		userID = info.roleId;

		// Once a battle reply exists, remote cards start full, so their first update reaches 100
		// and shows the completion effect.
		if (GlobalMessageHandler.BattleReply != null&&!userID.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
		{
			mCurProcess = 100;
			mToProcess = 100;
			mTime = 0;
			mLerpTime=0;
		}
		else
		{
			mCurProcess = 0;
			mToProcess = 0;
			mTime = 0;
			mLerpTime = 0;
		}

		mMathchRunningItemView._name.gameObject.SetActive(true);
		mMathchRunningItemView._icon.gameObject.SetActive(true);

		mMathchRunningItemView._name.text = info.name;

		// cardLevel 1 and 2 pick the two VIP sprites. Zero and any other value hide the badge.
		if(info.cardLevel==0)
		{
			mMathchRunningItemView._vip.gameObject.SetActive(false);
		}
		else if(info.cardLevel==1)
		{
			mMathchRunningItemView._vip.gameObject.SetActive(true);
			mMathchRunningItemView._vip.spriteName=TextData.Vip_Month;
		}
		else if(info.cardLevel==2)
		{
			mMathchRunningItemView._vip.gameObject.SetActive(true);
			mMathchRunningItemView._vip.spriteName=TextData.Vip_Long;
		}
		else
		{
			mMathchRunningItemView._vip.gameObject.SetActive(false);
		}


		// Here face[1] goes to the icon and face[0] to its frame. Fewer than two parts falls back
		// to a random face.
		string[] face = info.face.Split(',');
		if (face == null || face.Length < 2)
		{
			face = Singleton<FaceManager>.Instance.RandomFace().Split(',');
		}
		mMathchRunningItemView._icon.spriteName=Singleton<FaceManager>.Instance.GetIcon(face[1]);
		mMathchRunningItemView._iconframe.spriteName=Singleton<FaceManager>.Instance.GetIcon(face[0]);
		mMathchRunningItemView._black.SetActive(false);

		mMathchRunningItemView._gradLab.text = Singleton<BeltManager>.Instance.GetGradeName(info.segment);
		mMathchRunningItemView._gradspr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(info.segment);


		// Swaps the placeholder for the filled card.
		mMathchRunningItemView._label.SetActive(false);
		mMathchRunningItemView._root.SetActive(true);
	}

	public void SetProcess(int process,bool setProcess=false)
	{
		if (userID == null)
		{
			Debug.Log("useriD==null");
			return;
		}
		// The local player's bar is driven by OnUpdate from LoadingManger, so pushed values are
		// ignored.
		if (userID.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
		{
			return;
		}
		// A new target resets mTime. Only a jump from 0 straight to 100 sets a timed duration, and
		// until SetRoleInfo clears it, later targets also animate from 0 over that duration.
		if (mToProcess != process)
		{
			if (mCurProcess == 0 && process == 100)
			{
				mLerpTime=UnityEngine.Random.Range(2f, 5f);
			}
			mToProcess = process;

			mTime = 0;
		}
		// Forcing shows the value at once, loads the completion effect if it is absent and stops
		// the per-frame update, whatever the value is.
		if(setProcess)
		{
			mCurProcess = mToProcess = process;
			mMathchRunningItemView._process.text = mCurProcess+"%";
			mMathchRunningItemView._Slider.fillAmount = mCurProcess/100;
			if(Effect==null)
			{
				SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect063", LoadType.Type_FightEffect, LoadEffect, TextData.Asset_Prefab, mMathchRunningItemView._Slider.transform, 1);
			}
			mView.SetUpdateDelegate(null);
		}
	}

	public override void OnOpen()
	{
		// The bar starts empty each time the card opens.
		mMathchRunningItemView._Slider.fillAmount = 0;
		base.OnOpen();
	}

	public override void OnClose()
	{
		base.OnClose();
	}

	public override void OnDestroy()
	{
		// The update is removed before the base teardown, so OnUpdate cannot run against a
		// released view.
		mView.SetUpdateDelegate(null);
		base.OnDestroy();
		mMathchRunningItemView = null;
	}
}
