/*
 * Drives one slot of the team matching list, which can be an empty seat, the local player, a
 * member or the leader, filling in name, grade, avatar, frame and sex icon. OnInit builds the
 * view, wires the kick button and then opens the proxy. The Set methods choose what the slot
 * shows. mData holds the member record behind the slot and inMember marks the slot as taken, and
 * the kick handler and GetRoleId read both. InspectEffect and LoadHeadEffect keep at most one
 * avatar-frame effect in FrameEffect, reusing it when the same effect is asked for again.
 */
using UnityEngine;
using Protocol;
using FrameBase;

public class MathchItemProxy : BaseViewProxy
{
	MathchItemView mMathchItemView;
	/// <summary>
	/// Set to true by SetSelf, SetMember and SetLeader, and to false by SetNull. GetRoleId reads it
	/// when no record is held.
	/// </summary>
	public bool inMember;

	#region 特效
	/// <summary>
	/// Instance made by LoadHeadEffect. InspectEffect compares its name with the requested effect
	/// asset to decide whether to restart it or replace it.
	/// </summary>
	private GameObject FrameEffect;
	#endregion

	/// <summary>
	/// Set by SetMember and SetLeader and cleared by SetNull. SetSelf leaves it untouched, so a
	/// self slot has no record.
	/// </summary>
	PsTeamMemberInfo mData;

	/// <summary>
	/// Sex-icon positions. LiftPos is used for names of 5 or more characters and sits 10.5 units
	/// lower on x than littePos.
	/// </summary>
	Vector3 littePos=new Vector3(-66, 27.5f, 0);
	Vector3 LiftPos = new Vector3(-76.5f, 27.5f, 0);

	public override void OnInit(GameObject obj)
	{
		// The view must exist before the kick button can be wired below.
		mView = new MathchItemView(obj);

		mMathchItemView = mView as MathchItemView;

		// Assigning onClick replaces any handler already on the button.
		UIEventListener.Get(mMathchItemView._shotoff).onClick = OnClickShotOff;

		OnOpen();
	}

