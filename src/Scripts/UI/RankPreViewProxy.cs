/*
 * Fills one leaderboard row from either a ranking record or the local player's own details, and
 * opens the role info panel when another player's row is clicked. OnInit wraps the row object in a
 * RankPreView, hooks the background click, loads a decoration effect under the VIP icon and then
 * calls OnOpen. SetData or either SetSelfData overload then writes the rank, score, name, face,
 * frame, sex and VIP widgets. Only the record given to SetData is kept, in mData, and it is the
 * only state the click handler reads. The icons are positioned in a chain: the sex icon is placed
 * from the name label, and the VIP icon from the sex icon.
 */
using System;
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// 排行榜预设界面逻辑层
/// </summary>
public class RankPreProxy : FrameBase.BaseViewProxy {
	
	/// <summary>
	/// The m rank pre view.
	/// </summary>
	private RankPreView mRankPreView;
	
	/// <summary>
	/// The m data.
	/// </summary>
	private PsRoleRankInfo mData;

	/// <summary>
	/// The frame effect.
	/// </summary>
	private GameObject FrameEffect;
	
	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	public RankPreProxy(){}
	
	#region BaseViewProxy接口
	/// <summary>
	/// Raises the init event.
	/// </summary>
	/// <param name='obj'>Object.</param>
	public override void OnInit(GameObject obj){
		// mView must be assigned before the cast, because mRankPreView is just the typed handle to
		// the same view and every later method reads widgets through it.
		mView = new RankPreView(obj);
		mRankPreView = mView as RankPreView;
		// The click is taken from the background sprite, so the whole row acts as the button.
		UIEventListener.Get(mRankPreView._bgspr.gameObject).onClick +=OnClickThis;
		// The arguments after the callback line up with how LoadEffectNoScale indexes data: the
		// _vip transform at data[0] and the renderer offset 1 at data[1].
		ResourceManager.Instance.LoadEffect("Q_Effect081",LoadType.Type_UnFightEffect,LoadEffectNoScale,TextData.Asset_Prefab,mRankPreView._vip.transform,1);
		OnOpen();
	}

	/// <summary>
	/// Loads the effect no scale.
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="data">Data.</param>
	void LoadEffectNoScale(GameObject obj,params object[] data){
		// If no parent arrives, or the parent is not a Transform, the loaded object is destroyed
		// at once so it is not left unattached.
		if(data[0] == null){
			GameObject.DestroyImmediate(obj);
			return;
		}
		Transform parent = data[0] as Transform;
		if(parent == null){ 
			GameObject.DestroyImmediate(obj);
			return;
		}
		Transform trans = obj.transform;
		trans.SetParent(parent.transform);
		trans.localPosition = CommonUtil.V3Zero;
		// Only the root is scaled, to 0.7. This differs from LoadHeadEffect, which keeps the root
		// at one and scales each child.
		trans.localScale = new Vector3(0.7f,0.7f,0.7f);
		int count = trans.childCount;
		Transform child;
		UIEffectQueue effect;
		int layer = (int)data[1];
		// Each direct child gets a UIEffectQueue tied to the parent widget with the given offset.
		// Deeper descendants are not touched.
		for(int i=0;i<count;i++){
			child = trans.GetChild(i);
			effect = child.gameObject.AddComponent<UIEffectQueue>();
			effect.basewidget = parent.gameObject;
			effect.rendererOffset = layer;
		}
	}

	
	/// <summary>
	/// Raises the click this event.
	/// </summary>
	/// <param name='go'>Go.</param>
	private void OnClickThis(GameObject go){
		// Clicks are ignored when no record is stored or when the record is the local player's own
		// role.
		if(mData == null || mData.roleId == Singleton<PlayerInfoManager>.Instance.RoleId){
			return;
		}
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		EveryInfoPanelProxy.Instance.SetData(mData.roleId);
	}
	/// <summary>
	/// Raises the open event.
	/// </summary>
	public override void OnOpen() {
		base.OnOpen();
	}

