/*
 * Plays a three-step opening animation that the player moves through by tapping, then opens the
 * name-change or login screen. OpenAnimEvent turns method calls into three global game events, and
 * OpenAnimPanelProxy listens for them from OnInit until OnDestroy. ShowNext unlocks the next
 * button and reveals the prompt for the current step. OnClickNext advances mStep, switches the
 * step objects and schedules sound cues through TimeEventManger. ChangeColor and ChangeColor2
 * start fades that OnClickNext stops when leaving a step. A click counts only after ShowNext has
 * run, and each counted click locks the button again.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// Each method only dispatches a game event, so the proxy reacts through EventManager listeners
/// without a reference to this component.
/// </summary>
public class OpenAnimEvent : MonoBehaviour
{
    public void ChangeColor()
    {
        FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_OpenAnimChangeColor);
    }
    public void Next()
    {
        FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_OpenAnimShowNext);
    }
    public void ChangeColor2()
    {
        FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_OpenAnimChangeColor2);
    }
}
public class OpenAnimPanelView : BaseScriptView
{
    public UITexture _bg;
    public Animator _step1;
    public Animator _step2;
    public Animator _step3;
    public UITexture _left;
    public UITexture _right;
    public UITexture _middle;
    public UITexture _shuijing;
    public GameObject _step3Next;
    public GameObject _step2Next;
    public UITexture _yun1;
    public UITexture _yun2;
    public UITexture _yun3;
    public UITexture _yun4;
    public GameObject _step1Next;
    public GameObject _btnNext;
    public UITexture _step2black;
    public UITexture _step2black2;
    public OpenAnimPanelView(GameObject viewObj) 
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _step1 = _viewSkin.GetSingleProperty("_step1") as Animator;
        _step2 = _viewSkin.GetSingleProperty("_step2") as Animator;
        _step3 = _viewSkin.GetSingleProperty("_step3") as Animator;
        _left = _viewSkin.GetSingleProperty("_left") as UITexture;
        _right = _viewSkin.GetSingleProperty("_right") as UITexture;
        _middle = _viewSkin.GetSingleProperty("_middle") as UITexture;
        _shuijing = _viewSkin.GetSingleProperty("_shuijing") as UITexture;
        _step3Next = _viewSkin.GetSingleProperty("_step3Next") as GameObject;
        _step2Next = _viewSkin.GetSingleProperty("_step2Next") as GameObject;
        _yun1 = _viewSkin.GetSingleProperty("_yun1") as UITexture;
        _yun2 = _viewSkin.GetSingleProperty("_yun2") as UITexture;
        _yun3 = _viewSkin.GetSingleProperty("_yun3") as UITexture;
        _yun4 = _viewSkin.GetSingleProperty("_yun4") as UITexture;
        _step1Next = _viewSkin.GetSingleProperty("_step1Next") as GameObject;
        _btnNext = _viewSkin.GetSingleProperty("_btnNext") as GameObject;
        _step2black = _viewSkin.GetSingleProperty("_step2black") as UITexture;
        _step2black2 = _viewSkin.GetSingleProperty("_step2black2") as UITexture;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
public class OpenAnimPanelProxy : FrameBase.BaseViewProxy
{
    OpenAnimPanelView mOpenAnimPanelView;
    AnimatorStateInfo mAnimatorInfo;
    float mTime;
    float mColorTime;
    /// <summary>
    /// Opened by ShowNext and closed by each counted click, so one ShowNext allows one step
    /// forward.
    /// </summary>
    bool mCanClickNext;
    /// <summary>
    /// Steps run 1 to 3; a click that raises this to 4 ends the sequence.
    /// </summary>
    int mStep = 1;
    /// <summary>
    /// Both fades run from alpha 1 down to this value.
    /// </summary>
    float mEndAlpha = 0.19607f;
    public override void OnInit(GameObject obj)
    {
        mView = new OpenAnimPanelView(obj);
        mOpenAnimPanelView = mView as OpenAnimPanelView;
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_OpenAnimChangeColor, ChangeColor);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_OpenAnimShowNext, ShowNext);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_OpenAnimChangeColor2, ChangeColor2);
        // Layer 0 state is read once at init, so mTime is the length of whichever state step1 is
        // in at that moment.
        mAnimatorInfo = mOpenAnimPanelView._step1.GetCurrentAnimatorStateInfo(0);
        mTime = mAnimatorInfo.length;
        // Assigned with =, which replaces any click handler already on the button.
        UIEventListener.Get(mOpenAnimPanelView._btnNext).onClick = OnClickNext;
        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.BlackAudio, "bgm1");
        OnOpen();
    }
    /// <summary>
    /// Example: at step 1 a counted click makes it 2, swaps step1 for step2 and schedules cues at
    /// 2.5, 6.5 and 7.7 s; the next makes it 3, shows step3 with a cue at 1.8 s; a third makes it 4
    /// and leaves.
    /// </summary>
    void OnClickNext(GameObject obj)
    {
        if(mCanClickNext)
        {
            mCanClickNext = false;
            ++mStep;
            // Before the view is destroyed at once, First_Open is stored and every pending cue
            // timer is removed so none stays registered.
            if(mStep >= 4)
            {
                PlayerPrefs.SetInt("First_Open", 1);
                if(FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.IsNew)
                {
                    FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<ChangeNameProxy>(UI_SkinID.UI_ChangeName, FrameBase.UIAnchorType.Center, false, false);
                }
                else
                {
                    FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<TipsProxy>(UI_SkinID.UI_Tips);
                    FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<LoginViewProxy>(UI_SkinID.UI_Login, FrameBase.UIAnchorType.Center, true, false);
                }
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenAni2);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenAni3);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenAni4);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenAni5);
                GameObject.DestroyImmediate(mView.gameObject);
                return;
            }
            // Leaving step 1 stops the cloud fade from ChangeColor2; the else branch, leaving step
            // 2, stops the fade from ChangeColor.
            if (mStep == 2)
            {
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateColor2);
                mOpenAnimPanelView._step1.gameObject.SetActive(false);
                mOpenAnimPanelView._step2.gameObject.SetActive(true);
                FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "OpenAni2_1");
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2.5f, OpenAni2);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(6.5f, OpenAni3);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(7.7f, OpenAni4);
            }
            else
            {
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateColor);
                mOpenAnimPanelView._step3.gameObject.SetActive(true);
                mOpenAnimPanelView._step2.gameObject.SetActive(false);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1.8f, OpenAni5);
            }
        }
    }
    /// <summary>
    /// OpenAni2 to OpenAni5 each unregister themselves before playing their clip; OpenAni3 and
    /// OpenAni4 play the same clip at different delays.
    /// </summary>
    void OpenAni2()
    {
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenAni2);
        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "OpenAni2_2");
    }
    void OpenAni3()
    {
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenAni3);
        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "OpenAni2_3");
    }
    void OpenAni4()
    {
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenAni4);
        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "OpenAni2_3");
    }

    void OpenAni5()
    {
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenAni5);
        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio,"OpenAni3_1");
    }
    /// <summary>
    /// Any step outside 1 to 3 only unlocks the button without showing a prompt.
    /// </summary>
    void ShowNext(object obj)
    {
        mCanClickNext = true;
	
        switch(mStep)
        {
            case 1:
             mOpenAnimPanelView._step1Next.gameObject.SetActive(true);
                break;
            case 2:
          mOpenAnimPanelView._step2Next.gameObject.SetActive(true);
                break;
            case 3:
            mOpenAnimPanelView._step3Next.gameObject.SetActive(true);
            break;
        }
    }
    /// <summary>
    /// Both fades share mColorTime, so starting either one restarts the progress of the other; the
    /// -1 delay registration stays until OnClickNext removes it.
    /// </summary>
    void ChangeColor(object obj)
    {
        mColorTime = 0f;
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1f, UpdateColor);
    }
    void ChangeColor2(object obj)
    {
        mColorTime = 0f;
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1f, UpdateColor2);
    }
    /// <summary>
    /// Lerp clamps its factor to 0..1, so alpha falls from 1 to mEndAlpha over the first
    /// accumulated second and then holds; after 0.5 s it is about 0.598.
    /// </summary>
    void UpdateColor()
    {
        mColorTime += Time.deltaTime;
        float alpha = Mathf.Lerp(1f, mEndAlpha, mColorTime);
        mOpenAnimPanelView._left.alpha = alpha;
        mOpenAnimPanelView._right.alpha = alpha;
        mOpenAnimPanelView._middle.alpha = alpha;
        mOpenAnimPanelView._shuijing.alpha = alpha;
        mOpenAnimPanelView._step2black2.alpha = alpha;
        mOpenAnimPanelView._step2black.alpha = alpha;
    }
    /// <summary>
    /// Same one-second fade, applied to the four cloud textures.
    /// </summary>
    void UpdateColor2()
    {
        mColorTime += Time.deltaTime;
        float alpha = Mathf.Lerp(1f, mEndAlpha, mColorTime);
        mOpenAnimPanelView._yun1.alpha = alpha;
        mOpenAnimPanelView._yun2.alpha = alpha;
        mOpenAnimPanelView._yun3.alpha = alpha;
        mOpenAnimPanelView._yun4.alpha = alpha;
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }
    public override void OnClose()
    {
        // Clears the view's update delegate before the base close runs.
        mView.SetUpdateDelegate(null);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Removes the same three handlers that OnInit added, then drops the view reference after
        // base cleanup.
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_OpenAnimChangeColor, ChangeColor);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_OpenAnimShowNext, ShowNext);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_OpenAnimChangeColor2, ChangeColor2);
        base.OnDestroy();
        mOpenAnimPanelView = null;
    }
}
