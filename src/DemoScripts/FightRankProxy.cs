/*
 * Shows a live leaderboard of up to ten snakes plus a row for the local player's own rank.
 * FightRankView binds eleven row objects and a settings button. FightRankProxy wraps each row in a
 * FightRankItem in order, so index 10 is the player's row. A time event triggers UpdateRankData,
 * which re-sorts the snakes, passes the list to the minimap and then redraws three rows per frame
 * through UpdateFrame. The Action_UpdateRankAll event instead cancels that time event and redraws
 * every row at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Protocol;
using FrameBase;

public class FightRankView : BaseScriptView
{
    public GameObject _item0;

    public GameObject _item1;

    public GameObject _item2;

    public GameObject _item3;

    public GameObject _item4;

    public GameObject _item5;

    public GameObject _item6;

    public GameObject _item7;

    public GameObject _item8;

    public GameObject _item9;

    public GameObject _item10;

    public GameObject Setting;

    public FightRankView(GameObject viewObj)
        : base(viewObj)
    {
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
        _item7 = _viewSkin.GetSingleProperty("_item7") as GameObject;
        _item8 = _viewSkin.GetSingleProperty("_item8") as GameObject;
        _item9 = _viewSkin.GetSingleProperty("_item9") as GameObject;
        _item10 = _viewSkin.GetSingleProperty("_item10") as GameObject;
        Setting = _viewSkin.GetSingleProperty("Setting") as GameObject;

    }

    public override void Dispose()
    {
        base.Dispose();
    }

}

/// <summary>
/// Wraps one leaderboard row. Rank remembers the last rank shown, so the first-place tip fires only
/// when the rank changes.
/// </summary>
public class FightRankItem
{
    private RankItemView item;

    private int Rank;

    public FightRankItem(RankItemView view)
    {
        item = view;
    }

    /// <summary>
    /// 设置当前的排行榜数据
    /// </summary>
    /// <param name="data"></param>
    public void SetRankData(SnakeBase data)
    {
        // This overload fills only the value and name labels and leaves the rank label as it is;
        // the hp value goes into the length label.
        item._length.text = data.GetHp().ToString();
        item._name.text = data.GetName();
        SetShow();
    }

    public void SetRankData(SnakeBase data, int rank)
    {
        item._length.text = string.Format("{0}", data.GetHp());
        item._name.text = data.GetName();
        item._rank.text = string.Format("{0}", rank);
        // Rank starts at 0, so reaching first place, for example moving from 2 to 1, fires the tip
        // once; later refreshes at rank 1 do not.
        if (rank == 1 && rank != Rank)
        {
            if (TipsSprProxy.Instance != null)
            {
                TipsSprProxy.Instance.SetData("zd_cwdy", 1);
            }
        }
        Rank = rank;
        SetShow();
    }

    public void SetHiden()
    {
        item.gameObject.SetActive(false);
    }

    private void SetShow()
    {
        // Checking activeInHierarchy first skips redundant SetActive calls on rows that are
        // already visible.
        if (!item.gameObject.activeInHierarchy)
        {
            item.gameObject.SetActive(true);
        }
    }
}
public class FightRankProxy : BaseViewProxy
{
    private FightRankView mFightRankView;

    //排行榜的蛇
    private List<FightRankItem> mRankList = new List<FightRankItem>();
    /// <summary>
    /// Filled by SceneSnakeManager through ref on each recompute; the paged row updates read from
    /// it across several frames.
    /// </summary>
    private List<SnakeBase> mRankSnakeList = new List<SnakeBase>();

    //当前帧数
    private int mFrameIndex = 0;

    /// <summary>
    /// True while a paged redraw is running; UpdateRank clears it once mFrameIndex passes the row
    /// count.
    /// </summary>
    private bool mUpDate;

    public FightRankProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new FightRankView(obj);
        mFightRankView = mView as FightRankView;
        AddToRankList(mFightRankView._item0);
        AddToRankList(mFightRankView._item1);
        AddToRankList(mFightRankView._item2);
        AddToRankList(mFightRankView._item3);
        AddToRankList(mFightRankView._item4);
        AddToRankList(mFightRankView._item5);
        AddToRankList(mFightRankView._item6);
        AddToRankList(mFightRankView._item7);
        AddToRankList(mFightRankView._item8);
        AddToRankList(mFightRankView._item9);
        AddToRankList(mFightRankView._item10);
        // UpdateFrame runs every frame but draws only while mUpDate is set by UpdateRankData.
        mView.SetUpdateDelegate(UpdateFrame);
        // The settings button opens the settings popup.
        UIEventListener.Get(mFightRankView.Setting.gameObject).onClick += OnClickSetting;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateRankAll, UpdateAll);
        OnOpen();
    }

    private void UpdateAll(object obj)
    {
        // Cancels the timed recompute, so after this event the board changes only through further
        // full redraws.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateRankData);
        Singleton<SceneSnakeManager>.Instance.GetSnakeRankeByLength(ref mRankSnakeList, FightSceneBase._SceneType);
        int maxindex = mRankSnakeList.Count;
        SnakeBase item = null;
        bool isHave = false;
        string roleid = Singleton<PlayerInfoManager>.Instance.RoleId;
        // Covers the ten top rows; with 4 snakes, for example, rows 0 to 3 are filled and rows 4
        // to 9 are hidden.
        for (int i = 0; i < 10; i++)
        {
            if (i >= mRankSnakeList.Count)
            {
                mRankList[i].SetHiden();
                continue;
            }
            item = mRankSnakeList[i];
            mRankList[i].SetRankData(item);
            if (item.GetRoleID().Equals(roleid))
            {
                // If the player is in the top ten, row 10 repeats them with a 1-based rank; for
                // example, index 2 shows rank 3.
                mRankList[10].SetRankData(item, i + 1);
                isHave = true;
            }
        }
        if (!isHave)
        {
            // The player is outside the top ten, so the search scans the rest of the sorted list
            // for the player's position.
            for (int i = 10; i < maxindex; i++)
            {
                if (i >= mRankSnakeList.Count)
                {
                    break;
                }
                item = mRankSnakeList[i];
                if (item.GetRoleID().Equals(roleid))
                {
                    mRankList[10].SetRankData(item, i + 1);
                    break;
                }
            }
        }
    }

    public void SetSelfBest()
    {

    }

    public void SetNowLengh()
    {

    }

    private void UpdateFrame()
    {
        if (mUpDate)
        {
            UpdateRank();
        }
    }

    private void OnClickSetting(GameObject go)
    {
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<SetGameProxy>(UI_SkinID.UI_SetGame, UILoadOver);
    }

    void UILoadOver(UIInfo info) {
        // Runs after the popup has loaded, so its proxy initializes its data against a view that
        // exists.
        info.m_ViewBaseProxy.OnInitData();
    }
    /// <summary>
    /// 添加一个item
    /// </summary>
    /// <param name="obj"></param>
    private void AddToRankList(GameObject obj)
    {
        RankItemView view = new RankItemView(obj);
        FightRankItem item = new FightRankItem(view);
        mRankList.Add(item);
    }


    /// <summary>
    /// 分帧刷新排行榜
    /// </summary>
    private void UpdateRank()
    {
        // With 11 rows, the slices start at 0, 3, 6, 9 and then 12. The index 12 is greater than
        // 11, which ends the paged redraw on the fifth frame.
        if (mFrameIndex > mRankList.Count)
        {
            mUpDate = false;
            return;
        }
        if (mRankSnakeList.Count == 0)
        {
            return;
        }
        SnakeBase item = null;
        bool isHave = false;
        string roleid = Singleton<PlayerInfoManager>.Instance.RoleId;
        for (int i = mFrameIndex; i < mFrameIndex + 3; i++)
        {
            // Only rows 0 to 9 are ranking rows; row 10 is the player's row and is filled
            // separately.
            if (i >= 10)
            {
                break;
            }
            if (i >= mRankSnakeList.Count)
            {
                mRankList[i].SetHiden();
                continue;
            }
            item = mRankSnakeList[i];
            mRankList[i].SetRankData(item);
            if (item.GetRoleID().Equals(roleid))
            {
                mRankList[10].SetRankData(item, i + 1);
                isHave = true;
            }
        }
        mFrameIndex = mFrameIndex + 3;
        // After the slice starting at 9, the index reaches 12, which is at least 12, so the search
        // beyond the top ten runs when the player was not found in that last slice.
        if (mFrameIndex >= (mRankList.Count + 1) && !isHave)
        {
            int maxindex = mRankSnakeList.Count;
            for (int i = 10; i < maxindex; i++)
            {
                if (i >= mRankSnakeList.Count)
                {
                    break;
                }
                item = mRankSnakeList[i];
                if (item.GetRoleID().Equals(roleid))
                {
                    mRankList[10].SetRankData(item, i + 1);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 重新计算一次所有蛇
    /// </summary>
    public void UpdateRankData()
    {
        Singleton<SceneSnakeManager>.Instance.GetSnakeRankeByLength(ref mRankSnakeList, FightSceneBase._SceneType);
        // The freshly sorted list is also sent to the minimap so it can mark the leaders.
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetMiniMapTop3, mRankSnakeList);
        // Resets paging and draws the first three rows right away; UpdateFrame draws the rest.
        mFrameIndex = 0;
        mUpDate = true;
        UpdateRank();
    }

    public override void OnOpen()
    {
        // Registers UpdateRankData with a 1f time value when the board opens; OnDestroy and
        // UpdateAll remove it.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, UpdateRankData);
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Removes the listener and the time event before base teardown, so neither can call back
        // into a destroyed view.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateRankAll);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateRankData);
        base.OnDestroy();
        mFightRankView = null;
    }
}
