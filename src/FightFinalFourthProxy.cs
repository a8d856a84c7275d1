/*
 * Shows the end-of-match result screen and animates the player's grade change. OnInit builds the
 * view, hooks the buttons and loads three effects. It also parks every panel off-screen and
 * hidden. SetData must run before AddExp: it fills the score labels and sets MYAddScore, ispunish,
 * IsHisToryHight and MyRoomType, which the later steps read. AddExp then starts a chain of
 * TimeEventManger callbacks: MoveTiao slides the panels in, UpDataDuanwei chooses a bar animation,
 * and the UpDataWidth methods tick the fill bar and counter until PlayerGradeScore is committed
 * and SetJudgeTheBest reveals the final state. OnClose removes every one of those callbacks.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Protocol;
using System;

public class FightFinalFourthProxy : FrameBase.BaseViewProxy
{
    /// <summary>
    /// Typed reference to the same object as mView, assigned in OnInit and cleared in OnDestroy.
    /// </summary>
    FightFinalFourthView mFightFinalFourthView;
    /// <summary>
    /// Instance of Q_Effect017 under the grade sprite, kept hidden until a grade change without
    /// isPoSui. It is null until its asynchronous load completes, which is why callers check it.
    /// </summary>
    GameObject LittleUp;
    /// <summary>
    /// Instance of Q_Effect059 shown when isPoSui is set. It covers the screen until OnClickBG
    /// hides it.
    /// </summary>
    GameObject BigUp;
    /// <summary>
    /// Material of the "duanwei (1)" mesh inside BigUp; it receives the icon for the new score.
    /// </summary>
    Material Bigto;
    /// <summary>
    /// Material of the "duanwei" mesh inside BigUp; it receives the icon for the score before the
    /// match.
    /// </summary>
    Material Bigfrom;
    /// <summary>
    /// Gate for OnClickBG. OnOpen sets it false and OpenBtn sets it true 2.5 s after BigUp appears.
    /// </summary>
    bool CanBtn;
    /// <summary>
    /// Set by SetData when this match's fightScore beats the stored best. It makes UpDataWidth
    /// count _best upward and makes SetJudgeTheBest show _newbest.
    /// </summary>
    bool IsHisToryHight;
    /// <summary>
    /// Score change from the result. It is added to PlayerGradeScore exactly once, when a width
    /// animation finishes. In MATCH/FIGHT rooms with no matching roleId, it keeps whatever value an
    /// earlier SetData left.
    /// </summary>
    int MYAddScore;
    /// <summary>
    /// True when the player's punish value is nonzero, in either sign. MoveTiao step 2 then shows
    /// _DXBG.
    /// </summary>
    bool ispunish;
    /// <summary>
    /// Only FIGHT and MATCH rooms slide in the third (_CHBG) panel.
    /// </summary>
    PsRoomType MyRoomType;
    GcRoomFightResult MyResult;
    /// <summary>
    /// Step index for MoveTiao, from 0 to 4. It is reset to 0 when the sequence ends and again in
    /// AddExp.
    /// </summary>
    int MoveTiaoNum;
    /// <summary>
    /// Target fill fraction for the new score within the grade band that contains it. It is
    /// computed once by UpDataDuanwei.
    /// </summary>
    float WillWidth;
    /// <summary>
    /// Chosen in UpDataDuanwei. It selects the BigUp effect over LittleUp and keeps SetJudgeTheBest
    /// from showing the back/again buttons.
    /// </summary>
    bool isPoSui;
    /// <summary>
    /// Each on-screen position has an off-screen twin at x = -500 with the same y, so panels slide
    /// in horizontally.
    /// </summary>
    private Vector3 GetScorePos = new Vector3(40, 140, 0);
    private Vector3 InitGetScorePosInit = new Vector3(-500, 140, 0);

    /// <summary>
    /// Three score slots on one row, spaced 300 units apart.
    /// </summary>
    Vector3 JCPos = new Vector3(-35, 34, 0);
    Vector3 BXPos = new Vector3(265, 34, 0);
    Vector3 CHPos = new Vector3(565, 34, 0);
    Vector3 InitPos = new Vector3(-500, 34, 0);

    Vector3 GradeSliderPos = new Vector3(480, -70, 0);
    Vector3 InitGradeSliderPos = new Vector3(-500, -70, 0);

    Vector3 GreadeBestPos = new Vector3(15, -160, 0);
    Vector3 InitGreadeBestPos = new Vector3(-500, -160, 0);

    #region ViewScript

    /// <summary>
    /// Runs once per view object. Everything is put into its pre-animation state here so that
    /// MoveTiao can tween panels from known starting points.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new FightFinalFourthView(obj);
        mFightFinalFourthView = mView as FightFinalFourthView;
        UIEventListener.Get(mFightFinalFourthView._back).onClick += OnClickNext;
        UIEventListener.Get(mFightFinalFourthView._again).onClick += OnClickAgain;
        UIEventListener.Get(mFightFinalFourthView._share).onClick += OnClickShareButton;
        UIEventListener.Get(mFightFinalFourthView._bg).onClick += OnClickBG;

        // The trailing -1 and 1 reach LoadEffect as data[1] and data[2]: child 0 of Q_Effect012
        // gets rendererOffset -1 and every other child gets 1. Both are relative to _gradeSpr.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect012", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab,
         mFightFinalFourthView._gradeSpr.transform, -1, 1);

        // No offsets are passed, because LoadEffectLitterUp reads only data[0].
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect017", LoadType.Type_UnFightEffect, LoadEffectLitterUp, TextData.Asset_Prefab,
       mFightFinalFourthView._gradeSpr.transform);

        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect059", LoadType.Type_UnFightEffect, LoadEffectBigUp, TextData.Asset_Prefab, mFightFinalFourthView._this.transform);

        mFightFinalFourthView._back.transform.localPosition = new Vector3(-358, -421, 0);
        mFightFinalFourthView._again.transform.localPosition = new Vector3(358, -421, 0);

        mFightFinalFourthView._newbest.gameObject.SetActive(false);
        mFightFinalFourthView._RankP.gameObject.SetActive(false);
        mFightFinalFourthView._AddScoreBG.localPosition = InitGetScorePosInit;
        mFightFinalFourthView._AddScoreBG.gameObject.SetActive(false);
        // A chained assignment places all three score panels at the same off-screen InitPos.
        mFightFinalFourthView._JCBG.transform.localPosition = mFightFinalFourthView._BXBG.transform.localPosition = mFightFinalFourthView._CHBG.transform.localPosition = InitPos;
        mFightFinalFourthView._JCBG.gameObject.SetActive(false);
        mFightFinalFourthView._BXBG.gameObject.SetActive(false);
        mFightFinalFourthView._CHBG.gameObject.SetActive(false);
        mFightFinalFourthView._DXBG.gameObject.SetActive(false);
        mFightFinalFourthView._GradeBG.transform.localPosition = InitGradeSliderPos;
        mFightFinalFourthView._GradeBG.gameObject.SetActive(false);
        mFightFinalFourthView._bestBG.transform.localPosition = InitGreadeBestPos;
        mFightFinalFourthView._bestBG.gameObject.SetActive(false);
        mFightFinalFourthView._share.SetActive(false);
        mFightFinalFourthView._back.SetActive(false);
        mFightFinalFourthView._again.SetActive(false);
        // Clears any timed callback left from earlier use, so a fresh view starts with nothing
        // pending.
        OnClose();
    }

    /// <summary>
    /// Returns to the normal button layout: back and again visible, share hidden. ShareOver calls
    /// it with a null sender.
    /// </summary>
    void OnClickShareBack(GameObject obj)
    {
        mFightFinalFourthView._again.SetActive(true);
        mFightFinalFourthView._back.SetActive(true);
        mFightFinalFourthView._share.SetActive(false);
    }

    /// <summary>
    /// Inserts two spaces after the first character and one after the second; for example "ABCD"
    /// becomes "A  B CD". A string shorter than two characters throws IndexOutOfRangeException at
    /// str[1].
    /// </summary>
    string SetGradeName1Value(string str)
    {
        string ScoreString = str[0].ToString() + "  " + str[1].ToString() + " " + str.Remove(0, 2);
        return ScoreString;
    }

    void OnClickShareButton(GameObject obj)
    {
        SingletonExtendMono<ShareManager>.Instance.ShareImage("ShareTex.png","萌蛇联盟","一起来Happy吧!",false);
    }

    /// <summary>
    /// Ignored until OpenBtn has run after a BigUp effect. A tap then dismisses the effect and
    /// restores the panel that SetAllShow(false) hid.
    /// </summary>
    void OnClickBG(GameObject obj)
    {
        if (CanBtn)
        {
            BigUp.SetActive(false);
            SetAllShow(true);
        }
    }

    /// <summary>
    /// The main panel and both navigation buttons are toggled together. Share is hidden whatever
    /// the argument.
    /// </summary>
    void SetAllShow(bool Show)
    {
        mFightFinalFourthView._allbg.gameObject.SetActive(Show);
        mFightFinalFourthView._back.SetActive(Show);
        mFightFinalFourthView._again.SetActive(Show);
        mFightFinalFourthView._share.SetActive(false);
    }

    /// <summary>
    /// Restores the buttons and clears mShareOver, so the handler does not run again on a later
    /// share.
    /// </summary>
    void ShareOver()
    {
        OnClickShareBack(null);
        SingletonExtendMono<ShareManager>.Instance.mShareOver = null;
    }

    /// <summary>
    /// Parents the effect under data[0] with zero position and unit scale. It caches two child mesh
    /// materials so the grade-change code can swap their textures later without another lookup.
    /// </summary>
    void LoadEffectBigUp(UnityEngine.Object obj, params object[] data)
    {
        Transform parentGo = data[0] as Transform;
        BigUp = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform goTransform = BigUp.transform;
        goTransform.SetParent(parentGo.transform);
        goTransform.localPosition = CommonUtil.V3Zero;
        goTransform.localScale = CommonUtil.V3One;
        Bigfrom = BigUp.transform.Find("duanweishengji/duanweidong/duanwei").gameObject.GetComponent<MeshRenderer>().material;
        Bigto = BigUp.transform.Find("duanweishengji/duanweidong/duanwei (1)").GetComponent<MeshRenderer>().material;
        BigUp.SetActive(false);
    }


    void LoadEffectLitterUp(UnityEngine.Object obj, params object[] data)
    {
        Transform parentGo = data[0] as Transform;
        LittleUp = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform goTransform = LittleUp.transform;
        goTransform.SetParent(parentGo.transform);
        goTransform.localPosition = CommonUtil.V3Zero;
        goTransform.localScale = CommonUtil.V3One;
        LittleUp.SetActive(false);
    }

    /// <summary>
    /// Wraps every child of the effect in a UIEffectQueue tied to the parent widget. Child 0 gets
    /// firstOffset and all later children get otherOffset, so the first layer can be ordered
    /// differently from the rest.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parentGo = data[0] as Transform;
        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform goTransform = go.transform;
        goTransform.SetParent(parentGo.transform);
        goTransform.localPosition = CommonUtil.V3Zero;
        goTransform.localScale = CommonUtil.V3One;

        int ChildCount = goTransform.childCount;
        Transform TempP;
        UIEffectQueue tempE;

        int firstOffset = (int)data[1];
        int otherOffset = (int)data[2];

        for (int i = 0; i < ChildCount; i++)
        {
            if (i != 0)
            {
                TempP = goTransform.GetChild(i);
                tempE = TempP.gameObject.AddComponent<UIEffectQueue>();
                tempE.basewidget = parentGo.gameObject;
                tempE.rendererOffset = otherOffset;
            }
            else
            {
                TempP = goTransform.GetChild(i);
                tempE = TempP.gameObject.AddComponent<UIEffectQueue>();
                tempE.basewidget = parentGo.gameObject;
                tempE.rendererOffset = firstOffset;
            }
        }
    }

    #endregion

    #region 生命周期

    /// <summary>
    /// Each opening starts with background taps disabled, until a new BigUp animation has played
    /// out.
    /// </summary>
    public override void OnOpen()
    {
        CanBtn = false;
        base.OnOpen();
    }

    void OnClickNext(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>(SceneType.MainScene.ToString(), null, false);
    }

    /// <summary>
    /// Passes the stored result to FinalScene as scene data.
    /// </summary>
    void OnClickAgain(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<FinalScene>(SceneType.FinalScene.ToString(), MyResult, false);
    }

    /// <summary>
    /// Enters TimeLimitScene; the info argument is not read.
    /// </summary>
    void LoadOverUI(UIInfo info)
    {
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<TimeLimitScene>(SceneType.TimeLimitScene.ToString());
    }

    /// <summary>
    /// Resets the flags, then reads the player's entry by room type. ITEM and PUBG read
    /// result.owner. MATCH and FIGHT search both teams for the local roleId. Room types outside
    /// these four leave the score labels and MYAddScore as they were.
    /// </summary>
    public void SetData(GcRoomFightResult result)
    {
        MyResult = result;
        ispunish = false;
        MyRoomType = result.type;
        IsHisToryHight = false;
        // Filled before the comparisons below, so _best shows the previous best until
        // SetJudgeTheBest or the UpDataWidth counting changes it.
        mFightFinalFourthView._best.text = Singleton<PlayerInfoManager>.Instance.BestGradeScore + string.Empty;
        if (result.type == PsRoomType.ITEM)
        {
            // rankP is divided by 100 to give the percentage; for example, rankP 8523 displays as
            // 85.23.
            mFightFinalFourthView._RankP.text = "您已超过全服  " + (result.owner.rankP / 100f).ToString() + "%  玩家";
            MYAddScore = result.owner.score;
            mFightFinalFourthView._JCBG.text = "排名";
            mFightFinalFourthView._BXBG.text = "击杀";
            // Positive values get a "+" prefix. Zero and negative values are printed as they are,
            // so -3 stays "-3" and 0 shows "0".
            if (result.owner.scoreitemrank<=0)
            {
                mFightFinalFourthView._jcScore.text = result.owner.scoreitemrank + string.Empty; 
            }
            else
            {
                mFightFinalFourthView._jcScore.text = "+" + result.owner.scoreitemrank;
            }
            if (result.owner.scoreitemkill <= 0)
            {
                mFightFinalFourthView._bxScore.text = result.owner.scoreitemkill + string.Empty;
            }
            else
            {
                mFightFinalFourthView._bxScore.text = "+" + result.owner.scoreitemkill;
            }
            // The stored best is updated now. The label only catches up at the end of the
            // animation.
            if (result.owner.fightScore > Singleton<PlayerInfoManager>.Instance.BestGradeScore)
            {
                IsHisToryHight = true;
                Singleton<PlayerInfoManager>.Instance.BestGradeScore = result.owner.fightScore;
            }
        }
        else  if (result.type == PsRoomType.PUBG)
        {
            Debug.Log(result.owner.rankP + "全服排名");
            mFightFinalFourthView._RankP.text = "您已超过全服  " + (result.owner.rankP / 100f).ToString() + "%  玩家";
            MYAddScore = result.owner.score;
            mFightFinalFourthView._JCBG.text = "排名";
            mFightFinalFourthView._BXBG.text = "击杀";
            if (result.owner.scoreitemrank <= 0)
            {
                mFightFinalFourthView._jcScore.text = result.owner.scoreitemrank + string.Empty;
            }
            else
            {
                mFightFinalFourthView._jcScore.text = "+" + result.owner.scoreitemrank;
            }
            if (result.owner.scoreitemkill <= 0)
            {
                mFightFinalFourthView._bxScore.text = result.owner.scoreitemkill + string.Empty;
            }
            else
            {
                mFightFinalFourthView._bxScore.text = "+" + result.owner.scoreitemkill;
            }
            if (result.owner.fightScore > Singleton<PlayerInfoManager>.Instance.BestGradeScore)
            {
                IsHisToryHight = true;
                Singleton<PlayerInfoManager>.Instance.BestGradeScore = result.owner.fightScore;
            }
        }
        else  if (result.type == PsRoomType.MATCH || result.type == PsRoomType.FIGHT)
        {
            // The loop runs to the longer team's length. Each branch checks its own index bound,
            // so teams of unequal size never index past a list. At each index the blue entry is
            // tested before the red one.
            int roleNum = Math.Max(result.team.reds.Count, result.team.bules.Count);
            mFightFinalFourthView._JCBG.text = "基础";
            mFightFinalFourthView._BXBG.text = "表现";
            mFightFinalFourthView._CHBG.text = "称号";
            for (int i = 0; i < roleNum; i++)
            {
                if (i < result.team.bules.Count && result.team.bules[i].roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
                {
                    Debug.Log(result.team.bules[i].rankP + "全服排名");
                    mFightFinalFourthView._RankP.text = "您已超过全服  " + (result.team.bules[i].rankP / 100f).ToString() +"%  玩家"; 
                    MYAddScore = result.team.bules[i].score;
                    if (result.team.bules[i].scorebattlesucc <= 0)
                    {
                        mFightFinalFourthView._jcScore.text = result.team.bules[i].scorebattlesucc + string.Empty;
                    }
                    else
                    {
                        mFightFinalFourthView._jcScore.text = "+" + result.team.bules[i].scorebattlesucc;
                    }
                    if (result.team.bules[i].scorebattleshow <= 0)
                    {
                        mFightFinalFourthView._bxScore.text = result.team.bules[i].scorebattleshow + string.Empty;
                    }
                    else
                    {
                        mFightFinalFourthView._bxScore.text = "+" + result.team.bules[i].scorebattleshow;
                    }
                    if (result.team.bules[i].scorebattlechneghao <= 0)
                    {
                        mFightFinalFourthView._chScore.text = result.team.bules[i].scorebattlechneghao + string.Empty;
                    }
                    else
                    {
                        mFightFinalFourthView._chScore.text = "+" + result.team.bules[i].scorebattlechneghao;
                    }
                    // Any nonzero punish counts, whatever its sign. _dxScore shows the raw value
                    // with no "+" prefix.
                    if (result.team.bules[i].punish != 0)
                    {
                        ispunish = true;
                        mFightFinalFourthView._dxScore.text = result.team.bules[i].punish + string.Empty;
                    }
                    if (result.team.bules[i].fightScore > Singleton<PlayerInfoManager>.Instance.BestGradeScore)
                    {
                        IsHisToryHight = true;
                        Singleton<PlayerInfoManager>.Instance.BestGradeScore = result.team.bules[i].fightScore;
                    }
                    break;
                }
                else if (i < result.team.reds.Count && result.team.reds[i].roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
                {
                    Debug.Log(result.team.reds[i].rankP + "全服排名");
                    mFightFinalFourthView._RankP.text = "您已超过全服  " + (result.team.reds[i].rankP / 100f).ToString() + "%  玩家"; 
                    MYAddScore = result.team.reds[i].score;
                    if (result.team.reds[i].scorebattlesucc <= 0)
                    {
                        mFightFinalFourthView._jcScore.text = result.team.reds[i].scorebattlesucc + string.Empty;
                    }
                    else
                    {
                        mFightFinalFourthView._jcScore.text = "+" + result.team.reds[i].scorebattlesucc;
                    }
                    if (result.team.reds[i].scorebattleshow <= 0)
                    {
                        mFightFinalFourthView._bxScore.text = result.team.reds[i].scorebattleshow + string.Empty;
                    }
                    else
                    {
                        mFightFinalFourthView._bxScore.text = "+" + result.team.reds[i].scorebattleshow;
                    }
                    if (result.team.reds[i].scorebattlechneghao <= 0)
                    {
                        mFightFinalFourthView._chScore.text = result.team.reds[i].scorebattlechneghao + string.Empty;
                    }
                    else
                    {
                        mFightFinalFourthView._chScore.text = "+" + result.team.reds[i].scorebattlechneghao;
                    }
                    if (result.team.reds[i].punish != 0)
                    {
                        ispunish = true;
                        mFightFinalFourthView._dxScore.text = result.team.reds[i].punish + string.Empty;
                    }
                    if (result.team.reds[i].fightScore > Singleton<PlayerInfoManager>.Instance.BestGradeScore)
                    {
                        IsHisToryHight = true;
                        Singleton<PlayerInfoManager>.Instance.BestGradeScore = result.team.reds[i].fightScore;
                    }
                    break;   
                }
            }
        }
        // Same sign formatting as the breakdown labels: 5 shows "+5", while 0 and -5 show as they
        // are.
        if(MYAddScore>0)
{
    mFightFinalFourthView._AddScore.text ="+" + MYAddScore;
}
else
{
    mFightFinalFourthView._AddScore.text = MYAddScore + string.Empty;
}

    }

    /// <summary>
    /// Call after SetData. It draws the bar and icon for the score before this match, fades the
    /// panel in over 0.5 s, and starts MoveTiao at 0.3 s intervals.
    /// </summary>
    public void AddExp()
    {
        int CurrentHightGrade = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore;
        float lowerLimitGrade = Singleton<BeltManager>.Instance.GetGradeLow(CurrentHightGrade);
        float gapGrade = Singleton<BeltManager>.Instance.GetGradeUpDown(CurrentHightGrade);
        // The fill is the position inside the current grade band. For example, score 1250 with a
        // band low of 1000 and a gap of 500 gives 0.5.
        mFightFinalFourthView._GradeSlider.fillAmount = (CurrentHightGrade -lowerLimitGrade) /gapGrade;
        MoveTiaoNum = 0;
        int hightPoint = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore;
        mFightFinalFourthView._gradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(hightPoint);
        mFightFinalFourthView._GradeName.text = Singleton<BeltManager>.Instance.GetGradeName(hightPoint);
        mFightFinalFourthView._GradeName1.text = SetGradeName1Value(Singleton<BeltManager>.Instance.GetGradeName(hightPoint));
        mFightFinalFourthView._allbg.alpha = 0;
        // The counter starts at the current score. The UpDataWidth ticks then change it one point
        // per tick.
        mFightFinalFourthView._GradeScore.text = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + string.Empty;
        TweenAlpha.Begin(mFightFinalFourthView._allbg.gameObject, 0.5f, 1);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f, MoveTiao, 0);
       
    }

    /// <summary>
    /// Each call does one step. Steps 0 to 3 reveal the score panel, the breakdown panels, the
    /// grade bar with the optional penalty panel, and the best panel. The fifth call removes the
    /// callback, so the sequence lasts five ticks.
    /// </summary>
    void MoveTiao()
    {
        if (MoveTiaoNum == 0)
        {
            mFightFinalFourthView._AddScoreBG.gameObject.SetActive(true);
            TweenPosition.Begin(mFightFinalFourthView._AddScoreBG.gameObject, 0.2f, GetScorePos);
            MoveTiaoNum++;
        }
        else if (MoveTiaoNum == 1)
        {
            mFightFinalFourthView._JCBG.gameObject.SetActive(true);
            TweenPosition.Begin(mFightFinalFourthView._JCBG.gameObject, 0.2f, JCPos);
            mFightFinalFourthView._BXBG.gameObject.SetActive(true);
            TweenPosition.Begin(mFightFinalFourthView._BXBG.gameObject, 0.2f, BXPos);
            if (MyRoomType == PsRoomType.FIGHT|| MyRoomType == PsRoomType.MATCH)
            {
                mFightFinalFourthView._CHBG.gameObject.SetActive(true);
                TweenPosition.Begin(mFightFinalFourthView._CHBG.gameObject, 0.2f, CHPos);
            }
            MoveTiaoNum++;
        }
        else if (MoveTiaoNum == 2)
        {
            if (ispunish)
            {
                mFightFinalFourthView._DXBG.gameObject.SetActive(true);
            }
        
            mFightFinalFourthView._GradeBG.gameObject.SetActive(true);
            TweenPosition.Begin(mFightFinalFourthView._GradeBG.gameObject, 0.2f, GradeSliderPos);
            MoveTiaoNum++;
        }
        else if (MoveTiaoNum == 3)
        {
            mFightFinalFourthView._bestBG.gameObject.SetActive(true);
            TweenPosition.Begin(mFightFinalFourthView._bestBG.gameObject, 0.2f, GreadeBestPos);
            // Once the best panel is moving, the bar animation starts 0.5 s later.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, UpDataDuanwei, 0);
            MoveTiaoNum++;
        }
        else
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MoveTiao);
            MoveTiaoNum = 0;
        }
    }

    /// <summary>
    /// Final state after the counter and bar settle. It shows the rank text and the new-best marks.
    /// The buttons are shown only when no BigUp effect is covering the screen; in that case they
    /// return through OnClickBG.
    /// </summary>
    void SetJudgeTheBest()
    {
        mFightFinalFourthView._RankP.gameObject.SetActive(true);
        if (IsHisToryHight)
        {
            mFightFinalFourthView._newbest.gameObject.SetActive(true);
            // On a new best, _GradeScore is replaced with BestGradeScore, overriding the
            // PlayerGradeScore value the caller has just written.
            mFightFinalFourthView._best.text = Singleton<PlayerInfoManager>.Instance.BestGradeScore + string.Empty;
            mFightFinalFourthView._GradeScore.text = Singleton<PlayerInfoManager>.Instance.BestGradeScore + string.Empty;
        }
        if (!isPoSui)
        {
            mFightFinalFourthView._back.SetActive(true);
            mFightFinalFourthView._again.SetActive(true);
            mFightFinalFourthView._share.SetActive(false);
        }
        //加一个引导
        if(GuideProxy.Instance!=null&&GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox,2))
        {
            GuideProxy.Instance.NextStep();
        }
    }

    /// <summary>
    /// Runs once, since it removes itself, and picks one of three bar animations. UpDataWidth is
    /// used when the grade ID is unchanged, UpDataWidth1 when it rises (fill to 1, wrap, then fill
    /// to WillWidth), and UpDataWidth2 when it falls (drain to 0, reset to 1, then drain to
    /// WillWidth).
    /// </summary>
    void UpDataDuanwei()
    {
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "GradeexpMusic");
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataDuanwei);
        int CurrentHightGrade = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore;
        float lowerLimitGrade = Singleton<BeltManager>.Instance.GetGradeLow(CurrentHightGrade + MYAddScore);
        float gapGrade = Singleton<BeltManager>.Instance.GetGradeUpDown(CurrentHightGrade + MYAddScore);
        // This uses the band of the new score. For example, 1250 + 300 = 1550 in a band with low
        // 1500 and gap 500 gives (1550 - 1500) / 500 = 0.1. Only one wrap is animated, however
        // many grade IDs are crossed.
        WillWidth = ((float)CurrentHightGrade + (float)MYAddScore - lowerLimitGrade) / gapGrade;
        isPoSui = false;
     
        if (Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade) == Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade + MYAddScore))
        {
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.05f, UpDataWidth, 0);
        }
        else if (Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade) < Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade + MYAddScore))
        {
            // Grades are grouped by (id - 2) / 3 with integer division: IDs 2 to 4 form group 0
            // and IDs 5 to 7 form group 1. ID 1 also truncates to 0, so a rise from ID 1 is
            // handled separately and always sets isPoSui.
            if (Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade) == 1)
            {
                isPoSui = true;
            }
            else if ((Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade) - 2) / 3
               == (Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade + MYAddScore) - 2) / 3)
            {
                isPoSui = false;
            }
            else if ((Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade) - 2) / 3
                != (Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade + MYAddScore) - 2) / 3)
            {
                isPoSui = true;
            }
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.05f, UpDataWidth1, 0);
        }
        else
        {
            // A drop across groups also sets isPoSui. A drop from ID 2 to ID 1 stays in group 0
            // and does not.
            if ((Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade) - 2) / 3
                != (Singleton<BeltManager>.Instance.GetGradeID(CurrentHightGrade + MYAddScore) - 2) / 3)
            {
                isPoSui = true;
            }
            else
            {
                isPoSui = false;
            }
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.05f, UpDataWidth2, 0);
        }
    }

    /// <summary>
    /// Each tick closes 10% of the remaining gap to WillWidth. For example, a gap of 0.4 shrinks
    /// below 0.05 after 20 ticks (0.4 × 0.9^20 ≈ 0.049). The label moves one point per tick, so the
    /// real total is written only at the snap.
    /// </summary>
    void UpDataWidth()
    {
        mFightFinalFourthView._GradeSlider.fillAmount = Mathf.Lerp(mFightFinalFourthView._GradeSlider.fillAmount, WillWidth, 0.1f);
        // The direction depends on which side of the target the fill sits. Since Lerp never
        // overshoots, the label keeps counting the same way throughout.
        if (mFightFinalFourthView._GradeSlider.fillAmount > WillWidth)
        {
            mFightFinalFourthView._GradeScore.text = (int.Parse(mFightFinalFourthView._GradeScore.text) - 1) + string.Empty;
        }
        else
        {
            mFightFinalFourthView._GradeScore.text = (int.Parse(mFightFinalFourthView._GradeScore.text) + 1) + string.Empty;
            if (IsHisToryHight)
            {
                // _best rises only with upward ticks, and only when this match set a new best.
                mFightFinalFourthView._best.text = (int.Parse(mFightFinalFourthView._best.text) + 1) + string.Empty;
            }
        }
        // Snapping here commits MYAddScore to PlayerGradeScore. UpDataWidth, UpDataWidth3 and the
        // unchanged-grade path each do this once per animation.
        if (Mathf.Abs(mFightFinalFourthView._GradeSlider.fillAmount - WillWidth) < 0.05f)
        {
            mFightFinalFourthView._GradeSlider.fillAmount = WillWidth;
            Singleton<PlayerInfoManager>.Instance.PlayerGradeScore = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + MYAddScore;
            mFightFinalFourthView._GradeScore.text = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + string.Empty;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataWidth);
            SetJudgeTheBest();
        }
    }

    /// <summary>
    /// Second half of a grade drop. UpDataWidth2 has reset the fill to 1, and this drains it to
    /// WillWidth, decrementing the label on every tick until the same commit and SetJudgeTheBest as
    /// UpDataWidth.
    /// </summary>
    void UpDataWidth3()
    {
        mFightFinalFourthView._GradeScore.text = (int.Parse(mFightFinalFourthView._GradeScore.text) - 1) + string.Empty;
        mFightFinalFourthView._GradeSlider.fillAmount = Mathf.Lerp(mFightFinalFourthView._GradeSlider.fillAmount, WillWidth, 0.1f);
        if (Mathf.Abs(mFightFinalFourthView._GradeSlider.fillAmount - WillWidth) < 0.05f)
        {
            mFightFinalFourthView._GradeSlider.fillAmount = WillWidth;
            Singleton<PlayerInfoManager>.Instance.PlayerGradeScore = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + MYAddScore;
            mFightFinalFourthView._GradeScore.text = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + string.Empty;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataWidth3);
            SetJudgeTheBest();
        }
    }

    /// <summary>
    /// First half of a grade rise: fill toward 1. The snap threshold is 0.09 because Lerp only
    /// approaches 1 asymptotically; once the fill passes 0.91, it resets to 0 and hands off to
    /// UpDataWidth to fill the new band.
    /// </summary>
    void UpDataWidth1()
    {
        mFightFinalFourthView._GradeSlider.fillAmount = Mathf.Lerp(mFightFinalFourthView._GradeSlider.fillAmount, 1, 0.1f);
        mFightFinalFourthView._GradeScore.text = (int.Parse(mFightFinalFourthView._GradeScore.text) + 1) + string.Empty;
        if (Mathf.Abs(mFightFinalFourthView._GradeSlider.fillAmount - 1) < 0.09f)
        {
            mFightFinalFourthView._GradeSlider.fillAmount = 0;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataWidth1);
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.05f, UpDataWidth, 0);
            // Read before any commit, so it still holds the score from before the match. It
            // supplies the old icon for Bigfrom.
            int CurrentHightGrade = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore;
            mFightFinalFourthView._gradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + MYAddScore);
            mFightFinalFourthView._GradeName.text = Singleton<BeltManager>.Instance.GetGradeName(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + MYAddScore);
            mFightFinalFourthView._GradeName1.text = SetGradeName1Value(mFightFinalFourthView._GradeName.text);
            //段位破碎
            if (isPoSui)
            {
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "ResultGradeBigUp");
                Texture mainTexture = SingletonExtendMono<ResourceManager>.Instance.LoadResources(Singleton<BeltManager>.Instance.GetGradeIcon(CurrentHightGrade), LoadType.Type_UITex, TextData.Asset_Png) as Texture;
                Bigfrom.SetTexture("_MainTex", mainTexture);
                Bigto.SetTexture("_MainTex", SingletonExtendMono<ResourceManager>.Instance.LoadResources(Singleton<BeltManager>.Instance.GetGradeIcon(CurrentHightGrade + MYAddScore), LoadType.Type_UITex, TextData.Asset_Png) as Texture);
                BigUp.SetActive(true);
                // The result panel is hidden while BigUp plays. UpDataWidth keeps running, and
                // SetJudgeTheBest leaves the buttons hidden because isPoSui is set.
                SetAllShow(false);
                // After 2.5 s OpenBtn enables the background tap that dismisses the effect.
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2.5f, OpenBtn);
            }
            else
            {
                if (LittleUp != null)
                {
                    LittleUp.SetActive(true);
                }
                mFightFinalFourthView._gradeSpr.gameObject.SetActive(true);
                mFightFinalFourthView._gradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + MYAddScore);
                mFightFinalFourthView._GradeName.text = Singleton<BeltManager>.Instance.GetGradeName(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + MYAddScore);
                mFightFinalFourthView._GradeName1.text = SetGradeName1Value(mFightFinalFourthView._GradeName.text);
            }
        }
    }

    /// <summary>
    /// First half of a grade drop: drain toward 0 until under 0.01. For example, starting at 0.5
    /// this takes 38 ticks (0.5 × 0.9^38 ≈ 0.009). It then reloads the icons for the new score and
    /// chooses between the BigUp and LittleUp effects the same way UpDataWidth1 does.
    /// </summary>
    void UpDataWidth2()
    {
        mFightFinalFourthView._GradeSlider.fillAmount = Mathf.Lerp(mFightFinalFourthView._GradeSlider.fillAmount, 0, 0.1f);
        mFightFinalFourthView._GradeScore.text = (int.Parse(mFightFinalFourthView._GradeScore.text) + 1) + string.Empty;
        if (Mathf.Abs(mFightFinalFourthView._GradeSlider.fillAmount) < 0.01f)
        {
            mFightFinalFourthView._GradeSlider.fillAmount = 1;
            int CurrentHightGrade = Singleton<PlayerInfoManager>.Instance.PlayerGradeScore;
            mFightFinalFourthView._gradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + MYAddScore);
            mFightFinalFourthView._GradeName.text = Singleton<BeltManager>.Instance.GetGradeName(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore + MYAddScore);
            mFightFinalFourthView._GradeName1.text = SetGradeName1Value(mFightFinalFourthView._GradeName.text);
            //段位破碎
            if (isPoSui)
            {
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "ResultGradeBigUp");
                Texture mainTexture = SingletonExtendMono<ResourceManager>.Instance.LoadResources(Singleton<BeltManager>.Instance.GetGradeIcon(CurrentHightGrade), LoadType.Type_UITex, TextData.Asset_Png) as Texture;
                Bigfrom.SetTexture("_MainTex", mainTexture);
                Bigto.SetTexture("_MainTex", SingletonExtendMono<ResourceManager>.Instance.LoadResources(Singleton<BeltManager>.Instance.GetGradeIcon(CurrentHightGrade + MYAddScore), LoadType.Type_UITex, TextData.Asset_Png) as Texture);
                BigUp.SetActive(true);
                SetAllShow(false);
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2.5f, OpenBtn);
            }
            else
            {
                if (LittleUp != null)
                {
                    LittleUp.SetActive(true);
                }
            }
            // This callback is removed before UpDataWidth3 is added, so only one bar animation
            // ticks at a time.
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataWidth2);
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.05f, UpDataWidth3);
        }
    }

    /// <summary>
    /// Runs once, since it removes itself, and turns on the dismissal tap.
    /// </summary>
    void OpenBtn()
    {
        CanBtn = true;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBtn);
    }

    /// <summary>
    /// Unregisters every callback this proxy schedules, so none can tick against a view that is
    /// closed or about to be destroyed.
    /// </summary>
    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBtn);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataWidth1);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataWidth);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataWidth3);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataWidth2);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MoveTiao);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataDuanwei);
        base.OnClose();
    }

    /// <summary>
    /// OnClose runs first, so all timed callbacks are removed before the view reference is cleared.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mFightFinalFourthView = null;
    }
    #endregion
}
