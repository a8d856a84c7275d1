/*
 * Loading overlay that animates trailing dots after a message. OnInit sizes the background to the
 * screen and, one frame later through a coroutine on GameManager, sets the panel depth to 100.
 * SetInfo starts the dot coroutine, which keeps looping until OnClose or OnDestroy clears
 * mRunAnim.
 */
using UnityEngine;
using System.Collections;
using FrameBase;

public class ItemLoadingProxy : BaseViewProxy
{
    private ItemLoadingView mItemLoadingView;
    private string mInfo;
    /// <summary>
    /// Cached, so the loop reuses one wait object instead of creating a new one each pass.
    /// </summary>
    private WaitForSeconds mWaitingTime = new WaitForSeconds(0.8f);
    private int mIndex = 0;
    private bool mRunAnim;
    public ItemLoadingProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new ItemLoadingView(obj);
        mItemLoadingView = mView as ItemLoadingView;
        GameManager.Instance.StartCoroutine(SetDepth());
        float scale = UIManager.Instance.GetScalePre();
        int bgWidth = Mathf.CeilToInt(Screen.width * scale);
        int bgHegiht = Mathf.CeilToInt(Screen.height * scale);
        mItemLoadingView._bg.height = bgHegiht;
        mItemLoadingView._bg.width = bgWidth;
        OnOpen();
    }
    /// <summary>
    /// Waits one frame before fetching the UIPanel, then sets its depth to 100.
    /// </summary>
    IEnumerator SetDepth()
    {
        yield return null;
        mView.gameObject.GetComponent<UIPanel>().depth = 100;
    }
    /// <summary>
    /// Starting from SetInfo's index 0, the first pass writes nothing. After that the label shows
    /// one, two, then three dots every 0.8 seconds and wraps back to one dot.
    /// </summary>
    IEnumerator SetTextAnim()
    {
        while (mRunAnim)
        {
            switch (mIndex)
            {
                case 1:
                    mItemLoadingView._label.text = mInfo + ".";
                    break;
                case 2:
                    mItemLoadingView._label.text = mInfo + "..";
                    break;
                case 3:
                    mItemLoadingView._label.text = mInfo + "...";
                    break;
            }
            mIndex++;
            if (mIndex > 3)
                mIndex = 1;
            yield return mWaitingTime;
        }
    }

    public void SetInfo(string info)
    {
        mIndex = 0;
        // mRunAnim is only checked at the top of each loop, so clearing it stops the coroutine
        // after its current wait.
        mRunAnim = true;
        GameManager.Instance.StartCoroutine(SetTextAnim());
        mInfo = info;
        mItemLoadingView._label.text = info;
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        mRunAnim = false;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        mRunAnim = false;
        base.OnDestroy();
        mItemLoadingView = null;
    }
}
