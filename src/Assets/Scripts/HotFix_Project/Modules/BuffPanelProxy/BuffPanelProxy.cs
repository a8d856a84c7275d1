/*
 * Manages a row of five buff slots, each a BuffInfoProxy on one skin GameObject. While open it
 * listens for buff-change events; UpdateBuff first hides buffs the message removes, then puts each
 * incoming buff into the slot already showing its id or else the first free slot, and finally
 * packs the used slots left to right from InitStart with a fixed spacing. SetPos switches between
 * two start positions and packs again. Buffs whose meta id appears in a preloaded list also send a
 * team chat notice.
 */
using Protocol;
using System;
using UnityEngine;
using FrameBase;
using System.Collections.Generic;

/// <summary>
/// Holds the five slot GameObjects from the skin, indexed 0 to 4 in array order.
/// </summary>
public class BuffPanelView : BaseScriptView
{
    //buff
    public UnityEngine.GameObject _icon0;
    public UnityEngine.GameObject _icon1;
    public UnityEngine.GameObject _icon2;
    public UnityEngine.GameObject _icon3;
    public UnityEngine.GameObject _icon4;

    public BuffPanelView(GameObject viewObj) : base(viewObj)
    {
        _icon0 = _viewSkin.GetSingleProperty("_icon0") as UnityEngine.GameObject;
        _icon1 = _viewSkin.GetSingleProperty("_icon1") as UnityEngine.GameObject;
        _icon2 = _viewSkin.GetSingleProperty("_icon2") as UnityEngine.GameObject;
        _icon3 = _viewSkin.GetSingleProperty("_icon3") as UnityEngine.GameObject;
        _icon4 = _viewSkin.GetSingleProperty("_icon4") as UnityEngine.GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class BuffPanelViewData : IMessageHandler, IUIData
{
    public BuffPanelViewData()
    {
    }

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

public class BuffPanelProxy : BaseViewProxy
{
    private BuffPanelView mBuffPanelView;

    /// <summary>
    /// x of the first occupied slot; it begins at the mPosStartBest value.
    /// </summary>
    private int InitStart = 0;
    /// <summary>
    /// Fixed capacity of five; a new buff that matches no shown id while every slot is in use is
    /// dropped.
    /// </summary>
    private BuffInfoProxy[] mBuffs = new BuffInfoProxy[5];
    private int mPosStart = 389;
    private int mPosStartBest = 324;
    /// <summary>
    /// Spacing between occupied slots: starting at 324, three used slots sit at x 324, 389 and 454,
    /// so the other start, 389, places the first icon one step to the right.
    /// </summary>
    private int mDis = 65; 

    List<string> GetBuff = new List<string>();

    public override void OnInit(GameObject obj)
    {
        mView = new BuffPanelView(obj);
        mBuffPanelView = mView as BuffPanelView;

        AddItem(mBuffPanelView._icon0, 0);
        AddItem(mBuffPanelView._icon1, 1);
        AddItem(mBuffPanelView._icon2, 2);
        AddItem(mBuffPanelView._icon3, 3);
        AddItem(mBuffPanelView._icon4, 4);       
        InitStart = mPosStartBest;
        // Meta ids from BuffDataManager for these arguments; an incoming buff with one of them
        // triggers a team chat notice in UpdateBuff.
        GetBuff = Singleton<BuffDataManager>.Instance.GetListIDByType(9,10);
        OnOpen();
    }
    /// <summary>
    /// Changes only the start x and re-packs the currently used slots; unused slots keep their last
    /// position since they are hidden by alpha.
    /// </summary>
    public void SetPos(bool isbest)
    {
        if(isbest)
        {
            InitStart = mPosStartBest;
        }else
        {
            InitStart = mPosStart;
        }

        int realindex = 0;
        Vector3 pos = CommonUtil.V3Zero;
        int len = mBuffs.Length;
        BuffInfoProxy em = null;
        // Occupied slots get consecutive x positions whatever their array index, so gaps left by
        // removed buffs close up; y and z are kept.
        for (int i = 0; i < len; i++)
        {
            em = mBuffs[i] as BuffInfoProxy;
            if (em.mUsing)
            {
                pos = em.mView.gameObject.transform.localPosition;
                pos.x = InitStart + realindex * mDis;
                realindex++;
                em.mView.gameObject.transform.localPosition = pos;
            }
        }
    }
    private void AddItem(GameObject obj, int index)
    {
        BuffInfoProxy em = new BuffInfoProxy();
        // Initialising the slot proxy also runs its OnOpen.
        em.OnInit(obj);
        mBuffs[index] = em;
    }
    //更新UI
    private void UpdateBuff(System.Object obj)
    {
        GcBuffChange gcBuffChange = obj as GcBuffChange;
        List<PsBuffInfo> Gcbuffs = gcBuffChange.buffs;
        List<string> RemoveBuffList = gcBuffChange.removeBuffIds;
        int len = RemoveBuffList.Count;
        int maxnum = mBuffs.Length;
        BuffInfoProxy em = null;
        string curid;
        // Removals run first so slots they free can take buffs from the same message; an id that
        // is not shown is ignored, and only the first matching slot is hidden.
        for (int i = 0; i < len; i++)
        {
            curid = RemoveBuffList[i];
            for (int j = 0; j < maxnum; j++)
            {
                em = mBuffs[j] as BuffInfoProxy;
                if (em.mUsing && em.GetID().Equals(curid))
                {
                    em.HidenBuff();
                    break;
                }
            }
        }


        len = Gcbuffs.Count;
        PsBuffInfo curbuff = null;

        for(int i = 0; i < len; i++)
        {
            curbuff = Gcbuffs[i];
            curid = curbuff.id;

            if (GetBuff.Contains(curbuff.buffMetaId))
            {
                // The notice goes out only when a team element id exists, and once for each
                // matching buff, including a refresh of one already shown.
                string team = Singleton<SceneSnakeManager>.Instance.GetTeamPlayerElementID();
                if (team != null)
                {
                    Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM_BATTLE, TextData.FightGainTip, team);
                }
            }
            // A slot already showing this id wins even when a free slot came earlier: the match
            // breaks the loop, while a free slot is only noted as a fallback. With slot 0 free and
            // slot 2 showing the id, slot 0 is noted and then slot 2 replaces it; with no match
            // the first free slot is used.
            int slot = -1;
            for(int j = 0; j < maxnum; j++)
            {
                em = mBuffs[j] as BuffInfoProxy;
                if (em.mUsing && em.GetID().Equals(curid))
                {
                    slot = j;
                    break;
                }
                if (!em.mUsing && slot < 0)
                {
                    slot = j;
                }
            }            
            if (slot >= 0)
            {
                // On a slot already showing this id, SetBuff restarts the countdown from the new
                // duration.
                mBuffs[slot].SetBuff(curbuff);
            }
        }
        // Same packing as SetPos, so added and removed buffs are laid out again from InitStart.
        int realindex = 0; 
        Vector3 pos = CommonUtil.V3Zero;
        for (int i = 0; i < maxnum; i++)
        {
            em = mBuffs[i] as BuffInfoProxy;
            if (em.mUsing)
            {
                pos = em.mView.gameObject.transform.localPosition;
                pos.x = InitStart + realindex * mDis;
                realindex++;
                em.mView.gameObject.transform.localPosition = pos;
            }
        }
    }

    public override void OnOpen()
    {
        // Added here and removed in OnClose, so buff changes are handled only while the panel is
        // open.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangeBuff, UpdateBuff);
        base.OnOpen();
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangeBuff, UpdateBuff);
        // Every slot is hidden on close, so old buffs do not show after reopening until the next
        // change message fills them.
        for (int i = 0; i < mBuffs.Length; i++)
        {
            mBuffs[i].HidenBuff();
        }
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Reuses OnClose to drop the listener and hide the slots before the base teardown.
        OnClose();
        base.OnDestroy();
        mBuffPanelView = null;
    }

}
