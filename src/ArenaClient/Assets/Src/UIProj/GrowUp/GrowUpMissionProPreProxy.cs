/*
 * Runs one mission row of the grow-up panel. The view class pulls named widgets from the skin, and
 * the data class has only empty handler methods. The proxy wires the check button to SignInProxy,
 * the get button to a reward request, and a press on the award sprite to GoodShowProxy, and it
 * loads an effect under the get button. SetData stores the Mission, shows one reward icon with its
 * count and the description, then calls UpDataData. UpDataData picks which of the check button,
 * get button, progress block _Pro and _haveget are shown from DicGrowUp status, the mission's
 * target and its type.
 */
using System;
using UnityEngine;
using FrameBase;

/// <summary>
/// Each field is looked up in _viewSkin by its own name; an entry of the wrong type comes back null
/// through the as cast.
/// </summary>
public class GrowUpMissionProPreView : BaseScriptView
{
    public GameObject _checkbtn;
    public UILabel _progress;
    public UILabel _progressall;
    public GameObject _getbtn;
    public UISprite _awardspr;
    public UILabel _awardlab;
    public UILabel _missdes;

    public GameObject _haveget;

    public GameObject _Pro;

    public GrowUpMissionProPreView(GameObject viewObj)
        : base(viewObj)
    {
        _checkbtn = _viewSkin.GetSingleProperty("_checkbtn") as GameObject;
        _progress = _viewSkin.GetSingleProperty("_progress") as UILabel;
        _progressall = _viewSkin.GetSingleProperty("_progressall") as UILabel;
        _getbtn = _viewSkin.GetSingleProperty("_getbtn") as GameObject;
        _awardspr = _viewSkin.GetSingleProperty("_awardspr") as UISprite;
        _awardlab = _viewSkin.GetSingleProperty("_awardlab") as UILabel;
        _missdes = _viewSkin.GetSingleProperty("_missdes") as UILabel;
        _haveget = _viewSkin.GetSingleProperty("_haveget") as GameObject;
        _Pro = _viewSkin.GetSingleProperty("_Pro") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}


/// <summary>
/// All three members are empty, so no message is registered or handled for this row.
/// </summary>
public class GrowUpMissionProPreViewData : IMessageHandler, IUIData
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


public class GrowUpMissionProPreProxy : BaseViewProxy
{
    private GrowUpMissionProPreView mGrowUpMissionProPreView;
     /// <summary>
     /// Set on the first press of the award sprite so a held press calls GoodShowProxy.SetData
     /// once; cleared on release.
     /// </summary>
     private bool FirPress;
    private string good1 = string.Empty;

    public override void OnInit(GameObject obj)
    {
        mView = new GrowUpMissionProPreView(obj);
        mGrowUpMissionProPreView = mView as GrowUpMissionProPreView;
        UIEventListener.Get(mGrowUpMissionProPreView._checkbtn).onClick += OnClickChecBtn;
        UIEventListener.Get(mGrowUpMissionProPreView._getbtn).onClick += OnClickGetBtn;
        UIEventListener.Get(mGrowUpMissionProPreView._awardspr.gameObject).onPress += OnPressAward;
        // The getbtn transform and 1 are passed through as data[0] and data[1] for LoadEffectInit.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, LoadEffectInit, TextData.Asset_Prefab, mGrowUpMissionProPreView._getbtn.transform, 1);
        OnOpen();
    }

    /// <summary>
    /// Same steps as the level row's effect setup, but the effect sits at y -6 and each child is
    /// scaled to (4.8, 5, 6).
    /// </summary>
    void LoadEffectInit(UnityEngine.Object obj, params object[] data)
    {
        Transform tr = data[0] as Transform;
        GameObject effect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform trr = effect.transform;
        trr.SetParent(tr.transform);
        trr.localPosition = new Vector3(0, -6, 0);
        trr.localScale = CommonUtil.V3One;
        int len = trr.childCount;
        Transform child;
        for (int i = 0; i < len; i++)
        {
            child = trr.GetChild(i);
            child.localScale = new Vector3(4.8f, 5f, 6f);
            UIEffectQueue component = child.gameObject.AddComponent<UIEffectQueue>();
            component.basewidget = tr.gameObject;
            int renderOffset = (int)data[1];
            component.rendererOffset = renderOffset;
        }
    }

    /// <summary>
    /// Press shows the item stored in good1; release calls SetOver and clears FirPress.
    /// </summary>
    void OnPressAward(GameObject go, bool press)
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

