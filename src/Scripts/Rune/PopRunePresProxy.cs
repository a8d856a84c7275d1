/*
 * Fills one pop-up item slot for a rune draw and shows a goods preview while its icon is held.
 * SetData stores the goods and loads two effect prefabs onto the icon if they are missing. SetSpr
 * then sets the icon, rank sprite and name, and turns on the matching highlight. Blue and Gold
 * come from the Q_Effect039 load callback, so the first SetSpr runs there and later ones run from
 * SetData.
 */
using System;
using FrameBase;
using UnityEngine;
using Protocol;

public class PopRunePresProxy : BaseViewProxy
{
    private PopRunePresView mPopRunePresView;

    private PopRunePresViewData mPopRunePresViewData;

	/// <summary>
	/// Blue and Gold are the first two children of the Q_Effect039 instance and stay null until its
	/// load callback runs.
	/// </summary>
	private GameObject Blue = null, Gold = null;
	private GameObject Q_Effect041 = null;
	private GameObject Q_Effect039 = null;
	/// <summary>
	/// Set only when a press opened the preview, so only that press's release closes it.
	/// </summary>
	private bool FirPress = false;
	private PsSimpleGoods mData;
	private bool CanPress = true;

    public PopRunePresProxy()
        : base()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new PopRunePresView(obj);
        mPopRunePresView = (PopRunePresView)mView;
		UIEventListener.Get(mPopRunePresView._icon.gameObject).onPress += OnPressIcon;
        OnClose();
    }

	void OnPressIcon(GameObject go, bool press)
	{
		// Opens the preview once per press, and only while CanPress is true; a press made while
		// disabled leaves FirPress false, so its release does nothing.
		if(press && !FirPress && CanPress)
		{
			FirPress = true;
			GoodShowProxy.Instance.SetData(mData.metaId);
		}
		if(!press && FirPress)
		{
			FirPress = false;
			GoodShowProxy.Instance.SetOver();
		}
	}

	void LoadEffect1(UnityEngine.Object obj, params object[] data)
	{
		// data holds the icon transform and the renderer offset passed by SetData, which is -1 for
		// this effect.
		Transform a = data[0] as Transform;
		Q_Effect039 = UnityEngine.Object.Instantiate(obj) as GameObject;
		Transform t = Q_Effect039.transform;
		t.SetParent(a.transform);
		t.localPosition = CommonUtil.V3Zero;
		t.localScale = CommonUtil.V3One;
		int count = t.childCount;
		Transform cT;
		UIEffectQueue mUIEff;
		int offset = (int)data[1];
		// Child 0 becomes Blue and child 1 becomes Gold; other children get no queue component.
		for(int i = 0; i < count; i++)
		{
			if(i == 0)
			{
				Blue = t.GetChild(i).gameObject;
				int num = Blue.transform.childCount;
				for(int j = 0; j < num; j++)
				{
					cT = Blue.transform.GetChild(j);
					mUIEff = cT.gameObject.AddComponent<UIEffectQueue>();
					mUIEff.basewidget = a.gameObject;
					mUIEff.rendererOffset = offset;
				}
			}
			else if(i == 1)
			{
				Gold =  t.GetChild(i).gameObject;
				int numz = Gold.transform.childCount;
				for(int j = 0; j < numz; j++)
				{
					cT = Gold.transform.GetChild(j);
					mUIEff = cT.gameObject.AddComponent<UIEffectQueue>();
					mUIEff.basewidget = a.gameObject;
					mUIEff.rendererOffset = offset;
				}
			}
		}
		// Both highlights start hidden, and SetSpr then shows the one the item level needs.
		Blue.SetActive(false);
		Gold.SetActive(false);
		SetSpr();
	}

	void LoadEffectNormal(UnityEngine.Object obj, params object[] data)
	{
		Transform a = data[0] as Transform;
		Q_Effect041 = UnityEngine.Object.Instantiate(obj) as GameObject;
		Transform t = Q_Effect041.transform;
		t.SetParent(a.transform);
		t.localPosition = CommonUtil.V3Zero;
		t.localScale = CommonUtil.V3One;
		int count = t.childCount;
		Transform cT;
		UIEffectQueue mUIEff;
		int offset = (int)data[1];
		for(int i = 0; i < count; i++)
		{
			cT = t.GetChild(i);
			mUIEff = cT.gameObject.AddComponent<UIEffectQueue>();
			mUIEff.basewidget = a.gameObject;
			mUIEff.rendererOffset = offset;
		}
	}

	/// <summary>
	/// Levels 1 to 5 map to grade sprite names; for example, 3 gives RuneGrade3, while 0 or 6 give
	/// an empty name.
	/// </summary>
	string ByLvToSpr(int lev)
	{
		if(lev == 1)
		{
			return TextData.RuneGrade1;
		}
		else if(lev == 2)
		{
			return TextData.RuneGrade2;
		}
		else if(lev == 3)
		{
			return TextData.RuneGrade3;
		}
		else if(lev == 4)
		{
			return TextData.RuneGrade4;
		}
		else if(lev == 5)
		{
			return TextData.RuneGrade5;
		}
		return string.Empty;
	}

	public void SetEffectStatus(bool sta)
	{
		Q_Effect039.SetActive(sta);
	}

	void SetSpr()
	{
		int item = GoodsDataManager.Instance.GetGoodItemLv(mData.metaId);
		mPopRunePresView._icon.spriteName = GoodsDataManager.Instance.GetGoodsIcon(mData.metaId);
		mPopRunePresView._rank.spriteName = ByLvToSpr(item);
		mPopRunePresView._name.text = GoodsDataManager.Instance.GetGoodsName(mData.metaId);
		if(GoodsDataManager.Instance.GetGoodsIcon(mData.metaId) == string.Empty)
		{
			Debug.LogError("抽奖没有图片+" + mData.metaId);
		}
		// Level 5 shows Gold, levels 3 and 4 show Blue, and lower levels show neither; for
		// example, level 4 turns Blue on and Gold off.
		if(item == 5)
		{
			Blue.SetActive(false);
			Gold.SetActive(true);
		}
		else if(item >= 3)
		{
			int subType = GoodsDataManager.Instance.GetGoodSubType(mData.metaId);
			Blue.SetActive(true);
			Gold.SetActive(false);
		}
		else
		{
			Blue.SetActive(false);
			Gold.SetActive(false);
		}
	}

	public void SetCanPress(bool can)
	{
		CanPress = can;
	}

	public void SetData(PsSimpleGoods data)
	{
		mData = data;
		// Each effect is loaded only while its instance is null; until Q_Effect039 exists, SetSpr
		// is left to LoadEffect1 because Blue and Gold are not yet set.
		if(Q_Effect041 == null)
		{
			SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect041", LoadType.Type_UnFightEffect, LoadEffectNormal, 	TextData.Asset_Prefab, mPopRunePresView._icon.transform, 1);
		}
		if(Q_Effect039 == null)
		{
			SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect039", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mPopRunePresView._icon.transform, -1);
		}
		else
		{
			SetSpr();
		}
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
        mPopRunePresView = null;
        mPopRunePresViewData = null;
    }
}
