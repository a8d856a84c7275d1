/*
 * Shows a floating number over a world point: SetData shows damage, or a fixed text for 0, and
 * SetKillData shows a kill count. Both methods project the point through the scene camera to
 * screen pixels and then into UI-camera space. Update then raises the point, fades the label in
 * and re-projects it each frame. At the end, SetData labels go back to HpHudManager and kill
 * labels just stop.
 */
using UnityEngine;
using FrameBase;

public class UILabelMove : MonoBehaviour
{

    public UILabel mUILabel;
    private float mTime;
    private Camera mWroldCam;
    private Camera mUICam;
    private Vector3 mWroldPos;
    private Transform mscale;
    private bool mUpdate;
    private bool mRepeat;
    bool KillUpdate;
    /// <summary>
    /// Scales the Update phases: SetData sets 1 and SetKillData sets 2, so a kill label lasts 0.8 s
    /// instead of 0.4 s.
    /// </summary>
    int FontTime = 1;

    /// <summary>
    /// 击杀数据更新
    /// </summary>
    /// <param name="killcount"></param>
    /// <param name="pos"></param>
    public void SetKillData(int killcount, Vector3 pos)
    {
        mRepeat = false;
        mUILabel.text = killcount + TextData.Kill;
        mWroldCam = CamerManager.Instance.SceneCamera;
        // A missing camera returns before the object is activated or mUpdate is set, so only the
        // text changes.
        if (mWroldCam == null)
            return;
        mUICam = CamerManager.Instance.UICamera;
        if (mUICam == null)
            return;

        Vector3 SceneScreenPos = mWroldCam.WorldToScreenPoint(pos);
        Vector3 mPos2 = mUICam.ScreenToWorldPoint(SceneScreenPos);
        mPos2.z = 0;
        this.gameObject.SetActive(true);
        if (mUILabel == null)
            mUILabel = this.gameObject.GetComponent<UILabel>();
        mUILabel.transform.position = mPos2;

        mUILabel.transform.localScale = Vector3.zero;
        mTime = 0;
        mWroldPos = pos;
        mUpdate = true;
        FontTime = 2;
    }
    public void SetData(int hp,Vector3 pos)
    {
        mRepeat = true;
        if (hp == 0)
        {
            mUILabel.text = "免疫";
        }
        else
        {
            mUILabel.text = "-" + hp;
        }
        mWroldCam = CamerManager.Instance.SceneCamera;
        if (mWroldCam == null)
            return;
        mUICam = CamerManager.Instance.UICamera;
        if (mUICam == null)
            return;

        Vector3 SceneScreenPos = mWroldCam.WorldToScreenPoint(pos);
        Vector3 mPos2 = mUICam.ScreenToWorldPoint(SceneScreenPos);
        mPos2.z = 0;
        this.gameObject.SetActive(true);
        if (mUILabel == null)
            mUILabel = this.gameObject.GetComponent<UILabel>();
        mUILabel.transform.position = mPos2;

        mTime = 0;
        mWroldPos = pos;
        mUpdate = true;
        FontTime = 1;
    }

    void Update()
    {

        if (!mUpdate)
            return;
        mTime += Time.deltaTime;
        // With FontTime 2 this phase lasts 0.4 s and the lerp factor mTime/0.2*2 reaches 1 at 0.1
        // s, so alpha is full early while the point keeps rising at 100 units per second.
        if (mTime <= 0.2f*FontTime)
        {
            mWroldPos += 100 * Time.deltaTime*Vector3.up;
            Color a = mUILabel.color;
            a.a = Mathf.Lerp(0.01f,1,(mTime/0.2f)*FontTime);
            mUILabel.color = a;
        }
        else if(mTime<=0.1f*FontTime)
        {
            mUILabel.transform.localScale = Vector3.Lerp(mUILabel.transform.localScale, Vector3.one, 0.05f);
        }
        else if(mTime<=0.4f*FontTime)
        {
            // Until 0.4*FontTime the point rises at only 20 units per second.
            mWroldPos += 20*Time.deltaTime * Vector3.up;
        }
        else
        {
            Color a = mUILabel.color;
            a.a = 0.004f;
            mUILabel.color = a;
            // Only SetData sets mRepeat, so kill labels are never put back in the pool.
            if(mRepeat)
            {//需要回收
                HpHudManager.Instance.Put(this);
            }
            //隐藏
            mUpdate = false;
        }


        if (mWroldCam == null||mUICam==null)
            return;
        // Runs on every active frame, the last one included, so the label follows both the rising
        // point and any camera motion.
        Vector3 SceneScreenPos = mWroldCam.WorldToScreenPoint(mWroldPos);
        Vector3 mPos2 = mUICam.ScreenToWorldPoint(SceneScreenPos);
        mPos2.z = 0;

        mUILabel.transform.localScale = Vector3.one;
        mUILabel.transform.position = mPos2;
    }
}
