/*
 * Runs an eight-day login reward panel. OnInit builds the view, wires the eight day buttons plus
 * the exit, collect and press handlers, creates three reward cells, sizes the backgrounds to the
 * screen, loads effects, and starts a coroutine that captures cell previews and then calls OnOpen.
 * SetBtn is the hub for a day's display: it records the day in ClickBtn, clears Choose, restyles
 * the buttons through SetCommon, and fills the grid, the dress display or the single sprite.
 * OnClickGetBtn sends a claim only for day GetTimes + 1, and SuccessGetAward shows the matching
 * popup before reselecting a day.
 */
using UnityEngine;
using FrameBase;
using System.Collections;
using Protocol;
using System.Collections.Generic;
using System;

public class LoginMoreDayProxy : BaseViewProxy
{

	/// <summary>
	/// Camera pose passed to CamerManager by both SetTextureBuItem and SetSelectSnake, so every
	/// captured preview uses the same framing.
	/// </summary>
	private static Vector3 _CameraPos = new Vector3(10.14f,113.92f,-0.18f);
	private static Vector3 _CameraRotate = new Vector3(90, 90f, 0);

	/// <summary>
	/// Assigned near the end of OnInit and cleared in OnDestroy, so it is null before the panel is
	/// built and after it is destroyed.
	/// </summary>
	public static LoginMoreDayProxy Instance;

	private LoginMoreDayView mLoginMoreDayView;

	private LoginMoreDayViewData mLoginMoreDayViewData;

	/// <summary>
	/// Order matters here: mView must exist before the cast, GoodItems must be allocated before
	/// InitGoodItem writes into it and before the coroutine reads it, and isFirst must be true
	/// before the coroutine's final OnOpen call.
	/// </summary>
	public override void OnInit(GameObject obj)
	{
		mView = new LoginMoreDayView(obj);
		mLoginMoreDayView = (LoginMoreDayView)mView;
		mLoginMoreDayViewData = new LoginMoreDayViewData();
		mLoginMoreDayViewData.RegistMessageHandler();
		// Array slots 0..7 follow button order, while the click handlers pass days 1..8, so day d
		// lives at slot d - 1.
		InitItem(mLoginMoreDayView._item0,0);
		InitItem(mLoginMoreDayView._item1,1);
		InitItem(mLoginMoreDayView._item2,2);
		InitItem(mLoginMoreDayView._item3,3);
		InitItem(mLoginMoreDayView._item4,4);
		InitItem(mLoginMoreDayView._item5,5);
		InitItem(mLoginMoreDayView._item6,6);
		InitItem(mLoginMoreDayView._item7,7);
		UIEventListener.Get(mLoginMoreDayView._item0).onClick += OnClickItem0;
		UIEventListener.Get(mLoginMoreDayView._item1).onClick += OnClickItem1;
		UIEventListener.Get(mLoginMoreDayView._item2).onClick += OnClickItem2;
		UIEventListener.Get(mLoginMoreDayView._item3).onClick += OnClickItem3;
		UIEventListener.Get(mLoginMoreDayView._item4).onClick += OnClickItem4;
		UIEventListener.Get(mLoginMoreDayView._item5).onClick += OnClickItem5;
		UIEventListener.Get(mLoginMoreDayView._item6).onClick += OnClickItem6;
		UIEventListener.Get(mLoginMoreDayView._item7).onClick += OnClickItem7;
		UIEventListener.Get(mLoginMoreDayView._Exit).onClick += OnClickExit;
		UIEventListener.Get(mLoginMoreDayView._GetBtn.gameObject).onClick += OnClickGetBtn;
		UIEventListener.Get(mLoginMoreDayView._SingleSpr.gameObject).onPress += OnPressSingle;
		GoodItems = new LoginItemProxy[3];
		InitGoodItem(mLoginMoreDayView._GoodItem0,0);
		InitGoodItem(mLoginMoreDayView._GoodItem1,1);
		InitGoodItem(mLoginMoreDayView._GoodItem2,2);
		// Screen size is multiplied by UIManager's scale factor and rounded up. For example, a
		// height of 1080 with a factor of 0.5 gives 540. Both backgrounds get the same size and
		// unit scale.
		float num = FrameBase.SingletonExtendMono<UIManager>.Instance.GetScalePre();
		int height = Mathf.CeilToInt((float)Screen.height * num);
		mLoginMoreDayView._bgs.height = height;
		mLoginMoreDayView._bg.height = height;
		int width = Mathf.CeilToInt((float)Screen.width * num);
		mLoginMoreDayView._bgs.width = width;
		mLoginMoreDayView._bg.width = width;
		mLoginMoreDayView._bg.transform.localScale = Vector3.one;
		mLoginMoreDayView._bgs.transform.localScale = Vector3.one;
		isFirst = true;
		Instance = this;
		// The trailing arguments reach the callback as its params data: LoadBtnCenter reads
		// (parent transform, renderer offset) and LoadBtnCenter1 reads (parent, base widget,
		// offset). The call below therefore passes the right wing and -1.
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect076",LoadType.Type_UnFightEffect,LoadBtnCenter,TextData.Asset_Prefab,mLoginMoreDayView._effectbg.transform,1);
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect078",LoadType.Type_UnFightEffect,LoadBtnCenter1,TextData.Asset_Prefab,mLoginMoreDayView._wingbg.transform,mLoginMoreDayView._rightwing,-1);
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect079",LoadType.Type_UnFightEffect,LoadBtnCenter,TextData.Asset_Prefab,mLoginMoreDayView._rightwing.transform,1);
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect079",LoadType.Type_UnFightEffect,LoadBtnCenter,TextData.Asset_Prefab,mLoginMoreDayView._leftwing.transform,1);
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect077",LoadType.Type_UnFightEffect,LoadBtnCenter,TextData.Asset_Prefab,mLoginMoreDayView._TweenPos.transform,1);
		// UIManager hosts the coroutine. Because the coroutine ends by calling OnOpen, the first
		// day selection happens only after all three previews are captured.
		SingletonExtendMono<UIManager>.Instance.StartCoroutine(SetTextureBuItem());
	}

