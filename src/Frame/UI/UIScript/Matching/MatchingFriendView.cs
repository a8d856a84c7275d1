/*
 * Shows the player's followed friends in a scrolling list for matching. MatchingFriendView binds
 * the skin's widgets, MatchingFriendProxy owns the friend list and six reusable row proxies, and
 * MatchingFriendWrap maps list indices onto those rows. Pages of friends arrive through the
 * Action_UpdateMatchingFriend event and are appended to mData. While the view is open, a 5-second
 * time event sends all role ids for a status query, and Action_ReceiveUseState merges the states
 * held in MatchingProxy.InstanceData.MyAllState, reordering the list when needed. After each
 * change the proxy hands the list and rows to the wrap and toggles its enabled flag so OnEnable
 * rebuilds the visible rows, and reaching the last row of a full 20-entry page makes the wrap
 * request the next page.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using Protocol;
/******************MatchingFriendView 开始*****************/
//UI界面 当前匹配好友类
public class MatchingFriendView : BaseScriptView
{
    public MatchingFriendWrap _wrap;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;
    public UIScrollView _scrollView;
    public UISprite _FriendBtn;
    public UILabel _FriendLab;
    public UISprite _TeamBtn;
    public UILabel _TeadLab;
    public GameObject _IvitAll;
    public MatchingFriendView(GameObject viewObj)
        : base(viewObj)
    {
        // Every widget is looked up by name in the view skin; the six item slots back the six row
        // proxies that MatchingFriendProxy creates.
        _wrap = _viewSkin.GetSingleProperty("_wrap") as MatchingFriendWrap;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _scrollView = _viewSkin.GetSingleProperty("_scrollView") as UIScrollView;
        _FriendBtn = _viewSkin.GetSingleProperty("_FriendBtn") as UISprite;
        _FriendLab = _viewSkin.GetSingleProperty("_FriendLab") as UILabel;
        _TeamBtn = _viewSkin.GetSingleProperty("_TeamBtn") as UISprite;
        _TeadLab = _viewSkin.GetSingleProperty("_TeadLab") as UILabel;
        _IvitAll = _viewSkin.GetSingleProperty("_IvitAll") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
/******************MatchingFriendView 结束*****************/
//消息处理类
/******************MatchingFriendViewData 开始*****************/
public class MatchingFriendViewData : IMessageHandler, IUIData
{
    public MatchingFriendViewData()
    {

    }
    /// <summary>
    /// Registration, unregistration and message handling all have empty bodies, so this class
    /// neither registers nor handles any message.
    /// </summary>
    public void RegistMessageHandler()
    {

    }
    public void UnRegistMessageHandler()
    {

    }
    public void HandleMessage(object message, int id)
    {

    }
}
/******************MatchingFriendViewData 结束*****************/
/******************MatchingFriendViewV:SuperFriendProxy 开始***************/
/// <summary>
/// 匹配的当前好友
/// </summary>
public class MatchingFriendProxy : BaseViewProxy
{
    #region 成员变量
    protected MatchingFriendView mMatchingFriendView;
    /// <summary>
    /// Shared with the wrap by reference through SetData, so adding to, reordering or clearing this
    /// list changes what the wrap reads.
    /// </summary>
    public List<PsFriendInfo> mData = new List<PsFriendInfo>();
    MatchingFriendItemProxy[] mMatchingFriendItems;
    /// <summary>
    /// Index of the tab currently styled; -1 makes the next SetBtn call apply the styling.
    /// </summary>
    private int NowCount = -1;
    PsFriendInfo testfriend;
    /// <summary>
    /// Set by UpDataState and read by UpdateFriend and ReceiveUseState. The early returns in
    /// UpDataState leave it at its previous value.
    /// </summary>
    bool NeedSort;
    /// <summary>
    /// 临时数组，用于检验数据改变
    /// </summary>
    List<string> RoleIDs = new List<string>();
    #endregion
    public MatchingFriendProxy()
    {

    }
    public override void OnInit(GameObject obj)
    {
        mView = new MatchingFriendView(obj);
        mMatchingFriendView = mView as MatchingFriendView;
        // The array size has to match the six item slots in the view and MaxSize in the wrap.
        mMatchingFriendItems = new MatchingFriendItemProxy[6];
        InitItem(mMatchingFriendView._item0, 0);
        InitItem(mMatchingFriendView._item1, 1);
        InitItem(mMatchingFriendView._item2, 2);
        InitItem(mMatchingFriendView._item3, 3);
        InitItem(mMatchingFriendView._item4, 4);
        InitItem(mMatchingFriendView._item5, 5);
        UIEventListener.Get(mMatchingFriendView._FriendBtn.gameObject).onClick += OnClickFriendBtn;
        UIEventListener.Get(mMatchingFriendView._TeamBtn.gameObject).onClick += OnClickTeamBtn;
        UIEventListener.Get(mMatchingFriendView._IvitAll).onClick += OnClickInViteAll;
    }

    private void OnClickInViteAll(GameObject go)
    {
        // Only friends already marked online receive an invite. Each is sent directly through the
        // network send manager, not through the event used by a single row's button.
        for (int i = 0, imax = mData.Count; i < imax; i++)
        {
            if (mData[i].state == PsStateType.STATE_ONLINE)
            {
                Singleton<NetMessageSendManager>.Instance.SendInvite(mData[i].roleId);
            }
        }
    }

    private void SetBtn(int index)
    {
        // Clicking the tab that is already shown does nothing, not even the button sound.
        if(NowCount == index)
        {
            return;
        }
        // Any index other than 1 only shows the endless-mode tip, leaving NowCount and the tab
        // styling unchanged.
        if (index != 1)
        {
            TipsProxy.Instance.SetData(TextData.EndlissModeDes);
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        NowCount = index;
        if(index == 1)
        {
            mMatchingFriendView._FriendBtn.spriteName = TextData.MatchingBtnSpr;
            mMatchingFriendView._TeamBtn.spriteName = TextData.MatchingNoBtnSpr;
            mMatchingFriendView._FriendLab.color =  ColorConvertTool.Intance.HexToColor(TextData.MatchingBtnCor);
            mMatchingFriendView._TeadLab.color = ColorConvertTool.Intance.HexToColor(TextData.MatchingNoBtnCor);
            // The selected tab is drawn taller (75 against 65) and at a higher depth so it sits
            // over the other tab.
            mMatchingFriendView._FriendBtn.height = 75;
            mMatchingFriendView._TeamBtn.height = 65;
            mMatchingFriendView._FriendBtn.depth = 7;
            mMatchingFriendView._TeamBtn.depth = 5;
        }
        else if(index == 2)
        {
            mMatchingFriendView._FriendBtn.spriteName = TextData.MatchingNoBtnSpr;
            mMatchingFriendView._TeamBtn.spriteName = TextData.MatchingBtnSpr;
            mMatchingFriendView._FriendLab.color = ColorConvertTool.Intance.HexToColor(TextData.MatchingNoBtnCor);
            mMatchingFriendView._TeadLab.color = ColorConvertTool.Intance.HexToColor(TextData.MatchingBtnCor);
            mMatchingFriendView._FriendBtn.height = 65;
            mMatchingFriendView._TeamBtn.height = 75;
            mMatchingFriendView._FriendBtn.depth = 4;
            mMatchingFriendView._TeamBtn.depth = 7;


        }
        else if(index == 3)
        {
            mMatchingFriendView._FriendBtn.spriteName = TextData.MatchingNoBtnSpr;
            mMatchingFriendView._TeamBtn.spriteName = TextData.MatchingNoBtnSpr;
            mMatchingFriendView._FriendLab.color = ColorConvertTool.Intance.HexToColor(TextData.MatchingNoBtnCor);
            mMatchingFriendView._TeadLab.color = ColorConvertTool.Intance.HexToColor(TextData.MatchingNoBtnCor);
            mMatchingFriendView._FriendBtn.height = 65;
            mMatchingFriendView._TeamBtn.height = 65;
            mMatchingFriendView._FriendBtn.depth = 4;
            mMatchingFriendView._TeamBtn.depth = 5;
        }
    }
    private void OnClickFriendBtn(GameObject go)
    {
        SetBtn(1);
    }
    private void OnClickTeamBtn(GameObject go)
    {
        SetBtn(2);
    }
    private void InitItem(GameObject obj, int index)
    {
        MatchingFriendItemProxy itemproxy = new MatchingFriendItemProxy();
        itemproxy.OnInit(obj);
        mMatchingFriendItems[index] = itemproxy;
    }
    private void UpdateFriend(object obj)
    {
        GcFriendMyFocus my = obj as GcFriendMyFocus;
        // focuses holds one page of friends. An empty page when friends are already loaded means
        // nothing new, so the list and view are left untouched.
        int imax = my.focuses.Count;
        if(imax == 0 && mData.Count > 0)
        {
            return;
        }
        for(int i = 0;i < imax; i++)
        {
            // Each page is appended after the entries already loaded, without checking role ids;
            // only OnClose clears the list.
            mData.Add(my.focuses[i]);
        }
        UpDataState();
        if(NeedSort)
        {
            SortState();
        }
        mMatchingFriendView._wrap.SetData(mData, mMatchingFriendItems);
        // Disabling and then enabling the wrap runs its OnEnable, which rereads the list count,
        // re-opens the rows and re-arms the next page request.
        mMatchingFriendView._wrap.enabled = false;
        mMatchingFriendView._wrap.enabled = true;
        mMatchingFriendView._scrollView.ResetPosition();
    }
    /// <summary>
    /// 收到服务器发来的在线状态
    /// </summary>
    /// <param name="obj"></param>
    private void ReceiveUseState(object obj)
    {
        // The rows are refreshed only when the state merge asks for a reorder; otherwise the state
        // text shown in the rows is left as it was.
        UpDataState();
        if (NeedSort)
        {
            SortState();
        }
        else
        {
            return;
        }
        mMatchingFriendView._wrap.SetData(mData, mMatchingFriendItems);
        mMatchingFriendView._wrap.enabled = false;
        mMatchingFriendView._wrap.enabled = true;
        mMatchingFriendView._scrollView.ResetPosition();
    }
    /// <summary>
    /// 服务器数据更新包
    /// </summary>
    private void UpDataState()
    {
        if(mData.Count == 0)
        {
            //没有好友数据直接跳出
            return;
        }
        // MyAllState holds the latest status reply; with no friends or no status entries the merge
        // is skipped.
        if(MatchingProxy.InstanceData.MyAllState.Count == 0)
        {
            //没有数据返回直接跳出
            return;
        }
        NeedSort = false;
        int imax = mData.Count;
        // Each status entry is matched to a friend by role id. userStage -1 maps to online, 1 to
        // fighting and -2 to offline, and other values leave the state as it is. The inner loop
        // stops at the first match.
        for(int j = 0,jmax = MatchingProxy.InstanceData.MyAllState.Count;j < jmax;j++)
        {
            for(int i = 0;i < imax;i++)
            {
                if(mData[i].roleId == MatchingProxy.InstanceData.MyAllState[j].userId)
                {
                    if(MatchingProxy.InstanceData.MyAllState[j].userStage == -1)
                    {
                        if(mData[i].state != PsStateType.STATE_ONLINE)
                        {
                            mData[i].state = PsStateType.STATE_ONLINE;
                            NeedSort = true;
                        }
                    }
                    else if(MatchingProxy.InstanceData.MyAllState[j].userStage == 1)
                    {
                        if(mData[i].state != PsStateType.STATE_FIGHTING)
                        {
                            mData[i].state = PsStateType.STATE_FIGHTING;
                            NeedSort = true;
                        }
                    }
                    else if(MatchingProxy.InstanceData.MyAllState[j].userStage == -2)
                    {
                        if(mData[i].state != PsStateType.STATE_OFFLINE)
                        {
                            mData[i].state = PsStateType.STATE_OFFLINE;
                            NeedSort = true;
                        }
                    }
                    break;
                }
            }
        }
        // Even with no state change, a reorder is requested when the first ONLINECount entries are
        // not all online. For states [online, offline, online] the count is 2 and index 1 is
        // offline, so NeedSort becomes true.
        if(!NeedSort)
        {
            int ONLINECount = 0;
            for(int i = 0; i < imax; i++)
            {
                if(mData[i].state == PsStateType.STATE_ONLINE)
                {
                    ONLINECount ++;
                }
            }
            for(int i = 0; i < ONLINECount; i++)
            {
                if(mData[i].state != PsStateType.STATE_ONLINE)
                {
                    NeedSort = true;
                    break;
                }
            }
        }
    }
    private void SortState()
    {
        // Each matching entry is moved to index 0. Because the move only shifts earlier entries,
        // the loop still visits every original entry once. Example: [A offline, B fighting, C
        // online, D fighting] becomes [D, B, A, C] after the first pass and [C, D, B, A] after the
        // second. Online friends therefore end first, in reverse order, followed by fighting ones.
        int imax = mData.Count;
        //对状态进行排序，将战斗中的提到第一位
        for(int i = 0; i < imax;i++)
        {
            if(mData[i].state == PsStateType.STATE_FIGHTING)
            {
                testfriend = mData[i];
                mData.RemoveAt(i);
                mData.Insert(0, testfriend);
            }
        }
        for (int i = 0; i < imax; i++)
        {
            if (mData[i].state == PsStateType.STATE_ONLINE)
            {
                testfriend = mData[i];
                mData.RemoveAt(i);
                mData.Insert(0, testfriend);
            }
        }
    }
    public override void OnOpen()
    {
        // NowCount is reset so SetBtn(1) restyles the friend tab even if it was already selected
        // when the view closed.
        NowCount = -1;
        SetBtn(1);
        // OnClose removes these two listeners and the time event added here.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveUseState, ReceiveUseState);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMatchingFriend, UpdateFriend);
        AddUpdataStatus();
        base.OnOpen();
    }
    public void AddUpdataStatus()
    {
        // Registers SendMsgUpDataMyFriend with the time event manager at 5 seconds;
        // RemUpdataStatus removes it by the same method.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5.0f, SendMsgUpDataMyFriend);
    }
    public void RemUpdataStatus()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendMsgUpDataMyFriend);
    }
    /// <summary>
    /// 在规定时间发送
    /// </summary>
    private void SendMsgUpDataMyFriend()
    {
        // RoleIDs is reused between sends: it is cleared, then refilled with every loaded friend's
        // role id in list order before the state request.
        if (RoleIDs.Count > 0)
        {
            RoleIDs.Clear();
        }
        for (int i = 0, imax = mData.Count; i < imax; i++)
        {
            RoleIDs.Add(mData[i].roleId);
        }
        Singleton<NetMessageSendManager>.Instance.SendGetUserState(RoleIDs);
    }
    public override void OnClose()
    {
        NowCount = -1;
        // Clearing mData also empties the list the wrap holds, since both refer to the same
        // object.
        mData.Clear();
        RemUpdataStatus();
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveUseState, ReceiveUseState);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMatchingFriend, UpdateFriend);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        OnClose();
        // Each row proxy is destroyed only after OnClose has removed the listeners and the timer.
        for(int i = 0,imax = mMatchingFriendItems.Length;i < imax;i++)
        {
            mMatchingFriendItems[i].OnDestroy();
            mMatchingFriendItems[i] = null;
        }
        mMatchingFriendItems = null;
        base.OnDestroy();
        mMatchingFriendView = null;
    }
}
/******************MatchingFriendViewV:SuperFriendProxy 结束*****************/
/******************MatchingFriendWrap 开始*****************/
public class MatchingFriendWrap : UIWrapContent
{
    /// <summary>
    /// Number of row proxies available for display; matches the six proxies passed in through
    /// SetData.
    /// </summary>
    int MaxSize = 6;
    int Count;
    MatchingFriendItemProxy[] mMatchingFriendItems;
    List<PsFriendInfo> mDatas;
    public MatchingFriendWrap()
    {

    }
    public void InitItemGameObject(int InCount)
    {
        // Rows are 120 units apart. Rows at or past InCount are closed and the first min(InCount,
        // 6) are opened, so 3 friends open rows 0 to 2 and close rows 3 to 5.
        itemSize = 120;
        if (InCount < MaxSize)
        {
            for (int i = InCount; i < MaxSize; i++)
            {
                mMatchingFriendItems[i].mView.Close();
            }
            for (int i = 0; i < InCount; i++)
            {
                mMatchingFriendItems[i].mView.Open();
            }
        }
        else
        {
            for (int i = 0; i < MaxSize; i++)
            {
                mMatchingFriendItems[i].mView.Open();
            }
        }
        if (InCount > 0)
        {
            // Init receives the last data index, so 25 friends give 24; with no friends it is not
            // called.
            Init(InCount - 1);
        }
    }
    public void SetData(List<PsFriendInfo> data, MatchingFriendItemProxy[] proxys)
    {
        mDatas = data;
        mMatchingFriendItems = proxys;
    }
    bool CanSendJudge = true;
    //接口函数
    void OnEnable()
    {
        // Before SetData has run there are no rows to set up, so enabling the wrap does nothing.
        if (mMatchingFriendItems == null)
        {
            return;
        }
        if (mDatas == null)
        {
            Count = 0;
        }
        else
        {
            Count = mDatas.Count;
        }
        // Re-arming here allows one more page request; UpdateFriend toggles enabled after each
        // page, which resets this flag.
        CanSendJudge = true;
        InitItemGameObject(Count);
    }
    protected override void UpdateItem(int index, int realIndex)
    {
        // Rows whose real index lies beyond the loaded data are not refreshed.
        if (realIndex >= Count)
        {
            return;
        }
        // Only a count that is a multiple of 20 triggers a request. With 20 loaded, showing index
        // 19 asks for entries 20 to 39, while with 25 loaded no further page is requested.
        // CanSendJudge blocks repeat requests until OnEnable runs again.
        if (realIndex == Count - 1 && CanSendJudge)
        {
            if (Count % 20 == 0)
            {
                CanSendJudge = false;
                Singleton<NetMessageSendManager>.Instance.SendFriendFocusList(true, Count, Count + 19);
            }
        }
        // index selects one of the six reusable rows, while realIndex selects the friend in
        // mDatas.
        mMatchingFriendItems[index].SetData(mDatas[realIndex]);
    }
}
/******************MatchingFriendWrap 结束*****************/
