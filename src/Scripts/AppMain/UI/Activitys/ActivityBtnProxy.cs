/*
 * Drives one activity tab button. SetData stores the activity id and fills the label, SetBtn
 * restyles the button as selected or not, and SetRed switches its red dot. A click plays a sound
 * and passes the stored id to ActivityPanelProxy.SetBtn. OnInit calls OnOpen, which starts
 * listening for Action_UpDataActivityBG and re-runs SetRed on each event. This keeps the dot in
 * step with GlobalMessageHandler.DicActivity until OnClose removes the listener.
 */
using UnityEngine;

public class ActivityBtnProxy : FrameBase.BaseViewProxy
{
    ActivityBtnView mActivityBtnView;
    ActivityBtnViewData mActivityBtnViewData;
    /// <summary>
    /// Holds the bound activity id. SetData(null) stores the literal string "null" to mark an empty
    /// slot, and SetBtn checks for that marker.
    /// </summary>
    string id = string.Empty;

    public ActivityBtnProxy()
    {

    }

    #region IViewProxy 成员

    public override void OnInit(GameObject obj)
    {
        mView = new ActivityBtnView(obj);
        mActivityBtnView = mView as ActivityBtnView;
        
        UIEventListener.Get(mActivityBtnView._spr.gameObject).onClick += OnCLickBtn;
        OnOpen();
    }
    void OnCLickBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        ActivityPanelProxy.Instance.SetBtn(id);
    }
    public void SetBtn(string Id)
    {
        // An empty slot keeps whatever look it already has.
        if (id == "null")
        {
            return;
        }
        // The selected tab gets the pressed sprite and the Initwhite label colour. Every other tab
        // gets the up sprite and the RankBtnUpCor colour.
        if (id == Id)
        {
            mActivityBtnView._spr.spriteName = TextData.RankBtnDownSpr;
            mActivityBtnView._lab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
        }
        else
        {

            mActivityBtnView._spr.spriteName = TextData.RankMineBtnUpSpr;
            mActivityBtnView._lab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
        }
    }
    public void SetData(Protocol.PsActivity data = null)
    {
        if (data != null) 
        {
            id = data.activityId;
            mActivityBtnView._lab.text = FrameBase.Singleton<ActivityManager>.Instance.ByIDGetName(id);
            SetRed();
        }
        else
        {
            id = "null";
        }
    }
    void SetRed()
    {
        
        // Splits the activity's ByIDGetMissonPre entry on ';' and lights the dot if any listed id
        // has status 1 in DicActivity. That is the same status that shows the claim button in
        // ActivityMissonPreProxy. Example: "a;b" with DicActivity["b"].status == 1 turns the dot
        // on.
        string[] arr = FrameBase.Singleton<ActivityManager>.Instance.ByIDGetMissonPre(id).Split(';');
        int len = arr.Length;
        bool ok = false;
        foreach (var item in GlobalMessageHandler.DicActivity.Keys)
        {
            for (int i = 0; i < len; i++)
            {
                if (arr[i] == item)
                {
                    if (GlobalMessageHandler.DicActivity[item].status == 1)
                    {
                        ok = true;
                        break;
                    }
                }
            }
            if (ok)
            {
                break;
            }
        }
        if (ok)
        {
            mActivityBtnView._red.SetActive(true);
        }
        else
        { 
            mActivityBtnView._red.SetActive(false);
        }


    }
    public override void OnOpen()
    {

        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpDataActivityBG, UpDataActivityData);
        
        base.OnOpen();
    }
    void UpDataActivityData(object obj)
    {
        if (id != null)
        {
            SetRed();
        }
    }
    public override void OnClose()
    {
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpDataActivityBG, UpDataActivityData);
        
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Runs OnClose first so the event listener is removed before the base teardown.
        OnClose();
        base.OnDestroy();
        mActivityBtnView = null;
        mActivityBtnViewData = null;
    }
    #endregion 
}