	/// <summary>
	/// Loads the head effect.
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="data">Data.</param>
	private void LoadHeadEffect(UnityEngine.Object obj,params object[] data){
		// data[0] is the parent, data[1] the renderer offset and data[2] the child scale. With the
		// 0.25f passed from InspectEffect, each direct child becomes (0.25, 0.25, 0.25).
		Transform parent = data[0] as Transform;
		// The instance is kept in FrameEffect so InspectEffect and DestoryEffect can find it
		// later.
		FrameEffect = GameObject.Instantiate(obj) as GameObject;
		Transform trans = FrameEffect.transform;
		trans.SetParent(parent.transform);
		trans.localPosition = CommonUtil.V3Zero;
		trans.localScale = CommonUtil.V3One;
		int count = trans.childCount;
		Transform child;
		float x = (float)data[2];
		Vector3 mScale = new Vector3(x,x,x);
		UIEffectQueue effect;
		int layer = (int)data[1];
		for(int i=0;i<count;i++){
			child = trans.GetChild(i);
			child.transform.localScale = mScale;
			effect = child.gameObject.AddComponent<UIEffectQueue>();
			effect.basewidget = parent.gameObject;
			effect.rendererOffset = layer;
		}
	}

	/// <summary>
	/// Inspects the effect.
	/// </summary>
	/// <param name="id">Identifier.</param>
	private void InspectEffect(string id){
		if(FrameEffect != null){
			// Unity names an instance after its prefab plus "(Clone)", so a name containing the
			// effect key means the same effect is already shown. It is toggled off and on instead
			// of being loaded again.
			if(FrameEffect.name.Contains(FaceManager.Instance.GetEffect(id))){
				FrameEffect.SetActive(false);
				FrameEffect.SetActive(true);
			}else{
				// A different effect is destroyed before the async load, so at most one frame
				// effect hangs under _framSpr.
				GameObject.DestroyImmediate(FrameEffect);
				ResourceManager.Instance.NewLoadResourcesAsync(FaceManager.Instance.GetEffect(id),LoadType.Type_UnFightEffect,
				                                               LoadHeadEffect,TextData.Asset_Prefab,mRankPreView._framSpr.transform,1,0.25f);
			}
		}else{
			ResourceManager.Instance.NewLoadResourcesAsync(FaceManager.Instance.GetEffect(id),LoadType.Type_UnFightEffect,
			                                               LoadHeadEffect,TextData.Asset_Prefab,mRankPreView._framSpr.transform,1,0.25f);
		}
	}

