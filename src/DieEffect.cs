/*
 * Shows a sprite that pops up at a world point and drifts upward in UI space for one second. Init
 * caches both cameras, the sprite and the callback. SetData restarts the timer. Each Update moves
 * the world point through scale-in, rise, fade and finish phases, then projects it through the
 * scene camera to the screen and back through the UI camera.
 */
using UnityEngine;

public class DieEffect : MonoBehaviour
{
    private float mTime;
    private Camera mWroldCam;
    private Camera mUICam;
    private PutDieEffect mFunc;
    private Vector3 mWroldPos;
    private bool mUpdate;
    UISprite mSprite;
    public DieEffect()
    {

    }

    /// <summary>
    /// Must run before SetData, which uses the cameras and sprite with no null checks.
    /// </summary>
    public void Init(PutDieEffect func)
    {
        mWroldCam = FrameBase.Singleton<CamerManager>.Instance.SceneCamera;
        mUICam = FrameBase.Singleton<CamerManager>.Instance.UICamera;
        mFunc = func;
        mSprite = GetComponent<UISprite>();
    }

    public void SetData(Vector3 worldPos)
    {
        mWroldPos = worldPos;
        mUpdate = true;
        mTime = 0;
        transform.localScale = CommonUtil.V3Zero;
        Vector3 tempPos = mWroldCam.WorldToScreenPoint(mWroldPos);
        Vector3 uiPos = mUICam.ScreenToWorldPoint(tempPos);
        uiPos.z = 0;
        transform.position = uiPos;
        mSprite.color = Color.white;
    }

    private void TweenFinished()
    {
        if (mFunc != null)
        {
            mFunc(this);
        }
    }
    private void Update()
    {
        if (!mUpdate)
            return;
        mTime += Time.deltaTime;
        if (mTime <= 0.2f)
        {
            // Rise totals about 130*0.2 + 150*0.6 + 130*0.2 = 142 world units over the second.
            mWroldPos += 130 * Time.deltaTime * Vector3.up;
            transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, mTime / 0.2f);
        }
        else if (mTime <= 0.8f)
        {
            mWroldPos += 150 * Time.deltaTime * Vector3.up;
        }
        else if (mTime <= 1f)
        {
            Color color = mSprite.color;
            // The fade runs over the last 0.2 s: at mTime 0.9, (0.2 - 0.1) / 0.2 = 0.5 gives alpha
            // of about 0.505.
            color.a = Mathf.Lerp(1, 0.01f, (0.2f - (1 - mTime)) / 0.2f);
            mSprite.color = color;
            mWroldPos += 130 * Time.deltaTime * Vector3.up;
        }
        else
        {
            Color color = mSprite.color;
            color.a = 0.004f;
            mSprite.color = color;
            // The callback fires before mUpdate is cleared, and the position is still updated on
            // this final frame.
            TweenFinished();
            mUpdate = false;
        }
        if (mWroldCam == null || mUICam == null)
            return;
        Vector3 tempPos = mWroldCam.WorldToScreenPoint(mWroldPos);
        Vector3 uiPos = mUICam.ScreenToWorldPoint(tempPos);
        uiPos.z = 0;
        transform.position = uiPos;
    }
}
