/*
 * Runs a match-making screen for a timed event. OnInit sizes the background, wires the exit, start
 * and stop buttons and loads effects; OnOpen then subscribes to cancel, connection-state and
 * server-change events. Start waits for background loading, then EnterTimeLimit either sends a
 * matching request or reconnects to the stored fight server, and a ticking UpDataMatching animates
 * text, a clock and a simulated player count. ChangeNet stores the fight server address, connects,
 * and arms UpdateConnect's 30-second watchdog, while OnConnectStateChange retries failed connects
 * before a popup lets the player leave. OnClose and OnDestroy undo the subscriptions.
 */
using FrameBase;
using UnityEngine;
using System;

public class EatChinkenProxy : BaseViewProxy
{
    public static EatChinkenProxy Instance;
    EatChinkenView mEatChinkenView;
    EatChinkenViewData mEatChinkenViewData;
	/// <summary>
	/// matchingNum is the total the displayed count climbs towards. matchingTime is replaced in
	/// OnInit by a configured value and sets both the random step size and the minimum number of
	/// ticks the count keeps rising.
	/// </summary>
	int matchingTime=9;
	int matchingNum=50;
	int RandomNum;
	int RandLowNum;
	int RandHightNum=3;
	BoxCollider2D ExitBox;
    public override void OnInit(GameObject obj)
    {
        mView = new EatChinkenView(obj);
		mEatChinkenView=mView as EatChinkenView;
		mEatChinkenViewData = new EatChinkenViewData();
		// Each side is rounded up after scaling and then widened by 5 units; for example, width
		// 1920 with koef 0.5 gives 965. bg and bgg both refer to _bg.
		float koef = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre();
		UITexture bg = mEatChinkenView._bg;
		int wwide = Mathf.CeilToInt(Screen.width * koef) + 5;
		mEatChinkenView._bgEffect.width = wwide;
		bg.width = wwide;
		UITexture bgg = mEatChinkenView._bg;
		int wwhight = Mathf.CeilToInt(Screen.height * koef) + 5;
		mEatChinkenView._bgEffect.height = wwhight;
		bgg.height = wwhight;
		ExitBox=mEatChinkenView._Exit.GetComponent<BoxCollider2D>();
		UIEventListener.Get(mEatChinkenView._Exit).onClick+=OnClickExit;
		UIEventListener.Get(mEatChinkenView._Start).onClick+=OnClickStart;
		UIEventListener.Get(mEatChinkenView._Stop).onClick+=OnClickStop;   
		mEatChinkenView.SetUpdateDelegate(UpdateConnect);
		matchingTime=(int)Singleton<ClientConstant>.Instance.GetSnakeR("PubgMatchTime");
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect067", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mEatChinkenView._Start.transform, 1);
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect068", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mEatChinkenView._bgEffect.transform, -1);
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect069", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mEatChinkenView._bgEffect.transform, -1);
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect070", LoadType.Type_UnFightEffect,LoadEffectScale, TextData.Asset_Prefab, mEatChinkenView._bgEffect.transform, 1);
		mEatChinkenView._Des.text=TextData.EatDes;
		// Integer Random.Range excludes its upper bound, so RandomNum is 46 to 49, the count
		// UpDataMatching aims for before it may stop adding.
		RandomNum=matchingNum-UnityEngine.Random.Range(1,5);
		// With matchingTime 9, 50/9 is 5, so steps come from Random.Range(5, 8), that is 5 to 7. A
		// matchingTime above 50 gives 0, so steps are 0 to 2.
		if(matchingNum/matchingTime<1)
		{
			RandLowNum=0;
		}
		else 
		{
			RandLowNum=matchingNum/matchingTime;
		}
		RandHightNum=matchingNum/matchingTime+3;
		// Instance is published only after setup, and OnDestroy clears it again.
		Instance=this;
        OnOpen();
    }
    bool showTishi=false;
	int count=0;
	float time=0;
    /// <summary>
    /// Runs as the view's update delegate and does nothing until ChangeNet or a back-battle
    /// reconnect sets mStartRunTIme. OnConnectStateChange detaches it on success and reattaches it
    /// after each failure.
    /// </summary>
    void UpdateConnect()
    {
		if(!mStartRunTIme)
		{
			return;
		}
        // showTishi is set once the retries are used up and is cleared here, so the failure popup
        // is raised once. A popup that is not open yet gets its text in LoadOver after it loads.
        if (showTishi)
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            if (PopNotProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopNotProxy>(UI_SkinID.UI_PopNot, LoadOver);
            }
            else
                PopNotProxy.Instance.SetOneData("确定","[5C5C5CFF]无法连接服务器",OnClick);
            showTishi = false;
        }
		// The tip is shown only when the retry count has changed since the last frame.
		if(lastCount!=count)
		{
			TipsProxy.Instance.SetData("尝试连接次数 "+count);
			lastCount=count;
		}
        // ChangeNet and EnterTimeLimit reset time to 0. If more than 30 seconds pass without a
        // Connected state, which would detach this delegate, the failure popup is shown and the
        // MatchRun UI is closed.
        time += Time.deltaTime;
        if (time > 30)
        {
            
            if (PopNotProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopNotProxy>(UI_SkinID.UI_PopNot, LoadOver);
            }
            else
                PopNotProxy.Instance.SetOneData("确定", "[5C5C5CFF]连接服务器失败", OnClick);
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_MatchRun);
        }
    }
    /// <summary>
    /// Callback for a popup created by ShowPopUI; it fills in the text once the popup has loaded.
    /// </summary>
    void LoadOver(UIInfo info)
    {
        
        PopNotProxy popNot=info.m_ViewBaseProxy as  PopNotProxy;
        popNot.SetOneData("确定", "[5C5C5CFF]连接服务器失败！", OnClick);
    }
    /// <summary>
    /// Confirming the popup leaves this screen, removes the player's role from the team, resets the
    /// retry count and drops the fight connection.
    /// </summary>
    void OnClick()
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_EatChicken);
        Singleton<NetMessageSendManager>.Instance.TeamMemberRemove(Singleton<PlayerInfoManager>.Instance.RoleId);
        count = 0;
        CommunicationCenter.Instance.CloseFightConnection();
    }
    /// <summary>
    /// Removes itself from the timer before reconnecting, so the scheduled retry runs once per
    /// failure.
    /// </summary>
    void RepeatConnect()
    {
        
        CommunicationCenter.Instance.CloseFightConnection();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(RepeatConnect);
        CommunicationCenter.Instance.CreateConnect(GameSocketType.Fight, GameConfig.fightServerIp,
            GameConfig.fightPort.ToString());

    }
    /// <summary>
    /// On Connected, time becomes -100, which keeps the watchdog far below its threshold. The
    /// update delegate is detached and a role-create request is sent, using the stored login
    /// details when CommonUtil._NetRoleInfo exists and the bare user id otherwise.
    /// </summary>
    void OnConnectStateChange(object obj)
    {
        ConnectionState state = (ConnectionState)obj;
        switch (state)
        {
            case ConnectionState.Connected:
                time = -100;
				mEatChinkenView.SetUpdateDelegate(null);
                GameDebug.Log("连接成功");
                FightSceneBase._LoadingOver = false;
                if (CommonUtil._NetRoleInfo == null)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleCreate(GameConfig.userId, true);

                }
                else
                {
                    NetRoleInfo netInfo = CommonUtil._NetRoleInfo;
                    Singleton<NetMessageSendManager>.Instance.SendRoleCreate(
                        netInfo.UserID, netInfo.TimeStamp, netInfo.Sign, netInfo.DriveID,
                        Protocol.PsPlatformType.PLAT_VISITOR, true);
                }
                break;
            // When count is 0 to 6, it is incremented, the connection is closed and a retry is
            // scheduled 0.5 seconds later. The failure seen with count at 7 sets the popup flag
            // instead.
            case ConnectionState.Disconnected:
                Debug.LogError("尝试连接失败 "+count);
                mEatChinkenView.SetUpdateDelegate(UpdateConnect);
                if (count >= 7)
                {
                    showTishi = true;
                }
                else
                {
                    count++;
                    CommunicationCenter.Instance.CloseFightConnection();
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, RepeatConnect);
                    
                }
                
                GameDebug.Log("连接失败");
                break;
        }
    }
    /// <summary>
    /// Handles the match-success message: the count jumps to the full total, the watchdog starts,
    /// and the server address is kept in GameConfig, where EnterTimeLimit's back-battle path reads
    /// it.
    /// </summary>
    void ChangeNet(object obj)
    {
		InFightNum=matchingNum;
		mEatChinkenView._MatchNum.text=string.Format("已进入{0}人",InFightNum);
		time=0;
		mStartRunTIme=true;
		Protocol.GcRoomMatchSuccessChangeServer rbsc = obj as Protocol.GcRoomMatchSuccessChangeServer;
        GameConfig.fightServerIp = rbsc.serverIp;
        GameConfig.fightPort = rbsc.serverPort;
        GameDebug.Log("NetMessage ip = " + GameConfig.fightServerIp + "     port = " + GameConfig.fightPort);
        AndroidPlatform._intance.Vibrate();
        CommunicationCenter.Instance.CreateConnect(GameSocketType.Fight, GameConfig.fightServerIp,
            GameConfig.fightPort.ToString());
    }
    
    /// <summary>
    /// Does the same as LoadEffect, except that the effect is scaled to 540 instead of 1.
    /// </summary>
    void LoadEffectScale(GameObject obj, params System.Object[] data)
    {
		// data[0] is read as the parent Transform; when it is null there is nowhere to attach the
		// effect, so it is destroyed.
		if (data[0] == null)
        {
            GameObject.DestroyImmediate(obj);
            return;
        }
        Transform widget=data[0] as Transform;
        Transform lodEf = obj.transform;
        lodEf.SetParent(widget.transform);
        lodEf.localPosition = CommonUtil.V3Zero;
        lodEf.localScale = new Vector3(540, 540, 540);
        int count = lodEf.childCount;
        Transform childShow = null;
		UIEffectQueue effectqueue;
		// data[1] must be a boxed int, or the cast throws.
		int rendererOffset=(int)data[1];
        // Only the direct children get a UIEffectQueue tied to the parent widget and the renderer
        // offset; deeper descendants get none.
        for (int i = 0; i < count; i++)
        {
            childShow = lodEf.GetChild(i);
            effectqueue = childShow.gameObject.AddComponent<UIEffectQueue>();
            effectqueue.basewidget = widget.gameObject;
            effectqueue.rendererOffset = rendererOffset;
        }
    }
	void LoadEffect(GameObject obj, params System.Object[] data)
    {
        if (data[0] == null)
        {
            GameObject.DestroyImmediate(obj);
            return;
        }
        Transform widget=data[0] as Transform;
        Transform lodEf = obj.transform;
        lodEf.SetParent(widget.transform);
        lodEf.localPosition = CommonUtil.V3Zero;
        lodEf.localScale = CommonUtil.V3One;
        int count = lodEf.childCount;
        Transform childShow = null;
		UIEffectQueue effectqueue;
		int rendererOffset=(int)data[1];
        for (int i = 0; i < count; i++)
        {
            childShow =lodEf.GetChild(i);
            effectqueue = childShow.gameObject.AddComponent<UIEffectQueue>();
            effectqueue.basewidget = widget.gameObject;
            effectqueue.rendererOffset = rendererOffset;
        }             
        
        
    }
	void OnClickExit(GameObject go)
	{
		SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_EatChicken);	
	}
	/// <summary>
	/// Marks the next start as a reconnect and runs the start path, so EnterTimeLimit connects to
	/// the stored fight server instead of sending a matching request.
	/// </summary>
	public void InitBackBattle()
	{
		mBackBattle=true;
		OnClickStart(null);
	}
	public bool mBackBattle=false;
	
	/// <summary>
	/// go is unused. The receive panel is shown and the build is reloaded, and LoadOverUI2
	/// continues once the panel has loaded.
	/// </summary>
	void OnClickStart(GameObject go)
	{
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle, LoadOverUI2);
		SingletonExtendMono<BackstageLoading>.Instance.ReLoadPubgBuild();	
	}

	/// <summary>
	/// Runs only after background loading has finished, either directly from LoadOverUI2 or as the
	/// loader's completion callback.
	/// </summary>
	void EnterTimeLimit()
	{
		SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
        if (mBackBattle)
        {
            time = 0f;
			mStartRunTIme=true;
            Debug.Log("重连 NetMessage ip = " + GameConfig.fightServerIp + "     port = " + GameConfig.fightPort);
            AndroidPlatform._intance.Vibrate();
            CommunicationCenter.Instance.CreateConnect(GameSocketType.Fight, GameConfig.fightServerIp, GameConfig.fightPort.ToString());
            mBackBattle = false;
        }
        else
            Singleton<NetMessageSendManager>.Instance.SendMatching(FightSceneBase._FightType);
		// The UI switches to its matching state and the counters are reset before the first
		// one-second tick.
		mEatChinkenView._Start.SetActive(false);
		mEatChinkenView._Exit.SetActive(false);
		mEatChinkenView._Mating.SetActive(true);
		mEatChinkenView._Times.text="00:00";
		mEatChinkenView._Matching.text="正在匹配中";
		InFightNum=0;
		mEatChinkenView._MatchNum.text="已进入0人";
		
		SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpDataMatching);
		TimeInt=0;
	}
	int TimeInt;
	/// <summary>
	/// Each tick cycles the dots through one, two and three, then formats TimeInt as mm:ss. For
	/// example, 75 gives "01:15" and 65 gives "01:05". At 600 the timer removes itself.
	/// </summary>
	void UpDataMatching()
	{
		TimeInt++;
		int y=TimeInt%3;
		switch(y)
		{
			case 0:
			mEatChinkenView._Matching.text="正在匹配中...";
			break;
			case 1:
			mEatChinkenView._Matching.text="正在匹配中.";
			break;
			case 2:
			mEatChinkenView._Matching.text="正在匹配中..";
			break;
			default:
			break;
		}
		if(TimeInt<10)
		{
			mEatChinkenView._Times.text="00:0"+TimeInt;
		}
		else if(TimeInt<60)
		{
			mEatChinkenView._Times.text="00:"+TimeInt;
		}
		else if(TimeInt<600)
		{
			
			if(TimeInt%60<10)
			{
				mEatChinkenView._Times.text="0"+TimeInt/60+":0"+TimeInt%60;
			}
			else
			{
				
				mEatChinkenView._Times.text="0"+TimeInt/60+":"+TimeInt%60;
			}
			 
		}
		else
		{
			
			SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataMatching);
			Debug.LogError("匹配时间过长");
		}
		// The count keeps rising while it is below RandomNum or fewer than matchingTime ticks have
		// passed. It stays below matchingNum: at 47 with a step of 5, 52 is not under 50, so only
		// 1 is added. Only ChangeNet shows the full 50.
		if(InFightNum<RandomNum||TimeInt<matchingTime)
		{
			int RandNum=UnityEngine.Random.Range(RandLowNum,RandHightNum);
			if((InFightNum+RandNum)<matchingNum)
			{
				InFightNum+=RandNum;
			}
			else if((InFightNum+1)<matchingNum)
			{
				InFightNum+=1;
			
			}
			mEatChinkenView._MatchNum.text=string.Format("已进入{0}人",InFightNum);
		}
	}
	/// <summary>
	/// If the loader has not finished yet, EnterTimeLimit is handed to it as the completion
	/// callback rather than run now.
	/// </summary>
	private void LoadOverUI2(UIInfo info)
	{
		if (SingletonExtendMono<BackstageLoading>.Instance.m_LoadingBaseOver)
		{
			EnterTimeLimit();
		}
		else
		{
			SingletonExtendMono<BackstageLoading>.Instance.mLoadingOverCallBack = EnterTimeLimit;
		}
	}
	void OnClickStop(GameObject go)
	{
		// CanCancel allows only one cancel request until the Action_CancelMatchingEat event resets
		// it in CancelMatcing.
		if(CanCancel)
		{
			CanCancel = false;
			Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgMatchCancel>(1141, false);
		}
	}
    bool CanCancel = true;
	/// <summary>
	/// Restores the idle UI after a cancel and stops the clock.
	/// </summary>
	void CancelMatcing(object obj)
	{
        CanCancel = true;
		mEatChinkenView._Mating.SetActive(false);
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataMatching);
        mEatChinkenView._Start.SetActive(true);
        mEatChinkenView._Exit.SetActive(true);
	}
    public override void OnOpen()
    {
        mEatChinkenViewData.RegistMessageHandler();
		mEatChinkenView._Exit.SetActive(true);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CancelMatchingEat, CancelMatcing);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.System_Action_ConnectState, OnConnectStateChange);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangeNet, ChangeNet);
		
		mEatChinkenView._CloseTime.text=Singleton<RoomDataManager>.Instance.GetEatCanTimeDes();
		// Shows either the start button or the closed notice, based on whether the event is open
		// at the current game time.
		SetOpenGame(Singleton<RoomDataManager>.Instance.GetEatCanOpen(ConverTime.Intance.GetEatChectTime(""+GameManager.mNowTime)));
		CanCancel = true;
		// The exit collider stays disabled until the fade-in tween finishes and OpenExit turns it
		// back on.
		mEatChinkenView._TweenAlpha.ResetToBeginning();
		mEatChinkenView._TweenAlpha.PlayForward();
		mEatChinkenView._TweenAlpha.AddOnFinished(OpenExit);
		ExitBox.enabled = false;
        base.OnOpen();
    }

	void OpenExit()
	{
		ExitBox.enabled = true;
	}
    int InFightNum=0;
	bool HasUpdata = false;
    /// <summary>
    /// Changes the UI only when the opposite state is showing. Opening acts only while the closed
    /// notice is visible, and closing only while the start button is visible, so an ongoing match
    /// display is left alone.
    /// </summary>
    public void SetByGame(bool open)
    {
        
        if (open)
        {
            if (mEatChinkenView._CloseObj.activeInHierarchy)
            {
                mEatChinkenView._CloseObj.SetActive(false);
				mEatChinkenView._Mating.SetActive(false);
				mEatChinkenView._Start.SetActive(true);
			
            }
        }
        else
        {
            if (mEatChinkenView._Start.activeInHierarchy)
            {
                mEatChinkenView._CloseObj.SetActive(true);
                mEatChinkenView._CloseDes.text = "活动时间未到";
				mEatChinkenView._Mating.SetActive(false);
				mEatChinkenView._Start.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Unlike SetByGame, it sets the panels regardless of what is currently shown.
    /// </summary>
    public void SetOpenGame(bool open)
    {

        if (open)
        {
            
                mEatChinkenView._CloseObj.SetActive(false);
                mEatChinkenView._Mating.SetActive(false);
				mEatChinkenView._Start.SetActive(true);

          
        }
        else
        {
           
                mEatChinkenView._CloseObj.SetActive(true);
                mEatChinkenView._CloseDes.text = "活动时间未到";
                mEatChinkenView._Mating.SetActive(false);
                mEatChinkenView._Start.SetActive(false);
            
        }
    }
    /// <summary>
    /// Mirrors OnOpen and also stops the matching clock.
    /// </summary>
    public override void OnClose()
    {
        mEatChinkenViewData.UnRegistMessageHandler();
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CancelMatchingEat, CancelMatcing);
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataMatching);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.System_Action_ConnectState, OnConnectStateChange);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangeNet, ChangeNet);
        base.OnClose();
    }
    /// <summary>
    /// Calls OnClose first so the listeners and timer are removed before the view references are
    /// dropped.
    /// </summary>
    public override void OnDestroy()
    {
		OnClose();
		mEatChinkenView.SetUpdateDelegate(null);
        Instance = null;
        mEatChinkenView = null;
        mEatChinkenViewData = null;
        base.OnDestroy();
    }

    int lastCount=0;
    /// <summary>
    /// mStartRunTIme gates UpdateConnect. lastCount remembers the last retry count shown as a tip.
    /// </summary>
    bool mStartRunTIme=false;
    long NowTime;
        

}