	/// <summary>
	/// Reparents the loaded effect under data[0] at zero position and unit scale, then adds a
	/// UIEffectQueue to each direct child, using data[1] as its base widget and data[2] as its
	/// offset. data[2] must be a boxed int or the cast throws. Grandchildren get no component.
	/// </summary>
	private void LoadBtnCenter1(GameObject obj, params object[] data)
	{
		Transform UIDialog = data[0] as Transform;
		Transform transform = obj.transform;
		transform.SetParent(UIDialog.transform);
		transform.localPosition = CommonUtil.V3Zero;
		transform.localScale = Vector3.one;
		int childCount = transform.childCount;
		Transform child;
		GameObject widget = data[1] as GameObject;
		int rendererOffset = (int)data[2];
		UIEffectQueue ef;
		for(int i = 0 ; i < childCount ; i++)
		{
			child = transform.GetChild(i);
			ef = child.gameObject.AddComponent<UIEffectQueue>();
			ef.basewidget = widget;
			ef.rendererOffset = rendererOffset;
		}
	}
	
	/// <summary>
	/// Same as LoadBtnCenter1, except that the parent itself is the base widget and the offset
	/// comes from data[1].
	/// </summary>
	private void LoadBtnCenter(GameObject obj, params object[] data)
	{
		Transform UIDialog = data[0] as Transform;
		Transform transform = obj.transform;
		transform.SetParent(UIDialog.transform);
		transform.localPosition = CommonUtil.V3Zero;
		transform.localScale = Vector3.one;
		int childCount = transform.childCount;
		Transform child;
		int rendererOffset = (int)data[1];
		UIEffectQueue ef;
		for(int i = 0 ; i < childCount ; i++)
		{
			child = transform.GetChild(i);
			ef = child.gameObject.AddComponent<UIEffectQueue>();
			ef.basewidget = UIDialog.gameObject;
			ef.rendererOffset = rendererOffset;
		}
	}

	/// <summary>
	/// Lets only the first press after a release open the goods tip. SetBtn sets it true and only
	/// days 5 and 6 clear it, so on other days a release must come before a press has any effect.
	/// </summary>
	private bool FirPress = false;
	private void OnPressSingle(GameObject go,bool press)
	{
		// Shows the goods id from the first field of the first entry of the selected day's items.
		// For example, "A|3;B|1" splits to "A".
		if(press && !FirPress)
		{
			FirPress = true;
			if(IsPlane)
			{
			    GoodShowProxy.Instance.SetData(Singleton<LoginPrizeManager>.Instance.GetItems(ClickBtn).Split(';')[0].Split('|')[0]);
			}
			else
			{
				GoodShowProxy.Instance.SetData(Singleton<LoginPrizeManager>.Instance.GetItems(ClickBtn).Split(';')[0].Split('|')[0]);
			}
		}
		// A release re-arms the gate and hides the tip.
		if(!press)
		{
			FirPress = false;
			GoodShowProxy.Instance.SetOver();
		}
	}
	