	void OnClickShotOff(GameObject obj)
	{
		// Empty and self slots hold no record, so clicking kick there does nothing.
		if (mData == null)
		{
			return;
		}
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		// Listeners get the role id of the shown member as the event payload.
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShotOffPlayer,mData.roleId );
	}

	public string GetRoleId()
	{
		// A self slot has no record, so the local player's role id is returned for it.
		if (mData == null&&inMember)
		{
			return Singleton<PlayerInfoManager>.Instance.RoleId;
		}
		return mData.roleId;
	}

	/// <summary>
	/// 头像特效加载
	/// </summary>
	/// <param name="id">Identifier.</param>
	void InspectEffect(string id)
	{
		// Unity names a clone after its asset, so a name match means the wanted effect is already
		// loaded. Toggling it off and on restarts it, and any other effect is destroyed and
		// replaced.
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
				// LoadHeadEffect reads the trailing arguments back as data[0] parent transform,
				// data[1] render offset 1 and data[2] child scale 0.35.
				SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync( 
					Singleton<FaceManager>.Instance.GetEffect(id), 
					LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, 
					mMathchItemView._headFrameSpr.transform, 1,0.35f);
			}
		}
		else
		{
			SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync( 
				Singleton<FaceManager>.Instance.GetEffect(id), 
				LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, 
				mMathchItemView._headFrameSpr.transform, 1,0.35f);
		}
	}
	/// <summary>
	/// Creates the effect under the given parent at zero position and unit scale. It then scales
	/// each direct child, but not deeper ones, by data[2] and gives it a UIEffectQueue tied to the
	/// parent widget, so it draws at that widget's order plus the offset.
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

	/// <summary>
	/// Destroys the current avatar effect if there is one. The field itself is not cleared here.
	/// </summary>
	void DestoryEffect()
	{
		if (FrameEffect != null)
		{
			GameObject.DestroyImmediate(FrameEffect);
		}
	}

	/// <summary>
	/// Fills the slot from PlayerInfoManager and shows the self marker with the kick button hidden.
	/// mData is not changed.
	/// </summary>
	public void SetSelf()
	{
		inMember = true;
		mMathchItemView._self.SetActive(true);
		mMathchItemView._playerInfo.SetActive(true);
		mMathchItemView._noPlay.SetActive(false);
		mMathchItemView._shotoff.SetActive(false);

		mMathchItemView._name.text = Singleton<PlayerInfoManager>.Instance.Name;
		mMathchItemView._stepIcon.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon( Singleton<PlayerInfoManager>.Instance.PlayerGradeScore);
		mMathchItemView._step.text = Singleton<BeltManager>.Instance.GetGradeName( Singleton<PlayerInfoManager>.Instance.PlayerGradeScore);
		// The face is stored as "head,frame". For example "a,b" gives head "a" and frame "b". Any
		// string with fewer than two parts is replaced by a random face.
		string[] face = Singleton<PlayerInfoManager>.Instance.Face.Split(',');
		if(face==null||face.Length<2 )
		{
			face= Singleton<FaceManager>.Instance.RandomFace().Split( ',');
		}
		mMathchItemView._headSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[0]);
		mMathchItemView._headFrameSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[1]);
		mMathchItemView._black.SetActive(false);

		// Only 0 and 1 choose a sprite. Any other value leaves the previous sex sprite in place.
		if (Singleton<PlayerInfoManager>.Instance.Sex == 0)
		{
			mMathchItemView._sex.spriteName = TextData.GirlSpr;
		}
		else if (Singleton<PlayerInfoManager>.Instance.Sex == 1)
		{
			mMathchItemView._sex.spriteName = TextData.BoySpr;
		}

		// A 5-character name such as "abcde" moves the icon to LiftPos, while a 4-character one
		// uses littePos.
		if (Singleton<PlayerInfoManager>.Instance.Name.Length >= 5)
		{
			mMathchItemView._sex.transform.localPosition = LiftPos;
		}
		else
		{
			mMathchItemView._sex.transform.localPosition = littePos;
		}
	}

	/// <summary>
	/// Marks the seat as empty and drops the record. The kick button's state is left as it was.
	/// </summary>
	public void SetNull()
	{
		inMember = false;
		mMathchItemView._self.SetActive(false);
		mMathchItemView._playerInfo.SetActive(false);
		mMathchItemView._noPlay.SetActive(true);
		mData = null;
	}

	/// <summary>
	/// Same layout as SetSelf but filled from the given record, with the self marker and kick
	/// button hidden.
	/// </summary>
	public void SetMember(PsTeamMemberInfo data)
	{
		inMember = true;
		mData = data;
		mMathchItemView._self.SetActive(false);
		mMathchItemView._playerInfo.SetActive(true);
		mMathchItemView._noPlay.SetActive(false);

		string[] face = mData.face.Split(',');
		if (face == null || face.Length < 2)
		{
			face = Singleton<FaceManager>.Instance.RandomFace().Split(',');
		}
		Debug.Log(face[0]+","+face[1]);
		mMathchItemView._headSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[0]);
		mMathchItemView._headFrameSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[1]);
		mMathchItemView._black.SetActive(false);

		if (mData.sex == 0)
		{
			mMathchItemView._sex.spriteName = TextData.GirlSpr;
		}
		else if (mData.sex == 1)
		{
			mMathchItemView._sex.spriteName = TextData.BoySpr;
		}

		if(mData.name.Length>=5)
		{
			mMathchItemView._sex.transform.localPosition = LiftPos;
		}
		else
		{
			mMathchItemView._sex.transform.localPosition = littePos;
		}
		mMathchItemView._shotoff.SetActive(false);
		mMathchItemView._name.text = data.name;
		// BeltManager maps the record's segment to both the grade icon and the grade name.
		mMathchItemView._stepIcon.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(data.segment);
		mMathchItemView._step.text = Singleton<BeltManager>.Instance.GetGradeName(data.segment);



	}

	/// <summary>
	/// Same as SetMember except that the self marker is shown.
	/// </summary>
	public void SetLeader(PsTeamMemberInfo data)
	{
		inMember = true;
		mData = data;
		mMathchItemView._self.SetActive(true);
		mMathchItemView._playerInfo.SetActive(true);
		mMathchItemView._noPlay.SetActive(false);
		mMathchItemView._shotoff.SetActive(false);

		mMathchItemView._name.text = data.name;
		mMathchItemView._stepIcon.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(data.segment);
		mMathchItemView._step.text = Singleton<BeltManager>.Instance.GetGradeName(data.segment);
		string[] face = data.face.Split(',');
		if (face == null || face.Length < 2)
		{
			face = Singleton<FaceManager>.Instance.RandomFace().Split(',');
		}
		mMathchItemView._headSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[0]);
		mMathchItemView._headFrameSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[1]);

		if (data.sex == 0)
		{
			mMathchItemView._sex.spriteName = TextData.GirlSpr;
		}
		else if (data.sex == 1)
		{
			mMathchItemView._sex.spriteName = TextData.BoySpr;
		}
		if(data.name.Length>=5)
		{
			mMathchItemView._sex.transform.localPosition = LiftPos;
		}
		else
		{
			mMathchItemView._sex.transform.localPosition = littePos;
		}
		mMathchItemView._black.SetActive(false);

	}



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
		base.OnDestroy();
		// Drops the cached view reference after the base teardown.
		mMathchItemView = null;
	}
}