    void OnClickGetBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Sends the reward request for Mdata.id; the row changes only after UpDataData runs on
        // updated status.
        Singleton<NetMessageSendManager>.Instance.DayActivityGetReward(Mdata.id);
    }
    /// <summary>
    /// Passes the mission's target, cast to int, to SignInProxy.SetOtherUI; nothing happens when
    /// SignInProxy.Intance is null.
    /// </summary>
    void OnClickChecBtn(GameObject go)
    {
        //切换   
        if (SignInProxy.Intance != null)
        {
            SignInProxy.Intance.SetOtherUI((int)Mdata.target);
        }
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }
    /// <summary>
    /// Status 0, or a mission missing from DicGrowUp, shows progress. Status 1 hides progress and
    /// shows the get button. Status 2 hides both buttons and shows _haveget. For other values only
    /// _haveget is hidden and the rest keep their last state.
    /// </summary>
    public void UpDataData()
    {
        if (GlobalMessageHandler.DicGrowUp.ContainsKey(Mdata.id))
        {
            mGrowUpMissionProPreView._haveget.SetActive(false);
            int v = GlobalMessageHandler.DicGrowUp[Mdata.id].status;
            if (v == 0)
            {
                // A nonzero target shows the check button and lifts _Pro to y 35; a zero target
                // hides the check button and puts _Pro at y 0.
                if (Mdata.target != 0f)
                {
                    mGrowUpMissionProPreView._checkbtn.SetActive(true);

                    mGrowUpMissionProPreView._Pro.SetActive(true);
                    mGrowUpMissionProPreView._Pro.transform.localPosition = new Vector3(303, 35, 0);
                    mGrowUpMissionProPreView._getbtn.SetActive(false);
                    
                    mGrowUpMissionProPreView._progressall.text = Mdata.param2;
                    // Type "23" always reads 0 of 1, whatever progress DicGrowUp holds.
                    if (Mdata.type == "23")
                    {
                        mGrowUpMissionProPreView._progressall.text = "1";
                        mGrowUpMissionProPreView._progress.text = "0";
                    }
                    else
                    {
                        mGrowUpMissionProPreView._progress.text = GlobalMessageHandler.DicGrowUp[Mdata.id].progress + string.Empty;
                    }

                }
                else
                {
                    mGrowUpMissionProPreView._checkbtn.SetActive(false);

                    mGrowUpMissionProPreView._Pro.SetActive(true);
                    mGrowUpMissionProPreView._Pro.transform.localPosition = new Vector3(303, 0, 0);
                    mGrowUpMissionProPreView._getbtn.SetActive(false);
                    mGrowUpMissionProPreView._progressall.text = Mdata.param2;
                    if (Mdata.type == "23")
                    {
                        mGrowUpMissionProPreView._progressall.text = "1";
                        mGrowUpMissionProPreView._progress.text = "0";
                    }
                    else
                    {
                        mGrowUpMissionProPreView._progress.text = GlobalMessageHandler.DicGrowUp[Mdata.id].progress + string.Empty;
                    }

                }
            }
            else if (v == 1)
            {
                mGrowUpMissionProPreView._checkbtn.SetActive(false);
                mGrowUpMissionProPreView._getbtn.SetActive(true);

                mGrowUpMissionProPreView._Pro.SetActive(false);
            }
            else if (v == 2)
            {
                mGrowUpMissionProPreView._checkbtn.SetActive(false);
                mGrowUpMissionProPreView._getbtn.SetActive(false);

                mGrowUpMissionProPreView._Pro.SetActive(false);

                mGrowUpMissionProPreView._haveget.SetActive(true);
            }
        }
        else
        {
            // With no status entry the mission is shown as not started: progress "0" over param2,
            // or over "1" for type "23".
            mGrowUpMissionProPreView._haveget.SetActive(false);
            if (Mdata.target != 0f)
            {
                mGrowUpMissionProPreView._checkbtn.SetActive(true);

                mGrowUpMissionProPreView._Pro.SetActive(true);
                mGrowUpMissionProPreView._Pro.transform.localPosition = new Vector3(303, 35, 0);
                mGrowUpMissionProPreView._getbtn.SetActive(false);
                if (Mdata.type == "23")
                {
                    mGrowUpMissionProPreView._progressall.text = "1";
                }
                else
                {
                    mGrowUpMissionProPreView._progressall.text = Mdata.param2;
                }
                mGrowUpMissionProPreView._progress.text = "0";

            }
            else
            {
                mGrowUpMissionProPreView._checkbtn.SetActive(false);

                mGrowUpMissionProPreView._Pro.SetActive(true);
                mGrowUpMissionProPreView._Pro.transform.localPosition = new Vector3(303, 0, 0);
                mGrowUpMissionProPreView._getbtn.SetActive(false);
                if (Mdata.type == "23")
                {
                    mGrowUpMissionProPreView._progressall.text = "1";
                }
                else
                {
                    mGrowUpMissionProPreView._progressall.text = Mdata.param2;
                }

                mGrowUpMissionProPreView._progress.text =  "0";
            }
        }
    }
    /// <summary>
    /// Set only by SetData; null until then, and read by UpDataData and both button handlers.
    /// </summary>
    Mission Mdata;
    public void SetData(Mission data)
    {
        Mdata = data;
       
        // Only the first two '|' fields are used: "1001|10" gives key 1001 and label "x10". A
        // string without '|' throws on index 1.
        string _str = Mdata.rewards.Split('|')[0];
        good1 = _str;
        ChectUpAltas.Intance.GetGoodTypeAltas(_str, mGrowUpMissionProPreView._awardspr);
        mGrowUpMissionProPreView._awardlab.text = "x" + data.rewards.Split('|')[1];
       
        mGrowUpMissionProPreView._missdes.text = data.describe;
        // Refreshes the row for the mission just assigned.
        UpDataData();
    }
    
    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Base teardown runs before the view reference is cleared.
        base.OnDestroy();

        mGrowUpMissionProPreView = null;
    }
}