	/// <summary>
	/// For each of the three cells, loads the matching entry of day 8's choice list into UISnake,
	/// waits one frame, and captures only if UISnake reports mCanCreate. If it does not, i--
	/// retries the same cell, and HaveCreat false skips reloading. The loop advances only after a
	/// successful capture.
	/// </summary>
	IEnumerator SetTextureBuItem()
	{
		bool HaveCreat = true;
		for( int i = 0 ; i < GoodItems.Length ; i++)
		{
			if(HaveCreat)
			{
				string[] desitem = Singleton<LoginPrizeManager>.Instance.GetChooseItems(8).Split(';');
				
				dres = Singleton<DressDataManager>.Instance.GetDressID(Singleton<GoodsDataManager>.Instance.GetGoodParam1(desitem[i].Split('|')[0]));
				SetStaticTexture(dres);
			}
			yield return null;
			if(Singleton<UISnake>.Instance.mCanCreate)
			{
				HaveCreat = true;
				Texture2D pic = Singleton<CamerManager>.Instance.CaptureScreen(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.SolidColor);
				GoodItems[i].SetTexturePic(pic);
			}
			else
			{
				HaveCreat = false;
				i--;
			}
		}

		// Reached only after every cell has its picture. OnOpen then performs the first day
		// selection.
		Singleton<CamerManager>.Instance.OpenmRenderTextureCamera();
		OnOpen();
	}
	
	/// <summary>
	/// Returns on null and handles only type 1 dresses. For multi-level dresses, Rank picks one of
	/// the ';'-separated assets: with "a;b;c" and Rank 1, "b" is loaded.
	/// </summary>
	public void SetStaticTexture(Dress good,int Rank = 0)
	{
		if(good == null)
		{
			return;
		}
		if(good.type == 1)//皮肤
		{
			if(good.level > 1)
			{
				Singleton<UISnake>.Instance.Init(good.assert.Split(';')[Rank],string.Empty,string.Empty,0,string.Empty,string.Empty);
			}
			else
			{
				Singleton<UISnake>.Instance.Init(good.assert,string.Empty,string.Empty,0,string.Empty,string.Empty);
			}
		}
	}

