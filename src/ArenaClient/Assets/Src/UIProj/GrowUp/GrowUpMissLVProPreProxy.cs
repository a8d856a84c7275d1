/*
 * Runs the level-reward row of the grow-up panel. The view class pulls named widgets from the
 * skin, and the data class has only empty handler methods. The proxy hooks press handlers on three
 * reward sprites, a click handler on the get button, and an effect loaded under that button. The
 * parent calls SetData with a Mission: rewards are parsed into up to three icons and counts, then
 * UpDataData sets the buttons from that mission's entry in GlobalMessageHandler.DicGrowUp.
 * UpDataData and the get button both read mData, so SetData must run before any refresh or click.
 */
using System;
using UnityEngine;
using FrameBase;

/// <summary>
/// Each field is looked up in _viewSkin by its own name; an entry of the wrong type comes back null
/// through the as cast.
/// </summary>
public class GrowUpMissLVProPreView : BaseScriptView
{
    public UISprite _good1spr;
    public UILabel _good1lab;
    public UISprite _good2spr;
    public UILabel _good2lab;
    public UISprite _good3spr;
    public UILabel _good3lab;
    public GameObject _getbtn;
    public GameObject _checbtn;
    public UILabel _progress;
    public UILabel _progressall;

    public UILabel _GrowMission;
    public UILabel _GrowLV;

    public GameObject _HaveGet;

    public GrowUpMissLVProPreView(GameObject viewObj)
        : base(viewObj)
    {
        _good1spr = _viewSkin.GetSingleProperty("_good1spr") as UISprite;
        _good1lab = _viewSkin.GetSingleProperty("_good1lab") as UILabel;
        _good2spr = _viewSkin.GetSingleProperty("_good2spr") as UISprite;
        _good2lab = _viewSkin.GetSingleProperty("_good2lab") as UILabel;
        _good3spr = _viewSkin.GetSingleProperty("_good3spr") as UISprite;
        _good3lab = _viewSkin.GetSingleProperty("_good3lab") as UILabel;
        _getbtn = _viewSkin.GetSingleProperty("_getbtn") as GameObject;
        _checbtn = _viewSkin.GetSingleProperty("_checbtn") as GameObject;
        _progress = _viewSkin.GetSingleProperty("_progress") as UILabel;
        _progressall = _viewSkin.GetSingleProperty("_progressall") as UILabel;

        _GrowMission = _viewSkin.GetSingleProperty("_GrowMission") as UILabel;
        _GrowLV = _viewSkin.GetSingleProperty("_GrowLV") as UILabel;

        _HaveGet = _viewSkin.GetSingleProperty("_HaveGet") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}


/// <summary>
/// All three members are empty, so no message is registered or handled for this row.
/// </summary>
public class GrowUpMissLVProPreViewData : IMessageHandler, IUIData
{
    public void RegistMessageHandler()
    {
    }
    public void UnRegistMessageHandler()
    {
    }
    public void HandleMessage(object message, int id)
    {
    }
}


public class GrowUpMissLVProPreProxy : BaseViewProxy
{
    private GrowUpMissLVProPreView mGrowUpMissLVProPreView;
    private GrowUpMissLVProPreViewData mGrowUpMissLVProPreViewData;

    /// <summary>
    /// One flag shared by all three reward sprites: while any press is held, a further press does
    /// not call GoodShowProxy again, and releasing any sprite clears it.
    /// </summary>
    private bool FirPress;
    /// <summary>
    /// Item keys taken from the first field of each reward entry and passed to GoodShowProxy on
    /// press; good3 is reset to empty when a mission has only two rewards.
    /// </summary>
    private string good1 = string.Empty;
    private string good2 = string.Empty;
    private string good3 = string.Empty;

