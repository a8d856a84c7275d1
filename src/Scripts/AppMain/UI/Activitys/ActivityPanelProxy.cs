/*
 * Runs the activity window: a button column on the left for the open activities, and on the right
 * the selected activity's title, description, end time and mission rows. OnInit builds the view
 * and its message data and then opens the panel itself. OnOpen subscribes to two events, plays the
 * intro tweens, adds buttons for new activities and selects one. The mission-status event
 * refreshes every mission row, and the reward reply shows the rewards in PayPopPanelProxy's popup.
 * OnClose removes both listeners, and OnDestroy also tears down every button and row and clears
 * the static Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// 活动界面代理类: 左边每个开着的活动(GlobalMessageHandler.ActivityList)一个按钮(ClickBtn),
/// 右边是选中活动的任务(MissonPre), 可领取奖励.
/// </summary>
public class ActivityPanelProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared at the end of OnDestroy, so it is null whenever no panel is alive.
    /// </summary>
    public static ActivityPanelProxy Instance;

    public ActivityPanelView mActivityPanelView;

    private ActivityPanelViewData mActivityPanelViewData;
    /// <summary>
    /// Button i was built from ActivityList[i] when it was made; the list only grows, by InitBtns,
    /// until OnDestroy clears it.
    /// </summary>
    private List<ActivityBtnProxy> mBtns = new List<ActivityBtnProxy>();
    /// <summary>
    /// Pool of mission rows that only grows, to the largest mission count any selected activity has
    /// had; rows beyond the current count are closed, not destroyed.
    /// </summary>
    private List<ActivityMissonPreProxy> mMissons = new List<ActivityMissonPreProxy>();
    /// <summary>
    /// Reused for each reward popup; it holds at most the one entry ReceiveGetGoods puts in it.
    /// </summary>
    private List<GetPayGoods> mPopDes = new List<GetPayGoods>();
    /// <summary>
    /// Empty means nothing is selected; it survives OnClose, so reopening the panel shows the
    /// activity picked last.
    /// </summary>
    private string mSelectID = string.Empty;

    public ActivityPanelProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new ActivityPanelView(obj);
        mActivityPanelView = mView as ActivityPanelView;
        mActivityPanelViewData = new ActivityPanelViewData();
        // Paired with UnRegistMessageHandler in OnDestroy.
        mActivityPanelViewData.RegistMessageHandler();

        UIEventListener.Get(mActivityPanelView._Exit).onClick = OnClickExit;
        Instance = this;
        // OnOpen is called here, so the event listeners and the first selection are also set up on
        // the first show.
        OnOpen();
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Activity);
    }

    /// <summary>
    /// 为还没有按钮的活动加按钮
    /// </summary>
    private void InitBtns()
    {
        int count = GlobalMessageHandler.ActivityList.Count;
        // Starting at mBtns.Count creates buttons only for activities added since the last open:
        // with 2 buttons and 3 activities only index 2 is built; when the list has no more entries
        // than buttons, nothing is added or removed.
        for (int i = mBtns.Count; i < count; i++)
        {
            GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ActivityBtnPre), LoadType.Type_UI, TextData.Asset_Prefab);
            NGUITools.SetParent(mActivityPanelView._btngrid.gameObject, go);
            ActivityBtnProxy btn = new ActivityBtnProxy();
            btn.OnInit(go);
            btn.SetData(GlobalMessageHandler.ActivityList[i]);
            mBtns.Add(btn);
        }
        // Makes the grid lay out its children again on its next update, so new buttons take their
        // places.
        mActivityPanelView._btngrid.repositionNow = true;
    }

    /// <summary>
    /// 选中活动
    /// </summary>
    public void SetBtn(string id)
    {
        mSelectID = id;
        for (int i = 0; i < mBtns.Count; i++)
        {
            // Every button gets the id so each can compare it with its own activity.
            mBtns[i].SetBtn(id);
        }

        ActivityManager activity = Singleton<ActivityManager>.Instance;
        mActivityPanelView._LabTitle.text = activity.ByIDGetName(id);
        mActivityPanelView._des.text = activity.ByIDGetDes(id);
        // The first activity with this id gives the end time; if none matches, _time keeps the
        // text it had before.
        for (int i = 0; i < GlobalMessageHandler.ActivityList.Count; i++)
        {
            if (GlobalMessageHandler.ActivityList[i].activityId == id)
            {
                mActivityPanelView._time.text = GetTime(GlobalMessageHandler.ActivityList[i].endTime);
                break;
            }
        }

        // The mission list is one ';'-separated string: "a;b;c" gives 3 rows, and an empty string
        // still gives one element "", so one row is shown with empty data.
        string[] missons = activity.ByIDGetMissonPre(id).Split(';');
        for (int i = 0; i < missons.Length; i++)
        {
            // The pool grows one row at a time, only when the index reaches its end: with 2 pooled
            // rows and 3 missions, a row is created at i = 2 only.
            if (i == mMissons.Count)
            {
                GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_ActivityMisson), LoadType.Type_UI, TextData.Asset_Prefab);
                NGUITools.SetParent(mActivityPanelView._missongrid.gameObject, go);
                ActivityMissonPreProxy misson = new ActivityMissonPreProxy();
                misson.OnInit(go);
                mMissons.Add(misson);
            }
            // OnOpen comes before SetData so a row closed by an earlier selection is shown again
            // before it is filled.
            mMissons[i].OnOpen();
            mMissons[i].SetData(missons[i]);
        }
        // Rows past the mission count are hidden for reuse: with 5 pooled rows and 3 missions,
        // rows 3 and 4 are closed.
        for (int i = missons.Length; i < mMissons.Count; i++)
        {
            mMissons[i].OnClose();
        }
        mActivityPanelView._missongrid.repositionNow = true;
        // Scrolls the mission list back to its start so a new selection is not shown mid-scroll.
        mActivityPanelView._missonSv.ResetPosition();
    }

    /// <summary>
    /// 活动结束时间 (毫秒) 为 "月日时分"
    /// </summary>
    private string GetTime(long time)
    {
        // The end time is milliseconds since 1970-01-01 UTC, shown in the device's local time:
        // 86400000 is 1970-01-02 00:00 UTC.
        DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time).ToLocalTime();
        // Numbers are not zero-padded: 5 minutes gives "5", not "05".
        return date.Month + TextData.Month + date.Day + TextData.Day + date.Hour + TextData.Hour + date.Minute + TextData.Minute;
    }

    /// <summary>
    /// 任务状态变化
    /// </summary>
    private void UpDataActivity(object obj)
    {
        for (int i = 0; i < mMissons.Count; i++)
        {
            // Closed rows are refreshed too, since the loop runs over the whole pool.
            mMissons[i].UpDataStutas();
        }
    }

    /// <summary>
    /// 领取任务奖励的回复 GcMissionReward
    /// </summary>
    private void ReceiveGetGoods(object obj)
    {
        // obj must be a GcMissionReward; anything else makes message null and the read of rewards
        // throws.
        GcMissionReward message = obj as GcMissionReward;
        mPopDes.Clear();
        // The popup's own GetPopGoods0 entry is reused and marked as a reward before being handed
        // over as the single item.
        PayPopPanelProxy.Instance.GetPopGoods0.Type = (int)PopEnType.Reward;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = message.rewards;
        mPopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(mPopDes);
    }

    public override void OnOpen()
    {
        // Each listener added here is removed in OnClose; both must use the same method so the
        // removal matches.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpDataActivityBG, UpDataActivity);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetGoods, ReceiveGetGoods);
        mActivityPanelView._bgtween.ResetToBeginning();
        mActivityPanelView._bgtween.PlayForward();
        mActivityPanelView._tweenpos.ResetToBeginning();
        mActivityPanelView._tweenpos.PlayForward();
        InitBtns();
        // The first activity becomes the default only when nothing was selected; with no
        // activities there are no buttons, mSelectID stays empty and SetBtn is skipped.
        if (mBtns.Count > 0 && mSelectID == string.Empty)
        {
            mSelectID = GlobalMessageHandler.ActivityList[0].activityId;
        }
        if (mSelectID != string.Empty)
        {
            SetBtn(mSelectID);
        }
        base.OnOpen();
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpDataActivityBG, UpDataActivity);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetGoods, ReceiveGetGoods);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the listeners are gone before the buttons and rows they touch are
        // destroyed.
        OnClose();
        for (int i = 0; i < mBtns.Count; i++)
        {
            mBtns[i].OnDestroy();
        }
        mBtns.Clear();
        for (int i = 0; i < mMissons.Count; i++)
        {
            mMissons[i].OnDestroy();
        }
        mMissons.Clear();
        mActivityPanelViewData.UnRegistMessageHandler();
        base.OnDestroy();
        // Instance is cleared only after the base teardown, and the view fields after that.
        Instance = null;
        mActivityPanelView = null;
        mActivityPanelViewData = null;
    }
}
