/*
 * Builds and drives the grow-up background panel. OnInit creates the view, one level-reward row
 * (mGrowLV), three mission rows and six item proxies, loads every level quest, publishes the proxy
 * through the static Instance, records the scroll panel and its starting position, and then calls
 * OnOpen. OnOpen fills the wrap list, shows the level and missions of the current rank, and
 * broadcasts that rank's quest id. It also scrolls to that rank with a short timed tween and
 * subscribes to Action_UpDataGrowUp, whose handler refreshes all ten sub-proxies. OnClose undoes
 * the timer and the subscription, and OnDestroy runs OnClose before it tears everything down.
 */
using UnityEngine;
using FrameBase;

public class GrowUpBGProxy : BaseViewProxy
{
    private GrowUpBGView mGrowUpBGView;
    private GrowUpBGViewData mGrowUpBGViewData;

    public static GrowUpBGProxy Instance;

    /// <summary>
    /// Six slots, filled by InitItem with indexes 0 to 5 and handed to the wrap in SetGrowTree;
    /// UpDataDicGrow and OnDestroy walk every slot, so none may be left null.
    /// </summary>
    private GrowUpProPreProxy[] MgrowUpProPres;

    private GrowUpMissLVProPreProxy mGrowLV;

    private GrowUpMissionProPreProxy mGrowMiss1;
    private GrowUpMissionProPreProxy mGrowMiss2;
    private GrowUpMissionProPreProxy mGrowMiss3;

    /// <summary>
    /// Every level quest, indexed by the rank from GetCurrentRankByLv in FirstInitPre,
    /// SetCurrentRank and SetCurrentSV, so that rank must be a valid index into this array.
    /// </summary>
    public levelQuest[] mLevelQuest;

    public override void OnInit(GameObject obj)
    {
        mView = new GrowUpBGView(obj);
        mGrowUpBGView = mView as GrowUpBGView;
        // Size 6 matches the six InitItem calls below; an extra item would need both the size and
        // a new call.
        MgrowUpProPres = new GrowUpProPreProxy[6];

        mGrowLV=new GrowUpMissLVProPreProxy();
        mGrowLV.OnInit(mGrowUpBGView._lv);


        mGrowMiss1=new GrowUpMissionProPreProxy();
        mGrowMiss1.OnInit(mGrowUpBGView._missionpre1);

        mGrowMiss2 = new GrowUpMissionProPreProxy();
        mGrowMiss2.OnInit(mGrowUpBGView._missionpre2);

        mGrowMiss3 = new GrowUpMissionProPreProxy();
        mGrowMiss3.OnInit(mGrowUpBGView._missionpre3);




        InitItem(mGrowUpBGView._item0, 0);
        InitItem(mGrowUpBGView._item1,1);
        InitItem(mGrowUpBGView._item2,2);
        InitItem(mGrowUpBGView._item3,3);
        InitItem(mGrowUpBGView._item4,4);
        InitItem(mGrowUpBGView._item5,5);
        // Loaded before OnOpen at the end of OnInit, because every step of OnOpen reads this
        // array.
        mLevelQuest = Singleton<levelQuestManager>.Instance.GetAlllevelQuest();

        Instance = this;
        // SVPanel and SvV3 must be captured before OnOpen, since SetCurrentSV reads the panel and
        // rebuilds the scroll view position from SvV3.
        SVPanel = mGrowUpBGView._sv.GetComponent<UIPanel>();
        SvV3 = mGrowUpBGView._sv.transform.localPosition;
        OnOpen();
    }
    void InitItem(GameObject go, int index)
    {
        GrowUpProPreProxy _pro = new GrowUpProPreProxy();
        _pro.OnInit(go);
        MgrowUpProPres[index] = _pro;
    }

    public override void OnOpen()
    {
        FirstInitPre();

        SetCurrentSV();

        // Paired with the removal in OnClose; after this the panel reacts to grow-up data updates
        // until it is closed.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpDataGrowUp, UpDataDicGrow);
        base.OnOpen();
    }

    /// <summary>
    /// Event handler that re-reads status for all six items, the level row and the three mission
    /// rows, then calls SignInProxy.Intance.SetGrowRed.
    /// </summary>
    void UpDataDicGrow(object obj)
    {
        for (int i = 0; i < MgrowUpProPres.Length; i++)
        {
            MgrowUpProPres[i].UpDataData();
        }
        mGrowLV.UpDataData();
        mGrowMiss1.UpDataData();
        mGrowMiss2.UpDataData();
        mGrowMiss3.UpDataData();
        

        SignInProxy.Intance.SetGrowRed();
    }


    public void FirstInitPre()
    {
        SetGrowTree();

        SetCurrentRank();

        // The quest at the current rank gives the id sent out as Action_ClickGrowUpPre, so
        // listeners of that event receive the current rank's id on open.
        SetCurrentClickSpr(mLevelQuest[Singleton<levelQuestManager>.Instance.GetCurrentRankByLv()].id);
    }
    private void SetGrowTree()
    {
        mGrowUpBGView._wrap.SetData(mLevelQuest, MgrowUpProPres);



        // Turning the wrap component off and on makes Unity run its OnDisable and OnEnable again,
        // so its enable logic reruns with the data just set.
        mGrowUpBGView._wrap.enabled = false;
        
        mGrowUpBGView._wrap.enabled = true;


        // Asks the NGUI grid to lay out its children again on its next update.
        mGrowUpBGView._grid.repositionNow = true;
    }

