/*
 * Drives a list of mission rows and a progress bar with four reward boxes. OnInit binds the view,
 * the box sprites and their effect holders, takes the mission list held by GlobalMessageHandler,
 * starts a coroutine that builds one TastPreProxy row per mission across frames, and then calls
 * OnOpen. The bar, its four marker sprites and the box sprites and effects all come from
 * GlobalMessageHandler.DayActivityData and RewardActivityData, measured against the threshold
 * array from LivenessManager.GetOpneBoxNeed(). A box click sends a reward request only for the
 * next unclaimed box. AginSort marks a mission, re-sorts the rows and animates the bar through a
 * time event, which OnClose removes.
 */
using UnityEngine;
using System;
using Protocol;
using FrameBase;
using System.Collections.Generic;
using System.Collections;

public class QuesyProxy : BaseViewProxy
{
    /// <summary>
    /// Typed alias of the inherited mView, set in OnInit and cleared in OnDestroy.
    /// </summary>
    QuesyView mQuesyView;
    QuesyViewData mQuesyViewData;

    private UISprite[] ActivityBox;//日常活动礼包
    /// <summary>
    /// Parent transforms for the box effects; index k pairs with ActivityBox[k] and with threshold
    /// GetOpneBoxNeed()[k+1].
    /// </summary>
    private Transform[] ActivityBoxEffect;
    /// <summary>
    /// Blocks repeated reward requests: a box click clears it before sending, and in this class
    /// only OnOpen sets it back to true.
    /// </summary>
    public bool CanBtn;

