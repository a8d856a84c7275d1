/*
 * Drives the defeat screen shown after a room fight. OnInitData stores the GcRoomFightResult.
 * OnInit builds FightDefeView, stretches its background to the screen, hooks the click handler,
 * starts loading the Q_Effect002 effect and then opens the screen. OnOpen rewinds the wing tweens
 * and schedules two timed events: UpdataAwing after 0.3 s to play the tweens, and ShowBg after 3 s
 * to unlock the button. A click after that clears the scene data and all UI, then opens the Final
 * and GoodShow screens chosen by room type, handing the stored result to Final through LoadOver.
 */
using Protocol;
using UnityEngine;

public class FightDefeProxy : FrameBase.BaseViewProxy
{    
    private TweenAlpha mTwAlpha = null;
    private TweenScale mTwScale = null;
    private FightDefeView mFightDefeView = null;
    private GcRoomFightResult result = null;
    private GameObject effect = null;
    /// <summary>
    /// Set false in OnOpen and true only by ShowBg, so clicks on _defe are ignored for the first 3
    /// seconds after each open; the click handler never sets it back to false.
    /// </summary>
    private bool CanBtn = false;//用来控制按钮能否点击 默认是都不能


    public FightDefeProxy() : base()
    {

    }
    /// <summary>
    /// Fired by the 3 s timer scheduled in OnOpen; it unlocks the button and then removes its own
    /// timed event.
    /// </summary>
    private void ShowBg()
    {     
        CanBtn = true;
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ShowBg);
    }

    public override void OnInitData(object obj)
    {
        // A null or non-GcRoomFightResult argument leaves result null, yet OnClickDefe reads
        // result.type and LoadOver passes result on, so this must receive the fight result before
        // the button is clicked.
        result = obj as GcRoomFightResult;        
    }
    public override void OnInit(GameObject obj)
    {
        mView = new FightDefeView(obj);
        mFightDefeView = mView as FightDefeView;

        // Background size is screen pixels times the UI manager's scale, rounded up; e.g. a
        // 1080-pixel-high screen with scale 1.11 gives 1198.8, so height 1199. localScale is reset
        // to one so this pixel size is the drawn size.
        float s = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre();
        mFightDefeView._bg.height= Mathf.CeilToInt(Screen.height * s);
        mFightDefeView._bg.width= Mathf.CeilToInt(Screen.width * s);
        mFightDefeView._bg.transform.localScale = Vector3.one;

        UIEventListener.Get(mFightDefeView._defe).onClick = OnClickDefe;
        // Passes the effect parent, -1 and 1 after the asset type; LoadEffect expects data[0] to
        // be a Transform and data[1] and data[2] to be ints, in that order.
        FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect002", FrameBase.LoadType.Type_FightEffect, LoadEffect, TextData.Asset_Prefab, 
            mFightDefeView._effect.transform, -1,1);
        // The bulletin notice queues are cleared only when that proxy currently has an instance.
        if (BulltinNoticeProxy.Instance != null)
        {
            BulltinNoticeProxy.Instance.ClearTwoQueue();
        }            
        // OnInit ends by opening the screen itself, which starts the tweens, the timers and the
        // sound.
        this.OnOpen();
    }

    /// <summary>
    /// Instantiates the loaded prefab under the given parent at zero position and unit scale, then
    /// adds a UIEffectQueue to each direct child, with the parent as base widget. Child 0 gets
    /// firstOffset (data[2]) and every other child gets otherOffset (data[1]); with OnInit's
    /// arguments that is 1 for the first child and -1 for the rest. Only direct children are
    /// tagged, not deeper descendants.
    /// </summary>
    void LoadEffect(Object obj, params object[] data)
    {
        Transform p = data[0] as Transform;
        effect = Object.Instantiate(obj) as GameObject;
        Transform effectTf = effect.transform;
        effectTf.SetParent(p.transform);
        effectTf.localPosition = CommonUtil.V3Zero;
        effectTf.localScale = CommonUtil.V3One;
        int effCount = effectTf.childCount;
        int otherOffset = (int)data[1];
        int firstOffset = (int)data[2];
        for (int i = 0; i < effCount; i++)
        {
            var tf = effectTf.GetChild(i);
            var uiq = tf.gameObject.AddComponent<UIEffectQueue>();           
            uiq.basewidget = p.gameObject;
            if (i == 0)
            {
                uiq.rendererOffset = firstOffset;
            }
            else
            {
                uiq.rendererOffset = otherOffset;
            }
        }
    }
    private void OnClickDefe(GameObject go)
    {
        // Before ShowBg has run, clicks do nothing.
        if(CanBtn)
        {
            FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            // Scene data is cleared and this screen closed before ClearAll(false) drops the rest
            // of the UI; only then are the result screens opened.
            FrameBase.Singleton<SceneData>.Instance.Clear();
            FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI(UI_SkinID.UI_DefePre);
            FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ClearAll(false);
            // ITEM opens Final then GoodShow. FIGHT and MATCH open GoodShow then Final and also
            // leave the voice room for the current TeamID. PUBG uses the FIGHT order without the
            // voice step. Any other room type opens nothing after the UI has been cleared.
            if (result.type == PsRoomType.ITEM)
            {
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<FinalViewProxy>(UI_SkinID.UI_Final, FrameBase.UIAnchorType.Center, false, false, LoadOver);
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);
            }
            else if (result.type == PsRoomType.FIGHT || result.type == PsRoomType.MATCH)
            {
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<FinalViewProxy>(UI_SkinID.UI_Final, FrameBase.UIAnchorType.Center, false, false, LoadOver);
                FrameBase.SingletonExtendMono<GCVoiceManager>.Instance.ExitRoom(FrameBase.SingletonExtendMono<GCVoiceManager>.Instance.TeamID);
            }
            else if (result.type == PsRoomType.PUBG)
            {
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<FinalViewProxy>(UI_SkinID.UI_Final, FrameBase.UIAnchorType.Center, false, false, LoadOver);
            }
        }        
    }    
    /// <summary>
    /// Callback for the Final screen once it is shown: it hands that screen the same fight result
    /// this screen received.
    /// </summary>
    void LoadOver(FrameBase.UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(result);
    }

    public override void OnOpen()
    {
        // Relocks the button on every open, so a reopened screen again waits 3 s for ShowBg.
        CanBtn = false;
        // Tweens are rewound here and played only by UpdataAwing, which gives a 0.3 s delay before
        // the wings move.
        mFightDefeView._TweenWing1.ResetToBeginning();
        mFightDefeView._TweenWing2.ResetToBeginning();
        mFightDefeView._TweenWingPos1.ResetToBeginning();
        mFightDefeView._TweenWingPos2.ResetToBeginning();

        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f,UpdataAwing);
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(3f, ShowBg);
        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "Lose");
        base.OnOpen();
    }
    void UpdataAwing()
    {
        // Removes its own timed event before starting all four wing tweens forward.
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataAwing);
        mFightDefeView._TweenWing1.PlayForward();
        mFightDefeView._TweenWing2.PlayForward();
        mFightDefeView._TweenWingPos1.PlayForward();
        mFightDefeView._TweenWingPos2.PlayForward();
    }
    public override void OnClose()
    {
        // Cancels a pending UpdataAwing if the screen closes within 0.3 s of opening.
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataAwing);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // OnClose runs first so the pending timer is removed before the base teardown and before
        // the view reference is dropped.
        OnClose();
        base.OnDestroy();
        mFightDefeView = null;
    }
}
