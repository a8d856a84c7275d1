/*
 * Drives the victory screen after a room fight, with the same life cycle as the defeat screen.
 * OnInitData stores the GcRoomFightResult. OnInit builds FightVicView, sizes its background, hooks
 * the click, loads the Q_Effect001 effect and opens the screen. OnOpen plays the first scale tween
 * at once, delays the others by 0.3 s through UpdataAwing, and unlocks the button after 3 s
 * through ShowBg, which also advances a running time-limit or match guide. A click is first gated
 * by the match guide's step, then either jumps to MainScene or clears the UI and opens the result
 * screens chosen by room type.
 */
using Protocol;
using UnityEngine;

public class FightVicProxy : FrameBase.BaseViewProxy
{    
    private FightVicView mFightVicView = null;
    private GcRoomFightResult result = null;
    private GameObject effect = null;
    private TweenAlpha mTwAlpha = null;
    private TweenScale mTwScale = null;
    /// <summary>
    /// False from OnOpen until ShowBg runs 3 s later, and set back to false after a handled click,
    /// so the button acts at most once per open.
    /// </summary>
    private bool CanBtn = false;//用来控制按钮能否点击 默认是都不能

    public FightVicProxy() : base()
    {

    }

    public override void OnInitData(object obj)
    {
        // Must be the fight result: the normal click path reads result.type and LoadOver forwards
        // it.
        result = obj as GcRoomFightResult;
    }
    public override void OnInit(GameObject obj)
    {
        mView = new FightVicView(obj);
        mFightVicView = mView as FightVicView;

        // Same sizing as the defeat screen: screen size times the UI scale, rounded up, with unit
        // local scale.
        float s = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre();
        mFightVicView._bg.height = Mathf.CeilToInt(Screen.height * s);
        mFightVicView._bg.width = Mathf.CeilToInt(Screen.width * s);
        mFightVicView._bg.transform.localScale = Vector3.one;

        UIEventListener.Get(mFightVicView._vic).onClick = OnClickVic;
        // No parent transform is passed here. LoadEffect takes the parent from the view and reads
        // data[0] and data[1] as ints, which are given here as -1 and 5 in that order.
        FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect001", FrameBase.LoadType.Type_FightEffect, LoadEffect, TextData.Asset_Prefab, -1,5);
        if(BulltinNoticeProxy.Instance != null)
        {
            BulltinNoticeProxy.Instance.ClearTwoQueue();
        }            
        this.OnOpen();
    }
    /// <summary>
    /// Returns at once if the load produced nothing. Otherwise it instantiates the prefab under
    /// _effect at zero position and unit scale, and adds a UIEffectQueue to each direct child with
    /// _effect as base widget. Children 0 to 5 get data[1] as renderer offset and children from
    /// index 6 on get data[0]; with OnInit's -1 and 5, a prefab with eight children gives offset 5
    /// to the first six and -1 to the last two.
    /// </summary>
    void LoadEffect(Object obj, params object[] data)
    {
        if (obj == null)
        {
            return;
        }
        Transform p = mFightVicView._effect.transform;
        effect = Object.Instantiate(obj) as GameObject;
        Transform effectTf = effect.transform;
        effectTf.SetParent(p.transform);
        effectTf.localPosition = CommonUtil.V3Zero;
        effectTf.localScale = CommonUtil.V3One;
        int effCount = effectTf.childCount;
        for (int i = 0; i < effCount; i++)
        {
            if (i < 6)
            {
                var tf = effectTf.GetChild(i);
                var uiq = tf.gameObject.AddComponent<UIEffectQueue>();
                uiq.basewidget = p.gameObject;
                uiq.rendererOffset = (int)data[1];
            }
            else
            {
                var tf = effectTf.GetChild(i);
                var uiq = tf.gameObject.AddComponent<UIEffectQueue>();
                uiq.basewidget = p.gameObject;
                uiq.rendererOffset = (int)data[0];
            }
        }
    }
    void OnClickVic(GameObject go)
    {
        // While the match guide is running, clicks are ignored unless it is at step 22. This check
        // comes before CanBtn, so it also blocks clicks after the 3 s unlock.
        if(GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning(GuideType.MatchGuide) && !GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide,22))
        {
            return;
        }
        if (CanBtn)
        {
            FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            // When GuideRunning reports true for GuideType.None, the click loads MainScene in
            // single mode and skips the scene-data clear and the Final and GoodShow screens.
            if (GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning(GuideType.None))
            {
                FrameBase.SingletonExtendMono<FrameBase.GameSceneManager>.Instance.EnterScene<MainScene>("MainScene", null, false, UnityEngine.SceneManagement.LoadSceneMode.Single);
            }
            else
            {
                FrameBase.Singleton<SceneData>.Instance.Clear();
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI(UI_SkinID.UI_VicPre);
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ClearAll(false);
                // Room type picks the screens. ITEM opens Final then GoodShow. FIGHT and MATCH
                // open GoodShow then Final and exit the voice room for the current TeamID. PUBG
                // uses that order without the voice step. Other types open nothing after ClearAll.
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
            // Locks the button again after either branch, so repeated clicks do nothing until the
            // next OnOpen and ShowBg.
            CanBtn = false;
        }
    }
    /// <summary>
    /// Passes the stored fight result to the Final screen once it has been shown.
    /// </summary>
    void LoadOver(FrameBase.UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(result);
    }
    /// <summary>
    /// Fired 3 s after OnOpen. At most one guide step is advanced: the time-limit guide is checked
    /// first, and the match guide only if the time-limit guide is not running. Then the button
    /// unlocks and the timed event removes itself.
    /// </summary>
    private void ShowBg()
    {
        if(GuideProxy.Instance!=null)
        {
            if (GuideProxy.Instance.GuideRunning(GuideType.TimeLimitGuide))
            {
                GuideProxy.Instance.NextStep();
            }else if(GuideProxy.Instance.GuideRunning(GuideType.MatchGuide))
            {
                GuideProxy.Instance.NextStep();
            }           
        }
        CanBtn = true;
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ShowBg);
    }

    public override void OnOpen()
    {
        CanBtn = false;
        // All four scale and position tweens are rewound; _TweebOne starts now, while the other
        // two and the position tween wait for UpdataAwing.
        mFightVicView._TweenPos.ResetToBeginning();
        mFightVicView._TweebOne.ResetToBeginning();
        mFightVicView._TweenTow1.ResetToBeginning();
        mFightVicView._TweenTow2.ResetToBeginning();
        mFightVicView._TweebOne.PlayForward();

        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f, UpdataAwing);
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(3f, ShowBg);
        // _TweenPos stays inactive until UpdataAwing activates it 0.3 s later, just before it
        // plays forward.
        mFightVicView._TweenPos.gameObject.SetActive(false);
        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "Win");
        base.OnOpen();
    }
    void UpdataAwing()
    {
        // Removes its own timed event, then shows and starts the delayed tweens.
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataAwing);
        mFightVicView._TweenTow1.PlayForward();
        mFightVicView._TweenTow2.PlayForward();
        mFightVicView._TweenPos.gameObject.SetActive(true);
        mFightVicView._TweenPos.PlayForward();
    }
    public override void OnClose()
    {
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataAwing);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Runs OnClose first to drop the pending UpdataAwing, then tears down the base before
        // clearing the view reference.
        OnClose();
        base.OnDestroy();
        mFightVicView = null;
    }
}
