/*
 * Controls one rune slot on a rune page. SetRunepreID sets the slot's position and lock style.
 * SetData marks the slot unlocked or locked and, for an equipped rune, finds its bag entry to show
 * the icon and grade. A click dispatches Action_ClickRunePre with the slot details when unlocked,
 * or Action_RunePosBeforeDeblock with the position when locked; ClickOBJ does the same when
 * Action_RunePreClick names this slot's rune. Two effects load asynchronously at init, a selection
 * highlight and a one-second flash, and each stays null until its callback runs.
 */
using FrameBase;
using System;
using System.Collections.Generic;
using UnityEngine;
using Protocol;

public class RunePresView : BaseScriptView
{
    public UISprite _runespr;
    public UISprite _lv;
    public UISprite _close;
    public UILabel _closeLab;
    public UnityEngine.GameObject _bg;
    public RunePresView(GameObject viewObj) : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UnityEngine.GameObject;
        _runespr = _viewSkin.GetSingleProperty("_runespr") as UISprite;
        _lv = _viewSkin.GetSingleProperty("_lv") as UISprite;
        _close = _viewSkin.GetSingleProperty("_close") as UISprite;
        _closeLab = _viewSkin.GetSingleProperty("_closeLab") as UILabel;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
public class RunePresViewData : IMessageHandler, IUIData
{
    public RunePresViewData()
    {

    }
    #region interface imp

    public void RegistMessageHandler()
    {

    }

    public void UnRegistMessageHandler()
    {

    }
    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            default:
                break;
        }
    }
    #endregion
}

public class RunePresProxy : BaseViewProxy
{
    RunePresView mRunePresView;
    /// <summary>
    /// Selection highlight, shown by SetClick; null until LoadEffect2 runs.
    /// </summary>
    GameObject ClickEffect;
    /// <summary>
    /// Flash shown by SetLock; null until LoadEffect1 runs.
    /// </summary>
    GameObject BeLockEffect;
    /// <summary>
    /// True when the slot is unlocked and can hold a rune.
    /// </summary>
    public bool IsDeblocking;
    public int RunePage;
    /// <summary>
    /// Bag ID of the rune in this slot, empty when there is none.
    /// </summary>
    public string HaveRune;
    string DressID;
    string Name;
    /// <summary>
    /// -1 until GetRuneDressID reads a rune's dress data.
    /// </summary>
    int LV = -1;

    /// <summary>
    /// Slot position, compared with the position passed to SetNullRune and SetClick.
    /// </summary>
    public int Local;
    public int Type;
    public override void OnInit(GameObject obj)
    {
        mView = new RunePresView(obj);
        mRunePresView = mView as RunePresView;

        UIEventListener.Get(mRunePresView._bg).onClick += OnClickThis;

        // Each callback reads data[0] as the parent transform and data[1] as an int render offset.
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect026", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mRunePresView._bg.gameObject.transform, 1);
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect027", LoadType.Type_UnFightEffect, LoadEffect2, TextData.Asset_Prefab, mRunePresView._bg.gameObject.transform, 1);

        OnOpen();
    }
    /// <summary>
    /// Instantiates the effect under the background, resets its local position and scale, and gives
    /// each direct child a UIEffectQueue tied to the background widget with the offset. It then
    /// hides the effect until SetClick needs it.
    /// </summary>
    void LoadEffect2(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        ClickEffect = (GameObject.Instantiate(obj) as GameObject);
        Transform tr = ClickEffect.transform;
        tr.SetParent(parent.transform);
        tr.localPosition = CommonUtil.V3Zero;
        tr.localScale = CommonUtil.V3One;
        int childcount = tr.childCount;
        Transform ChildTr;
        UIEffectQueue ef;
        int offset = (int)data[1];
        for (int i = 0; i < childcount; i++)
        {
            ChildTr = tr.GetChild(i);
            ef = ChildTr.gameObject.AddComponent<UIEffectQueue>();
            ef.basewidget = parent.gameObject;
            ef.rendererOffset = offset;
        }

        ClickEffect.SetActive(false);

    }
    /// <summary>
    /// Same set-up as LoadEffect2, for the flash effect that SetLock and CloseLock toggle.
    /// </summary>
    void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        BeLockEffect = (GameObject.Instantiate(obj) as GameObject);
        Transform tr = BeLockEffect.transform;
        tr.SetParent(parent.transform);
        tr.localPosition = CommonUtil.V3Zero;
        tr.localScale = CommonUtil.V3One;
        int childcount = tr.childCount;
        Transform ChildTr;
        UIEffectQueue ef;
        int offset = (int)data[1];
        for (int i = 0; i < childcount; i++)
        {
            ChildTr = tr.GetChild(i);
            ef = ChildTr.gameObject.AddComponent<UIEffectQueue>();
            ef.basewidget = parent.gameObject;
            ef.rendererOffset = offset;
        }

