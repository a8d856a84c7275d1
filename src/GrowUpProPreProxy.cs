/*
 * Drives one level entry in the grow-up list. SetData binds a levelQuest and UpDataData refreshes
 * it. Both derive up to three stars, a red dot and a plate sprite from
 * GlobalMessageHandler.DicGrowUp statuses, and compare the entry id with the GrowUpBGProxy entry
 * at the current rank. A star effect is loaded once in OnInit and moved onto the next star slot
 * when UpDataData counts more stars than _NowStarNum records. Clicks go to GrowUpBGProxy, and the
 * Action_ClickGrowUpPre event, heard between OnOpen and OnClose, sets ClicSprID so each entry can
 * update its selection highlight and red dot.
 */
using UnityEngine;
using FrameBase;
public class GrowUpProPreProxy : BaseViewProxy
{
	GrowUpProPreView mGrowUpProPreView;
	GameObject starEffect;
	/// <summary>
	/// Id of the entry last announced through Action_ClickGrowUpPre; the matching entry shows the
	/// selection sprite and keeps its red dot hidden.
	/// </summary>
	string ClicSprID = string.Empty;
	levelQuest mData;
	/// <summary>
	/// Set when any mission or leveId of the entry has status 1; SetRedStatus reads it.
	/// </summary>
	bool ShowRed=false;
	/// <summary>
	/// Stars already shown; UpDataData plays the star effect only when the new count exceeds this.
	/// </summary>
	int _NowStarNum = 0;
	public GrowUpProPreProxy()
	{


	}