    public override void OnInit(GameObject obj)
    {
        mView = new GrowUpMissLVProPreView(obj);
        mGrowUpMissLVProPreView = mView as GrowUpMissLVProPreView;

        // Starting layout shows two reward slots; SetData turns the third on only when the rewards
        // string has three entries.
        mGrowUpMissLVProPreView._good1spr.gameObject.SetActive(true);
        mGrowUpMissLVProPreView._good2spr.gameObject.SetActive(true);
        mGrowUpMissLVProPreView._good3spr.gameObject.SetActive(false);

        UIEventListener.Get(mGrowUpMissLVProPreView._getbtn).onClick += OnClickGetBtn;

        UIEventListener.Get(mGrowUpMissLVProPreView._good1spr.gameObject).onPress += OnGood1;
        UIEventListener.Get(mGrowUpMissLVProPreView._good2spr.gameObject).onPress += OnGood2;
        UIEventListener.Get(mGrowUpMissLVProPreView._good3spr.gameObject).onPress += OnGood3;
        // The getbtn transform and the number 1 ride along as extra data, which LoadEffectInit
        // reads back as data[0] and data[1].
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, LoadEffectInit, TextData.Asset_Prefab, mGrowUpMissLVProPreView._getbtn.transform, 1);

        OnOpen();
    }


    /// <summary>
    /// Load callback that instantiates the effect, parents it under the transform from data[0] at y
    /// -7 with unit scale, then scales each direct child by 5. Each child also gets a UIEffectQueue
    /// tied to the button object, with rendererOffset unboxed from data[1] (1 here).
    /// </summary>
    void LoadEffectInit(UnityEngine.Object obj, params object[] data)
    {
        Transform tr = data[0] as Transform;
        GameObject effect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform trr = effect.transform;
        trr.SetParent(tr.transform);
        trr.localPosition = new Vector3(0, -7, 0);
        trr.localScale = CommonUtil.V3One;
        int len = trr.childCount;
        Transform child;
        for (int i = 0; i < len; i++)
        {
            child = trr.GetChild(i);
            child.localScale = new Vector3(5f, 5f, 5f);
            UIEffectQueue component = child.gameObject.AddComponent<UIEffectQueue>();
            component.basewidget = tr.gameObject;
            int renderOffset = (int)data[1];
            component.rendererOffset = renderOffset;
        }
    }

    /// <summary>
    /// Press shows good1 once through GoodShowProxy, and release calls SetOver; OnGood2 and OnGood3
    /// follow the same pattern with their own keys.
    /// </summary>
    void OnGood1(GameObject go, bool press)
    {
        if (press && !FirPress)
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
    void OnGood2(GameObject go, bool press)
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
    void OnGood3(GameObject go, bool press)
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
    /// Only sends the reward request for this mission id; the buttons change only when UpDataData
    /// runs again with new status.
    /// </summary>
    void OnClickGetBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<NetMessageSendManager>.Instance.DayActivityGetReward(mData.id);
    }