	/// <summary>
	/// Destorys the effect.
	/// </summary>
	private void DestoryEffect(){
		if(FrameEffect != null){
			GameObject.DestroyImmediate(FrameEffect);
		}
	}

	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="psroleinfo">Psroleinfo.</param>
	/// <param name="rank">Rank.</param>
	/// <param name="rankdata">Rankdata.</param>
	public void SetData(Protocol.PsRoleRankInfo psroleinfo,int rank,RankData rankdata){
		// mData is stored before the null check. A null record therefore makes later clicks do
		// nothing, while the widgets keep their previous values.
		mData = psroleinfo;
		if(mData == null){
			return;
		}
		// The two DW rankings show a grade icon, the numeric score and a grade name, each looked
		// up from the score cast to int. Every other ranking shows only the total-score label.
		if(rankdata == RankData.DWREAL || rankdata == RankData.DWHISTORY){
			mRankPreView._grade.gameObject.SetActive(true);
			mRankPreView._dwscore.gameObject.SetActive(true);
			mRankPreView._dwname.gameObject.SetActive(true);
			mRankPreView._allscore.gameObject.SetActive(false);
			mRankPreView._grade.spriteName = BeltManager.Instance.GetGradeIcon((int)mData.score);
			mRankPreView._dwscore.text = mData.score+" ";
			mRankPreView._dwname.text = BeltManager.Instance.GetGradeName((int)mData.score);
		}else{
			mRankPreView._grade.gameObject.SetActive(false);
			mRankPreView._dwscore.gameObject.SetActive(false);
			mRankPreView._dwname.gameObject.SetActive(false);
			mRankPreView._allscore.gameObject.SetActive(true);
			mRankPreView._allscore.text = mData.score+"";
		}
		//name
		if(mData.name.Length > 6){
			// Names longer than six characters are cut to their first six, so "ABCDEFGH" shows as
			// "ABCDEF".
			mRankPreView._name.text = mData.name.Substring(0,6);
		}else{
			mRankPreView._name.text = mData.name;
		}
		
		mRankPreView._rank.text = rank+"";
		mRankPreView._noRank.gameObject.SetActive(true);
		// The face string holds a face id and a frame id separated by a comma, so "12,34" gives
		// the face icon for "12" and the frame icon for "34". With fewer than two parts, a random
		// face string is split instead.
		string[] faceIds = mData.face.Split(new char[]{','});
		if(faceIds == null || faceIds.Length < 2){
			faceIds = FaceManager.Instance.RandomFace().Split(new char[]{','});
		}
		mRankPreView._face.spriteName = FaceManager.Instance.GetIcon(faceIds[0]);
		mRankPreView._framSpr.spriteName = FaceManager.Instance.GetIcon(faceIds[1]);
		mRankPreView._black.SetActive(false);
		// A sex value other than 0 or 1 leaves whatever sprite the widget already had.
		if(mData.sex == 0){
			mRankPreView._sex.spriteName = TextData.GirlSpr;
		}else if(mData.sex == 1){
			mRankPreView._sex.spriteName = TextData.BoySpr;
		}
		// The sex icon goes 30 units past the name label's position plus its width. With the name
		// at x = 10 and width 120, it lands at x = 160. This line runs after the name is written.
		mRankPreView._sex.gameObject.transform.localPosition = new Vector3(mRankPreView._name.width+mRankPreView._name.transform.localPosition.x+30f,mRankPreView._name.gameObject.transform.localPosition.y,0);
		// Card level 1 shows the month sprite and 2 the long sprite. Any other value hides the
		// icon. The icon sits 60 units right of the sex icon, so this step depends on the line
		// above: a sex icon at 160 puts the VIP icon at 220.
		if(mData.cardLevel == 0){
			mRankPreView._vip.gameObject.SetActive(false);
		}else if(mData.cardLevel == 1){
			mRankPreView._vip.gameObject.SetActive(true);
			mRankPreView._vip.spriteName = TextData.Vip_Month;
			mRankPreView._vip.gameObject.transform.localPosition = mRankPreView._sex.gameObject.transform.localPosition+new Vector3(60f,0f,0f);
		}else if(mData.cardLevel == 2){
			mRankPreView._vip.gameObject.SetActive(true);
			mRankPreView._vip.spriteName = TextData.Vip_Long;
			mRankPreView._vip.gameObject.transform.localPosition = mRankPreView._sex.gameObject.transform.localPosition+new Vector3(60f,0f,0f);
		}else{
			mRankPreView._vip.gameObject.SetActive(false);
		}
		
		// Ranks 1 to 3 get their own number sprite and row background. Any other rank hides the
		// number sprite, leaving the plain text in _rank, on the plain background.
		if(rank == 1){
			mRankPreView._noRank.gameObject.SetActive(true);
			mRankPreView._noRank.spriteName = TextData.RankNumOnespr;
			mRankPreView._bgspr.spriteName = TextData.RankNumOneBGspr;
		}else if(rank == 2){
			mRankPreView._noRank.gameObject.SetActive(true);
			mRankPreView._noRank.spriteName = TextData.RankNumTwospr;
			mRankPreView._bgspr.spriteName = TextData.RankNumTwoBGspr;
		}else if(rank == 3){
			mRankPreView._noRank.gameObject.SetActive(true);
			mRankPreView._noRank.spriteName = TextData.RankNumThreespr;
			mRankPreView._bgspr.spriteName = TextData.RankNumThreeBGspr;
		}else{
			mRankPreView._noRank.gameObject.SetActive(false);
			mRankPreView._bgspr.spriteName = TextData.RankNumBGspr;
		}
	}