	public override void OnInit(GameObject obj)
	{
		this.mView=new GrowUpProPreView(obj);
		mGrowUpProPreView=mView as GrowUpProPreView;
		UIEventListener.Get(mGrowUpProPreView._click.gameObject).onClick+=OnClickThis;
		// The effect starts under _stat1, and LoadEffect1 receives two items: the parent transform
		// and a renderer offset of 1.
		ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect042",LoadType.Type_UnFightEffect,LoadEffect1,
		                                               TextData.Asset_Prefab,mGrowUpProPreView._stat1.transform,1);
		this.OnOpen();
	}
	void LoadEffect1(Object obj, params object[] data)
	{
		Transform parpref = (Transform)data[0];
		starEffect = (GameObject)GameObject.Instantiate (obj);	
		Transform fxLobbyUi04 = starEffect.transform;			
		fxLobbyUi04.SetParent(parpref);
		fxLobbyUi04.localPosition = CommonUtil.V3Zero;
		fxLobbyUi04.localScale = CommonUtil.V3One;	
		
		int childCount = fxLobbyUi04.childCount;
		Transform tran;
		UIEffectQueue ters1;
		// Each direct child of the effect gets a UIEffectQueue bound to the parent widget with
		// this offset.
		int offsetRender = (int)data[1];
		for (int i = 0; i< childCount; i++) {
			tran = fxLobbyUi04.GetChild(i);
			ters1 = tran.gameObject.AddComponent<UIEffectQueue>();
			ters1.basewidget = parpref.gameObject;
			ters1.rendererOffset = offsetRender;
		}
		starEffect.SetActive(false);
	}
	/// <summary>
	/// Requires SetData to have run and the asynchronous effect load to have finished, because
	/// mData and starEffect are used directly.
	/// </summary>
	public void UpDataData()
	{
		// KanNum is the id of the entry at the player's current rank; entries whose id does not
		// exceed it count as reached.
		int KanNum=int.Parse(GrowUpBGProxy.Instance.mLevelQuest[Singleton<levelQuestManager>.Instance.GetCurrentRankByLv()].id);
		int StarCount=0;
		ShowRed=false;
		starEffect.SetActive(false);
		if(KanNum>=int.Parse(mData.id))
		{
			// For each of the three missions, status 2 adds a star and status 1 requests the red
			// dot; other statuses and absent keys do neither.
			if(GlobalMessageHandler.DicGrowUp.ContainsKey(mData.misId1))
			{
				int status = GlobalMessageHandler.DicGrowUp[mData.misId1].status;
				if(status==1)
				{
					ShowRed=true;
				}
				else if(status==2)
				{
					StarCount++;
				}
			}
			if(GlobalMessageHandler.DicGrowUp.ContainsKey(mData.misId2))
			{
				int status = GlobalMessageHandler.DicGrowUp[mData.misId2].status;
				if(status==1)
				{
					ShowRed=true;
				}
				else if(status==2)
				{
					StarCount++;	
				}
			}
			if(GlobalMessageHandler.DicGrowUp.ContainsKey(mData.misId3))
			{
				int status = GlobalMessageHandler.DicGrowUp[mData.misId3].status;
				if(status==1)
				{
					ShowRed=true;
				}
				else if(status==2)
				{
					StarCount++;
				}
			}
			// leveId can raise the red dot but never adds a star, so StarCount stays between 0 and
			// 3.
			if(GlobalMessageHandler.DicGrowUp.ContainsKey(mData.leveId))
			{
				int status = GlobalMessageHandler.DicGrowUp[mData.leveId].status;
				if(status==1)
				{
					ShowRed=true;
				}
			}
			// The effect moves to the first newly earned star: with _NowStarNum 1 and StarCount 3
			// it plays on _stat2, then _NowStarNum becomes 3.
			if(StarCount>_NowStarNum)
			{
				if(0==_NowStarNum)
				{
					starEffect.transform.SetParent(mGrowUpProPreView._stat1.transform);	
					starEffect.transform.localPosition = CommonUtil.V3Zero;
					starEffect.transform.localScale = CommonUtil.V3One;
					starEffect.SetActive(true);
				}
				else if(1==_NowStarNum)
				{
					starEffect.transform.SetParent(mGrowUpProPreView._stat2.transform);	
					starEffect.transform.localPosition = CommonUtil.V3Zero;
					starEffect.transform.localScale = CommonUtil.V3One;
					starEffect.SetActive(true);
				}else if(2==_NowStarNum)
				{
					starEffect.transform.SetParent(mGrowUpProPreView._stat3.transform);	
					starEffect.transform.localPosition = CommonUtil.V3Zero;
					starEffect.transform.localScale = CommonUtil.V3One;
					starEffect.SetActive(true);
				}
				_NowStarNum=StarCount;
			}
			if(StarCount==0)
			{
				mGrowUpProPreView._stat1.SetActive(false);
				mGrowUpProPreView._stat2.SetActive(false);
				mGrowUpProPreView._stat3.SetActive(false);
			}else if(StarCount==1)
			{
				mGrowUpProPreView._stat1.SetActive(true);
				mGrowUpProPreView._stat2.SetActive(false);
				mGrowUpProPreView._stat3.SetActive(false);
			}else if(StarCount==2)
			{
				mGrowUpProPreView._stat1.SetActive(true);
				mGrowUpProPreView._stat2.SetActive(true);
				mGrowUpProPreView._stat3.SetActive(false);
			}else if(StarCount==3)
			{
				mGrowUpProPreView._stat1.SetActive(true);
				mGrowUpProPreView._stat2.SetActive(true);
				mGrowUpProPreView._stat3.SetActive(true);
			}
			// Plate sprite is cz_paizi1 for the current-rank entry, cz_paizi2 for an earlier entry
			// with stars, and cz_paizi3 otherwise.
			if(KanNum==int.Parse(mData.id))
			{
				mGrowUpProPreView._click.spriteName="cz_paizi1";
			}else if(StarCount>0)
			{
				mGrowUpProPreView._click.spriteName="cz_paizi2";
			}else
			{
				mGrowUpProPreView._click.spriteName="cz_paizi3";
			}
			
		}else
		{
			mGrowUpProPreView._stat1.SetActive(false);
			mGrowUpProPreView._stat2.SetActive(false);
			mGrowUpProPreView._stat3.SetActive(false);
			mGrowUpProPreView._red.SetActive(false);
			mGrowUpProPreView._clickspr.SetActive(false);
		
		}
		SetRedStatus();
	}
	//设置红点
	void SetRedStatus()
	{
		// The red dot shows only for a reached entry whose ShowRed is set and which is not the
		// selected entry.
		int KanNum=int.Parse(GrowUpBGProxy.Instance.mLevelQuest[Singleton<levelQuestManager>.Instance.GetCurrentRankByLv()].id);
		if(KanNum>=int.Parse(mData.id))
		{
			if(ShowRed&&ClicSprID!=mData.id)
			{
				mGrowUpProPreView._red.SetActive(true);
			}else
			{
				mGrowUpProPreView._red.SetActive(false);
			}
		}else
		{
			mGrowUpProPreView._red.SetActive(false);
		}
	}
	/// <summary>
	/// Unlock is checked against the player's level here, not KanNum; an unlocked entry becomes the
	/// current progress and clicked sprite in GrowUpBGProxy, otherwise a tip is shown.
	/// </summary>
	void OnClickThis(GameObject go)
	{
		if(GrowUpBGProxy.Instance!=null)
		{
			if(PlayerInfoManager.Instance.Level>=int.Parse(mData.id))
			{
				GrowUpBGProxy.Instance.SetCurrentProgress(mData);
				GrowUpBGProxy.Instance.SetCurrentClickSpr(mData.id);
			}else
			{
				TipsProxy.Instance.SetData("等级没有解锁");
			}
		}else
		{
			Debug.LogError(GetType()+"GrowUpBGProxy.Instance=null");
		}

	}

	/// <summary>
	/// Called when GrowUpWrap recycles a slot. starEffect may still be null because its load is
	/// asynchronous. _NowStarNum is set straight to the current count, so binding never plays the
	/// effect.
	/// </summary>
	public  void SetData(levelQuest data,bool isShow=true)
	{
		this.mData=data;
		_NowStarNum=0;
		if(starEffect!=null)
		{
			starEffect.SetActive(false);
		}
		int KanNum=int.Parse(GrowUpBGProxy.Instance.mLevelQuest[Singleton<levelQuestManager>.Instance.GetCurrentRankByLv()].id);
		if(!isShow)
		{
			mGrowUpProPreView._isShow.SetActive(false);
		}else
		{
			mGrowUpProPreView._isShow.SetActive(true);
		}
		// The selected entry shows _clickspr with either the yellow or the blue sprite, chosen by
		// whether it is the current-rank entry.
		if(mData.id==ClicSprID)
		{
			mGrowUpProPreView._clickspr.SetActive(true);
			if(GrowUpBGProxy.Instance.mLevelQuest[Singleton<levelQuestManager>.Instance.GetCurrentRankByLv()].id==mData.id)
			{
				mGrowUpProPreView._yellowSpr.SetActive(false);
				mGrowUpProPreView._blueSpr.SetActive(true);
			}else
			{
				mGrowUpProPreView._yellowSpr.SetActive(true);
				mGrowUpProPreView._blueSpr.SetActive(false);
			}
		}else
		{
			mGrowUpProPreView._clickspr.SetActive(false);
			mGrowUpProPreView._yellowSpr.SetActive(false);
			mGrowUpProPreView._blueSpr.SetActive(false);
		}

		this.mGrowUpProPreView._lv.text="LV."+mData.id;
		this.mGrowUpProPreView._locklab.text=mData.describe;
		int StarCount=0;
		ShowRed=false;
		if(KanNum>=int.Parse(mData.id))
		{
			if(GlobalMessageHandler.DicGrowUp.ContainsKey(mData.misId1))
			{
				int status = GlobalMessageHandler.DicGrowUp[mData.misId1].status;
				if(status==1)
				{
					ShowRed=true;
				}
				else if(status==2)
				{
					StarCount++;
				}
			}
			if(GlobalMessageHandler.DicGrowUp.ContainsKey(mData.misId2))
			{
				int status = GlobalMessageHandler.DicGrowUp[mData.misId2].status;
				if(status==1)
				{
					ShowRed=true;
				}
				else if(status==2)
				{
					StarCount++;
				}
			}
			if(GlobalMessageHandler.DicGrowUp.ContainsKey(mData.misId3))
			{
				int status = GlobalMessageHandler.DicGrowUp[mData.misId3].status;
				if(status==1)
				{
					ShowRed=true;
				}
				else if(status==2)
				{
					StarCount++;
				}
			}
			if(GlobalMessageHandler.DicGrowUp.ContainsKey(mData.leveId))
			{
				int status = GlobalMessageHandler.DicGrowUp[mData.leveId].status;
				if(status==1)
				{
					ShowRed=true;
				}
			}
			_NowStarNum=StarCount;
			if(StarCount==0)
			{
				mGrowUpProPreView._stat1.SetActive(false);
				mGrowUpProPreView._stat2.SetActive(false);
				mGrowUpProPreView._stat3.SetActive(false);
			}else if(StarCount==1)
			{
				mGrowUpProPreView._stat1.SetActive(true);
				mGrowUpProPreView._stat2.SetActive(false);
				mGrowUpProPreView._stat3.SetActive(false);
			}else if(StarCount==2)
			{
				mGrowUpProPreView._stat1.SetActive(true);
				mGrowUpProPreView._stat2.SetActive(true);
				mGrowUpProPreView._stat3.SetActive(false);
			}else if(StarCount==3)
			{
				mGrowUpProPreView._stat1.SetActive(true);
				mGrowUpProPreView._stat2.SetActive(true);
				mGrowUpProPreView._stat3.SetActive(true);
			}
			if(KanNum==int.Parse(mData.id))
			{
				mGrowUpProPreView._click.spriteName="cz_paizi1";
			}else if(StarCount>0)
			{
				mGrowUpProPreView._click.spriteName="cz_paizi2";
			}else
			{
				mGrowUpProPreView._click.spriteName="cz_paizi3";
			}
						

		}else
		{
			mGrowUpProPreView._stat1.SetActive(false);
			mGrowUpProPreView._stat2.SetActive(false);
			mGrowUpProPreView._stat3.SetActive(false);
			mGrowUpProPreView._red.SetActive(false);
			mGrowUpProPreView._clickspr.SetActive(false);
			// The locked branch also resets the plate sprite, so a recycled slot does not keep the
			// sprite of the entry it showed before.
			mGrowUpProPreView._click.spriteName="cz_paizi3";
		}
		SetRedStatus();

	}
	/// <summary>
	/// The event object's string form is the selected id; it is stored even when no data is bound,
	/// so a later SetData can mark the selection.
	/// </summary>
	void ClickGrowUpPre(object obj)
	{
		ClicSprID=obj.ToString();
		if(mData==null)
		{
			return;
		}
		if(mData.id==ClicSprID)
		{
			mGrowUpProPreView._clickspr.SetActive(true);
			// The selected entry hides its red dot, while every other entry re-evaluates its own
			// through SetRedStatus.
			mGrowUpProPreView._red.SetActive(false);
			if(GrowUpBGProxy.Instance.mLevelQuest[Singleton<levelQuestManager>.Instance.GetCurrentRankByLv()].id==mData.id)
			{
				mGrowUpProPreView._yellowSpr.SetActive(true);
				mGrowUpProPreView._blueSpr.SetActive(false);
			}else
			{
				mGrowUpProPreView._yellowSpr.SetActive(false);
				mGrowUpProPreView._blueSpr.SetActive(true);
			}
			
		}else
		{

			mGrowUpProPreView._clickspr.SetActive(false);
			mGrowUpProPreView._yellowSpr.SetActive(false);
			mGrowUpProPreView._blueSpr.SetActive(false);
			SetRedStatus();
		}
	}
	/// <summary>
	/// OnClose removes the listener added here, and OnDestroy calls OnClose before dropping the
	/// view.
	/// </summary>
	public override void OnOpen()
	{
		mGrowUpProPreView._yellowSpr.SetActive(false);
		mGrowUpProPreView._blueSpr.SetActive(false);
		EventManager.Instance.AddEventListener(GameEventDefine.Action_ClickGrowUpPre,ClickGrowUpPre);
		base.OnOpen ();
	}
	public override void OnClose()
	{
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ClickGrowUpPre,ClickGrowUpPre);
		base.OnClose ();
	}

	public override void OnDestroy ()
	{
		OnClose();
		base.OnDestroy ();
		mGrowUpProPreView=null;
	}

}
