/*
 * Drives the avatar window, where the player browses face and frame items in twelve fixed grid
 * slots, previews one and applies it. OnInit builds the view and slot proxies, caches the full
 * face and frame lists from FaceManager and calls OnOpen. OnOpen sorts the unlocked ids into
 * MyFace and MyFrame and shows the face tab. Clicking a slot calls SetData through the static
 * Instance, and the change button sends the new pair. The reply arrives as Action_ChangeFace and,
 * on success, updates PlayerInfoManager and redraws the active tab. The player's Face string is
 * read as a comma-separated pair: face id, then frame id.
 */
using UnityEngine;
using Protocol;
using LitJson;
using System.Collections.Generic;
using FrameBase;

public class ChangeHeadProxy : FrameBase.BaseViewProxy {

	private ChangeHeadView mChangeHeadView;

	private ChangeHeadViewData mChangeHeadViewData;

	/// <summary>
	/// One proxy per grid slot, filled from _item0 to _item11. SetFace and SetFrame can show at
	/// most this many items.
	/// </summary>
	private ChangePresProxy[] facepres = new ChangePresProxy[12];

	/// <summary>
	/// Set in OnInit and cleared in OnDestroy. Slot proxies call SetData through it when clicked.
	/// </summary>
	public static ChangeHeadProxy Instance;

	private UIPanel SvPanel;

	private List<string> AllFace;

	private List<string> AllFrame;

	private List<string> MyFace = new List<string> ();

	private List<string> MyFrame = new List<string> ();

	/// <summary>
	/// Active tab: 2 for faces, 1 for frames. OnOpen resets it to 0 so that its following SetBtn(2)
	/// is not skipped.
	/// </summary>
	private int DefaultBtn;

	/// <summary>
	/// Id last passed to SetData. OnClickChange applies it to the half of the Face pair that
	/// matches the active tab.
	/// </summary>
	private string ClickID;

	private GameObject FrameEffect;

	private string Faceid;

	public ChangeHeadProxy(){}

	public override void OnInit (GameObject obj)
	{
		mView = new ChangeHeadView(obj);
		mChangeHeadView=mView as ChangeHeadView;

		mChangeHeadViewData = new ChangeHeadViewData();
		mChangeHeadViewData.RegistMessageHandler();

		float s = UIManager.Instance.GetScalePre();

		// Stretches the background to the screen size times the UI scale factor, rounded up, and
		// keeps unit scale so that size is not scaled again.
		mChangeHeadView._bg.height = Mathf.CeilToInt (Screen.height * s);
		mChangeHeadView._bg.width = Mathf.CeilToInt (Screen.width * s);
		mChangeHeadView._bg.transform.localScale = Vector3.one;
		
		UIEventListener.Get (mChangeHeadView._head.gameObject).onClick += OnClickHead;

		UIEventListener.Get (mChangeHeadView._frame.gameObject).onClick += OnClickFrame;

		UIEventListener.Get (mChangeHeadView._exit).onClick += OnClickExit;

		UIEventListener.Get (mChangeHeadView._clickChange).onClick += OnClickChange;

		OnInitIten (mChangeHeadView._item0, 0);

		OnInitIten (mChangeHeadView._item1, 1);

		OnInitIten (mChangeHeadView._item2, 2);

		OnInitIten (mChangeHeadView._item3, 3);

		OnInitIten (mChangeHeadView._item4, 4);

		OnInitIten (mChangeHeadView._item5, 5);

		OnInitIten (mChangeHeadView._item6, 6);

		OnInitIten (mChangeHeadView._item7, 7);

		OnInitIten (mChangeHeadView._item8, 8);

		OnInitIten (mChangeHeadView._item9, 9);

		OnInitIten (mChangeHeadView._item10, 10);

		OnInitIten (mChangeHeadView._item11, 11);

		SvPanel = mChangeHeadView._sv.GetComponent<UIPanel> ();

		Instance = this;

		// Cached once here. SetFace and SetFrame compare these lists against the unlocked lists
		// each time a tab is drawn.
		AllFace = FrameBase.Singleton<FaceManager>.Instance.GetFace ();

		AllFrame = FrameBase.Singleton<FaceManager>.Instance.GetFrame ();

		OnOpen ();
	}

	private void OnInitIten(GameObject go,int index){
		ChangePresProxy pro = new ChangePresProxy ();
		pro.OnInit (go);
		facepres [index] = pro;
	}

	private void OnClickHead(GameObject go){
		Singleton<AudioManager>.Instance.PlayUIAudio ("ButtonMusic");
		SetBtn (2);
	}

	private void OnClickFrame(GameObject go){
		Singleton<AudioManager>.Instance.PlayUIAudio ("ButtonMusic");
		SetBtn (1);
	}

