/*
 * Fills one player entry from a role record and decorates it with particle effects. OnInit builds
 * the view, hooks the icon click and starts loading an effect under the VIP sprite; its callback
 * LoadEffectNoScale parents and scales that effect. SetData copies the name, face, frame, sex,
 * grade, area and VIP level into the widgets and keeps the record in mdata. OnClickIcon later
 * hands that record to the info popup once the popup has loaded. InspectEffect swaps the frame
 * effect held in FrameEffect, loading a new one through LoadHeadEffect only when the requested
 * effect differs from the current one.
 */
using UnityEngine;
using FrameBase;

public class TuiJianPreProxy : BaseViewProxy
{
    private TuiJianPreView mTuiJianPreView = null;
    /// <summary>
    /// Role record from the last SetData call; the info popup receives it, so the popup gets null
    /// if the icon is clicked before SetData runs.
    /// </summary>
    private Protocol.PsRoleInfo mdata = null;
    /// <summary>
    /// Frame effect instance created by LoadHeadEffect; InspectEffect compares against it or
    /// destroys it, and DestoryEffect destroys it.
    /// </summary>
    private GameObject FrameEffect = null;
    /// <summary>
    /// 窗口初始化
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new TuiJianPreView(obj);
        mTuiJianPreView = mView as TuiJianPreView;
        UIEventListener.Get(mTuiJianPreView._icon.gameObject).onClick += OnClickIcon;
		// The trailing arguments arrive in the callback's data array: data[0] is the VIP sprite
		// transform, used as the parent, and data[1] is the render queue offset 1.
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect081", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mTuiJianPreView._vip.transform, 1);
        OnOpen();
    }
    private void LoadEffectNoScale(GameObject obj, params object[] data) {
		// With no parent to attach to, the loaded effect is destroyed at once rather than left in
		// the scene.
		if (data[0] == null) {
			GameObject.DestroyImmediate (obj);
			return;
		}
		Transform mParent = data [0] as Transform;
		if (mParent == null){
			GameObject.DestroyImmediate (obj);
			return;
		}
		Transform objTransform = obj.transform;
		objTransform.SetParent(mParent.transform);
		objTransform.localPosition = CommonUtil.V3Zero;
        // Fixed 0.7 scale on the root, unlike LoadHeadEffect, which keeps the root at one and
        // scales the children by data[2].
        objTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		int childCount = objTransform.childCount;
		Transform child;
		UIEffectQueue tempEffect;
        int queue = (int)data[1];
		// Only direct children get a UIEffectQueue; each one is tied to the parent widget with the
		// given offset, so it draws relative to that widget.
		for (int i = 0; i < childCount; i++) {
			child = objTransform.GetChild (i);
			tempEffect = child.gameObject.AddComponent<UIEffectQueue> ();
			tempEffect.basewidget = mParent.gameObject;
            tempEffect.rendererOffset = queue;
		}
	}
    //加载头像边框特效
    private void LoadHeadEffect(Object obj, params object[] data) {
        Transform mParent = data[0] as Transform;
        // The loaded asset is instantiated here and kept in FrameEffect, so a later InspectEffect
        // can compare it or destroy it.
        FrameEffect = GameObject.Instantiate(obj) as GameObject;
        Transform objTransform = FrameEffect.transform;
        objTransform.SetParent(mParent.transform);
        objTransform.localPosition = CommonUtil.V3Zero;
        objTransform.localScale = CommonUtil.V3One;
        int childCount = objTransform.childCount;
        Transform child;
        // With InspectEffect's arguments, data[0] is _IconFram's transform, data[1] is 1 and
        // data[2] is 0.4f, so each direct child gets localScale (0.4, 0.4, 0.4) while the root
        // stays at one.
        float effSize = (float)data[2];
        Vector3 ef = new Vector3(effSize, effSize, effSize);
        UIEffectQueue tempEffect;
        int queue = (int)data[1];
        for (int i = 0; i < childCount; i++)
        {
            child = objTransform.GetChild(i);
            child.transform.localScale = ef;
            tempEffect = child.gameObject.AddComponent<UIEffectQueue>();
            tempEffect.basewidget = mParent.gameObject;
            tempEffect.rendererOffset = queue;
        }
    }
    //更换光效
    private void InspectEffect(string id) {
		if (FrameEffect != null) {
			// Matching is by substring of the instance name: if the name contains the effect name
			// for id, the current object is deactivated and reactivated instead of being reloaded.
			if (FrameEffect.name.Contains (Singleton<FaceManager>.Instance.GetEffect (id))) {
				FrameEffect.SetActive (false);
				FrameEffect.SetActive (true);
			} else {
				// A different effect replaces the old one: the old instance is destroyed first,
				// and the new one arrives later through LoadHeadEffect.
				GameObject.DestroyImmediate (FrameEffect);
				SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mTuiJianPreView._IconFram.transform, 1, 0.4f);
			}
		} else {
			SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mTuiJianPreView._IconFram.transform, 1, 0.4f);
		}
    }
    //删除特效
    private void DestoryEffect() {
		if (FrameEffect != null) {
			GameObject.DestroyImmediate (FrameEffect);
		}
    }
	public void SetData(Protocol.PsRoleInfo info, int vip = 0) {
        mdata = info;
        mTuiJianPreView._OneLab.text = info.name;
        // The first comma-separated part picks the avatar sprite and the second picks the frame,
        // e.g. "a,b" gives icon GetIcon("a") and frame GetIcon("b"); with fewer than two parts a
        // random face is used instead.
        string[] str = info.face.Split(',');
        if (str == null || str.Length < 2)
        {
            str = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mTuiJianPreView._icon.spriteName = Singleton<FaceManager>.Instance.GetIcon(str[0]);
        mTuiJianPreView._IconFram.spriteName = Singleton<FaceManager>.Instance.GetIcon(str[1]);
        mTuiJianPreView._black.SetActive(false);
        // Only 0 and 1 change the sex sprite; any other value leaves whatever sprite was shown
        // before.
        if (info.sex == 0)
        {
            mTuiJianPreView._SexSpr.spriteName = TextData.GirlSpr;
        }
        else if (info.sex == 1)
        {
            mTuiJianPreView._SexSpr.spriteName = TextData.BoySpr;
        }
        mTuiJianPreView._TwoSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(mdata.score);
        mTuiJianPreView._TwoLab.text = info.area;
		// 1 and 2 show the VIP sprite with different sprite names; 0 and every other value hide
		// it.
		if (vip == 0) {
			mTuiJianPreView._vip.gameObject.SetActive (false);
		} else if (vip == 1) {
            mTuiJianPreView._vip.gameObject.SetActive(true);
            mTuiJianPreView._vip.spriteName = TextData.Vip_Month;
		} else if (vip == 2) {
            mTuiJianPreView._vip.gameObject.SetActive(true);
            mTuiJianPreView._vip.spriteName = TextData.Vip_Long;
        }
        else {
            mTuiJianPreView._vip.gameObject.SetActive(false);
        }
    }
    //点击头像
    private void OnClickIcon(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The popup opens asynchronously; LoadFinshData runs once it has loaded and passes it
        // mdata.
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<InfoProxy>(UI_SkinID.UI_Info, LoadFinshData);
    }
    //界面加载完成回调
    private void LoadFinshData(UIInfo info) {
        info.m_ViewBaseProxy.OnInitData(mdata);
    }
    /// <summary>
    /// 打开回调
    /// </summary>
    public override void OnOpen()
    {
        base.OnOpen();
    }
    /// <summary>
    /// 关闭回调
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public override void OnDestroy()
    {
        // OnClose runs before the base teardown, and the view reference is dropped last.
        OnClose();
        base.OnDestroy();
        mTuiJianPreView = null;
    }
}
