/*
 * Fills one mission row: description, progress, liveness amount, up to two reward slots, and a
 * button whose look follows the mission status. The arrays map slot 0 to the view's good2 widgets
 * and slot 1 to the good3 widgets, while good1 shows liveness. Pressing a reward icon shows an
 * item preview until release. The claim button dispatches the mission id through EventManager once
 * per SetData. OnInit also starts an async effect load, which LoadEffectInit attaches under the
 * claim button.
 */
using System;
using UnityEngine;
using FrameBase;
using Protocol;


/// <summary>
/// 活跃度-任务奖励
/// </summary>
public class TastPreProxy : BaseViewProxy
{
    public TastPreProxy() { }
    private TastPreView mTastPreView;
    PsMission mData=new PsMission();
    /// <summary>
    /// Shared by the three press handlers: the first press opens one preview, and further presses
    /// are ignored until a release clears it.
    /// </summary>
    bool FirPress;
    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new TastPreView(obj);
        mTastPreView = mView as TastPreView;
        // The arrays are created by field initialisers, which run before OnInit, so they can be
        // filled here.
        GetgoodQuaSpr[0] = mTastPreView._good2quaspr;
        GetgoodQuaSpr[1] = mTastPreView._good3quaspr;

        GetgoodsSpr[0] = mTastPreView._good2spr;
        GetgoodsSpr[1] = mTastPreView._good3spr;

