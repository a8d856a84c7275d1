/*
 * Shows a speech bubble that follows a snake in GuideScene for two seconds. SetInfo sets the text,
 * picks the player or AI snake and starts OnUpdate. Each frame, OnUpdate places the bubble by
 * projecting the snake's world position through the scene camera and back through the UI camera.
 * mUsing stays true from SetInfo until the two seconds pass, when the update stops and the view
 * closes.
 */
using FrameBase;
using UnityEngine;

public class PaoPaoProxy : BaseViewProxy
{
    private PaoPaoView mPaoPaoView;
    public float mTime = 0.0f;
    public bool mUsing = false;
    private SnakeBase mSnake;
    private int mIndex = 0;

    public void SetInfo(string info ,bool isSelf,int index)
    {
        mPaoPaoView._label.text = info;
        mIndex = index;
        mView.SetUpdateDelegate(OnUpdate);
        mTime = 0.0f;
        mUsing = true;
        if (isSelf)
        {
            mSnake = GuideScene.Instance.mSelf;
        }
        else
        {
            mSnake = GuideScene.Instance.mSnakeAI;
        }

        OnOpen();
    }

    private void OnUpdate()
    {
        mTime += Time.deltaTime;
        if (mTime >= 2.0f)
        {
            mUsing = false;
            mView.SetUpdateDelegate(null);
            OnClose();
        }

        if (mSnake != null)
        {
            if (Singleton<CamerManager>.Instance.SceneCamera == null)
            {
                return;
            }

            Vector3 screenPos = Singleton<CamerManager>.Instance.SceneCamera.WorldToScreenPoint(mSnake.mPos);
            Vector3 uiPos = Singleton<CamerManager>.Instance.UICamera.ScreenToWorldPoint(screenPos);
            uiPos.z = 0.0f;
            mView.gameObject.transform.position = uiPos;
            uiPos = mView.gameObject.transform.localPosition;
            // Bubbles with a higher index stack higher: index 0 sits 120 units above the snake and
            // index 2 sits 360.
            uiPos.y += 120 + mIndex * 120;
            mView.gameObject.transform.localPosition = uiPos;
        }
    }

    public override void OnInit(GameObject obj)
    {
        mView = new PaoPaoView(obj);
        mPaoPaoView = mView as PaoPaoView;
        OnOpen();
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
        base.OnDestroy();
        mPaoPaoView = null;
    }
}
