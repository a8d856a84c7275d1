/*
 * Moves this object in a straight line to a point over a set time, then calls an optional callback
 * once.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

    private float mRunTime = 0f;
    private float mMoveTime = -1f;
    private bool mMoving = false;
    private Vector3 mTargetPos;
    private Vector3 mStartPos;
    public delegate void MoveEndCallBack();
    private MoveEndCallBack mCallBack;

    public void SetMove(Vector3 pos, float time, MoveEndCallBack callback = null)
    {
        mTargetPos = pos;
        mStartPos = this.transform.position;
        mMoveTime = time;
        mRunTime = 0f;
        mMoving = true;
        mCallBack = callback;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
        if (mMoving)
        {
            mRunTime += Time.deltaTime;
            // Lerp clamps its factor, so the last frame lands exactly on the target; with a time
            // of 0.8, the object is halfway after 0.4 s.
            this.transform.position = Vector3.Lerp(mStartPos, mTargetPos, mRunTime / mMoveTime);
            if (mRunTime >= mMoveTime)
            {
                mMoving = false;
                if (mCallBack != null)
                {
                    // The field is cleared before the call, so a callback that starts a new
                    // SetMove keeps its own callback.
                    MoveEndCallBack callBack = mCallBack;
                    mCallBack = null;
                    callBack();
                }
            }
        }
	}
}
