/*
 * Shows a short text tip over the player's own snake and keeps it there while it is visible.
 * SetData sets the label text. If the tip was hidden, SetData also places it at the snake's screen
 * position, shows it, and schedules CloseTips after 1.5 seconds. While CanUpData is true, the
 * update callback onUp moves the tip back over the snake and lifts it by 160 local units. OnOpen
 * hides the tip, and OnClose and OnDestroy cancel the pending close.
 */
using UnityEngine;
using FrameBase;

public class FightTipsProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so it is null before init and after destroy.
    /// </summary>
    public static FightTipsProxy Instance;
    FightTipsView mFightTipsView;
    FightTipsViewData mFightTipsViewData;
    SnakeSelf ss;
    /// <summary>
    /// Gates the per-update repositioning in onUp. SetData turns it on and CloseTips turns it off.
    /// </summary>
    bool CanUpData;
    public override void OnInit(GameObject obj)
    {
        mView = new FightTipsView(obj);
        mFightTipsView = mView as FightTipsView;
        mView.SetUpdateDelegate(onUp);
        Instance = this;
        // The view and the update delegate must exist before OnOpen runs, because OnOpen reads
        // mFightTipsView to hide the tip.
        OnOpen();
    }
    public override void OnInitData(object obj = null)
    {
        // Null data becomes the empty string, which SetData replaces with a default prompt. Any
        // other object is shown through its ToString.
        if (obj == null)
        {
            SetData(string.Empty);
        }
        else
        {
            SetData(obj.ToString());
        }
    }
    public void SetData(string str = "")
    {
        if (str == string.Empty)
        {
            mFightTipsView._TipsLab.text = "说点什么呢?";
        }
        else
        {
            mFightTipsView._TipsLab.text = str;
        }
        // Only a hidden tip is placed and timed. Calling this again while the tip shows only
        // changes the text, so the 1.5 second close is not restarted.
        if (!mFightTipsView._Tipsbg.activeInHierarchy)
        {
            
            // This flag is set before the checks below, so onUp starts tracking even when this
            // call returns early.
            CanUpData = true;
            SnakeSelf tempss = SceneSnakeManager.Instance.GetSelfSnakeBase();
            if (tempss == null)
            {
               
                return;
            }
            if (CamerManager.Instance.SceneCamera == null)
            {
               
                return;
            }
            if (CamerManager.Instance.UICamera == null)
            {
                
                return;
            }
            // Projects the snake's world position to screen pixels with the scene camera, then
            // back into world space with the UI camera, so the tip lines up with the snake on the
            // UI layer. z is zeroed to keep the tip on the UI plane.
            Vector3 v =CamerManager.Instance.SceneCamera.WorldToScreenPoint( tempss.mPos);
            Vector3 vv = CamerManager.Instance.UICamera.ScreenToWorldPoint(v);
            vv.z = 0;
            mFightTipsView._Tipsbg.transform.position = vv;
            mFightTipsView._Tipsbg.SetActive(true);
            // This first placement adds no 160 offset. The tip sits on the snake until the next
            // onUp lifts it.
            TimeEventManger.Instance.AddTimeEvent(1.5f, CloseTips);
        }
      
    }
    void CloseTips()
    {
        CanUpData = false;
        mFightTipsView._Tipsbg.SetActive(false);
        TimeEventManger.Instance.RemoveTimeEvent(CloseTips);
    }
    void onUp()
    {
        if (CanUpData)
        {
            SnakeSelf tempss = SceneSnakeManager.Instance.GetSelfSnakeBase();
            if (tempss == null)
            {
                return;
            }
            if (CamerManager.Instance.SceneCamera == null)
            {
                return;
            }
            if (CamerManager.Instance.UICamera == null)
            {
                return;
            }
            Vector3 v = CamerManager.Instance.SceneCamera.WorldToScreenPoint(tempss.mPos);
            Vector3 vv = CamerManager.Instance.UICamera.ScreenToWorldPoint(v);
            vv.z = 0;
            mFightTipsView._Tipsbg.transform.position = vv;
            // The 160 lift is applied to localPosition after the world placement, so it is
            // measured in the parent's local units.
            v = mFightTipsView._Tipsbg.transform.localPosition;
            v.y += 160;
            mFightTipsView._Tipsbg.transform.localPosition = v;
        }
       
    }
    public override void OnOpen()
    {
        mFightTipsView._Tipsbg.SetActive(false);
        CanUpData = false;
        base.OnOpen();
    }
    public override void OnClose()
    {
        // Cancels the scheduled CloseTips, so a close that comes before 1.5 seconds leaves no
        // pending hide behind.
        TimeEventManger.Instance.RemoveTimeEvent(CloseTips);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Runs OnClose first to cancel the timer, then detaches the update delegate so onUp stops
        // before the references are cleared.
        OnClose();
        mView.SetUpdateDelegate(null);
        base.OnDestroy();
        Instance = null;
        mFightTipsView = null;
        mFightTipsViewData = null;
    }
}