	/// <summary>
	/// Sets the self data.
	/// </summary>
	public void SetSelfData(){
		// Fills the row for a player with no record: the score shows NoMsg, the rank shows the
		// no-rank label, and the name and VIP come from PlayerInfoManager. Face, frame and sex are
		// left as they were.
		mRankPreView._grade.gameObject.SetActive(false);
		mRankPreView._dwscore.gameObject.SetActive(false);
		mRankPreView._dwname.gameObject.SetActive(false);
		mRankPreView._allscore.gameObject.SetActive(true);
		mRankPreView._allscore.text = TextData.NoMsg;
		mRankPreView._noRank.gameObject.SetActive(false);
		mRankPreView._rank.text = TextData.RankNoRankLab;
		//name
		mRankPreView._name.text = PlayerInfoManager.Instance.Name;
		
		// The name is not truncated here, so a long name pushes the sex and VIP icons further
		// right than in SetData.
		mRankPreView._sex.gameObject.transform.localPosition = new Vector3(mRankPreView._name.width+mRankPreView._name.transform.localPosition.x+30f,mRankPreView._name.gameObject.transform.localPosition.y,0);
		if(PlayerInfoManager.Instance.VipLv == 0){
			mRankPreView._vip.gameObject.SetActive(false);
		}else if(PlayerInfoManager.Instance.VipLv == 1){
			mRankPreView._vip.gameObject.SetActive(true);
			mRankPreView._vip.spriteName = TextData.Vip_Month;
			mRankPreView._vip.gameObject.transform.localPosition = mRankPreView._sex.gameObject.transform.localPosition+new Vector3(60f,0f,0f);
		}else if(PlayerInfoManager.Instance.VipLv == 2){
			mRankPreView._vip.gameObject.SetActive(true);
			mRankPreView._vip.spriteName = TextData.Vip_Long;
			mRankPreView._vip.gameObject.transform.localPosition = mRankPreView._sex.gameObject.transform.localPosition+new Vector3(60f,0f,0f);
		}else{
			mRankPreView._vip.gameObject.SetActive(false);
		}
		mRankPreView._allscore.gameObject.SetActive(true);
	}

