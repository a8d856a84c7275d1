/*
 * Drives the first post-match results panel, filling five player slots and playing their entry
 * animation. A FirstPanelProxy builds the view and five ResultPreProxy slot controllers, and
 * InitResult maps a GcRoomFightResult onto those slots. InitResult then starts a timed reveal: all
 * slots are hidden, slots 1–4 are shown, then slot 0 is shown, and the background tap is enabled.
 * Friend-add replies arrive as message 1562 through FirstPanelViewData, are re-broadcast as an
 * event, and are turned into tip text while the panel is listening. Tapping the background asks
 * for the next panel.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using ZXing;
using ZXing.QrCode;
using DG.Tweening;
/// <summary>
/// Network bridge for this panel. It only listens for message id 1562 and forwards the payload as a
/// game event, so the proxy does not need to depend on CommunicationCenter.
/// </summary>
public class FirstPanelViewData : IMessageHandler, IUIData
{
    public FirstPanelViewData()
    {

    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1562, this);
    }
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1562, this);
    }
    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case 1562:
                // The cast yields null if the payload is not a GcFriendAdd, and the event is still
                // dispatched; the listener ReceiveOneKeyGZ drops null payloads.
                GcFriendAdd GF = message as GcFriendAdd;
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveOneKeyGZ, GF);
                break;
        }
    }
}
/// <summary>
/// Results panel controller. Slot 0 is the featured position (MVP in fight and match modes), and
/// slots 1–4 hold the remaining players in the order they arrive.
/// </summary>
public class FirstPanelProxy : BaseViewProxy
{
    private FirstPanelView mFirstPanelView;
    private FirstPanelViewData mFirstPanelData;
    private PsFightResultTopScorer mTopScore;
    private ResultPreProxy[] resultpres;
    private string OneRoleID;
    private string TwoRoleID;
    private string ThreeRoleID;
    private string FourRoleID;
    private int UpDataFour;
    private int RoomType = -1;

    public override void OnInit(GameObject obj)
    {
        mView = new FirstPanelView(obj);
        mFirstPanelView = mView as FirstPanelView;

        mFirstPanelData = new FirstPanelViewData();
        // Registered once here and only unregistered in OnDestroy, so friend-add replies keep
        // reaching the event system between OnClose and OnOpen.
        mFirstPanelData.RegistMessageHandler();

        UIEventListener.Get(mFirstPanelView._touchBG.gameObject).onClick = OnClickBG;

        // Opens the tips popup up front, because ReceiveOneKeyGZ writes to TipsProxy.Instance
        // later.
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsProxy>(UI_SkinID.UI_Tips);
        // The size 5 must match the five _itemN widgets below, and every loop over slots uses
        // resultpres.Length.
        resultpres = new ResultPreProxy[5];
        OnInitItem(mFirstPanelView._item0.gameObject, 0);
        OnInitItem(mFirstPanelView._item1.gameObject, 1);
        OnInitItem(mFirstPanelView._item2.gameObject, 2);
        OnInitItem(mFirstPanelView._item3.gameObject, 3);
        OnInitItem(mFirstPanelView._item4.gameObject, 4);
    }
	
	private void OnInitItem(GameObject go, int index)
	{
		ResultPreProxy commondane = new ResultPreProxy();
        commondane.OnInit(go);
        resultpres[index] = commondane;
	}
	
    private void OnClickBG(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangePanel);
    }


    /// <summary>
    /// Resource-load callback that parents an instantiated effect under data[0], a Transform, at
    /// zero position and unit scale. It gives each direct child a UIEffectQueue with data[1], an
    /// int, as the renderer offset so the effect draws relative to that widget.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform ThreeTran = data[0] as Transform;
        var go = Object.Instantiate(obj) as GameObject;
        Transform tran = go.transform;
        tran.SetParent(ThreeTran.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;
        int count = tran.childCount;
        Transform childtran;
        UIEffectQueue uieff;
        int i = (int)data[1];
        for (int m = 0; m < count; m++)
        {
            childtran = tran.GetChild(m);
            uieff = childtran.gameObject.AddComponent<UIEffectQueue>();
            uieff.basewidget = ThreeTran.gameObject;
            uieff.rendererOffset = i;
        }
    }

    /// <summary>
    /// Only ITEM, FIGHT and MATCH results fill slots. For any other room type, or a winCamp that is
    /// neither blue nor red, the slots keep whatever data they had, but BeginGame still runs.
    /// </summary>
    public void InitResult(GcRoomFightResult result)
    {
        if (result.type == PsRoomType.ITEM)  //吃豆的
        {
            // Item mode copies topInfo in server order into slots 0..n-1, so topInfo can hold at
            // most five entries.
            int count = result.topInfo.Count;
            for (int i = 0; i < count; i++)
            {
                resultpres[i].SetData(result.topInfo[i], result.type);
            }
        }
        else if (result.type == PsRoomType.FIGHT || result.type == PsRoomType.MATCH)   //战斗模式
        {
            // The two _Fales objects are hidden in FIGHT mode and shown in MATCH mode.
            if (result.type == PsRoomType.FIGHT)
            {
                mFirstPanelView._Fales1.SetActive(false);
                mFirstPanelView._Fales5.SetActive(false);
            }
            else
            {
                mFirstPanelView._Fales1.SetActive(true);
                mFirstPanelView._Fales5.SetActive(true);
            }
            if (result.team.winCamp == PsCampType.CAMP_BLUE)  //蓝色赢了
            {
                int allcount = result.bests.Count;
                // If no best carries TITLE_MVP, mvp stays empty. Every teammate with a non-empty
                // id then goes to slot 1 onward, and slot 0 is not written in this pass.
                string mvp = string.Empty;
                for (int m = 0; m < result.bests.Count; m++)   //获取MVP ID
                {
                    if (result.bests[m].title == PsTitleType.TITLE_MVP)
                    {
                        mvp = result.bests[m].roleInfo.roleId; break;
                    }
                }
                int count = result.team.bules.Count;
                // Example: blue team A, B, C, D with C as MVP gives C in slot 0, then A in slot 1,
                // B in slot 2 and D in slot 3. Only the winning team is shown.
                int index = 1;
                for (int i = 0; i < count; i++)   //先把MVP和Data数据传进去
                {
                    if (result.team.bules[i].roleInfo.roleId != mvp)
                    {
                        resultpres[index].SetData(result.team.bules[i].roleInfo, result.type);
                        index++;
                    }
                    else
                    {
                        resultpres[0].SetData(result.team.bules[i].roleInfo, result.type);
                    }
                }
                // Each best entry adds one title icon to the slot whose MyRoleID matches it. This
                // must run after the SetData loop above, which resets each slot's title counter to
                // -1.
                for (int i = 0; i < result.bests.Count; i++)  //再把其他的全给他写进去
                {
                    for (int j = 0; j < resultpres.Length; j++)
                    {
                        if (result.bests[i].roleInfo.roleId == resultpres[j].MyRoleID)
                        {
                            resultpres[j].Setch1(result.bests[i]);
                            break;
                        }
                    }
                }
            }
            else if (result.team.winCamp == PsCampType.CAMP_RED) //红色赢得
            {
                int allcount = result.bests.Count;
                string mvp = string.Empty;
                for (int m = 0; m < result.bests.Count; m++)   //获取MVP ID
                {
                    if (result.bests[m].title == PsTitleType.TITLE_MVP)
                    {
                        mvp = result.bests[m].roleInfo.roleId; break;
                    }
                }
                // Same placement as the blue branch, using the red roster.
                int count = result.team.reds.Count;
                int index = 1;
                for (int i = 0; i < count; i++)   //先把MVP和Data数据传进去
                {
                    if (result.team.reds[i].roleInfo.roleId != mvp)
                    {
                        resultpres[index].SetData(result.team.reds[i].roleInfo, result.type);
                        index++;
                    }
                    else
                    {
                        resultpres[0].SetData(result.team.reds[i].roleInfo, result.type);
                    }
                }
                for (int i = 0; i < result.bests.Count; i++)  //再把其他的全给他写进去
                {
                    for (int j = 0; j < resultpres.Length; j++)
                    {
                        if (result.bests[i].roleInfo.roleId == resultpres[j].MyRoleID)
                        {
                            resultpres[j].Setch1(result.bests[i]);
                            break;
                        }
                    }
                }
            }
        }
        BeginGame();
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    /// <summary>
    /// Hides every slot's details and restarts the tweens. The 0.8 s timer then chains into
    /// ItemScaleChnmage and RangOneDown.
    /// </summary>
    private void BeginGame()
    {
        for (int i = 0; i < resultpres.Length; i++)
        {
            resultpres[i].SetResBegin();
        }
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "ResultFirst");
        mFirstPanelView._touchBG.ResetToBeginning();
        mFirstPanelView._spr.ResetToBeginning();
        mFirstPanelView._spr.PlayForward();
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.8f, ItemScaleChnmage);
        // Added on every BeginGame and removed in OnClose, so one listener is active per
        // open/close cycle.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveOneKeyGZ, ReceiveOneKeyGZ);
    }
    /// <summary>
    /// With the delays used here, slots 1–4 ask to show 0.5 s later, at about 1.3 s. RangOneDown
    /// fires at about 1.0 s and shows slot 0 after 0.1 s, at about 1.1 s, so the featured slot
    /// appears just before the others.
    /// </summary>
    private void ItemScaleChnmage()
    {
        for (int i = 0; i < resultpres.Length; i++)
        {
            if (i != 0)
            {
                resultpres[i].SetPlay();
            }
        }
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.2f, RangOneDown);
        // Unregisters itself so the callback runs only once per BeginGame.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ItemScaleChnmage);
    }
    private void RangOneDown()
    {
        resultpres[0].SetOnePlaye();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(RangOneDown);
        // The background tap tween only plays forward after the last step of the reveal has been
        // scheduled.
        mFirstPanelView._touchBG.PlayForward();
    }
    private void ReceiveOneKeyGZ(object obj)
    {
        GcFriendAdd GF = obj as GcFriendAdd;
        if (GF == null) { return; }
        // Only codes 1, 2 and 3 show a tip; any other code is silently ignored.
        if (GF.errorCode == 1)
        {
            TipsProxy.Instance.SetData(TextData.AddSucessful);
        }
        else if (GF.errorCode == 2)
        {
            TipsProxy.Instance.SetData(TextData.AddError1);
        }
        else if (GF.errorCode == 3)
        {
            TipsProxy.Instance.SetData(TextData.AddError2);
        }
    }

    public override void OnClose()
    {
        // Cancels any pending reveal steps so they do not fire after the panel closes.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(RangOneDown);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ItemScaleChnmage);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveOneKeyGZ, ReceiveOneKeyGZ);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Removes the timers and the listener before the slots are torn down.
        OnClose();
        for (int i = 0, count = resultpres.Length; i < count; i++)
        {
            resultpres[i].OnDestroy();
            resultpres[i] = null;
        }
        resultpres = null;
        // Stops message 1562 from reaching this handler once the panel is gone.
        mFirstPanelData.UnRegistMessageHandler();
        base.OnDestroy();
        mFirstPanelView = null;
        mFirstPanelData = null;
    }
}