    public void SetCurrentClickSpr(string id)
    {
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ClickGrowUpPre, id);
    }
    
    UIPanel SVPanel;
    Vector3 SvV3;

    /// <summary>
    /// Target clip offset on y; SetCurrentSV sets it and UpdataSVY eases the panel toward it.
    /// </summary>
    float Ypos;
    /// <summary>
    /// Picks the scroll target from the current rank v and the quest count L. Example with L = 10:
    /// v = 8 gives 10 - 8 = 2 &lt; 3, so n = 6 and Ypos = 1020. v = 1 gives 0. v = 5 gives (5 - 1)
    /// * 150 = 600.
    /// </summary>
    private void SetCurrentSV()
    {
        int v = Singleton<levelQuestManager>.Instance.GetCurrentRankByLv();
        
        // Near the end of the list (fewer than three quests after v), the view is pinned at L - 4
        // rows of 170 instead of following v.
        if ((mLevelQuest.Length - v) < 3)
        {
            int n = mLevelQuest.Length - 4;

            Ypos = n*170;
            SVPanel.clipOffset = new Vector3(0, (n * 170), 0);
            mGrowUpBGView._sv.transform.localPosition = new Vector3(SvV3.x, -(n * 170), SvV3.y);
        }
        else
        {
            if (v < 2)
            {


                Ypos = 0;
                SVPanel.clipOffset = new Vector3(0, 0, 0);
                mGrowUpBGView._sv.transform.localPosition = new Vector3(SvV3.x, 0, SvV3.y);

            }
            else
            {
                Ypos = (v - 1) * 150;
                SVPanel.clipOffset = new Vector3(0, (v - 1) * 150, 0);
                mGrowUpBGView._sv.transform.localPosition = new Vector3(SvV3.x, -(v - 1) * 150, SvV3.y);
            }

        }
        // Overrides the exact offset just set with Ypos + 5, so UpdataSVY has a 5-unit gap to ease
        // over.
        SVPanel.clipOffset = new Vector3(0, Ypos+5, 0);

        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.01f, new TimeAction(UpdataSVY), 0, false);
    }

    /// <summary>
    /// Timer callback that moves the clip offset 30% of the way to Ypos on each call. From a gap of
    /// 5 the gap shrinks to 3.5, 2.45, 1.715, 1.2 and 0.84; at 0.84 it is below 1, so it snaps to
    /// Ypos and removes itself.
    /// </summary>
    void UpdataSVY()
    {
        // A gap above 50 removes the timer at once, but this call still makes one Lerp step below.
        if (Mathf.Abs(SVPanel.clipOffset.y - Ypos) > 50)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(UpdataSVY));
        }

        SVPanel.clipOffset = new Vector3(0f, Mathf.Lerp(SVPanel.clipOffset.y, Ypos, 0.3f),0);
        if (Mathf.Abs(SVPanel.clipOffset.y - Ypos) < 1)
        {
            SVPanel.clipOffset = new Vector3(0, Ypos, 0); 
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(UpdataSVY));
        }


    }

    private void SetCurrentRank()
    {
        
        // Uses the same current-rank index as FirstInitPre, so the level and mission rows match
        // the highlighted quest.
        SetCurrentProgress(mLevelQuest[Singleton<levelQuestManager>.Instance.GetCurrentRankByLv()]);
    }

    /// <summary>
    /// Looks up four missions by the quest's leveId and misId1 to misId3. Each row's SetData ends
    /// in its own UpDataData, so the rows show status right away.
    /// </summary>
    public void SetCurrentProgress(levelQuest data)
    {
        
        mGrowLV.SetData(Singleton<MissionManager>.Instance.GetMissonByID(data.leveId));
        mGrowMiss1.SetData(Singleton<MissionManager>.Instance.GetMissonByID(data.misId1));
        mGrowMiss2.SetData(Singleton<MissionManager>.Instance.GetMissonByID(data.misId2));
        mGrowMiss3.SetData(Singleton<MissionManager>.Instance.GetMissonByID(data.misId3));

      
    }






    private void SetPictchOn()
    {
        
    }

    public override void OnClose()
    {
        // Removes the tween in case it is still running when the panel closes, then drops the
        // update listener.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(UpdataSVY));
        
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpDataGrowUp, UpDataDicGrow);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the timer and event listener are gone before the references below
        // are cleared.
        OnClose();
        mGrowLV = null;
        mGrowMiss1 = null;
        mGrowMiss2 = null;
        mGrowMiss3 = null;

        // Each item proxy gets OnDestroy before its slot is cleared; the array itself is nulled
        // afterwards.
        for (int i = 0; i < MgrowUpProPres.Length; i++)
        {
            MgrowUpProPres[i].OnDestroy();
            MgrowUpProPres[i] = null;
        }
        MgrowUpProPres = null;
        Instance = null;
        // Base teardown runs before the view fields are nulled.
        base.OnDestroy();
        mGrowUpBGView = null;
        mGrowUpBGViewData = null;
    }
}