        BeLockEffect.SetActive(false);
    }
    /// <summary>
    /// Acts only on the slot whose position matches. It drops the rune from DressingRuneList,
    /// resets the slot to unlocked and empty, then fires a click so listeners get the empty slot's
    /// details.
    /// </summary>
    public void SetNullRune(int local)
    {
        if (local == Local)
        {
            if (GlobalBagManager.DressingRuneList.Contains(HaveRune))
            {
                GlobalBagManager.DressingRuneList.Remove(HaveRune);
            }
            SetData(true);
            OnClickThis();
        }
    }
    
    /// <summary>
    /// One field reused for every dispatch, filled from the slot's current values just before each
    /// event.
    /// </summary>
    RunePre RunePreInf;
    private void OnClickThis(GameObject go = null)
    {
        if (IsDeblocking)
        {
            RunePreInf.id = HaveRune;
            RunePreInf.type = Type;
            RunePreInf.loacl = Local;
            RunePreInf.name = Name;
            RunePreInf.dressid = DressID;
            RunePreInf.Lv = LV;
            EventManager.Instance.DispachEvent(GameEventDefine.Action_ClickRunePre, RunePreInf);            
        }
        else
        {
            // A locked slot sends only its position.
            EventManager.Instance.DispachEvent(GameEventDefine.Action_RunePosBeforeDeblock, Local);
        }
    }

    void ClickOBJ(object obj)
    {
        string s = obj.ToString();
        // ToString is called on the argument, so a null argument throws; a non-null one matches
        // only when it equals HaveRune.
        if(s == HaveRune)
        {
            OnClickThis();
        }
    }

    /// <summary>
    /// A matching, unlocked slot shows the highlight, and all other slots hide it. Sending one
    /// position to every slot therefore lights only the slots with that position.
    /// </summary>
    public void SetClick(int local)
    {
        // Does nothing until the highlight effect has loaded.
        if (ClickEffect == null)
            return;
        if (local == Local)
        {            
            if (IsDeblocking)
            {
                ClickEffect.SetActive(true);
            }
            else
            {
                ClickEffect.SetActive(false);
            }
        }
        else
        {
            ClickEffect.SetActive(false);
        }
    }

    public void SetRunePage(int index)
    {
        RunePage = index;
    }

    /// <summary>
    /// haverune defaults to empty, meaning the slot holds no rune.
    /// </summary>
    public void SetData(bool isdeblocking,string haverune = "")
    {
        IsDeblocking = isdeblocking;
        HaveRune = haverune;
        if (IsDeblocking)
        {
            if (haverune == string.Empty)
            {
                mRunePresView._runespr.gameObject.SetActive(false);
                mRunePresView._close.gameObject.SetActive(false);
            }
            else
            {
                // The dress lookup runs before the sprite is shown, so the icon is already set.
                GetRuneDressID();
                mRunePresView._runespr.gameObject.SetActive(true);
                mRunePresView._close.gameObject.SetActive(false);
            }
        }
        else
        {

            // A locked slot hides the rune and shows the lock sprite and its level label.
            mRunePresView._runespr.gameObject.SetActive(false);
            mRunePresView._close.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Takes the first bag entry whose id matches HaveRune. If none matches, DressID, Name, LV and
    /// the sprites keep their old values.
    /// </summary>
    void GetRuneDressID()
    {
        int count = GlobalBagManager.BagRune.Count;
        for (int i = 0; i < count; i++)
        {
            if (GlobalBagManager.BagRune[i].id == HaveRune)
            {

                DressID = DressDataManager.Instance.GetIDByAsset(GlobalBagManager.BagRune[i].goodsId);

                Dress dress = DressDataManager.Instance.GetDressID(DressID);
                Name = dress.name;
                LV = (int)dress.level;
                mRunePresView._runespr.spriteName = dress.icon;
                // Levels outside 1 to 5 keep the previous grade sprite.
                if (dress.level == 1)
                {
                    mRunePresView._lv.spriteName = TextData.RuneGrade1;
                }
                else if (dress.level == 2)
                {
                    mRunePresView._lv.spriteName = TextData.RuneGrade2;
                }
                else if (dress.level == 3)
                {
                    mRunePresView._lv.spriteName = TextData.RuneGrade3;
                }
                else if (dress.level == 4)
                {
                    mRunePresView._lv.spriteName = TextData.RuneGrade4;
                }
                else if (dress.level == 5)
                {
                    mRunePresView._lv.spriteName = TextData.RuneGrade5;
                }

                break;
            }
        }
    }
    public void SetRunepreID(int local,int type)
    {
        Local = local;
        Type = type;
        // The label shows the unlock level RuneManager returns for this position, followed by
        // fixed text.
        mRunePresView._closeLab.text = RuneManager.Instance.GetLevelLock(local.ToString()) + "级解锁";
        // Types other than 1, 2 and 3 keep the current lock sprite.
        if (type == 1)
        {
            mRunePresView._close.spriteName = "fw_suo1";
        }
        else if (type == 2)
        {
            mRunePresView._close.spriteName = "fw_suo3";
        }
        else if (type == 3)
        {
            mRunePresView._close.spriteName = "fw_suo2";
        }
    }    

    /// <summary>
    /// Needs BeLockEffect to have loaded. Shows the flash and schedules CloseLock to hide it after
    /// one second.
    /// </summary>
    public void SetLock()
    {
        BeLockEffect.SetActive(true);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, CloseLock);
    }

    void CloseLock()
    {
        // Removes its own timer entry before hiding the flash.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseLock);
        BeLockEffect.SetActive(false);
    }
    public override void OnOpen()
    {
        // Paired with the removal in OnClose, so only an open slot reacts to Action_RunePreClick.
        EventManager.Instance.AddEventListener(GameEventDefine.Action_RunePreClick, ClickOBJ);
        base.OnOpen();
    }

    public override void OnClose()
    {
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_RunePreClick, ClickOBJ);
        // Also cancels a pending CloseLock, so no timer fires for a closed slot.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseLock);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mRunePresView = null;
    }
}