        GetGoodNum[0] = mTastPreView._good2lab;
        GetGoodNum[1] = mTastPreView._good3lab;
        UIEventListener.Get(mTastPreView._GetAward.gameObject).onClick += OnClickGetAward;
        UIEventListener.Get(mTastPreView._good1spr.gameObject).onPress += OnPressGood1;
        UIEventListener.Get(mTastPreView._good2spr.gameObject).onPress += OnPressGood2;
        UIEventListener.Get(mTastPreView._good3spr.gameObject).onPress += OnPressGood3;
        // The object array becomes the callback's data: element 0 is the parent transform, element
        // 1 the renderer offset.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, LoadEffectInit, TextData.Asset_Prefab, new object[2] { mTastPreView._GetAward.transform, 1 });
        OnOpen();
    }
    
    /// <summary>
    /// Places the loaded prefab under the parent at y -6 with unit scale. It then gives each direct
    /// child a fixed scale and a UIEffectQueue bound to the parent widget, using the passed offset,
    /// here 1.
    /// </summary>
    void LoadEffectInit(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject go = (GameObject)GameObject.Instantiate(obj);
        Transform t = go.transform;
        t.SetParent(parent.transform);
        t.localPosition = new Vector3(0, -6f, 0);
        t.localScale = CommonUtil.V3One;
        int childCount = t.childCount;
        Transform child;
        UIEffectQueue effectQuee;
        int num = (int)data[1];
        for (int i = 0; i < childCount; i++)
        {
            child = t.GetChild(i);
            child.localScale = new Vector3(6f,10f,8.5f);
            effectQuee = child.gameObject.AddComponent<UIEffectQueue>();
            effectQuee.basewidget = parent.gameObject;
            effectQuee.rendererOffset = num;
        }

    }
    /// <summary>
    /// 任务奖励图标
    /// </summary>
    private UISprite[] GetgoodsSpr = new UISprite[2];
    /// <summary>
    /// 任务奖励边框品质
    /// </summary>
    private UISprite[] GetgoodQuaSpr = new UISprite[2];

    /// <summary>
    /// 任务奖励数量
    /// </summary>
    private UILabel[] GetGoodNum = new UILabel[2];

    /// <summary>
    /// 物品id
    /// </summary>
    string good1 = string.Empty;
    string good2 = string.Empty;
    string good3 = string.Empty;

    /// <summary>
    /// A press opens the preview for this slot's id only if no press is active; any release hides
    /// the preview and clears the flag.
    /// </summary>
    private void OnPressGood1(GameObject go, bool press)
    {
        if (press&&!FirPress)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(good1);
        }
        if (!press)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }

    /// <summary>
    /// Same pattern, previewing good2, the first reward's id.
    /// </summary>
    private void OnPressGood2(GameObject go, bool press)
    {
        if (press && !FirPress)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(good2);
        }
        if (!press)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }

    /// <summary>
    /// Same pattern, previewing good3, the second reward's id.
    /// </summary>
    private void OnPressGood3(GameObject go, bool press)
    {
        if (press && !FirPress)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(good3);
        }
        if (!press)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }

    /// <summary>
    /// SetData sets CanBtn and this click clears it, so a second click before the next SetData
    /// shows the Busy tip instead of sending the id again.
    /// </summary>
    void OnClickGetAward(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_Action_TransmitMissionID, mData.missionId);
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }

    /// <summary>
    /// Maps item quality to a frame sprite: 3, 4 and 5 get their own sprites, while 1, 2 and any
    /// other value use GetAwardFrameSpr2.
    /// </summary>
    string GetGrameQuality(string id)
    {
        if(Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id) == 1)
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id) == 2)
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id) == 3)
        {
            return TextData.GetAwardFrameSpr3;
        }
        else if (Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id) == 4)
        {
            return TextData.GetAwardFrameSpr4;
        }
        else if (Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id) == 5)
        {
            return TextData.GetAwardFrameSpr5;
        }
        else
        {
            return TextData.GetAwardFrameSpr2;
        }
    }


    public void SetData(PsMission data)
    {
        mData = data;
        mTastPreView._tastDesLab.text = Singleton<MissionManager>.Instance.GetDes(data.missionId);
        // Example: progress 3 with a reach number of 5 gives " (3/5)"; the int cast drops any
        // fraction of progress.
        mTastPreView._tastProgressLab.text = " ("+(int)data.progress+"/"+Singleton<MissionManager>.Instance.GetReachNum(data.missionId)+")";
        mTastPreView._good1lab.text =  "+"+Singleton<MissionManager>.Instance.Getliveness(data.missionId);

        // Only two slots exist, so a mission with more rewards shows its first two.
        int len = Singleton<MissionManager>.Instance.getRewards(data.missionId).Length;
        if (len > 2)
            len = 2;
        // Cleared first so that a slot this mission leaves unused does not keep the previous
        // mission's id for the preview.
        good1 = string.Empty;
        good2 = string.Empty;
        good3 = string.Empty;
        for (int i = 0; i < len; i++)
        {
            GetgoodsSpr[i].gameObject.SetActive(true);
            // Each reward string is split on '|' into id and count; for example "1001|5" gives the
            // id "1001" and the label "x5".
            var goodid = Singleton<MissionManager>.Instance.getRewards(data.missionId)[i].Split('|')[0];
            ChectUpAltas.Intance.GetGoodTypeAltas(goodid, GetgoodsSpr[i]);
            GetgoodQuaSpr[i].spriteName = GetGrameQuality(goodid);
            GetGoodNum[i].text = "x" + Singleton<MissionManager>.Instance.getRewards(data.missionId)[i].Split('|')[1];
            if (i == 0)
            {
                good2 = goodid;
            }
            else if (i == 1)
            {
                good3 = goodid;
            }
        }

        // Hides slots from the reward count upward: with one reward only slot 1 is hidden, and
        // with none both are hidden.
        if (len < 2)
        {
            for (var i = Singleton<MissionManager>.Instance.getRewards(data.missionId).Length; i < GetgoodsSpr.Length; i++)
            {
                GetgoodsSpr[i].gameObject.SetActive(false);
            }
        }

        // Default sprite. It is kept when status is not 0, 1 or 2, and in that case both objects
        // also keep their previous active state.
        mTastPreView._this.spriteName = TextData.SignHydTastNoBtn;
        if (data.status == 0)
        {
            mTastPreView._hasFin.SetActive(false);
            mTastPreView._GetAward.SetActive(false);
            mTastPreView._this.spriteName = TextData.SignHydTastNoBtn;
        }
        else if (data.status == 1)
        {
            mTastPreView._hasFin.SetActive(false);
            mTastPreView._GetAward.SetActive(true);
            mTastPreView._this.spriteName = TextData.SignHydTastCanBtn;
        }
        else if (data.status == 2)
        {
            mTastPreView._hasFin.SetActive(true);
            mTastPreView._GetAward.SetActive(false);
            mTastPreView._this.spriteName = TextData.SignHydTastCanBtn;
        }
        // Re-arms the claim button for this mission.
        CanBtn = true;
    }

    bool CanBtn =false;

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
        mTastPreView = null;
    }
}