	/// <summary>
	/// Synchronous counterpart of one coroutine step, using GetTexture instead of waiting a frame.
	/// ChoseIndex must be within both day 8's choice list and the three cells.
	/// </summary>
	public void SetSelectSnake(int ChoseIndex)
	{
		string[] desitem = Singleton<LoginPrizeManager>.Instance.GetChooseItems(8).Split(';');
		
		dres = Singleton<DressDataManager>.Instance.GetDressID(Singleton<GoodsDataManager>.Instance.GetGoodParam1(desitem[ChoseIndex].Split('|')[0]));
		SetStaticTexture(dres);
		GoodItems[ChoseIndex].SetTexturePic(Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.SolidColor));
	}

	/// <summary>
	/// Choose is the value later sent by OnClickGetBtn and read by SuccessGetAward. Only cells
	/// whose view is open are told about the selection.
	/// </summary>
	public void SetSelec(int ChoseIndex)
	{
		Choose = ChoseIndex;
		for( int i = 0 , counter = GoodItems.Length ; i < counter ; i++)
		{
			if(GoodItems[i].mView.IsOpen())
			{
				GoodItems[i].SetSelect(ChoseIndex);
			}
		}
	}

	/// <summary>
	/// Wraps one cell GameObject in its own LoginItemProxy at the given slot.
	/// </summary>
	private void InitGoodItem(GameObject go,int index)
	{
		LoginItemProxy item = new LoginItemProxy();
		item.OnInit(go);
		GoodItems[index] = item;
	}

	private LoginItemProxy[] GoodItems;

	/// <summary>
	/// One entry per day button, filled by InitItem and indexed by day - 1.
	/// </summary>
	private UISprite[] BtnSpr = new UISprite[8];
	private UILabel[] BtnLab = new UILabel[8];
	private GameObject[] BtnRed = new GameObject[8];

	/// <summary>
	/// Set false by day 5 and true by day 6 in SetBtn.
	/// </summary>
	private bool IsPlane = true;

	/// <summary>
	/// Claims only the next day after those already taken. With GetTimes = 2, day 3 sends a
	/// request, day 5 shows a tip to claim earlier rewards first, and day 2 shows already claimed.
	/// Type "1" days require a cell choice before sending; other types send -1.
	/// </summary>
	private void OnClickGetBtn(GameObject go)
	{
		Debug.Log(ClickBtn+"点击"+GlobalMessageHandler.GetTimes+"/"+GlobalMessageHandler.LoginTimes);
		if(GlobalMessageHandler.GetTimes + 1 == ClickBtn)
		{
			if(Singleton<LoginPrizeManager>.Instance.GetItemType(ClickBtn) == "1")
			{
				if(Choose == -1)
				{
					TipsProxy.Instance.SetData("请选择一个物品");
				}	
				else
				{

					Singleton<NetMessageSendManager>.Instance.SendLoginRewardGet(ClickBtn,Choose);
				}
			}
			else
			{

				Singleton<NetMessageSendManager>.Instance.SendLoginRewardGet(ClickBtn,-1);	
			}
		}
		else if(ClickBtn > GlobalMessageHandler.GetTimes + 1)
		{
			TipsProxy.Instance.SetData("请领取之前奖励");
		}
		else
		{
			TipsProxy.Instance.SetData("已领取");
		}
	}

	/// <summary>
	/// Clears the UISnake preview before the panel closes.
	/// </summary>
	private void OnClickExit(GameObject go)
	{
		Singleton<UISnake>.Instance.Clear();
		SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_LoginMordDay);
	}

	/// <summary>
	/// Each handler maps its slot to a one-based day for SetBtn.
	/// </summary>
	private void OnClickItem0(GameObject go)
	{
		SetBtn(1);
	}

	private void OnClickItem1(GameObject go)
	{
		SetBtn(2);
	}

	private void OnClickItem2(GameObject go)
	{
		SetBtn(3);
	}

	private void OnClickItem3(GameObject go)
	{
		SetBtn(4);
	}

	private void OnClickItem4(GameObject go)
	{
		SetBtn(5);
	}

	private void OnClickItem5(GameObject go)
	{
		SetBtn(6);
	}

	private void OnClickItem6(GameObject go)
	{
		SetBtn(7);
	}

	private void OnClickItem7(GameObject go)
	{
		SetBtn(8);
	}

	/// <summary>
	/// Each day button needs a UISprite, a child UILabel and a direct child named "Sprite". If that
	/// child is missing, Find returns null and reading its gameObject throws.
	/// </summary>
	private void InitItem(GameObject go,int index)
	{
		BtnSpr[index] = go.GetComponent<UISprite>();
		BtnLab[index] = go.GetComponentInChildren<UILabel>();
		BtnRed[index] = go.transform.Find("Sprite").gameObject;
	}

	/// <summary>
	/// The red dot marks days logged in but not claimed, meaning indices from GetTimes up to
	/// LoginTimes - 1. With LoginTimes 5 and GetTimes 2, days 3 to 5 show it. Only slot Btn - 1
	/// gets the pressed look, so a Btn of 0 highlights none.
	/// </summary>
	private void	SetCommon(int Btn)
	{
		for( int i = 0 , counter = BtnSpr.Length ; i < counter ; i++)
		{
			BtnRed[i].SetActive(false);
			if(GlobalMessageHandler.GetTimes < GlobalMessageHandler.LoginTimes)
			{
				if(i < GlobalMessageHandler.LoginTimes)
				{
					if(i >= GlobalMessageHandler.GetTimes)
					{
						BtnRed[i].SetActive(true);
					}
				}
			}
			if(Btn-1 == i)
			{
				BtnSpr[i].spriteName = TextData.LoginDatClickDown;
				BtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
				BtnLab[i].effectColor = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickDownEffectColor);
			}
			else
			{
				BtnSpr[i].spriteName = TextData.LoginDatClickUp;
				BtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickDownColor);
				BtnLab[i].effectColor = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickUpEffectColor);
			}

		}

		// Reads the ClickBtn field, not the parameter; SetBtn assigns ClickBtn first so the two
		// match. Day 4 with LoginTimes 5 and GetTimes 3 is claimable; day 3 counts as claimed; day
		// 6 hides the button and shows _NoGetObj.
		if(GlobalMessageHandler.LoginTimes >= ClickBtn && (GlobalMessageHandler.GetTimes < ClickBtn))
		{
			mLoginMoreDayView._GetBtn.gameObject.SetActive(true);
			mLoginMoreDayView._NoGetObj.SetActive(false);
			mLoginMoreDayView._GetBtn.spriteName = TextData.LoginDatGetBtnCan;
			mLoginMoreDayView._GetBtnLab.text = "领取奖励";
			mLoginMoreDayView._GetBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnCanColor);
		}
		else if(GlobalMessageHandler.GetTimes >= ClickBtn)
		{
			mLoginMoreDayView._GetBtn.gameObject.SetActive(true);
			mLoginMoreDayView._NoGetObj.SetActive(false);
			mLoginMoreDayView._GetBtn.spriteName = TextData.LoginDatGetBtnNoCan;
			mLoginMoreDayView._GetBtnLab.text = "已领取";
			mLoginMoreDayView._GetBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnNoCanColor);
		}
		else
		{
			mLoginMoreDayView._GetBtn.gameObject.SetActive(false);
			mLoginMoreDayView._NoGetObj.SetActive(true);
		}

		// An empty description hides the description sprite; otherwise the string is used as the
		// sprite name.
		string str = Singleton<LoginPrizeManager>.Instance.GetDes(ClickBtn);
		if(!string.IsNullOrEmpty(str))
		{
			mLoginMoreDayView._Des.gameObject.SetActive(true);
			mLoginMoreDayView._Des.spriteName = str;
			mLoginMoreDayView._Des.MakePixelPerfect();
		}
		else
		{
			mLoginMoreDayView._Des.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Selected day, one-based. OnOpen sets it to -1 just before choosing a day.
	/// </summary>
	private int ClickBtn = 0;

	/// <summary>
	/// Index of the chosen cell for choice rewards, with -1 meaning none. SetBtn resets it, so
	/// switching days discards a choice.
	/// </summary>
	private int Choose = 0;
	/// <summary>
	/// Most recent dress looked up. It is shared by the coroutine, SetSelectSnake, SuccessGetAward
	/// and the PopShop load callback.
	/// </summary>
	private Dress dres;

	/// <summary>
	/// Kept for LoadPopGoodShowOver, whose callback receives only the UIInfo.
	/// </summary>
	private string GoodID;

	/// <summary>
	/// Bag entry matching dres; its id is what the confirm callback sends.
	/// </summary>
	private Protocol.PsDressInfo DressInfo;
	/// <summary>
	/// Confirm callback handed to the popups. It sends the matched bag entry's id with true to
	/// GetDressUse.
	/// </summary>
	private void OnClickGetGoodsSureBtn()
	{
		Singleton<NetMessageSendManager>.Instance.GetDressUse(DressInfo.id,true);
	}

	/// <summary>
	/// True only until the first OnOpen, which lets that call run even if the view already reports
	/// open.
	/// </summary>
	private bool isFirst;
	/// <summary>
	/// 加载装备展示界面
	/// </summary>
	/// <param name="go">界面</param>
	private void LoadPopShowOver(UIInfo go)
	{
		//造型数据
		PopShopProxy.Instance.SetTwoData(dres,0,dres.name,OnClickGetGoodsSureBtn,null);
	}

	/// <summary>
	/// 加载箱子界面
	/// </summary>
	/// <param name="go">界面</param>
	private void LoadPopGoodShowOver(UIInfo go)
	{
		// Uses the goods id stored by SuccessGetAward before the popup was requested.
		PopGoodsShowProxy.Instance.SetFinalBoxShow(GoodID,Vector3.zero);
	}

	/// <summary>
	/// Reused lists, cleared before each fill and handed to PayPopPanelProxy.
	/// </summary>
	private  List<Protocol.PsDressInfo> mdress = new List<Protocol.PsDressInfo>();
	private List<GetPayGoods> PopDes = new List<GetPayGoods>();
	/// <summary>
	/// Treats GetTimes as the day just claimed. Type "1" takes entry Choose from the choice list;
	/// type "2" uses the item list and, when it holds several entries, shows them all at once. Each
	/// entry is "goods|param". Goods type 1 is a dress, type 5 opens the box popup, and any other
	/// type shows the generic popup.
	/// </summary>
	public void SuccessGetAward()
	{
		Debug.Log("收到");
		if(Singleton<LoginPrizeManager>.Instance.GetItemType(GlobalMessageHandler.GetTimes) == "1")
		{
			string[] desitem = Singleton<LoginPrizeManager>.Instance.GetChooseItems(GlobalMessageHandler.GetTimes).Split(';');
			string good = desitem[Choose].Split('|')[0];
			GoodID = good;
			string param = desitem[Choose].Split('|')[1];
			if(Singleton<GoodsDataManager>.Instance.GetGoodsType(good) == 1)//造型
			{
				dres = Singleton<DressDataManager>.Instance.GetDressID(Singleton<GoodsDataManager>.Instance.GetGoodParam1(good));
				// Scans the whole bag and keeps the last entry whose dressId matches. If none
				// matches, it logs an error.
				for( int i = 0 ; i < GlobalBagManager.DressList.Count ; i++)
				{
					if(GlobalBagManager.DressList[i].dressId == dres.id)
					{
						DressInfo = GlobalBagManager.DressList[i];
						Debug.Log("1213");
					}
				}
				if(DressInfo == null)
				{
					Debug.LogError("没找到");
				}
				// Skins and multi-level type 2 dresses go to PopShop; other dresses go to
				// PayPopPanel as a type 4 entry.
				if(dres.type == 1 || ( dres.type == 2 && dres.level > 1))//蛇皮肤 拖尾
				{
					// If PopShop is not created yet, ShowPopUI loads it and LoadPopShowOver fills
					// it afterwards; otherwise it is filled at once.
					if(PopShopProxy.Instance == null)
					{
						SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop,LoadPopShowOver);
					}
					else
					{
						PopShopProxy.Instance.SetTwoData(dres,0,dres.name,OnClickGetGoodsSureBtn,null);
					}
				}
				else
				{
					mdress.Clear();
					mdress.Add(DressInfo);
					PopDes.Clear();
					// GetPopGoods0 is one object owned by PayPopPanelProxy, configured here and
					// then wrapped in PopDes.
					PayPopPanelProxy.Instance.GetPopGoods0.Type = 4;
					PayPopPanelProxy.Instance.GetPopGoods0.mdress = mdress;
					PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
					PayPopPanelProxy.Instance.SetShopData(PopDes, TextData.ShopPreCD, TextData.Confirm, OnClickGetGoodsSureBtn,null);
				}
			}
			else if(Singleton<GoodsDataManager>.Instance.GetGoodsType(good) == 5)//宝箱
			{
				if(PopGoodsShowProxy.Instance == null)
				{
					SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGoodsShowProxy>(UI_SkinID.UI_PopGoodsShow,LoadPopGoodShowOver);
				}
				else
				{
					PopGoodsShowProxy.Instance.SetFinalBoxShow(good,Vector3.zero);
				}
			}
			else
			{
				// Non-dress, non-box goods show the raw chosen entry as a type 2 description.
				PopDes.Clear();
				PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
				PayPopPanelProxy.Instance.GetPopGoods0.des = desitem[Choose];
				PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
				PayPopPanelProxy.Instance.SetSure(PopDes,null);
			}


		}
		else if(Singleton<LoginPrizeManager>.Instance.GetItemType(GlobalMessageHandler.GetTimes) == "2")
		{
			string[] desitem = Singleton<LoginPrizeManager>.Instance.GetItems(GlobalMessageHandler.GetTimes).Split(';');
			// Several fixed rewards are shown together as one type 2 description containing the
			// full item string.
			if(desitem.Length > 1)
			{
				PopDes.Clear();
				PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
				PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<LoginPrizeManager>.Instance.GetItems(GlobalMessageHandler.GetTimes);
				PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
				PayPopPanelProxy.Instance.SetSure(PopDes,null);
			}
			else
			{
				string good = desitem[0].Split('|')[0];
				GoodID = good;
				string param = desitem[0].Split('|')[1];
				if(Singleton<GoodsDataManager>.Instance.GetGoodsType(good) == 1)//造型
				{
					dres = Singleton<DressDataManager>.Instance.GetDressID(Singleton<GoodsDataManager>.Instance.GetGoodParam1(good));
					for( int i = 0 ; i < GlobalBagManager.DressList.Count ; i++)
					{
						if(GlobalBagManager.DressList[i].dressId == dres.id)
						{
							DressInfo = GlobalBagManager.DressList[i];
							Debug.Log("1213");
						}
					}
					
					if(DressInfo == null)
					{
						Debug.LogError("没找到");
					}
					if(dres.type == 1 || ( dres.type == 2 && dres.level > 1))//蛇皮肤 拖尾
					{
						if(PopShopProxy.Instance == null)
						{
							SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop,LoadPopShowOver);
						}
						else
						{
							PopShopProxy.Instance.SetTwoData(dres,0,dres.name,OnClickGetGoodsSureBtn,null);
						}
					}
					else
					{
						
						mdress.Clear();
						mdress.Add(DressInfo);
						PopDes.Clear();
						PayPopPanelProxy.Instance.GetPopGoods0.Type = 4;
						PayPopPanelProxy.Instance.GetPopGoods0.mdress = mdress;
						PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
						PayPopPanelProxy.Instance.SetShopData(PopDes, TextData.ShopPreCD, TextData.Confirm, OnClickGetGoodsSureBtn,null);
					}
					
				}
				else if(Singleton<GoodsDataManager>.Instance.GetGoodsType(good) == 5)//宝箱
				{
					if(PopGoodsShowProxy.Instance == null)
					{
						SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGoodsShowProxy>(UI_SkinID.UI_PopGoodsShow,LoadPopGoodShowOver);
					}
					else
					{
						PopGoodsShowProxy.Instance.SetFinalBoxShow(good,Vector3.zero);
					}
				}
				else
				{
					PopDes.Clear();
					PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
					PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<LoginPrizeManager>.Instance.GetItems(GlobalMessageHandler.GetTimes);
					PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
					PayPopPanelProxy.Instance.SetSure(PopDes,null);
				}
			}
		}
		
		// Clears the choice and reselects day GetTimes, so the buttons and collect state reflect
		// the new claim.
		Choose = -1;
		SetBtn(GlobalMessageHandler.GetTimes);
	}
	/// <summary>
	/// ClickBtn must be set before SetCommon, which reads it. Days 1, 3 and 4 fill the grid from
	/// the item list, day 2 shows the dress display, days 5 and 6 show the single sprite, and days
	/// 7 and 8 fill the grid from the choice list. Values outside 1..8 only restyle the buttons.
	/// </summary>
	public void SetBtn(int Btn)
	{
		Choose = -1;
		ClickBtn = Btn;
		
		SetCommon(Btn);
		FirPress = true;
		switch(Btn)
		{
		case 1:
		case 3:
		case 4:
		{
			string[] desitem = Singleton<LoginPrizeManager>.Instance.GetItems(ClickBtn).Split(';');
			mLoginMoreDayView._DressShow.gameObject.SetActive(false);
			mLoginMoreDayView._Grid.gameObject.SetActive(true);
			mLoginMoreDayView._SingleSpr.gameObject.SetActive(false);
			// Fills the first min(entries, 3) cells and closes the rest. For example, two entries
			// open cells 0 and 1 and close cell 2, while five entries show only the first three.
			if(desitem.Length > GoodItems.Length)
			{ 
				for( int i = 0 , counter = GoodItems.Length ; i < counter ; i++)
				{
					GoodItems[i].OnOpen();
					GoodItems[i].SetFaxData(desitem[i]);
				}
			}
			else
			{
				int num = desitem.Length;
				for( int i = 0 ; i < num ; i++)
				{
					GoodItems[i].OnOpen();
					GoodItems[i].SetFaxData(desitem[i]);
				}
				for( int i = num ; i < GoodItems.Length ; i++)
				{
					GoodItems[i].OnClose();
				}
			}
			
			// Asks the grid to re-layout after cells were opened or closed.
			mLoginMoreDayView._Grid.repositionNow = true;
			break;
		}
		case 2:
		{
			string[] desitem = Singleton<LoginPrizeManager>.Instance.GetItems(ClickBtn).Split(';');
			// A day 2 list with more than one entry only logs an error and leaves the layout
			// unchanged.
			if(desitem.Length > 1)
			{
				Debug.LogError("未处理");
			}
			else
			{
				mLoginMoreDayView._DressShow.gameObject.SetActive(true);
				mLoginMoreDayView._Grid.gameObject.SetActive(false);
				mLoginMoreDayView._SingleSpr.gameObject.SetActive(false);
				Dress dres = Singleton<DressDataManager>.Instance.GetDress(Singleton<GoodsDataManager>.Instance.GetGoodParam1(desitem[0].Split('|')[0]));
			}
			break;
		}
		case 5:
		{
			FirPress = false;
			IsPlane = false;
			string[] desitem = Singleton<LoginPrizeManager>.Instance.GetItems(ClickBtn).Split(';');
			mLoginMoreDayView._DressShow.gameObject.SetActive(false);
			mLoginMoreDayView._Grid.gameObject.SetActive(false);
			mLoginMoreDayView._SingleSpr.gameObject.SetActive(true);
			string good = desitem[0].Split('|')[0];
			string param = desitem[0].Split('|')[1];
			// Each entry must contain '|' and a numeric count, or the split indexing or int.Parse
			// throws. A count above 1 is appended: "G|3" shows the goods name followed by X3.
			Texture go = (Texture)SingletonExtendMono<ResourceManager>.Instance.LoadResources("dl_tiyanjuan",LoadType.Type_UITex,TextData.Asset_Png);
			mLoginMoreDayView._SingleSpr.mainTexture = go;
			mLoginMoreDayView._SingleSpr.MakePixelPerfect();
			if(int.Parse(param) > 1)
			{
				mLoginMoreDayView._SingLab.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(good) + "X" + param;

			}
			else
			{
				mLoginMoreDayView._SingLab.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(good);
			}
			break;
		}
		case 6:
		{
			FirPress = false;
			IsPlane = true;
			string[] desitem = Singleton<LoginPrizeManager>.Instance.GetItems(ClickBtn).Split(';');
			mLoginMoreDayView._DressShow.gameObject.SetActive(false);
			mLoginMoreDayView._Grid.gameObject.SetActive(false);
			mLoginMoreDayView._SingleSpr.gameObject.SetActive(true);
			string good = desitem[0].Split('|')[0];
			string param = desitem[0].Split('|')[1];
			Texture go = (Texture)SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_Effect060_2",LoadType.Type_UITex,TextData.Asset_Png);
			mLoginMoreDayView._SingleSpr.mainTexture = go;
			mLoginMoreDayView._SingleSpr.MakePixelPerfect();
			if(int.Parse(param) > 1)
			{
				mLoginMoreDayView._SingLab.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(good) + "X" + param;
				
			}
			else
			{
				mLoginMoreDayView._SingLab.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(good);
			}
			break;
		}
		case 7:
		{
			// Choice days pass true, the cell index and the day number to each cell. A list with
			// fewer than two entries only logs an error.
			string[] desitem = Singleton<LoginPrizeManager>.Instance.GetChooseItems(ClickBtn).Split(';');
			if(desitem.Length > 1)
			{
				mLoginMoreDayView._DressShow.gameObject.SetActive(false);
				mLoginMoreDayView._Grid.gameObject.SetActive(true);
				mLoginMoreDayView._SingleSpr.gameObject.SetActive(false);
				
				if(desitem.Length > GoodItems.Length)
				{ 
					for( int i = 0 , counter = GoodItems.Length ; i < counter ; i++)
					{
						GoodItems[i].OnOpen();
						GoodItems[i].SetData(desitem[i],true,i,7);
					}
				}
				else
				{
					int num = desitem.Length;
					for( int i = 0 ; i < num ; i++)
					{
						GoodItems[i].OnOpen();
						GoodItems[i].SetData(desitem[i],true,i,7);
					}
					for( int i = num ; i < GoodItems.Length ; i++)
					{
						GoodItems[i].OnClose();
					}
				}
				
				mLoginMoreDayView._Grid.repositionNow = true;
			}
			else
			{
				Debug.LogError("多选 只有一个?");
			}
			break;
		}
		case 8:
		{
			// Same as day 7 but uses day 8's choice list, which is also the source of the
			// coroutine's preview captures.
			string[] desitem = Singleton<LoginPrizeManager>.Instance.GetChooseItems(ClickBtn).Split(';');
			if(desitem.Length > 1)
			{
				mLoginMoreDayView._DressShow.gameObject.SetActive(false);
				mLoginMoreDayView._Grid.gameObject.SetActive(true);
				mLoginMoreDayView._SingleSpr.gameObject.SetActive(false);
				
				if(desitem.Length > GoodItems.Length)
				{ 
					for( int i = 0 , counter = GoodItems.Length ; i < counter ; i++)
					{
						GoodItems[i].OnOpen();
						GoodItems[i].SetData(desitem[i],true,i,8);
					}
				}
				else
				{
					int num = desitem.Length;
					for( int i = 0 ; i < num ; i++)
					{
						GoodItems[i].OnOpen();
						GoodItems[i].SetData(desitem[i],true,i,8);
					}
					for( int i = num ; i < GoodItems.Length ; i++)
					{
						GoodItems[i].OnClose();
					}
				}
				
				mLoginMoreDayView._Grid.repositionNow = true;
			}
			else
			{
				Debug.LogError("多选 只有一个?");
			}
			break;
		}
		
		}
	}

	/// <summary>
	/// Selects the last claimed day, GetTimes, not the next unclaimed one as OnOpen does.
	/// </summary>
	public void InitSetBtn()
	{
		Choose = -1;
		SetBtn(GlobalMessageHandler.GetTimes);
	}
	
	/// <summary>
	/// 从服务器初始化数据
	/// </summary>
	private void GetPlayerSnake()
	{
		// Uses the first worn dress that is a skin. A multi-level skin picks its asset by bag
		// level - 1, so level 2 takes the second ';'-separated asset. If no worn skin is found,
		// SnakeSkin is set to empty.
		for( int i = 0 ; i < GlobalBagManager.DressList.Count ; i++)
		{
			if(GlobalBagManager.DressList[i].dressing == 1)
			{
				string id = GlobalBagManager.DressList[i].dressId;
				if(Singleton<DressDataManager>.Instance.IsSkin(id))
				{
					Dress dres = Singleton<DressDataManager>.Instance.GetDress(id);
					if(dres.level > 1)
					{
						Singleton<PlayerInfoManager>.Instance.SnakeSkin = dres.assert.Split(';')[GlobalBagManager.DressList[i].level-1];
					}
					else
					{
						Singleton<PlayerInfoManager>.Instance.SnakeSkin = dres.assert;
					}
					return;
				}
			}
		}
		Singleton<PlayerInfoManager>.Instance.SnakeSkin = string.Empty;
	}

	/// <summary>
	/// After the first call, returns early if the view is already open, so the tweens are not
	/// restarted. Otherwise it replays both tweens and selects day GetTimes + 1. For example,
	/// GetTimes 3 selects day 4, and once all eight days are claimed it falls back to day 1.
	/// </summary>
	public override void OnOpen()
	{
		if(isFirst)
		{
			isFirst = false;
		}
		else
		{
			if(mLoginMoreDayView.IsOpen())
			{
				return;
			}
		}
		mLoginMoreDayView._BGTween.ResetToBeginning();
		mLoginMoreDayView._BGTween.PlayForward();
		mLoginMoreDayView._TweenPos.ResetToBeginning();
		mLoginMoreDayView._TweenPos.PlayForward();
		ClickBtn = -1;
		Choose = -1;
		if(GlobalMessageHandler.GetTimes < BtnRed.Length)
		{
			SetBtn(GlobalMessageHandler.GetTimes + 1);
		}
		else
		{
			SetBtn(1);
		}
		base.OnOpen();
	}

	public override void OnClose()
	{
		base.OnClose();
	}


	/// <summary>
	/// Destroys and releases the three cells, closes, runs the base teardown, and then clears
	/// Instance and the view references.
	/// </summary>
	public override void OnDestroy()
	{
		for( int i = 0, counter = GoodItems.Length ; i < counter; i++)
		{
			GoodItems[i].OnDestroy();
			GoodItems[i] = null;
		}
		GoodItems = null;
		OnClose();

		base.OnDestroy();
		Instance = null;
		mLoginMoreDayView = null;
		mLoginMoreDayViewData = null;
	}
}
