/*
 * Shows the number built from TextData.SuckBlood above a snake. SetData fills the text, projects
 * the snake's world position into UI-camera space and starts the animation. Update then raises,
 * fades and re-projects the label each frame before handing it back to HpHudManager. The timing
 * matches the kill-label path of UILabelMove, with FontTime always 2.
 */
using UnityEngine;
using FrameBase;

public class SuckBloodLabel : MonoBehaviour {
    public UILabel mUILabel;
    private Camera mWroldCam;
    private Camera mUICam;
    private float mTime;
    private SnakeBase mSnake;
    private SnakeData mSnakeData;
    private Vector3 mWroldPos;
    private Transform mscale;
    int _SceneX;
    int _SceneY;
    bool mUpdate;
    float FontTime;

    public void SetData(int hp,SnakeBase snake)
    {
        // Every lowercase x in the template is replaced, so hp 30 turns each x into 30.
        string str = TextData.SuckBlood.Replace("x", hp + string.Empty);
        mUILabel.text = str;
        mSnake = snake;
        mSnakeData = snake.GetSnakeData();
        mWroldCam = CamerManager.Instance.SceneCamera;
        // With either camera missing, mUpdate stays false and the label never animates or returns
        // to the pool.
        if (mWroldCam == null)
            return;
        mUICam = CamerManager.Instance.UICamera;
        if (mUICam == null)
            return;

        mUpdate = true;
        mTime = 0;
        float scalePrez = UIManager.Instance.GetScalePre();
        _SceneY = Mathf.CeilToInt(Screen.height * scalePrez) / 2 + 1;
        _SceneX = Mathf.CeilToInt(Screen.width * scalePrez) / 2 + 1;

        FontTime = 2;
        Vector3 SceneScreenPos = mWroldCam.WorldToScreenPoint(snake.mPos);
        Vector3 mPos2 = mUICam.ScreenToWorldPoint(SceneScreenPos);
        mPos2.z = 0;
        if (mUILabel == null)
            return;


        mUILabel.transform.position = mPos2;

        mUILabel.transform.localScale = Vector3.zero;
        mWroldPos = snake.mPos;
    }

    void Update()
    {

        if (!mUpdate)
            return;
        mTime += Time.deltaTime;
        // With FontTime 2 the first phase lasts 0.4 s and alpha reaches full at 0.1 s; the slow
        // rise runs to 0.8 s, after which the label is pooled.
        if (mTime <= 0.2f * FontTime)
        {
            mWroldPos += 100 * Time.deltaTime * Vector3.up;
            Color a = mUILabel.color;
            a.a = Mathf.Lerp(0.01f, 1, (mTime / 0.2f) * FontTime);
            mUILabel.color = a;
        }
        else if (mTime <= 0.1f * FontTime)
        {
            mUILabel.transform.localScale = Vector3.Lerp(mUILabel.transform.localScale, Vector3.one, 0.05f);
        }
        else if (mTime <= 0.4f * FontTime)
        {
            mWroldPos += 20 * Time.deltaTime * Vector3.up;
        }
        else
        {
            Color a = mUILabel.color;
            a.a = 0.004f;
            mUILabel.color = a;
            // Unlike UILabelMove, every label here goes back to the pool.
            HpHudManager.Instance.Put(this);
            //隐藏
            mUpdate = false;
        }


        if (mWroldCam == null || mUICam == null)
            return;
        Vector3 SceneScreenPos = mWroldCam.WorldToScreenPoint(mWroldPos);
        Vector3 mPos2 = mUICam.ScreenToWorldPoint(SceneScreenPos);
        mPos2.z = 0;

        mUILabel.transform.localScale = Vector3.one;
        mUILabel.transform.position = mPos2;
    }
}