    /// <summary>
    /// Status 0 shows the check button and progress over param2, status 1 shows the get button, and
    /// status 2 shows _HaveGet. For any other status _HaveGet is hidden and the buttons keep their
    /// last state.
    /// </summary>
    public void UpDataData()
    {
        if (GlobalMessageHandler.DicGrowUp.ContainsKey(mData.id))
        {
            mGrowUpMissLVProPreView._HaveGet.SetActive(false);
            int v = GlobalMessageHandler.DicGrowUp[mData.id].status;
            if (v == 0)
            {
                mGrowUpMissLVProPreView._checbtn.SetActive(true);
                mGrowUpMissLVProPreView._getbtn.SetActive(false);
                
                // Concatenating string.Empty turns the stored progress value into label text.
                mGrowUpMissLVProPreView._progress.text = GlobalMessageHandler.DicGrowUp[mData.id].progress + string.Empty;
                mGrowUpMissLVProPreView._progressall.text = mData.param2;
            }
            else if (v == 1)
            {
                mGrowUpMissLVProPreView._checbtn.SetActive(false);
                mGrowUpMissLVProPreView._getbtn.SetActive(true);

            }
            else if (v == 2)
            {
                mGrowUpMissLVProPreView._checbtn.SetActive(false);
                mGrowUpMissLVProPreView._getbtn.SetActive(false);
                mGrowUpMissLVProPreView._HaveGet.SetActive(true);
            }
        }
        else
        {
            // A mission with no DicGrowUp entry is shown as in progress, with the player's current
            // Level as the progress.
            mGrowUpMissLVProPreView._checbtn.SetActive(true);
            mGrowUpMissLVProPreView._getbtn.SetActive(false);
            mGrowUpMissLVProPreView._HaveGet.SetActive(false);
          
            mGrowUpMissLVProPreView._progress.text = Singleton<PlayerInfoManager>.Instance.Level + string.Empty;
            mGrowUpMissLVProPreView._progressall.text = mData.param2;
        }
    }
    /// <summary>
    /// Set only by SetData; null until then, and read by UpDataData and OnClickGetBtn.
    /// </summary>
    Mission mData;
    public void SetData(Mission data)
    {
        mData = data;

        mGrowUpMissLVProPreView._GrowLV.text = "LV."+data.level+"等级奖励";
        mGrowUpMissLVProPreView._GrowMission.text = "LV." + data.level + "等级任务";
        // Rewards are ';'-separated entries of the form key|count. For example, "1001|10;1002|5"
        // gives good1 = "1001" with label "x10", good2 = "1002" with "x5", an empty good3, and a
        // hidden third sprite.
        string[] Adatat = data.rewards.Split(';');
        if (Adatat.Length == 3)
        {
            mGrowUpMissLVProPreView._good3spr.gameObject.SetActive(true);
            
            // An entry without '|' throws on the [1] index used for its count label.
            string _str1 = Adatat[0].Split('|')[0];
            good1 = _str1;
            ChectUpAltas.Intance.GetGoodTypeAltas(_str1, mGrowUpMissLVProPreView._good1spr);
            mGrowUpMissLVProPreView._good1lab.text = "x"+ Adatat[0].Split('|')[1];

            string _str2 = Adatat[1].Split('|')[0];
            good2 = _str2;
            ChectUpAltas.Intance.GetGoodTypeAltas(_str2, mGrowUpMissLVProPreView._good2spr);
            mGrowUpMissLVProPreView._good2lab.text = "x"+Adatat[1].Split('|')[1];

            string _str3 = Adatat[2].Split('|')[0];
            good3 = _str3;
            ChectUpAltas.Intance.GetGoodTypeAltas(_str3, mGrowUpMissLVProPreView._good3spr);
            mGrowUpMissLVProPreView._good3lab.text = "x"+Adatat[2].Split('|')[1];
        }
        else if (data.rewards.Split(';').Length == 2)
        {
            mGrowUpMissLVProPreView._good3spr.gameObject.SetActive(false);
           
            string _str1 = Adatat[0].Split('|')[0];
            good1 = _str1;
            ChectUpAltas.Intance.GetGoodTypeAltas(_str1, mGrowUpMissLVProPreView._good1spr);
            mGrowUpMissLVProPreView._good1lab.text ="x"+ Adatat[0].Split('|')[1];

            string _str2 = Adatat[1].Split('|')[0];
            good2 = _str2;
            ChectUpAltas.Intance.GetGoodTypeAltas(_str2, mGrowUpMissLVProPreView._good2spr);
            mGrowUpMissLVProPreView._good2lab.text ="x"+ Adatat[1].Split('|')[1];

            good3 = string.Empty;
        }
        // Refreshes buttons and progress for the mission just assigned.
        UpDataData();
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
        // Base teardown runs before the view and data references are cleared.
        base.OnDestroy();

        mGrowUpMissLVProPreView = null;
        mGrowUpMissLVProPreViewData = null;
    }
}
