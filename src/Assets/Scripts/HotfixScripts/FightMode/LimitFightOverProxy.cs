/*
 * Shows the end-of-round ranking screen for time-limit (ITEM) and PUBG rooms. OnInit builds
 * LimitFightOverView, stretches its background, hooks a background click and opens the screen.
 * OnInitData stores the fight result and, through SetState, loads the effect and fills the rank
 * widgets for the room type; since it uses the view, OnInit must have run first. OnOpen hides the
 * rank labels and tips and reveals them after 1 s through OpenLab. Only once they are visible does
 * a background click clear the UI and open the Final and GoodShow screens, passing the result on
 * through LoadOver.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class LimitFightOverProxy :BaseViewProxy
{
    private LimitFightOverView mLimitFightOverView = null;
    private LimitFightOverViewData mLimitFightOverViewData = null;   
    private int Index;   
    private GcRoomFightResult result = null;
    private PsRoomType MyType;
    private Vector3 IsOne = new Vector3(0f, -167, 0);
    private string isOneLab = "第    名";
    private Vector3 NoIsOne = new Vector3(0f, -20, 0);
    private string NoisOneLab = "第         名";

    public LimitFightOverProxy() : base()
    {

    }
    #region / 界面行为
    public override void OnInit(GameObject obj)
    {
        mView = new LimitFightOverView(obj);
        mLimitFightOverView = mView as LimitFightOverView;

        float s = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mLimitFightOverView._bg.height = Mathf.CeilToInt(Screen.height * s);
        mLimitFightOverView._bg.width = Mathf.CeilToInt(Screen.width * s);
        mLimitFightOverView._bg.transform.localScale = Vector3.one;

        // The whole background is the click target. The handler is added with +=, so each OnInit
        // call adds another handler rather than replacing one.
        UIEventListener.Get(mLimitFightOverView._bg.gameObject).onClick +=OnClickBG;                
        // If the bulletin notice proxy exists, its queues are cleared and its UI is closed before
        // this screen opens.
        if(BulltinNoticeProxy.Instance != null)
        {
            BulltinNoticeProxy.Instance.ClearTwoQueue();
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_BulltinNotice);
        }       
        this.OnOpen();
    }

    
    /// <summary>
    /// Instantiates the loaded prefab under the Transform in data[0] at zero position and unit
    /// scale. Every direct child gets a UIEffectQueue with that parent as base widget and data[1]
    /// as renderer offset; SetState passes -1 for it.
    /// </summary>
    void LoadEffect(Object obj, params object[] data)
    {
        Transform w = data[0] as Transform;
        GameObject effect = Object.Instantiate(obj) as GameObject;
        Transform effectTf = effect.transform;
        effectTf.SetParent(w.transform);
        effectTf.localPosition = CommonUtil.V3Zero;
        effectTf.localScale = CommonUtil.V3One;
        int effCount = effectTf.childCount;        
        for (int i = 0; i < effCount; i++)
        {
            var tf = effectTf.GetChild(i);
            var uiq = tf.gameObject.AddComponent<UIEffectQueue>();            
            uiq.basewidget = w.gameObject;
            uiq.rendererOffset = (int)data[1];
        }
    }
    /// <summary>
    /// Same steps as LoadEffect, used for the PUBG effect under _EffectEat; each direct child gets
    /// data[1], which SetState gives as -1.
    /// </summary>
    void LoadEffectEat(Object obj, params object[] data)
    {
        Transform w = data[0] as Transform;
        GameObject effect = Object.Instantiate(obj) as GameObject;
        Transform effectTf = effect.transform;
        effectTf.SetParent(w.transform);
        effectTf.localPosition = CommonUtil.V3Zero;
        effectTf.localScale = CommonUtil.V3One;
        int effCount = effectTf.childCount;
        for (int i = 0; i < effCount; i++)
        {
            var tf = effectTf.GetChild(i);
            var uiq = tf.gameObject.AddComponent<UIEffectQueue>();
            uiq.basewidget = w.gameObject;
            uiq.rendererOffset = (int)data[1];
        }
    }


    public override void OnInitData(object obj)
    {      
        // result.type is read on the next line, so a null or non-GcRoomFightResult argument throws
        // there.
        result = obj as GcRoomFightResult;
        MyType = result.type;
        SetState();
    }

    /// <summary>
    /// Configures the screen from MyType. Types other than ITEM and PUBG load no effect and leave
    /// both result panels untouched.
    /// </summary>
    void SetState()
    {
        if(MyType == PsRoomType.ITEM)//限时房
        {
            //特效节点的父节点
            FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect013", FrameBase.LoadType.Type_UnFightEffect, LoadEffect,
                TextData.Asset_Prefab, mLimitFightOverView._tweenSca.transform, -1);
            // ITEM shows the effect sprite panel and hides the PUBG result panel, then replays the
            // scale tween from its start.
            mLimitFightOverView._EffectSpr.SetActive(true);
            mLimitFightOverView._eatresult.SetActive(false);           
            mLimitFightOverView._tweenSca.ResetToBeginning();
            mLimitFightOverView._tweenSca.PlayForward();
            mLimitFightOverView._text.text = result.owner.rank+ "";
            // Rank 10 and above gets the wider-spaced label text, and ranks below 10 get the
            // narrower one.
            if(result.owner.rank >= 10)
            {
                mLimitFightOverView._Lab2.text = "第          名";
            }else
            {
                mLimitFightOverView._Lab2.text = "第        名";
            }           
        }else if(MyType == PsRoomType .PUBG)//刺激战场                                     
        {
            FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect057", FrameBase.LoadType.Type_UnFightEffect, LoadEffectEat,
                TextData.Asset_Prefab, mLimitFightOverView._EffectEat.transform, -1);
            mLimitFightOverView._EffectSpr.SetActive(false);
            mLimitFightOverView._eatresult.SetActive(true);
            // Rank 1 uses cj_zi1 and ranks up to 10 use cj_zi2, both showing _NumberTen; ranks
            // above 10 use cj_zi3 and hide it. A rank of 0 or below falls into the cj_zi2 case.
            mLimitFightOverView._rank.text = result.owner.rank + "";
            //判断是否是前面的几名  大于10名之后是什么样 小于10名是什么样 
            if(result.owner.rank ==1)
            {
                mLimitFightOverView._EatDes.spriteName = "cj_zi1";
                mLimitFightOverView._NumberTen.SetActive(true);
            }else if(result.owner.rank <=10)
            {
                mLimitFightOverView._EatDes.spriteName = "cj_zi2";
                mLimitFightOverView._NumberTen.SetActive(true);
            }else
            {
                mLimitFightOverView._EatDes.spriteName = "cj_zi3";
                mLimitFightOverView._NumberTen.SetActive(false);
            }
            // SetFinalLive is called only when a FightEatProxy instance exists.
            if(FightEatProxy.Instance != null)
            {
                FightEatProxy.Instance.SetFinalLive();
            }                       
        }
    }
    /// <summary>
    /// Clicks count only once _text or _Tips is active in the hierarchy, which OpenLab makes true 1
    /// s after OnOpen; activeInHierarchy also needs every parent to be active. No flag locks
    /// further clicks. Room type then picks the screens in the same orders as the win and loss
    /// screens, and other types open nothing after ClearAll.
    /// </summary>
    void OnClickBG(GameObject go)
    {
        if (mLimitFightOverView._text.gameObject.activeInHierarchy|| mLimitFightOverView._Tips.gameObject.activeInHierarchy)
        {
            SingletonExtendMono<UIManager>.Instance.ClearAll(false);
            if (result.type == PsRoomType.ITEM)
            {
                SingletonExtendMono<UIManager>.Instance.ShowUI<FinalViewProxy>(UI_SkinID.UI_Final, UIAnchorType.Center, false, false, LoadOver);               
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);
            }else if (result.type == PsRoomType.FIGHT || result.type ==PsRoomType.MATCH )
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);
                SingletonExtendMono<UIManager>.Instance.ShowUI<FinalViewProxy>(UI_SkinID.UI_Final, UIAnchorType.Center, false, false, LoadOver);
                SingletonExtendMono<GCVoiceManager>.Instance.ExitRoom(SingletonExtendMono<GCVoiceManager>.Instance.TeamID);
            }else if(result.type == PsRoomType .PUBG)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);
                SingletonExtendMono<UIManager>.Instance.ShowUI<FinalViewProxy>(UI_SkinID.UI_Final, UIAnchorType.Center, false, false, LoadOver);
            }
        }
    }
    /// <summary>
    /// Hands the stored fight result to the Final screen after it is shown.
    /// </summary>
    void LoadOver(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(result);
    }
    public override void OnOpen()
    {
        // The labels start hidden on each open and OpenLab shows them after 1 s, which is also
        // when background clicks start to work.
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "LimitOverMus");
        mLimitFightOverView._text.gameObject.SetActive(false);
        mLimitFightOverView._Tips.gameObject.SetActive(false);
        mLimitFightOverView._Lab2.gameObject.SetActive(false);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1.0f, OpenLab);       
        base.OnOpen();
    }
    void OpenLab()
    {
        // Removes its own timed event before showing the rank labels and tips.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenLab);
        mLimitFightOverView._Lab2.gameObject.SetActive(true);
        mLimitFightOverView._text.gameObject.SetActive(true);
        mLimitFightOverView._Tips.gameObject.SetActive(true);
    }
    public override void OnClose()
    {      
        // Cancels OpenLab if the screen closes within the first second.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenLab);        
        base.OnClose();
    }
    public override void OnDestroy()
    {        
        // OnClose first removes the pending timer, then base teardown runs before both references
        // are cleared.
        OnClose();
        base.OnDestroy();        
        mLimitFightOverView = null;
        mLimitFightOverViewData = null;
    }
    #endregion
}