	private void OnClickExit(GameObject go){
		UIManager.Instance.CloseUI(UI_SkinID.UI_ChangeFace);
	}

	/// <summary>
	/// Rebuilds the face,frame pair with ClickID in place of the frame half on tab 1 or the face
	/// half on tab 2. For example, Face "a,b" with ClickID "c" on tab 1 sends "a,c". The request
	/// also resends the current role id, name and sex, and the result comes back through
	/// ChangeFace.
	/// </summary>
	private void OnClickChange(GameObject go){
		string faceid = Singleton<PlayerInfoManager>.Instance.Face;
		if (DefaultBtn == 1) {
			faceid = faceid.Split(',')[0] + "," + ClickID;
		} else if (DefaultBtn == 2){
			faceid = ClickID + "," + faceid.Split(',')[1];
		}
		Singleton<NetMessageSendManager>.Instance.SendPlayerChangeName 
			(PlayerInfoManager.Instance.RoleId,PlayerInfoManager.Instance.Name,faceid,Singleton<PlayerInfoManager>.Instance.Sex);
	}

	/// <summary>
	/// Ignores a click on the tab already shown. Otherwise it redraws the grid for that tab,
	/// preselects the equipped face or frame, and swaps tab sprites and label colours so the chosen
	/// tab looks pressed.
	/// </summary>
	private void SetBtn(int index){
		if (index== DefaultBtn) {
			return;
		}
		DefaultBtn = index;
		if (index == 2) {
			SetFace();
			SetData(Singleton<PlayerInfoManager>.Instance.Face.Split(',')[0]);
			mChangeHeadView._head.spriteName = TextData.ChangeFaceClick;
			mChangeHeadView._headLab.color = ColorConvertTool.Intance.HexToColor(TextData.ChangeFaceClickColor);
			mChangeHeadView._frame.spriteName = TextData.ChangeFaceNoClick;
			mChangeHeadView._frameLab.color = ColorConvertTool.Intance.HexToColor(TextData.ChangeFaceNoClickColor);
		} else if (index == 1){
			SetFrame();
			SetData(Singleton<PlayerInfoManager>.Instance.Face.Split(',')[1]);
			mChangeHeadView._head.spriteName = TextData.ChangeFaceNoClick;
			mChangeHeadView._headLab.color = ColorConvertTool.Intance.HexToColor(TextData.ChangeFaceNoClickColor);
			mChangeHeadView._frame.spriteName = TextData.ChangeFaceClick;
			mChangeHeadView._frameLab.color = ColorConvertTool.Intance.HexToColor(TextData.ChangeFaceClickColor);
		}
	}

	/// <summary>
	/// Restarts the current frame effect by deactivating and reactivating it when its name contains
	/// the effect name for id. Otherwise it destroys that effect and loads the new one under the
	/// preview frame sprite, passing 1 and 0.4 on to LoadEffect.
	/// </summary>
	private void InspectEffect(string id){
		if (FrameEffect != null) {
			if(FrameEffect.name.Contains(FrameBase.Singleton<FaceManager>.Instance.GetEffect(id))){
				FrameEffect.SetActive(false);
				FrameEffect.SetActive(true);
			} else {
				GameObject.DestroyImmediate(FrameEffect);
				ResourceManager.Instance.NewLoadResourcesAsync (Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, 
				                                                LoadEffect, TextData.Asset_Prefab, mChangeHeadView._clickframeSpr.transform, 1, 0.4f);
			}
		} else {
			ResourceManager.Instance.NewLoadResourcesAsync (Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, 
			                                                LoadEffect, TextData.Asset_Prefab, mChangeHeadView._clickframeSpr.transform, 1, 0.4f);
		}
	}

	private void DestoryEffect(){
		if (FrameEffect != null) {
			GameObject.DestroyImmediate (FrameEffect);
		}
	}

