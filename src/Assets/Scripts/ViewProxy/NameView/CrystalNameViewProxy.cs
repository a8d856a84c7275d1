/*
 * Keeps a crystal's health and shield bars in step with attribute updates, and fades the crystal
 * effect after its shield breaks. UpdateAttribute is the entry point: it may raise a one-time
 * fight notice, then passes HP to SetHp and shield to SetShield. Each of those resizes a bar and
 * dispatches an event chosen by camp. SetMaxHp and SetShieldMax must run before the first update,
 * since bar widths divide by those maxima. A shield reaching zero starts a one-second countdown
 * that OnUpdate, registered in OnInit, spends lowering the effect before hiding it.
 */
using UnityEngine;
using FrameBase;
using System;
using Protocol;

public class CrystalNameViewProxy : FrameBase.BaseViewProxy, FightSceneNameViewBase
{
    CrystalNameViewView mCrystalNameView;

    Crystal mCrystal;
    PsCampType mCamp;
    float mMaxHp;
    float mMaxShield;
    float mHp;
    float mShield;
    /// <summary>
    /// Set when the shield drops to zero; while it is true, OnUpdate counts mHidenTime down.
    /// </summary>
    bool mStartHiden = false;
    /// <summary>
    /// One instance is reused for every notice, so its type and content are overwritten on each
    /// dispatch.
    /// </summary>
    GcNoticeInfo info = new GcNoticeInfo();

    //------------------------------------------------------------
    public override void OnInit(GameObject obj)
    {
        // OnOpen is called directly after the per-frame callback is wired, so the proxy opens as
        // soon as it is initialised.
        mView = new CrystalNameViewView(obj);
        mCrystalNameView = mView as CrystalNameViewView;

        mView.SetUpdateDelegate(OnUpdate);
        mCrystalNameView._name.text = TextData.Cry;
        OnOpen();
    }
    //------------------------------------------------------------
    public override void OnOpen()
    {
        base.OnOpen();
    }
    //------------------------------------------------------------
    public override void OnClose()
    {
        base.OnClose();
    }
    //------------------------------------------------------------
    public override void OnDestroy()
    {
        base.OnDestroy();
        mCrystalNameView = null;
    }
    //------------------------------------------------------------
    public void SetData(Crystal data)
    {
        mCrystal = data;
    }
    //------------------------------------------------------------
    public void SetCamp(PsCampType data)
    {
        mCamp = data;
    }
    //------------------------------------------------------------
    public void SetName(string name)
    {

    }
    //------------------------------------------------------------
    float mHidenTime = 1;
    public void SetHp(float hp)
    {
        mHp = hp;
        // Zero HP moves the whole label to CommonUtil.V3Out and leaves the bar width unchanged;
        // the camp event below still fires.
        if (hp == 0)
        {
            mView.gameObject.transform.position = CommonUtil.V3Out;
        }
        else
        {
            // hp equal to mMaxHp gives width 281. With mMaxHp 1000 and hp 250, the width is
            // (int)(0.25 * 281) = 70.
            mCrystalNameView._hp.width = (int)(hp / mMaxHp * 281);
            mCrystalNameView._hpLabel.text = string.Format("{0}{1}{2}", hp, "/", mMaxHp);
        }
        // A camp other than red or blue dispatches no event.
        if (mCamp == PsCampType.CAMP_RED)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RedTowerShow, hp);
        }
        else if (mCamp == PsCampType.CAMP_BLUE)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_BlueTowerShow, hp);
        }
    }
    //------------------------------------------------------------
    public void SetMaxHp(float hp)
    {
        mMaxHp = hp;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetMaxHP, mMaxHp);
    }
    //------------------------------------------------------------
    public void SetShield(float hd)
    {
        mShield = hd;
        if (hd == 0)
        {
            // The bar is hidden through a near-zero alpha, and its width keeps its last value.
            mCrystalNameView._hd.alpha = 0.0001f;
        }
        else
        {
            if (mCrystalNameView._hd.alpha != 1)
                mCrystalNameView._hd.alpha = 1;
            if (mCrystal != null)
            {
                // Every nonzero shield value replays the crystal effect, including when the shield
                // goes up.
                mCrystal.ShowEffect();
            }
            mCrystalNameView._hd.width = (int)(hd / mMaxShield * 281);
        }
        if (mCamp == PsCampType.CAMP_RED)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetHsDenLab, hd);
        }
        else if (mCamp == PsCampType.CAMP_BLUE)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetZsDenLab, hd);
        }
    }
    //------------------------------------------------------------
    public int GetHp()
    {

        // The cast truncates toward zero, so 99.9 gives 99.
        return (int)mHp;
    }
    //------------------------------------------------------------
    public int GetSheild()
    {
        return (int)mShield;
    }
    //------------------------------------------------------------
    public void SetShieldMax(float hd)
    {
        mMaxShield = hd;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetMaxShield, mMaxShield);
    }
    //------------------------------------------------------------
    public void UpdateAttribute(PsAttributeInfo data)
    {
        // The notice stays possible only when the new value is below the stored one, which is
        // damage. For example, mHp 500 and value 480 allows it, while 500 or more suppresses it.
        bool isnotice = true;
        if (data.type == PsAttributeType.ATTR_HP || data.type == PsAttributeType.ATTR_SHIELD)
        {
            if (data.type == PsAttributeType.ATTR_HP)
            {
                if (data.value >= mHp)
                {
                    isnotice = false;
                }
            }
            else if (data.type == PsAttributeType.ATTR_SHIELD)
            {
                if (data.value >= mShield)
                {
                    isnotice = false;
                }
            }

            // NoticeCryFight is cleared here, so the notice fires once. It is sent only when the
            // player's own snake camp matches this crystal's camp.
            if (isnotice && TeamFightMainProxy.Instance != null && TeamFightMainProxy.Instance.NoticeCryFight &&
        Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == mCamp)
            {
                TeamFightMainProxy.Instance.NoticeCryFight = false;
                info.type = PsNoticeType.NOTICE_FIGHT;
                info.content = "keyNotice204";
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NoticeTwo, info);
            }
        }

        if (data.type == PsAttributeType.ATTR_HP)
        {
            SetHp(data.value);
            // HP at or below zero plays the destroy sound and destroys the crystal, so SetData
            // must have set mCrystal beforehand.
            if (data.value <= 0)
            {//死亡
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "BaseDestory");
                mCrystal.Destory();
            }
        }
        if (data.type == PsAttributeType.ATTR_SHIELD)
        {
            SetShield(data.value);
            // A broken shield sets the effect to 1 and restarts the one-second countdown, even if
            // one is already running.
            if (data.value <= 0)
            {
                mCrystal.SetEffect(1);
                mHidenTime = 1;
                mStartHiden = true;
            }
        }
    }

    //------------------------------------------------------------
    void OnUpdate()
    {
        if (!mStartHiden)
        {
            return;
        }
        // At 60 frames a second, deltaTime is about 0.0167, so about 60 frames pass falling values
        // to SetEffect before HidenEffect runs and the countdown stops.
        mHidenTime -= Time.deltaTime;
        if (mHidenTime <= 0)
        {
            mCrystal.HidenEffect();
            mStartHiden = false;
        }
        else
        {
            mCrystal.SetEffect(mHidenTime);
        }
    }
}
