/*
 * Drives one mission row of the activity panel. SetData loads the mission's rewards into four
 * ActivityGoodPreProxy slots and places the description and 'go' button according to the mission
 * target. SetStutas then reads GlobalMessageHandler.DicActivity to pick which of the description,
 * claim button and done button to show. The claim button sends DayActivityGetReward for the stored
 * id. The 'go' button opens the target UI and closes the activity UI. UpDataStutas lets the owner
 * refresh the status after DicActivity changes.
 */
using UnityEngine;
using Protocol;

public class ActivityMissonPreProxy : FrameBase.BaseViewProxy
{
    ActivityMissonPreView mActivityMissonPreView;
    ActivityMissonPreViewData mActivityMissonPreViewData;
    string id;
    /// <summary>
    /// Four reward slots, filled by OnInit from _item0 to _item3 in that order.
    /// </summary>
    ActivityGoodPreProxy[] goods = new ActivityGoodPreProxy[4];
    /// <summary>
    /// UpPos raises the description when the 'go' button is visible; CenterPos centres it when the
    /// button is hidden.
    /// </summary>
    Vector3 UpPos = new Vector3(895f, -39f, 0f);
    Vector3 CenterPos = new Vector3(895f, -72f, 0f);
    /// <summary>
    /// Target id from MissionManager.GetTargetByID. Zero means there is no UI to jump to; any other
    /// value is cast to int and passed to CommonUtil.OpenOtherUI.
    /// </summary>
    float tar;
    public ActivityMissonPreProxy()
    {

    }

    #region IViewProxy 成员

    public override void OnInit(GameObject obj)
    {
        mView = new ActivityMissonPreView(obj);
        mActivityMissonPreView = mView as ActivityMissonPreView;
        UIEventListener.Get(mActivityMissonPreView._gofinishbtn).onClick += OnFinish;
        UIEventListener.Get(mActivityMissonPreView._getbtn).onClick += OnClickGetBtn;
        InitItem(mActivityMissonPreView._item0, 0);
        InitItem(mActivityMissonPreView._item1, 1);
        InitItem(mActivityMissonPreView._item2, 2);
        InitItem(mActivityMissonPreView._item3, 3);
        OnOpen();
    }
    void OnFinish(GameObject go)
    {
        if (tar != 0)
        {
            CommonUtil.OpenOtherUI((int)tar);
            FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI(UI_SkinID.UI_Activity);
        }

    }
    void OnClickGetBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.DayActivityGetReward(id);

    }
    void InitItem(GameObject go, int index)
    {
        ActivityGoodPreProxy item = new ActivityGoodPreProxy();
        item.OnInit(go);
        goods[index] = item;
    }
    void SetCloseGood()
    {

        // Closes every slot, so slots the next mission does not reuse stay closed.
        int len = goods.Length;
        for (int i = 0; i < len; i++)
        {
            goods[i].OnClose();
        }
    }
    public void SetData(string Id = null)
    {
        // A null Id only stores the "null" marker. The view is left as it was, and UpDataStutas
        // then ignores the row.
        if (Id == null)
        {
            id = "null";
        }
        else
        {
            id = Id;
            SetCloseGood();
            string[] GoodTemp = FrameBase.Singleton<MissionManager>.Instance.getRewards(id);
            int len = GoodTemp.Length;
            // Reopens one slot per reward string, in order. With two rewards, slots 0 and 1 are
            // reopened and slots 2 and 3 stay closed.
            for (int i = 0; i < len; i++)
            {
                goods[i].OnOpen();
                goods[i].SetData(GoodTemp[i]);
            }
            tar = FrameBase.Singleton<MissionManager>.Instance.GetTargetByID(id);
            if (tar == 0)
            {
                mActivityMissonPreView._des.gameObject.transform.localPosition = CenterPos;
                mActivityMissonPreView._gofinishbtn.SetActive(false);
            }
            else
            {
                mActivityMissonPreView._des.gameObject.transform.localPosition = UpPos;
                mActivityMissonPreView._gofinishbtn.SetActive(true);
            }
            SetStutas();
        }

    }
    void SetStutas()
    {
        // Status 0 shows the description with progress: progress 3 with reach 5 gives
        // "<des>(3/5)". Status 1 shows only the claim button, and 2 shows only the done button.
        // Any other value leaves the view unchanged.
        if (GlobalMessageHandler.DicActivity.ContainsKey(id))
        {
            int StutasTemp = GlobalMessageHandler.DicActivity[id].status;

            if (StutasTemp == 0)
            {
                mActivityMissonPreView._getbtn.SetActive(false);
                mActivityMissonPreView._okbtn.SetActive(false);
                mActivityMissonPreView._des.gameObject.SetActive(true);
                mActivityMissonPreView._des.text = FrameBase.Singleton<MissionManager>.Instance.GetDes(id) + "(" + GlobalMessageHandler.DicActivity[id].progress + "/" + FrameBase.Singleton<MissionManager>.Instance.GetReachNum(id) + ")";
            }
            else if (StutasTemp == 1)
            {
                mActivityMissonPreView._getbtn.SetActive(true);
                mActivityMissonPreView._okbtn.SetActive(false);
                mActivityMissonPreView._des.gameObject.SetActive(false);
            }
            else if (StutasTemp == 2)
            {
                mActivityMissonPreView._getbtn.SetActive(false);
                mActivityMissonPreView._okbtn.SetActive(true);
                mActivityMissonPreView._des.gameObject.SetActive(false);
            }
            
        }
        else
        {
            // A mission missing from DicActivity is shown as not started, with progress 0.
            mActivityMissonPreView._getbtn.SetActive(false);
            mActivityMissonPreView._okbtn.SetActive(false);
            mActivityMissonPreView._des.gameObject.SetActive(true);
            mActivityMissonPreView._des.text = FrameBase.Singleton<MissionManager>.Instance.GetDes(id) + "(0/" + FrameBase.Singleton<MissionManager>.Instance.GetReachNum(id) + ")";
        }
    }
    public void UpDataStutas()
    {
        if (id == "null")
        {

            return;
        }
        SetStutas();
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
        // Destroys each reward slot and clears its reference before the base teardown.
        int len = goods.Length;
        for (int i = 0; i < len; i++)
        {
            goods[i].OnDestroy();
            goods[i] = null;
        }
        base.OnDestroy();
        mActivityMissonPreView = null;
        mActivityMissonPreViewData = null;
    }

    #endregion


}