	/// <summary>
	/// Shows the description panel for id and remembers it as ClickID. The change button appears
	/// only for an unlocked id that is neither the equipped face nor the equipped frame. A type 1
	/// id is previewed on top of the equipped frame, and any other id is previewed as a frame
	/// around the equipped face. Every slot receives the id so that only the matching slot is
	/// highlighted.
	/// </summary>
	public void SetData(string id){
		ClickID = id;
		mChangeHeadView._clickbg.SetActive(true);
		mChangeHeadView._clickblack.SetActive(false);
		mChangeHeadView._clickname.text = FrameBase.Singleton<FaceManager>.Instance.GetName(id);
		mChangeHeadView._clickdes.text = FrameBase.Singleton<FaceManager>.Instance.GetDes(id);
		if (MyFace.Contains (id) || MyFrame.Contains (id)) {
			mChangeHeadView._clickChange.SetActive(true);
		} else {
			mChangeHeadView._clickChange.SetActive(false);
		}
		// Face must contain a comma, since index 1 of the split is the frame half and reading it
		// would throw otherwise.
		string faceid = Singleton<PlayerInfoManager>.Instance.Face.Split (',') [0];
		string frameid = Singleton<PlayerInfoManager>.Instance.Face.Split (',') [1];

		if (id != faceid && id != frameid) {

			for(int i = 0;i<facepres.Length;i++){
				facepres[i].SetID(id);
			}

			if (FrameBase.Singleton<FaceManager>.Instance.GetIDType(id) == 2 &&
			    FrameBase.Singleton<FaceManager>.Instance.GetEffect(id) != string.Empty) {
				mChangeHeadView._clickframeSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(id);
				mChangeHeadView._clickfaceSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(faceid);
			} else if (FrameBase.Singleton<FaceManager>.Instance.GetIDType(id) == 1){
				mChangeHeadView._clickfaceSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(id);
				mChangeHeadView._clickframeSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(frameid);
			} else {
				mChangeHeadView._clickframeSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(id);
				mChangeHeadView._clickfaceSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(faceid);
			}
			
			mChangeHeadView._clickname.text = FrameBase.Singleton<FaceManager>.Instance.GetName(id);
			mChangeHeadView._clickdes.text = FrameBase.Singleton<FaceManager>.Instance.GetDes(id);

		} else {

			for(int i = 0;i<facepres.Length;i++){
				facepres[i].SetID(id);
			}

			mChangeHeadView._clickChange.SetActive(false);
			if (FrameBase.Singleton<FaceManager>.Instance.GetIDType(id) == 2 &&
			    FrameBase.Singleton<FaceManager>.Instance.GetEffect(id) != string.Empty) {
				mChangeHeadView._clickframeSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(id);
				mChangeHeadView._clickfaceSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(faceid);
			} else if (FrameBase.Singleton<FaceManager>.Instance.GetIDType(id) == 1){
				mChangeHeadView._clickfaceSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(id);
				mChangeHeadView._clickframeSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(frameid);
			} else {
				mChangeHeadView._clickframeSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(id);
				mChangeHeadView._clickfaceSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(faceid);
			}

		}
	}

	/// <summary>
	/// Callback for the async load. data[0] is the parent transform, data[1] an int renderer offset
	/// and data[2] a float scale, in the order InspectEffect passes them. The instance sits at the
	/// parent's origin at unit scale. Each direct child gets the uniform scale and a UIEffectQueue
	/// based on the parent widget.
	/// </summary>
	private void LoadEffect (UnityEngine.Object obj, params object[] data)
	{
		Transform spr = data[0] as Transform;
		FrameEffect = GameObject.Instantiate(obj) as GameObject;
		Transform tar = FrameEffect.transform;
		
		tar.SetParent(spr.transform);
		
		tar.localPosition = CommonUtil.V3Zero;
		
		tar.localScale = CommonUtil.V3One;
		
		int count = tar.childCount;
		Transform temp;
		float f = (float)data[2];
		Vector3 scale = new Vector3 (f, f, f);
		for(int i = 0;i<count;i++){
			temp = tar.GetChild(i);
			temp.transform.localScale = scale;
			UIEffectQueue temp2 = temp.gameObject.AddComponent<UIEffectQueue>();
			temp2.basewidget = spr.gameObject;
			temp2.rendererOffset = (int)data[1];
		}
	}

	/// <summary>
	/// Subscribes to change replies, puts the scroll panel one above this window's panel and the
	/// slots one above that, reloads the unlocked ids and opens on the face tab. DefaultBtn is
	/// zeroed first because SetBtn ignores the tab that is already active.
	/// </summary>
	public override void OnOpen ()
	{
		FrameBase.EventManager.Instance.AddEventListener (GameEventDefine.Action_ChangeFace, ChangeFace);
		SvPanel.depth = UIManager.Instance.GetShowPopUIDepth() + 3;
		SvPanel.depth = mChangeHeadView._thisPanel.depth + 1;
		for(int i = 0;i<facepres.Length;i++){
			facepres[i].SetDepth(SvPanel.depth + 1);
		}
		GetFaceOrFrame ();
		DefaultBtn = 0;
		SetBtn (2);
		base.OnOpen ();
	}

	/// <summary>
	/// Handles the server reply, where errorCode 1 counts as success. On success it stores the
	/// returned face, name and sex, then redraws the open tab so the in-use marks follow the new
	/// pair. It also hides the change button because the selection is now equipped.
	/// </summary>
	private void ChangeFace(object obj){
		GcRoleNameChange message = obj as GcRoleNameChange;
		if (message.errorCode == 1) {
			Singleton<PlayerInfoManager>.Instance.Face = message.face;
			Singleton<PlayerInfoManager>.Instance.Name = message.name;
			Singleton<PlayerInfoManager>.Instance.Sex = message.sex;
			if (DefaultBtn == 1) {
				SetFrame ();
			} else if (DefaultBtn == 2) {
				SetFace ();
			}
			mChangeHeadView._clickChange.SetActive(false);
		} else {
			Debug.LogError ("改头像返回Bug" + message.errorCode);
		}
	}

