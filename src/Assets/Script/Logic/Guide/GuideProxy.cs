/*
 * Runs a scripted tutorial as an overlay. OpenGuide loads the GuideItem list for a GuideType, and
 * SetGuide applies one item at a time: it first fires the item's '|'-separated events through
 * CheckEvent and RunEvent, then handles its step type, such as highlighting a found target,
 * starting a wait timer, moving the camera or showing talk lines. Box and background clicks, the
 * talk panel and the wait timer lead to NextStep. NextStep records progress in GuideDefine,
 * advances mCurStep and calls SetGuide again, or calls SetGuideOver after the last item. mCurType,
 * mCurStep, mCurGuideItem and mTarget are shared by all of these and reset by SetGuideOver. OnInit
 * must run first to build the view and set Instance.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

public class GuideProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit, so it holds the proxy initialised most recently.
    /// </summary>
    public static GuideProxy Instance;

    private GuideView mGuideView;
    /// <summary>
    /// Listener on the highlight box. SetBox points it at OnClickGuide, and OnClickGuide swaps it
    /// to the empty OnClickInvite, so further box clicks do nothing until the next SetBox.
    /// </summary>
    private UIEventListener mEventListener;
    /// <summary>
    /// Listener on the target's own collider, captured by SetBox. OnClickGuide forwards the click
    /// to it through OnClickFormGuide, so the real control still reacts.
    /// </summary>
    private UIEventListener mTargetListener;

    /// <summary>
    /// Added to the box's local position to place the finger sprite in SetGuide.
    /// </summary>
    private Vector3 OffLocal = new Vector3(-10, 45, 0);

    //当前引导类型
    private GuideType mCurType;
    //引导列表
    private List<GuideItem> mGuideList;
    //当前引导
    private int mCurStep = -1;
    /// <summary>
    /// Always the item at mGuideList[mCurStep]. SetGuide and the click handlers read it, so it must
    /// be set before SetGuide runs; SetGuideOver sets it to null.
    /// </summary>
    private GuideItem mCurGuideItem;
    //引导总步数
    private int mAllStepCount;

    //目标位置
    private GameObject mTarget;
    //引导框的父节点
    private Transform mBoxParent;
    //手指动画
    private Figer mFiger;
    //旋转光环
    private EffectControl mEffect;
    //当前框的坐标和大小
    private Vector4 mCilp = Vector4.zero;

    /// <summary>
    /// Screen size divided by the 1920x1080 layout, set in OnInit. For example, a 1280x720 screen
    /// gives 0.667 on both axes. SetClip uses these to turn layout coordinates into pixels.
    /// </summary>
    private float mOffScaleX = 1.0f;
    private float mOffScaleY = 1.0f;

    /// <summary>
    /// Kept in a field so the same delegate instance is the one added to the typewriter's
    /// onFinished list.
    /// </summary>
    private EventDelegate LabEffecFinished;

    //是否设置了box大小
    private bool mHaveBoxSize = false;

    //事件
    private string[] mEventArr;
    //场景箭头
    private EffectControl mSceneArrow;

    /// <summary>
    /// Index of the talk line shown from mTalkingInfos. A talking step resets it to 0 and
    /// OnClickTalking advances it.
    /// </summary>
    public int mTalkingInfoIndex;
    public string[] mTalkingInfos;
    private TypewriterEffect LabEffect;

    /// <summary>
    /// After SetGuideOver this is GuideType.None.
    /// </summary>
    public GuideType GetCurGuideType()
    {
        return mCurType;
    }

    /// <summary>
    /// Builds the reusable pieces once (view, finger, box listener, ring effect) and sets Instance.
    /// It then sizes the dim background to the screen and opens the view.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new GuideView(obj);
        mGuideView = mView as GuideView;

        mFiger = mGuideView._figer.AddComponent<Figer>();
        mFiger.Init(mGuideView._figer.GetComponent<UISprite>());
        mFiger.gameObject.SetActive(false);

        mEventListener = mGuideView._box.gameObject.AddComponent<UIEventListener>();
        Instance = this;

        // The ring effect is taken once and reparented under the view, so later steps only move it
        // and toggle it.
        mEffect = SceneEffectManager.Instance.Pop("12044", true);
        mEffect.gameObject.SetActive(false);
        mEffect.transform.parent = mView.gameObject.transform;
        mEffect.transform.localPosition = Vector3.zero;
        mEffect.transform.localScale = Vector3.one;
        
        // Orders the effect's rendering against the finger widget, with an offset of -1.
        var effectQue = mEffect.gameObject.AddComponent<UIEffectQueue>();
        effectQue.basewidget = mGuideView._figer;
        effectQue.rendererOffset = -1;

        mGuideView._info.gameObject.SetActive(false);

        // Background clicks go to OnBG, which advances only on a few fixed steps.
        mGuideView._bg.gameObject.AddComponent<UIEventListener>().onClick = OnBG;

        UIEventListener.Get(mGuideView._talingBg).onClick = OnClickTalking;

        float baseWidth = 1920;
        float baseHeight = 1080;
        float _w = Screen.width;
        float _h = Screen.height;
        mOffScaleX = _w / baseWidth;
        mOffScaleY = _h / baseHeight;

        // Screen pixels multiplied by this UI scale give the background size in UI units, so the
        // sprite covers the whole screen.
        float _scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();

        //添加背景黑色框 
        UISprite bgSprite = mGuideView._bg.GetComponent<UISprite>();
        bgSprite.height = Mathf.CeilToInt(Screen.height * _scale);
        bgSprite.width = Mathf.CeilToInt(Screen.width * _scale);

        UIPanel bgPanel = mGuideView._bgPanel;

        // The panel's clip region takes the sprite's width (z) and height (w), so the dim layer is
        // not cut off.
        var clipRegion = bgPanel.baseClipRegion;
        clipRegion.w = bgSprite.height;
        clipRegion.z = bgSprite.width;
        bgPanel.baseClipRegion = clipRegion;

        LabEffect = mGuideView._talkingInfo.gameObject.GetComponent<TypewriterEffect>();
        LabEffecFinished = new EventDelegate(Finished);
        LabEffect.onFinished.Add(LabEffecFinished);

        // OpenGuide opens the view again when a guide starts.
        OnOpen();
    }

    /// <summary>
    /// Background clicks advance the guide only on OpenBox steps 13 and 19 and on step 1 of
    /// MatchGuide and MatchRealGuide; everywhere else they are swallowed. They go through
    /// OnClickGuide, so they hide the highlight and forward the click to mTargetListener just as a
    /// box click does.
    /// </summary>
    private void OnBG(GameObject obj)
    {
        if (mCurType == GuideType.OpenBox && mCurStep == 13)
        {
            OnClickGuide(null);
        }

        if (mCurType == GuideType.OpenBox && mCurStep == 19)
        {
            OnClickGuide(null);
        }

        if (mCurType == GuideType.MatchGuide && mCurStep == 1)
        {
            OnClickGuide(null);
        }

        if (mCurType == GuideType.MatchRealGuide && mCurStep == 1)
        {
            OnClickGuide(null);
        }
    }

    /// <summary>
    /// 判断指定的引导和步骤运行情况
    /// </summary>
    /// <param name="runType"></param>
    /// <param name="step"></param>
    /// <returns></returns>
    public bool GuideCheckStep(GuideType runType, int step)
    {
        // True only when both the type and the step index match.
        if (mCurType == runType && mCurStep == step)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// With the default None argument it tells whether any guide is running. With a type argument
    /// it tells whether that type is the one running.
    /// </summary>
    public bool GuideRunning(GuideType runType = GuideType.None)
    {
        if (mCurType == GuideType.None)
        {
            return false;
        }
        if (runType == GuideType.None)
        {
            return true;
        }

        if (mCurType == runType)
        {
            return true;
        }

        return false;
    }

    public void OpenGuide(GuideType type , int startIndex)
    {
        // When GuideDataManager returns no list for the type, all state is left unchanged.
        mGuideList = (JsonManager.Instance.GetJsonDataByType(JsonData_Type.Guide) as GuideDataManager).GetGuideList(type);
        if (mGuideList == null)
        {
            return;
        }
        // The start is recorded before the step is chosen. In both branches below, mCurStep ends
        // up equal to GuideDefine.sReadlyStep as read after this call, and that value must be a
        // valid index into mGuideList.
        GuideDefine.SetGuideRecode(type, startIndex);
        mAllStepCount = mGuideList.Count;
        mCurType = type;
        if (startIndex != GuideDefine.sReadlyStep)
        {
            mCurStep = GuideDefine.sReadlyStep;
        }
        else
        {
            mCurStep = startIndex;
        }
        mCurGuideItem = mGuideList[mCurStep];
        // SetGuide runs before OnOpen, so the first step's events fire before the view is opened.
        SetGuide();
        OnOpen();
    }

    /// <summary>
    /// Retried through TimeEventManger while a click step's target is missing. Once GameObject.Find
    /// succeeds, it stops the retries and reruns SetGuide with mSkipEvent set. The step's events
    /// already ran on the first attempt, so they are not fired twice.
    /// </summary>
    private void FindTarget()
    {
        mTarget = GameObject.Find(mCurGuideItem.TargetPath);
        if (mTarget != null)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(FindTarget);
            mSkipEvent = true;
            SetGuide();
        }
    }

    /// <summary>
    /// Shared advance path for box clicks and for the OnBG cases.
    /// </summary>
    private void OnClickGuide(GameObject obj)
    {
        // Talking steps ignore it, because OnClickTalking drives them.
        if (mCurGuideItem.GetGuideStepType() == GuideStepType.Guide_Talking)
        {
            return;
        }
        // Hides the highlight, finger and ring before moving on; the next step's SetGuide turns on
        // what it needs.
        mGuideView._figer.SetActive(false);
        mGuideView._box.gameObject.SetActive(false);

        if (mEffect != null)
        {
            mEffect.gameObject.SetActive(false);
        }

        // Swapped to the empty handler, so a second box click before the next SetBox cannot
        // advance twice.
        mEventListener.onClick = OnClickInvite;

        if(mCurType == GuideType.OpenBox && mCurStep == 3)
        {
            // For OpenBox step 3 only: clears the colour buffer to black without clearing depth.
            GL.Clear(false, true, Color.black);
        }

        // The real target's listener gets the click first, then the guide advances. This relies on
        // mTargetListener having been set by SetBox for the current target.
        mTargetListener.OnClickFormGuide();
        NextStep();
    }

    private void OnClickInvite(GameObject obj)
    {

    }
    /// <summary>
    /// Lays the highlight box over mTarget by copying the target's world position, rotation and
    /// local scale. Only a target with a BoxCollider2D gets the box sized to its collider, shown,
    /// wired to OnClickGuide, and its UIEventListener captured. Without a collider, only the
    /// transform is copied and mHaveBoxSize keeps its value. A click step calls this once, and
    /// OnUpdate then calls it every 0.5 s so the box follows a moving target.
    /// </summary>
    private void SetBox()
    {
        BoxCollider2D col = mTarget.GetComponent<BoxCollider2D>();
        if (col == null)
        {
            mGuideView._box.gameObject.transform.position = mTarget.transform.position;
            mGuideView._box.gameObject.transform.eulerAngles = mTarget.transform.eulerAngles;
            mGuideView._box.gameObject.transform.localScale = mTarget.transform.localScale;
        }
        else
        {
            mGuideView._box.size = col.size;
            mGuideView._box.offset = col.offset;
            mGuideView._box.gameObject.transform.position = mTarget.transform.position;
            mGuideView._box.gameObject.transform.eulerAngles = mTarget.transform.eulerAngles;
            mGuideView._box.gameObject.transform.localScale = mTarget.transform.localScale;

            mGuideView._box.gameObject.SetActive(true);
            mTargetListener = col.gameObject.GetComponent<UIEventListener>();
            mEventListener.onClick = OnClickGuide;

            mGuideView._bg.SetActive(true);

            mHaveBoxSize = true;
        }
    }
    /// <summary>
    /// Writes the hole rectangle for the dim background's shader. mCilp.x and y are the box centre
    /// in pixels and z and w its size, taking layout coordinates as centred on a 1920x1080 canvas.
    /// Example at 1280x720: a box at local (300, -120) with size 200x100 and scale 1 gives
    /// x=0.667*1260=840, y=0.667*420=280, z=133, w=67.
    /// </summary>
    private void SetClip()
    {
        // Until the panel has produced a draw call there is no material to set, so it returns
        // early and leaves any timer that calls it in place to try again.
        if (mGuideView._bgPanel.drawCalls.Count == 0)
        {
            return;
        }
        var call = mGuideView._bgPanel.drawCalls[0];

        mCilp.x = mOffScaleX * (mGuideView._box.gameObject.transform.localPosition.x + 960);
        mCilp.y = mOffScaleY * (mGuideView._box.gameObject.transform.localPosition.y + 540);
        mCilp.z = mOffScaleX * mGuideView._box.size.x * mGuideView._box.gameObject.transform.localScale.x;
        mCilp.w = mOffScaleY * mGuideView._box.size.y * mGuideView._box.gameObject.transform.localScale.y;

        //修改旋转的位置
        call.GetMeshRenderer().sharedMaterial.SetVector("_Origin", mCilp);
        //_MaskType = 1  镂空
        call.GetMeshRenderer().sharedMaterial.SetFloat("_MaskType", 1.0f);

        call.dynamicMaterial.SetVector("_Origin", mCilp);
        call.dynamicMaterial.SetFloat("_MaskType", 1.0f);

        // Removes itself from the timer once the values are written, so a repeating registration
        // runs only until it succeeds.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SetClip);
    }

    /// <summary>
    /// A named method, so the timer added under AIBullet and the removal under AINotBullet refer to
    /// the same callback.
    /// </summary>
    private void SendAIBullet()
    {
        GuideScene.Instance.SendAIBullet();
    }

    /// <summary>
    /// Callback of the loading popup opened by the LoadMatchScene event; this is what enters
    /// GuideMatchScene.
    /// </summary>
    private void LoadWaitingOver(UIInfo info)
    {
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<GuideScene>("GuideMatchScene");
    }

    /// <summary>
    /// 运行事件
    /// </summary>
    /// <param name="type"></param>
    private void RunEvent(GuideTypeEvent type)
    {
        switch (type)
        {
            case GuideTypeEvent.None:
                break;
            case GuideTypeEvent.LoadGuideScene:
                SingletonExtendMono<GameSceneManager>.Instance.EnterScene<GuideScene>("GuideScene");
                break;
            case GuideTypeEvent.LoadMatchScene:
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<ItemLoadingProxy>(UI_SkinID.UI_Loading, LoadWaitingOver);
                break;
            case GuideTypeEvent.AIBullet:
                // Fires one AI bullet now and registers SendAIBullet with a 3 second interval;
                // AINotBullet removes that registration.
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(3f, SendAIBullet);
                GuideScene.Instance.SendAIBullet();
                break;
            case GuideTypeEvent.ShowBullet:
                GuideScene.Instance.GetGuideFightMainProxy().ShowBullet();
                break;
            case GuideTypeEvent.ShowJoystal:
                GuideScene.Instance.mSelf.UpdateCamera();
                GuideScene.Instance.ShowJoystal();
                break;
            case GuideTypeEvent.ShowSpeed:
                GuideScene.Instance.mSelf.UpdateCamera();

                GuideScene.Instance.GetGuideFightMainProxy().ShowSpeed();
                break;
            case GuideTypeEvent.ShowWudi:
                // Param must be a float string here, since float.Parse throws on anything else.
                GuideScene.Instance.SetSnakeWuDi(float.Parse(mCurGuideItem.Param));
                break;
            case GuideTypeEvent.ShowTowerEffect:
                // Expects an entry with key "2" in mAllObject whose mObj is a Tower.
                var _tower = GuideScene.Instance.mAllObject["2"].mObj as Tower;
                _tower.GuideShowWraingEffect();
                break;
            case GuideTypeEvent.AISnakeDie:
                // Each child of mAIDieFood gets a new TweenScale that grows it from zero to 1.5
                // times its size over 0.5 s, restarted from the beginning.
                int _count = GuideScene.Instance.mAIDieFood.transform.childCount;
                Vector3 _v3 = CommonUtil.V3One * 1.5f;
                for (int i = 0 ;i< _count; i++)
                {
                    var anim = GuideScene.Instance.mAIDieFood.transform.GetChild(i).gameObject.AddComponent<TweenScale>();
                    anim.from = CommonUtil.V3Zero;
                    anim.to = _v3;
                    anim.duration = 0.5f;
                    anim.ResetToBeginning();
                }
                break;
            case GuideTypeEvent.ShowDieFood:
                GuideScene.Instance.mAIDieFood.gameObject.SetActive(true);
                break;
            case GuideTypeEvent.ShowFightVic:
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<FightVicProxy>(UI_SkinID.UI_VicPre, null);
                break;
            // Has no effect here.
            case GuideTypeEvent.HidenCollider:
                break;
            case GuideTypeEvent.AINotBullet:
                SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendAIBullet);
                break;
            case GuideTypeEvent.UpdateCamer:
                GuideScene.Instance.mSelf.UpdateCamera();
                break;
            case GuideTypeEvent.SetTalkingStartLabel:
                UIInfo _uiInfo = SingletonExtendMono<UIManager>.Instance.GetUI(UI_SkinID.UI_GuideFight);
                GuideFightMainProxy _mainProxy = _uiInfo.m_ViewBaseProxy as GuideFightMainProxy;
                // Config text stores line breaks as the two characters backslash and n; they are
                // turned into real newlines.
                _mainProxy.SetStartLabel(mCurGuideItem.Info.Replace("\\n", "\n"));
                break;
            case GuideTypeEvent.CloseBoxUI:
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_OpenBox);
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_WareHouseBox);
                break;
        }
    }

    /// <summary>
    /// Event holds one or more GuideTypeEvent names joined by '|', run left to right. For example,
    /// "ShowBullet|AIBullet" calls RunEvent(ShowBullet) and then RunEvent(AIBullet). An empty
    /// string runs nothing. Each name must match an enum member exactly, because this Enum.Parse
    /// overload is case-sensitive; otherwise an ArgumentException stops the step.
    /// </summary>
    private void CheckEvent()
    {
        if (mCurGuideItem.Event.Length > 0)
        {
            if (mCurGuideItem.Event.Contains("|"))
            {
                mEventArr = mCurGuideItem.Event.Split('|');
                for (int i = 0; i < mEventArr.Length; ++i)
                {
                    RunEvent((GuideTypeEvent)Enum.Parse(typeof(GuideTypeEvent), mEventArr[i]));
                }
            }
            else
            {
                RunEvent((GuideTypeEvent)Enum.Parse(typeof(GuideTypeEvent), mCurGuideItem.Event));
            }
        }
    }

    /// <summary>
    /// Completion callback of ResourceManager.LoadEffect for the scene arrow; args[0] is the
    /// position passed to LoadEffect. The arrow is kept in mSceneArrow, so later steps move and
    /// toggle it instead of loading it again.
    /// </summary>
    private void LoadEffectOver(GameObject obj, object[] args)
    {
        mSceneArrow = obj.AddComponent<EffectControl>();
        mSceneArrow.transform.position = (Vector3)args[0];
        mSceneArrow.OnPlay(null);
    }

    /// <summary>
    /// Runs when the typewriter finishes. Once _TweenGo is shown, OnClickTalking treats the line as
    /// fully displayed.
    /// </summary>
    private void Finished()
    {
        mGuideView._TweenGo.SetActive(true);
    }

    /// <summary>
    /// A click while a line is still typing (_TweenGo hidden) completes the line at once; later
    /// clicks step through mTalkingInfos. Example: Info "A|B" shows A, a click shows B, and the
    /// next click takes the index to 2, past the end, so the panel closes and NextStep runs.
    /// </summary>
    public void OnClickTalking(GameObject obj)
    {
        if (LabEffect != null && !mGuideView._TweenGo.activeInHierarchy)
        {
            LabEffect.Finish();
            mGuideView._TweenGo.SetActive(true);
            return;
        }

        ++mTalkingInfoIndex;
        if (mTalkingInfos.Length <= mTalkingInfoIndex)
        {
            mGuideView._talkingPanel.SetActive(false);
            NextStep();
        }
        else
        {
            mGuideView._talkingInfo.text = mTalkingInfos[mTalkingInfoIndex].Replace("\\n", "\n");
        }
    }

    /// <summary>
    /// 0.5s更新一次大小和位置[动画有偏差]
    /// </summary>
    private void OnUpdate()
    {
        // Only ticks while a target is set.
        if (mTarget != null)
        {
            mFixedTime += Time.deltaTime;
            if (mFixedTime >= 0.5f)
            {
                mFixedTime = 0.0f;
                SetBox();
            }
        }
    }

    /// <summary>
    /// Seconds accumulated since the last box refresh in OnUpdate.
    /// </summary>
    private float mFixedTime = 0.0f;

    //目标延迟找到后重新设置引导时不再运行事件
    private bool mSkipEvent = false;


    /// <summary>
    /// Applies mCurGuideItem in three stages: events, then step-type handling, then the item's
    /// overlay flags (dim background, snake state, arrow, title, talk bubble or portrait, finger,
    /// ring, box, voice). A LoadScene step, and a click step whose target is missing, inactive or
    /// unresolved, return before the overlay stage.
    /// </summary>
    public void SetGuide()
    {
        GuideStepType type = mCurGuideItem.GetGuideStepType();

        if (!mSkipEvent)
        {
            CheckEvent();
        }
        // The skip flag covers one call only, and is cleared whether or not it was set.
        mSkipEvent = false;

        switch (type)
        {
            case GuideStepType.Guide_LoadScene:
                // Returns right after the events, skipping all overlay settings below.
                return;
            case GuideStepType.Guide_Click:
                // mTarget is normally null here because NextStep clears it; it is already set when
                // FindTarget reruns this method.
                if (mTarget == null)
                {
                    // OpenCJRune step 10 aims at a rune slot chosen from the first entry of
                    // GlobalBagManager.BagRune. For a type-0 dress, goods subtype 1, 2 or 3
                    // appends a matching suffix to the item's own TargetPath, and other subtypes
                    // leave the path unchanged. A missing dress ends the guide with a tip.
                    if (mCurType == GuideType.OpenCJRune && mCurStep == 10)
                    {
                        PsGoodsInfo _info = GlobalBagManager.BagRune[0];
                        Dress _dress = DressDataManager.Instance.GetDressByAsset(_info.goodsId);
                        if(_dress == null)
                        {
                            TipsProxy.Instance.SetData("引导异常 未找到物品");
                            SetGuideOver();
                            return;
                        }

                        if (_dress.type == 0)
                        {
                            int _subType = GoodsDataManager.Instance.GetGoodSubType(_dress.assert);
                            if (_subType == 1)
                            {
                                mCurGuideItem.TargetPath += "BlueRune3";
                            }
                            else if (_subType == 2)
                            {
                                mCurGuideItem.TargetPath += "GreenRune2";
                            }
                            else if (_subType == 3)
                            {
                                mCurGuideItem.TargetPath += "YellowRune1";
                            }
                        }
                    }
                    mTarget = GameObject.Find(mCurGuideItem.TargetPath);
                    if (mTarget == null)
                    {
                        // A missing target registers FindTarget with TimeEventManger and stops
                        // here; FindTarget calls SetGuide again once the object exists.
                        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1f, FindTarget);
                        return;
                    }
                    else if (!mTarget.gameObject.activeInHierarchy )
                    {
                        // A target that exists but is inactive in the hierarchy ends the whole
                        // guide with a tip instead of waiting.
                        TipsProxy.Instance.SetData("引导异常" + mCurGuideItem.TargetPath);
                        SetGuideOver();
                        return;
                    }
                }

                // OnUpdate reruns SetBox every 0.5 s for this step; NextStep clears the delegate.
                mGuideView.SetUpdateDelegate(OnUpdate);
                SetBox();
                break;
            case GuideStepType.Guide_WaitingTime:
                // For TimeLimitGuide step 3, Param holds '|'-separated values and the third is the
                // wait in seconds. Every other wait step's Param is a single number of seconds.
                // WaitingTime advances the guide when it fires.
                if (mCurStep == 3 && mCurType == GuideType.TimeLimitGuide)
                {
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(float.Parse(mCurGuideItem.Param.Split('|')[2]), WaitingTime);
                }
                else
                {
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(float.Parse(mCurGuideItem.Param), WaitingTime);
                }
                break;
            case GuideStepType.Guide_WaitingLong:
                // No timer or box is set, so the step stays until something else calls NextStep.
                break;
            case GuideStepType.Guide_MoveCamera:
                // Param is three '|'-separated floats, passed in order to SetCamerMove.
                string[] _params = mCurGuideItem.Param.Split('|');
                GuideScene.Instance.SetCamerMove(float.Parse(_params[0]), float.Parse(_params[1]), float.Parse(_params[2]));
                break;
            case GuideStepType.Guide_Talking:
                // Info holds the talk lines separated by '|'. The first line is shown now, and
                // _TweenGo stays hidden until the typewriter's Finished handler shows it.
                mTalkingInfos = mCurGuideItem.Info.Split('|');
                if (mTalkingInfos.Length > 0)
                {
                    mGuideView._talkingInfo.text = mTalkingInfos[0].Replace("\\n", "\n");
                }
                else
                {
                    Debug.LogError("对话配置错误");
                }
                mTalkingInfoIndex = 0;
                mGuideView._talkingPanel.SetActive(true);
                mGuideView._TweenGo.SetActive(false);
                break;
        }

        // BlackShow 0 hides the dim background and any other value shows it. This runs after
        // SetBox, so it decides the final state.
        if (mCurGuideItem.BlackShow == 0)
        {
            mGuideView._bg.SetActive(false);
        }
        else
        {
            mGuideView._bg.SetActive(true);
        }

        //场景控制
        if (GuideScene.Instance != null)
        {
            if (mCurGuideItem.SelfMove == 0)
            {
                GuideScene.Instance.SetSnakeState(true, SnakeState.Idle);
            }
            else
            {
                GuideScene.Instance.SetSnakeState(true, SnakeState.Move);
            }

            if (mCurGuideItem.AIMove == 0)
            {
                GuideScene.Instance.SetSnakeState(false, SnakeState.Idle);
            }
            else
            {
                GuideScene.Instance.SetSnakeState(false, SnakeState.Move);
                GuideScene.Instance.ChangeAIDir((int)mCurGuideItem.AIMove);
            }

            //箭头线
            GuideLineType lineType = mCurGuideItem.GetGuideLineType();
            // LinePos with an empty Param points at the AI snake's head. Otherwise Param is "x|z",
            // so "12.5|-3" sets x=12.5 and z=-3, with y taken from CommonUtil.V3Zero. The arrow is
            // loaded asynchronously the first time and reused afterwards.
            if (lineType == GuideLineType.LinePos)
            {
                if (mCurGuideItem.Param == null || mCurGuideItem.Param.Length == 0)
                {
                    if (mSceneArrow == null)
                    {
                        ResourceManager.Instance.LoadEffect("12054", LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, GuideScene.Instance.mSnakeAI.GetHeadPos());
                    }
                    else
                    {
                        mSceneArrow.gameObject.SetActive(true);
                        mSceneArrow.transform.position = GuideScene.Instance.mSnakeAI.GetHeadPos();
                    }
                    GuideScene.Instance.SetGuideLine(GuideScene.Instance.mSnakeAI.GetHeadPos());
                }
                else
                {
                    Vector3 _v3 = CommonUtil.V3Zero;
                    string[] _param = mCurGuideItem.Param.Split('|');
                    _v3.x = float.Parse(_param[0]);
                    _v3.z = float.Parse(_param[1]);
                    GuideScene.Instance.SetGuideLine(_v3);
                    if (mSceneArrow == null)
                    {
                        ResourceManager.Instance.LoadEffect("12054", LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, _v3);
                    }
                    else
                    {
                        mSceneArrow.gameObject.SetActive(true);
                        mSceneArrow.transform.position = _v3;
                    }
                }
            }
            else if (lineType == GuideLineType.LineTarget)
            {
                GuideScene.Instance.SetGuideLine();
            }
            else
            {
                // Any other line type hides the arrow and the guide line.
                if (mSceneArrow != null)
                {
                    mSceneArrow.gameObject.SetActive(false);
                }
                GuideScene.Instance.HidenGuideLine();
            }

            // A non-empty TitleInfo is shown as the title; otherwise the title is hidden.
            if (mCurGuideItem.TitleInfo != null && mCurGuideItem.TitleInfo.Length > 0)
            {
                GuideScene.Instance.GetGuideFightMainProxy().ShowTitileInfo(mCurGuideItem.TitleInfo);
            }
            else
            {
                GuideScene.Instance.GetGuideFightMainProxy().HidenTitleInfo();
            }
        }

        //文本内容显示
        GuideTalkType talkType = mCurGuideItem.GetGuideTalkType();
        // The Self and AI talk types show Info in a bubble over the player or the AI snake,
        // through GuideScene's fight UI.
        if (talkType == GuideTalkType.Talk_Self)
        {
            GuideScene.Instance.GetGuideFightMainProxy().SetPaoPao(mCurGuideItem.Info, true);
        }
        else if (talkType == GuideTalkType.Talk_AI)
        {
            GuideScene.Instance.GetGuideFightMainProxy().SetPaoPao(mCurGuideItem.Info, false);
        }
        else if (talkType == GuideTalkType.Talk_BaiNiangZi)
        {
            // The portrait sits beside the highlight box. Left shifts it left of the box centre by
            // half the box width plus 225 when SetBox has sized the box from a collider (a
            // 300-wide box gives 375), else by 450. Right mirrors the shift and flips the sprite.
            // _infoRoot goes to x 320 or -320, on the side opposite the shift.
            GuideIconPosType posType = mCurGuideItem.GetIconPosType();
            if (posType == GuideIconPosType.Left)
            {
                mGuideView._info.flip = UIBasicSprite.Flip.Nothing;
                mGuideView._info.gameObject.transform.position = mGuideView._box.gameObject.transform.position;
                Vector3 _pos = mGuideView._info.gameObject.transform.localPosition;
                if (mHaveBoxSize)
                {
                    _pos.x -= mGuideView._box.size.x / 2 + 225;//边界框宽度不发生变化，求得预设工具的中心点到边界框最左侧的距离 
                }
                else
                {
                    _pos.x -= 450;//边界框宽度不发生变化，求得预设工具的中心点到边界框最左侧的距离 
                }
                mGuideView._info.gameObject.transform.localPosition = _pos;

                _pos = mGuideView._infoRoot.localPosition;
                _pos.x = 320;
                mGuideView._infoRoot.localPosition = _pos;
            }
            else if (posType == GuideIconPosType.Right)
            {
                mGuideView._info.flip = UIBasicSprite.Flip.Horizontally;
                mGuideView._info.gameObject.transform.position = mGuideView._box.gameObject.transform.position;
                Vector3 _pos = mGuideView._info.gameObject.transform.localPosition;

                if (mHaveBoxSize)
                {
                    _pos.x += mGuideView._box.size.x / 2 + 225;
                }
                else
                {
                    _pos.x += 450;
                }
                mGuideView._info.gameObject.transform.localPosition = _pos;

                _pos = mGuideView._infoRoot.localPosition;
                _pos.x = -320;
                mGuideView._infoRoot.localPosition = _pos;
            }

            // Any other icon position keeps the portrait's previous placement but still updates
            // its text.
            mGuideView._infoLabel.text = mCurGuideItem.Info;
            mGuideView._info.gameObject.SetActive(true);
        }
        else
        {
            mGuideView._info.gameObject.SetActive(false);
        }

        if (mCurGuideItem.ShowFiger == 1)
        {
            // The finger is placed once from the box position set above; the 0.5 s SetBox refresh
            // moves the box but not the finger.
            mGuideView._figer.transform.localPosition = mGuideView._box.gameObject.transform.localPosition + OffLocal;

            // TimeLimitGuide step 3 uses the directional finger animation (right, 150); other
            // steps use the 0.5 variant.
            if (mCurType == GuideType.TimeLimitGuide && mCurStep == 3)
            {
                mFiger.StartAnim(TextData.Guide_Figer, Vector3.right, 150);
            }
            else
            {
                mFiger.StartAnim(TextData.Guide_Figer, 0.5f);
            }

            mGuideView._figer.SetActive(true);
        }
        else
        {
            mGuideView._figer.SetActive(false);
        }

        if (mCurGuideItem.ShowEffect == 1)
        {
            // The ring is also placed once, from the box position set above.
            mEffect.transform.localPosition = mGuideView._box.gameObject.transform.localPosition;
            mEffect.gameObject.SetActive(true);
        }
        else
        {
            mEffect.gameObject.SetActive(false);
        }

        // A step with no TargetPath hides the box and finger even when ShowFiger is 1, because
        // this check runs after that setting.
        if (mCurGuideItem.TargetPath == null || mCurGuideItem.TargetPath.Length == 0)
        {
            mGuideView._figer.SetActive(false);
            mGuideView._box.gameObject.SetActive(false);
        }
        else
        {
            mGuideView._box.gameObject.SetActive(true);
        }

        if (mCurGuideItem.Voice != null && mCurGuideItem.Voice.Length > 0)
        {
            Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, mCurGuideItem.Voice);
        }
        // Cleared after the portrait layout, so its value reflects only later SetBox calls (the
        // 0.5 s refresh or the next step's).
        mHaveBoxSize = false;
    }

    /// <summary>
    /// Enables the background's BoxCollider2D so background clicks can reach OnBG.
    /// </summary>
    public void AddBGEvent()
    {
        mGuideView._bg.gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Timer callback of wait steps. It unregisters itself first so it fires only once, then
    /// advances.
    /// </summary>
    private void WaitingTime()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(WaitingTime);
        NextStep();
    }

    /// <summary>
    /// Stores -1 as the record for the current type, then resets the step state so GuideRunning
    /// returns false, and closes the view. mCurGuideItem is null afterwards, and mCurStep is left
    /// at 0 rather than -1.
    /// </summary>
    public void SetGuideOver()
    {
        GuideDefine.SetGuideRecode(mCurType, -1);

        mEffect.gameObject.SetActive(false);

        mCurGuideItem = null;
        mAllStepCount = 0;
        mTarget = null;
        mCurStep = 0;
        mCurType = GuideType.None;
        mGuideList = null;
        OnClose();
    }

    /// <summary>
    /// Closes the receive panel and opens the loading popup; the popup's callback LoadOverUI enters
    /// TimeLimitScene.
    /// </summary>
    private void EnterTimeLimit()
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<ItemLoadingProxy>(UI_SkinID.UI_Loading, LoadOverUI);
	}

    /// <summary>
    /// Callback of the receive panel shown when TimeLimitGuide ends. If BackstageLoading has
    /// already finished its base loading, EnterTimeLimit runs now; otherwise it is set as that
    /// loader's completion callback.
    /// </summary>
    private void LoadOverUI2(UIInfo info)
    {
        if (SingletonExtendMono<BackstageLoading>.Instance.m_LoadingBaseOver)
        {
            EnterTimeLimit();
        }
        else
        {
            SingletonExtendMono<BackstageLoading>.Instance.mLoadingOverCallBack = EnterTimeLimit;
        }
    }
    /// <summary>
    /// Records the finished step for the type, then moves on. Example: with 5 items, leaving step 4
    /// makes mCurStep 5, which is &gt;= 5, so the guide ends. A finishing TimeLimitGuide first sets
    /// the fight type to ITEM, shows the receive panel and sends CgSyncTime, and then SetGuideOver
    /// runs.
    /// </summary>
    public void NextStep()
    {
        GuideDefine.SetGuideRecode(mCurType, mCurStep);
        mCurStep++;

        if (mCurStep >= mAllStepCount)
        {
            if (mCurType == GuideType.TimeLimitGuide)
            {
                FightSceneBase._FightType = PsRoomType.ITEM;
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle, LoadOverUI2);
                Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgSyncTime>(1050);
            }
            SetGuideOver();

            return;
        }
        else
        {
            mEffect.gameObject.SetActive(false);
        }

        // Clearing mTarget and the update delegate makes the next click step look up its own
        // target and stops box refreshes for the old one. SetGuide registers OnUpdate again when
        // it needs it.
        mTarget = null;

        mCurGuideItem = mGuideList[mCurStep];

        mGuideView.SetUpdateDelegate(null);

        SetGuide();
    }

    /// <summary>
    /// Loading popup callback: starts entering TimeLimitScene and sets the popup's label.
    /// </summary>
    private void LoadOverUI(UIInfo info)
    {
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<TimeLimitScene>("TimeLimitScene");
        ItemLoadingProxy _proxy = info.m_ViewBaseProxy as ItemLoadingProxy;
        _proxy.SetInfo("加载中");
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mGuideView = null;
    }
}