    /// <summary>
    /// One row per mission, sized in InitActivityPre and filled one slot per frame by CreatPre;
    /// ChangeStateActivity reassigns missions to these rows by position.
    /// </summary>
    private TastPreProxy[] tastpres;
    /// <summary>
    /// OnInit replaces this with the list held by GlobalMessageHandler, so the status changes made
    /// in AginSort land on those shared mission objects.
    /// </summary>
    private List<PsMission> mPsMissionList = new List<PsMission>();
    private List<PsMission> mPsMissionListSort = new List<PsMission>();
    /// <summary>
    /// Stays false until CreatPre has built every row, so OnOpen skips ChangeStateActivity while
    /// tastpres still has empty slots.
    /// </summary>
    private bool CanUpData=false;
    public override void OnInit(GameObject obj)
    {

        mView = new QuesyView(obj); 
        mQuesyView = mView as QuesyView;
        ActivityBox = new UISprite[4];
        ActivityBoxEffect = new Transform[4];
        ActivityBox[0] = mQuesyView._HydBox1;
        ActivityBox[1] = mQuesyView._HydBox2;
        ActivityBox[2] = mQuesyView._HydBox3;
        ActivityBox[3] = mQuesyView._HydBox4;
        ActivityBoxEffect[0] = mQuesyView._HydEffect1;
        ActivityBoxEffect[1] = mQuesyView._HydEffect2;
        ActivityBoxEffect[2] = mQuesyView._HydEffect3;
        ActivityBoxEffect[3] = mQuesyView._HydEffect4;
        UIEventListener.Get(mQuesyView._HydBox1.gameObject).onClick += OnClickHydBox1;
        UIEventListener.Get(mQuesyView._HydBox2.gameObject).onClick += OnClickHydBox2;
        UIEventListener.Get(mQuesyView._HydBox3.gameObject).onClick += OnClickHydBox3;
        UIEventListener.Get(mQuesyView._HydBox4.gameObject).onClick += OnClickHydBox4;
            mPsMissionList = GlobalMessageHandler.mPsMissionList; 
            // StartCoroutine runs CreatPre up to its first yield at once, so the first row exists
            // before this returns; the rest arrive one per frame.
            InitActivityPre();
            CanUpData = false;
        // OnOpen runs here while CanUpData is false, so it fills the labels, bar and boxes but
        // leaves row sorting to the end of CreatPre.
        OnOpen();
    }
    /// <summary>
    /// Box 1 uses threshold index 1; no box uses index 0. The request goes out only when
    /// DayActivityData reaches this threshold and this threshold is the one right after
    /// RewardActivityData. For example, with thresholds {0,30,60,90,120} and RewardActivityData 0,
    /// only this box can send, and only once DayActivityData is at least 30.
    /// </summary>
    void OnClickHydBox1(GameObject go) 
    {
        int HaveNeedActivity = Singleton<LivenessManager>.Instance.GetOpneBoxNeed()[1];
        if (!CanBtn) {
            TipsProxy.Instance.SetData(TextData.Busy);
            return;
        }
        if (GlobalMessageHandler.DayActivityData >= HaveNeedActivity && HaveNeedActivity == JudgeNowHaveBtn(GlobalMessageHandler.RewardActivityData)){
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            // Nothing else changes locally; the box sprites change only when InitBox runs again
            // with a new RewardActivityData.
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgActivityReward>((int)Actions.ActivityReward, false);
        }
    }
    /// <summary>
    /// Same check with threshold index 2; with the example thresholds it needs RewardActivityData
    /// 30 and DayActivityData of at least 60.
    /// </summary>
    void OnClickHydBox2(GameObject go)
    {
        int HaveNeedActivity = Singleton<LivenessManager>.Instance.GetOpneBoxNeed()[2];
        if (!CanBtn) {
            TipsProxy.Instance.SetData(TextData.Busy);
            return;
        }
        if (GlobalMessageHandler.DayActivityData >= HaveNeedActivity && HaveNeedActivity == JudgeNowHaveBtn(GlobalMessageHandler.RewardActivityData)){
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgActivityReward>((int)Actions.ActivityReward, false);
        }
    }
    /// <summary>
    /// Threshold index 3; with the example thresholds it needs RewardActivityData 60 and
    /// DayActivityData of at least 90.
    /// </summary>
    void OnClickHydBox3(GameObject go)
    {
        int HaveNeedActivity = Singleton<LivenessManager>.Instance.GetOpneBoxNeed()[3];
        if (!CanBtn) {
            TipsProxy.Instance.SetData(TextData.Busy);
            return;
        }
        if (GlobalMessageHandler.DayActivityData >= HaveNeedActivity && HaveNeedActivity == JudgeNowHaveBtn(GlobalMessageHandler.RewardActivityData))
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgActivityReward>((int)Actions.ActivityReward, false);
        } 
    }
    void OnClickHydBox4(GameObject go)
    {
        // Index 4 is read before the CanBtn check, so GetOpneBoxNeed() needs at least five
        // entries; with the example thresholds this box needs RewardActivityData 90 and
        // DayActivityData of at least 120.
        int HaveNeedActivity = Singleton<LivenessManager>.Instance.GetOpneBoxNeed()[4];
        if (!CanBtn) {
            TipsProxy.Instance.SetData(TextData.Busy);
            return;
        }
        if (GlobalMessageHandler.DayActivityData >= HaveNeedActivity && HaveNeedActivity == JudgeNowHaveBtn(GlobalMessageHandler.RewardActivityData))
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgActivityReward>((int)Actions.ActivityReward, false);
        }
    }

    /// <summary>
    /// Returns the threshold after the one equal to NowHaveActive, which is the threshold of the
    /// next claimable box. It returns 0 when NowHaveActive is the last threshold or matches none.
    /// With {0,30,60,90,120}: 30 gives 60, while 120 and 45 both give 0. Because the click handlers
    /// compare against this result, a value that is not exactly a threshold lets no box with a
    /// non-zero threshold send.
    /// </summary>
    int JudgeNowHaveBtn(int NowHaveActive)
    {
        int BoxLen = Singleton<LivenessManager>.Instance.GetOpneBoxNeed().Length;
        int[] arrayBox = Singleton<LivenessManager>.Instance.GetOpneBoxNeed();
        for (int i = 0; i < BoxLen;i++ )
        {
            if (NowHaveActive == arrayBox[i])
            {
                if (i == BoxLen - 1)
                {
                    return 0;//表示宝箱全部领取完毕
                }
                else
                {
                    return arrayBox[i + 1];//表示没有领取宝箱，返回可点击宝箱
                }
            }
        }
        return 0;//表示宝箱全部领取完毕
    }
    /// <summary>
    /// 初始化宝箱状态
    /// </summary>
    public void InitBox()
    {
        // ActivityBox[k] stands for threshold arrayBox[k+1]. When RewardActivityData equals
        // arrayBox[i], boxes below i get the open sprite and boxes from i upward get the closed
        // one. With {0,30,60,90,120} and RewardActivityData 60, i is 2, so boxes 0 and 1 show open
        // and boxes 2 and 3 show closed. If no threshold matches, the sprites stay as they were.
        int BoxLen = Singleton<LivenessManager>.Instance.GetOpneBoxNeed().Length;
        int[] arrayBox = Singleton<LivenessManager>.Instance.GetOpneBoxNeed();
        for (int i = 0; i < BoxLen; i++)
        {
            if (GlobalMessageHandler.RewardActivityData == arrayBox[i])
            {
                for (int j = 0; j < i; j++)
                {
                    if (j == 0)
                    {
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxOpenStateSpr(arrayBox[j + 1]);
                    }
                    else if (j == 1)
                    {
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxOpenStateSpr(arrayBox[j + 1]);
                    }
                    else if (j == 2)
                    {
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxOpenStateSpr(arrayBox[j + 1]);
                    }
                    else if (j == 3)
                    {
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxOpenStateSpr(arrayBox[j + 1]);
                    }
                }
                // Runs up to ActivityBox.Length and reads arrayBox[n+1], reaching index 4 for the
                // last box.
                for (int n = i; n < ActivityBox.Length; n++)
                {
                    if (n == 0)
                    {
                        ActivityBox[n].spriteName = Singleton<LivenessManager>.Instance.GetBoxCloseStateSpr(arrayBox[n + 1]);
                    }
                    else if (n == 1)
                    {
                        ActivityBox[n].spriteName = Singleton<LivenessManager>.Instance.GetBoxCloseStateSpr(arrayBox[n + 1]);
                    }
                    else if (n == 2)
                    {
                        ActivityBox[n].spriteName = Singleton<LivenessManager>.Instance.GetBoxCloseStateSpr(arrayBox[n + 1]);
                    }
                    else if (n == 3)
                    {
                        ActivityBox[n].spriteName = Singleton<LivenessManager>.Instance.GetBoxCloseStateSpr(arrayBox[n + 1]);
                    }
                }
            }   
        }
       // Walks thresholds from index 1 and acts on box m-1. A box whose threshold DayActivityData
       // has reached but RewardActivityData has not gets the effect and a forward rotation tween.
       // A reached box that has been claimed has its tween disabled and its rotation zeroed. A
       // DayActivityData of 0 leaves every box untouched.
       for (int m = 1; m < BoxLen; m++)
        {
            if (GlobalMessageHandler.DayActivityData == 0)
            {
                break;
            }
            else
            {
                if (GlobalMessageHandler.DayActivityData >= arrayBox[m])
                {
                    if (GlobalMessageHandler.RewardActivityData < arrayBox[m])
                    {
                        // A holder with two or more children counts as already carrying the
                        // effect, so repeated InitBox calls do not load another copy; this relies
                        // on the holder having at most one child of its own.
                        if (ActivityBoxEffect[m - 1].childCount < 2)
                        {
                            // LoadEffect1 reads data[0] as the parent Transform, data[1] as the
                            // widget GameObject and data[2] as an int, in the order of the last
                            // three arguments here.
                            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("100000015", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, ActivityBoxEffect[m - 1], ActivityBox[m - 1].gameObject, -1);
                            ActivityBox[m - 1].gameObject.GetComponent<TweenRotation>().PlayForward();
                        }
                    }
                    else
                    {
                        ActivityBox[m - 1].gameObject.GetComponent<TweenRotation>().enabled = false;
                        ActivityBox[m - 1].gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);

                        if (ActivityBoxEffect[m - 1].childCount >1 )
                        {
                            // The effect is only hidden, not destroyed, so the holder's child
                            // count is unchanged afterwards.
                            ActivityBoxEffect[m - 1].Find("100000015(Clone)").gameObject.SetActive(false);
                        }
                        
                    }
                }
            }
        }

    }
    /// <summary>
    /// Callback for the effect load. It re-parents the effect under the holder and resets its local
    /// position and scale. It then shrinks each direct child to 0.3 and adds a UIEffectQueue bound
    /// to the box widget. The (int) on data[2] is an unboxing, so the caller must pass an int; any
    /// other numeric type throws InvalidCastException.
    /// </summary>
    void LoadEffect1(GameObject obj, params object[] data)
    {
        Transform EffPar = data[0] as Transform;
        Transform EffectGo = obj.transform;
        EffectGo.SetParent(EffPar.transform);
        EffectGo.localPosition = CommonUtil.V3Zero;
        EffectGo.localScale = Vector3.one;
        int EffNum = EffectGo.childCount;
        for (int i = 0; i < EffNum; i++)
        {
            var child = EffectGo.GetChild(i);
            child.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            var uIEffect = child.gameObject.AddComponent<UIEffectQueue>();
            uIEffect.basewidget = data[1] as GameObject;
            uIEffect.rendererOffset = (int)data[2];
        }
    }

    void SetHyd()
    {//日常活跃
        // Width is DayActivityData / GetAllHyd() × 965, truncated, so 50 of 100 gives 482. The
        // (float) cast keeps the division from truncating when both values are integers, and
        // GetAllHyd() must be non-zero to get a usable width.
        mQuesyView._HydProgress.width = (int)((float)GlobalMessageHandler.DayActivityData / Singleton<MissionManager >.Instance .GetAllHyd()* 965);
        SetProgressSpr(mQuesyView._HydProgress.width);
        mQuesyView._HydValueLab.text = GlobalMessageHandler.DayActivityData+"";
        // InitBox comes last so the boxes reflect the same data as the bar.
        InitBox();
    }

    /// <summary>
    /// Lights the four marker sprites by quarters of the background width, using integer division.
    /// With a background width of 965 the cut-offs are 241, 482 and 723, so a width of 500 lights
    /// the first two. All four light only when the width equals the background width exactly; a
    /// wider bar lights three, and a negative width changes nothing.
    /// </summary>
    void SetProgressSpr(int width)
    {
        if (width==mQuesyView._HydProgressbg.width)
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydLv;
        }
        else if(width>=(mQuesyView._HydProgressbg.width / 4 * 3))
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydHui;
        }
        else if(width>=(mQuesyView._HydProgressbg.width / 4 * 2))
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydHui;
        }
        else if (width >= (mQuesyView._HydProgressbg.width / 4 ))
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydHui;
        }
        else if(width>=0)
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydHui;
        }
    }
    //刷新任务状态 先把进行中的放到前面 然后未开始的然后已显示状态的
    private void ChangeStateActivity()
    {
        // Rebuilds the sorted list from scratch as status 1, then 0, then 2, keeping list order
        // within each group; missions with any other status are dropped. The result is pushed onto
        // the existing rows by index, so each row shows whichever mission lands at its position,
        // and rows past the sorted count keep their previous data.
        if (mPsMissionListSort != null)
        {
            mPsMissionListSort.Clear();
        }
        for (int j = 0; j < mPsMissionList.Count; j++)
        {
            if (mPsMissionList[j].status == 1)
            {
                mPsMissionListSort.Add(mPsMissionList[j]);
            }
        }
        for (int z = 0; z < mPsMissionList.Count; z++)
        {
            if (mPsMissionList[z].status == 0)
            {
                mPsMissionListSort.Add(mPsMissionList[z]);
            }
        }
        for (int h = 0; h < mPsMissionList.Count; h++)
        {
            if (mPsMissionList[h].status == 2)
            {
                mPsMissionListSort.Add(mPsMissionList[h]);
            }
        }
        for (int i= 0; i < mPsMissionListSort.Count; i++)
        {
            tastpres[i].SetData(mPsMissionListSort[i]);
        }
    }
    /// <summary>
    /// Sizes tastpres to the current mission count and hands row creation to a coroutine run by the
    /// UIManager singleton.
    /// </summary>
    private void InitActivityPre()
    {
        if (mPsMissionList == null)
        {
            Debug.Log("任务是空？"); return;
        }
        tastpres = new TastPreProxy[mPsMissionList.Count];
        SingletonExtendMono<UIManager>.Instance.StartCoroutine(CreatPre());
    }

    /// <summary>
    /// Builds one row per frame: it instantiates the row prefab under the grid, wraps it in a
    /// TastPreProxy, shows the mission in list order and flags the grid to reposition. After the
    /// last row it sets CanUpData and applies the status order, replacing the list-order data just
    /// shown.
    /// </summary>
    IEnumerator CreatPre()
    {
        int i = 0;
        while (i < mPsMissionList.Count)
        {
            GameObject Pre1 = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(SingletonExtendMono<UIManager>.Instance.GetUIDdataPath(UI_SkinID.UI_TastPre), LoadType.Type_UI, TextData.Asset_Prefab);
            NGUITools.SetParent(mQuesyView._Grid.gameObject, Pre1);
            TastPreProxy chatpre1 = new TastPreProxy();
            chatpre1.OnInit(Pre1);
            tastpres[i] = chatpre1;
            chatpre1.SetData(mPsMissionList[i]);
            mQuesyView._Grid.repositionNow = true;
            yield return null;
            i++;
        }
        CanUpData = true;
        ChangeStateActivity();
    }
    /// <summary>
    /// Gives every mission whose missionId equals ClickMissionId status 2, so it sorts last; a null
    /// id only re-sorts. Rows and boxes update at once, while the bar animation runs later through
    /// TimeEventManger.
    /// </summary>
    public void AginSort(string ClickMissionId)
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f,UpDataHydProgeress,0 , false, false);
        if (ClickMissionId != null)
        {
            for (int i = 0; i < mPsMissionList.Count; i++)
            {
                if (mPsMissionList[i].missionId == ClickMissionId)
                {
                    mPsMissionList[i].status = 2;
                }
            }
        }
        ChangeStateActivity();
        InitBox();
    }
    /// <summary>
    /// Moves the bar 20% of the remaining distance per call, truncated, so from 100 toward 600 it
    /// goes 200, 280, 344 and on. Within 10 pixels of the target it snaps and removes its own time
    /// event. The snap also ends the animation before truncation would stall it, which happens once
    /// the gap is under about 5 pixels.
    /// </summary>
    void UpDataHydProgeress()
    {
        mQuesyView._HydProgress.width = (int)Mathf.Lerp(mQuesyView._HydProgress.width, (float)GlobalMessageHandler.DayActivityData / Singleton<MissionManager>.Instance.GetAllHyd() * 965, 0.2f);
        mQuesyView._HydValueLab.text = GlobalMessageHandler.DayActivityData + "";
        if (Mathf.Abs(mQuesyView._HydProgress.width - (int)((float)GlobalMessageHandler.DayActivityData / Singleton<MissionManager>.Instance.GetAllHyd() * 965)) < 10)
        {
            mQuesyView._HydProgress.width = (int)((float)GlobalMessageHandler.DayActivityData / Singleton<MissionManager>.Instance.GetAllHyd() * 965);
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataHydProgeress, false);
        }
        SetProgressSpr(mQuesyView._HydProgress.width);
    }
   

    /// <summary>
    /// Runs on every opening. It re-enables box clicks, refreshes the box labels from
    /// GetOpneBoxNum(1..4), re-sorts once all rows exist, recomputes the bar and boxes and resets
    /// the scroll position.
    /// </summary>
    public override void OnOpen()
    {
        CanBtn = true;
        mQuesyView._BoxLab1.text = Singleton<LivenessManager>.Instance.GetOpneBoxNum(1) + "";
        mQuesyView._BoxLab2.text = Singleton<LivenessManager>.Instance.GetOpneBoxNum(2) + "";
        mQuesyView._BoxLab3.text = Singleton<LivenessManager>.Instance.GetOpneBoxNum(3) + "";
        mQuesyView._BoxLab4.text = Singleton<LivenessManager>.Instance.GetOpneBoxNum(4) + "";

        if (CanUpData)
        {
            ChangeStateActivity(); 
        }
        SetHyd();
        mQuesyView._ScrollViewPanel.ResetPosition();
        base.OnOpen();
    }

    public override void OnClose()
    {
        // Stops a running bar animation from touching the view while the panel is closed;
        // OnDestroy calls this first for the same reason.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataHydProgeress, false);
        base.OnClose();
    }
    
    /// <summary>
    /// Destroys each row proxy and drops the references; afterwards mQuesyView is null, and every
    /// view update above reads it.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnClose();
        for (int i = 0, imax = tastpres.Length; i < imax; i++)
        {
            tastpres[i].OnDestroy();
            tastpres[i] = null;
        }
        tastpres = null;

        base.OnDestroy();
        mQuesyView = null;
        mQuesyViewData = null;
    }
}