	/// <summary>
	/// Closes all slots, then fills unlocked faces first and locked faces after them in AllFace
	/// order. For example, 5 faces with 2 unlocked gives slots 0-1 unlocked, slots 2-4 locked and
	/// slots 5-11 closed. When AllFace has more than 12 entries, no slot is shown and an error is
	/// logged.
	/// </summary>
	private void SetFace (){
		for (int i = 0; i < facepres.Length; i++) {
			facepres [i].OnClose ();
		}
		int index = MyFace.Count;
		int allindex = AllFace.Count;
		if (allindex <= facepres.Length) {
			for (int i = 0; i < index; i++) {
				facepres [i].OnOpen ();
				facepres [i].SetData (MyFace[i]);
			}
			for (int i = 0; i < allindex; i++) {
				string str = AllFace[i];
				if (!MyFace.Contains (str)){
					facepres [index].OnOpen ();
					facepres [index].SetData (str,false);
					index ++;
				}
			}
		} else {
			Debug.LogError("头像出错");
		}
		mChangeHeadView._sv.ResetPosition ();
		mChangeHeadView._grid.repositionNow = true;
	}

	/// <summary>
	/// Same layout as SetFace, built from AllFrame and MyFrame.
	/// </summary>
	private void SetFrame (){
		for (int i = 0; i < facepres.Length; i++) {
			facepres [i].OnClose ();
		}
		int index = MyFrame.Count;
		int allindex = AllFrame.Count;
		if (allindex <= facepres.Length) {
			for (int i = 0; i < index; i++) {
				facepres [i].OnOpen ();
				facepres [i].SetData (MyFrame[i]);
			}
			for (int i = 0; i < allindex; i++) {
				string str = AllFrame[i];
				if (!MyFrame.Contains (str)){
					facepres [index].OnOpen ();
					facepres [index].SetData (str,false);
					index ++;
				}
			}
		} else {
			Debug.LogError("头像出错");
		}
		mChangeHeadView._sv.ResetPosition ();
		mChangeHeadView._grid.repositionNow = true;
	}

	/// <summary>
	/// Rebuilds MyFace and MyFrame from the comma-separated unlock list in
	/// GlobalMessageHandler.FaceID. Each id is sorted by its FaceManager type (1 face, 2 frame),
	/// duplicates are dropped, and ids of any other type are logged. A null or empty list leaves
	/// both lists empty.
	/// </summary>
	private void GetFaceOrFrame(){
		if (MyFace.Count > 0) {
			MyFace.Clear();
		}

		if (MyFrame.Count > 0){
			MyFrame.Clear();
		}
		Faceid = GlobalMessageHandler.FaceID;
		if (Faceid == null || Faceid == string.Empty) {
			Debug.LogError("没有解锁东西");
			return;
		}
		string[] lists = Faceid.Split(',');
		for (int i = 0, length = lists.Length; i < length; i++) {
			if (FrameBase.Singleton<FaceManager>.Instance.GetIDType (lists [i]) == 1) {
				if (!MyFace.Contains(lists[i])){
					MyFace.Add(lists[i]);
				}
			} else if (FrameBase.Singleton<FaceManager>.Instance.GetIDType (lists [i]) == 2) {
				if (!MyFrame.Contains(lists[i])){
					MyFrame.Add(lists[i]);
				}
			} else {
				Debug.LogError(lists [i]+"Face没有这个Id");
			}
		}
	}

	/// <summary>
	/// Broadcasts Action_InfoChangeInfo with no payload and stops listening for change replies,
	/// matching the subscription made in OnOpen.
	/// </summary>
	public override void OnClose ()
	{
		FrameBase.EventManager.Instance.DispachEvent (GameEventDefine.Action_InfoChangeInfo, null);
		FrameBase.EventManager.Instance.RemoveEventListener (GameEventDefine.Action_ChangeFace, ChangeFace);
		base.OnClose ();
	}

	/// <summary>
	/// Closes first so the event listener is removed, then unregisters message 1008 and clears
	/// Instance before releasing the view.
	/// </summary>
	public override void OnDestroy ()
	{
		OnClose ();
		mChangeHeadViewData.UnRegistMessageHandler ();
		Instance = null;
		base.OnDestroy ();
		mChangeHeadView = null;
		mChangeHeadViewData = null;
	}
}