	/// <summary>
	/// Sets the self data.
	/// </summary>
	/// <param name="psroleinfo">Psroleinfo.</param>
	/// <param name="rank">Rank.</param>
	/// <param name="rankdata">Rankdata.</param>
	public void SetSelfData(Protocol.PsRoleRankInfo psroleinfo,int rank,RankData rankdata){
		// A null record falls back to the parameterless overload.
		if(psroleinfo == null){
			Debug.Log("没有数据");
			SetSelfData();
			return;
		}
		// A negative rank means unranked and shows the no-rank label. Rank 0 or higher shows the
		// number, with a number sprite only for 1 to 3.
		if(rank < 0){
			mRankPreView._noRank.gameObject.SetActive(false);
			mRankPreView._rank.text = TextData.RankNoRankLab;
		}else{
			mRankPreView._noRank.gameObject.SetActive(true);
			mRankPreView._rank.text = rank+"";
			if(rank == 1){
				mRankPreView._noRank.gameObject.SetActive(true);
				mRankPreView._noRank.spriteName = TextData.RankNumOnespr;
			}else if(rank == 2){
				mRankPreView._noRank.gameObject.SetActive(true);
				mRankPreView._noRank.spriteName = TextData.RankNumTwospr;
			}else if(rank == 3){
				mRankPreView._noRank.gameObject.SetActive(true);
				mRankPreView._noRank.spriteName = TextData.RankNumThreespr;
			}else{
				mRankPreView._noRank.gameObject.SetActive(false);
			}
		}

		if(rankdata == RankData.DWREAL || rankdata == RankData.DWHISTORY){
			// A negative score shows NoMsg in the total label instead of grade widgets, even in
			// the DW rankings.
			if(psroleinfo.score < 0){
				mRankPreView._grade.gameObject.SetActive(false);
				mRankPreView._dwscore.gameObject.SetActive(false);
				mRankPreView._dwname.gameObject.SetActive(false);
				mRankPreView._allscore.gameObject.SetActive(true);
				mRankPreView._allscore.text = TextData.NoMsg;
			}else{
				mRankPreView._grade.gameObject.SetActive(true);
				mRankPreView._dwscore.gameObject.SetActive(true);
				mRankPreView._dwname.gameObject.SetActive(true);
				mRankPreView._allscore.gameObject.SetActive(false);
				mRankPreView._grade.spriteName = BeltManager.Instance.GetGradeIcon((int)psroleinfo.score);
				mRankPreView._dwname.text = BeltManager.Instance.GetGradeName((int)psroleinfo.score);
				mRankPreView._dwscore.text = psroleinfo.score+"";
			} 
		}else{
			mRankPreView._grade.gameObject.SetActive(false);
			mRankPreView._dwscore.gameObject.SetActive(false);
			mRankPreView._dwname.gameObject.SetActive(false);
			mRankPreView._allscore.gameObject.SetActive(true);
			if(psroleinfo.score < 0){
				mRankPreView._allscore.text = TextData.NoMsg;
			}else{
				mRankPreView._allscore.text = psroleinfo.score+"";
			}
		}
		
		// Only rank and score come from the arguments. Name, face, sex and VIP are read from
		// PlayerInfoManager, not from psroleinfo.
		mRankPreView._name.text = PlayerInfoManager.Instance.Name;
		string[] faceIds = PlayerInfoManager.Instance.Face.Split(new char[]{','});
		if(faceIds == null || faceIds.Length < 2){
			faceIds = FaceManager.Instance.RandomFace().Split(new char[]{','});
		}
		mRankPreView._face.spriteName = FaceManager.Instance.GetIcon(faceIds[0]);
		mRankPreView._framSpr.spriteName = FaceManager.Instance.GetIcon(faceIds[1]);
		mRankPreView._black.SetActive(false);
		if(PlayerInfoManager.Instance.Sex == 0){
			mRankPreView._sex.spriteName = TextData.GirlSpr;
		}else if(PlayerInfoManager.Instance.Sex == 1){
			mRankPreView._sex.spriteName = TextData.BoySpr;
		}
		mRankPreView._sex.gameObject.transform.localPosition = new Vector3(mRankPreView._name.width+mRankPreView._name.transform.localPosition.x+30f,mRankPreView._name.gameObject.transform.localPosition.y,0);
		if(PlayerInfoManager.Instance.VipLv == 0){
			mRankPreView._vip.gameObject.SetActive(false);
		}else if(PlayerInfoManager.Instance.VipLv == 1){
			mRankPreView._vip.gameObject.SetActive(true);
			mRankPreView._vip.spriteName = TextData.Vip_Month;
			mRankPreView._vip.gameObject.transform.localPosition = mRankPreView._sex.gameObject.transform.localPosition+new Vector3(60f,0f,0f);
		}else if(PlayerInfoManager.Instance.VipLv == 2){
			mRankPreView._vip.gameObject.SetActive(true);
			mRankPreView._vip.spriteName = TextData.Vip_Long;
			mRankPreView._vip.gameObject.transform.localPosition = mRankPreView._sex.gameObject.transform.localPosition+new Vector3(60f,0f,0f);
		}else{
			mRankPreView._vip.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Order the this instance.
	/// </summary>
	public override void OnClose() {
		base.OnClose();
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public override void OnDestroy() {
		base.OnDestroy();
		// The typed view handle is cleared after the base teardown, so any later SetData call on
		// this proxy would fail.
		mRankPreView = null;
	}
	#endregion
}
