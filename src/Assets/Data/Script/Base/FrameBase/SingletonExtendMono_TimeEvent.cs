/*
 * Per-callback timer that the manager ticks once a frame. It first counts mDeltaTime down as a
 * start delay, then adds frame time to mCurTime and invokes mEvent whenever mCurTime passes
 * mRepeatTime. A mRepeatTime of -1 means the callback fires every frame.
 */
using UnityEngine;
public delegate void TimeAction();
public class TimeEvent
{
    public float mDeltaTime;
    public float mRepeatTime;
    public TimeAction mEvent;
    public float mCurTime = 0;
    public bool mOnce;
    public void Clear()
    {
        mEvent = null;
    }
    public void LateUpdate(float DeltaTime)
    {
        if (mRepeatTime == -1)
        {
            mEvent();
            return;
        }
        if (mDeltaTime > 0)
        {
            mDeltaTime = mDeltaTime - DeltaTime;
            return;
        }
        mCurTime = mCurTime + DeltaTime;
        if (mCurTime > mRepeatTime)
        {

            mEvent();
            mCurTime = 0;
        }
    }
    public void Update(float DeltaTime)
    {
        if (mRepeatTime == -1)
        {
            if (mDeltaTime > 0)
            {
                mDeltaTime = mDeltaTime - DeltaTime;
            }
            else
            {
                mEvent();
            }
            return;
        }
        if (mDeltaTime > 0)
        {
            mDeltaTime = mDeltaTime - DeltaTime;
            return;
        }
        mCurTime = mCurTime + DeltaTime;
        if (mCurTime > mRepeatTime)
        {
            mEvent();
			// The remainder is carried over so the period does not drift. With a repeat of 1.0 and
			// 0.4-second frames, mCurTime goes 0.4, 0.8, 1.2, fires, and restarts at 0.2 rather
			// than 0.
			mCurTime =  mCurTime - mRepeatTime;
        }
    }
}
