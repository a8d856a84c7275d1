/*
 * Singleton MonoBehaviour that keeps TimeEvent timers in two lists, ticked from Unity's Update or
 * LateUpdate with Time.deltaTime. Callers add a timer with AddTimeEvent and cancel it with
 * RemoveTimeEvent, which only queues the callback. The queued removals for both lists are applied
 * at the end of LateUpdate, so no list shrinks while a frame's loop walks it. Removed timers, and
 * once-timers finished in LateUpdate, go into mRecoveryTimeEvent and are reused by later
 * AddTimeEvent calls.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
public class TimeEventManger : SingletonExtendMono<TimeEventManger>
{
    /// <summary>
    /// 添加TimeEvent
    /// </summary>
    /// <param name="RepeatTime">delay后 每隔 repeatTime执行</param>
    /// <param name="Once">只执行一次</param>
    /// <param name="DeltaTime">delay的时间对于repeattime为0且DeltaTime 也为0 就是每帧执行 注意2者值都 为0 否则该参数无效</param>
    /// <param name="isLateUpdate">是否lateUpdate 执行 一般为lateupdate执行的</param>
    /// <param name="EventAction">执行的回调</param>
    protected List<TimeEvent> mUpdateTimeEvent = new List<TimeEvent>();
    protected List<TimeEvent> mLateUpdateTimeEvent = new List<TimeEvent>();
    /// <summary>
    /// Pool of spare TimeEvent objects; AddTimeEvent takes from index 0 before allocating a new
    /// one.
    /// </summary>
    protected List<TimeEvent> mRecoveryTimeEvent = new List<TimeEvent>();
    private List<TimeEvent> mRemoveList = new List<TimeEvent>();
    /// <summary>
    /// Callbacks waiting to be removed from mUpdateTimeEvent. They are matched by delegate
    /// equality, so the same method on the same target must be passed.
    /// </summary>
    protected List<TimeAction> mDeleteUpdateList = new List<TimeAction>();
    protected List<TimeAction> mDeleteLateUpdateList = new List<TimeAction>();
    public void ClearAll()
    {
        mUpdateTimeEvent.Clear();
        mLateUpdateTimeEvent.Clear();
        mRemoveList.Clear();
        mRecoveryTimeEvent.Clear();
    }
    protected override void Awake()
    {
        base.Awake();
    }
    public void AddTimeEvent(float RepeatTime,TimeAction EventAction, float DeltaTime = 0, bool Once = false, bool isLateUpdate = false)
    {
        if (mRecoveryTimeEvent.Count > 0)
        {
            // A pooled instance had its callback nulled by Clear, so every field, including
            // mCurTime, is reset here before reuse.
            TimeEvent time = mRecoveryTimeEvent[0];
            time.mDeltaTime = DeltaTime;
            time.mRepeatTime = RepeatTime;
            time.mEvent = EventAction;
            time.mCurTime = 0;
            time.mOnce = Once;
            if (isLateUpdate)
            {
                mLateUpdateTimeEvent.Add(time);
            }
            else
            {
                mUpdateTimeEvent.Add(time);
            }
            mRecoveryTimeEvent.RemoveAt(0);
        }
        else
        {
            TimeEvent time = new TimeEvent();
            time.mDeltaTime = DeltaTime;
            time.mRepeatTime = RepeatTime;
            time.mEvent = EventAction;
            time.mOnce = Once;
            if (isLateUpdate)
            {
                mLateUpdateTimeEvent.Add(time);
            }
            else
            {
                mUpdateTimeEvent.Add(time);
            }
        }
    }
    /// <summary>
    /// 清楚TimeEvent
    /// </summary>
    public void RemoveTimeEvent(TimeAction EventAction, bool isLateUpdate = false)
    {
        // isLateUpdate must match the value used when adding, since each queue is searched only
        // against its own list.
        if (isLateUpdate)
            mDeleteLateUpdateList.Add(EventAction);
        else
            mDeleteUpdateList.Add(EventAction);
    }
    private void DeleteTimeEvent()
    {
        int count = mDeleteUpdateList.Count;
        int countb = 0;
        for (int i = 0; i < count; i++)
        {
            countb = mUpdateTimeEvent.Count;
            // Only the first timer holding this callback is removed per request. The break also
            // stops the loop before RemoveAt shifts later indexes under the cached countb.
            for (int j = 0; j < countb; j++)
            {
                if (mUpdateTimeEvent[j].mEvent == mDeleteUpdateList[i])
                {
                    mUpdateTimeEvent[j].Clear();
                    mRecoveryTimeEvent.Add(mUpdateTimeEvent[j]);
                    mUpdateTimeEvent.RemoveAt(j);
                    break;
                }
            }
        }
		mDeleteUpdateList.Clear ();

        count = mDeleteLateUpdateList.Count;
        for (int i = 0; i < count; i++)
        {
            countb = mLateUpdateTimeEvent.Count;
            for (int j = 0; j < countb; j++)
            {
                if (mLateUpdateTimeEvent[j].mEvent == mDeleteLateUpdateList[i])
                {
                    mLateUpdateTimeEvent[j].Clear();
                    mRecoveryTimeEvent.Add(mLateUpdateTimeEvent[j]);
                    mLateUpdateTimeEvent.RemoveAt(j);
                    break;
                }
            }
        }
		mDeleteLateUpdateList.Clear ();
    }

    // Update is called once per frame
    void Update()
    {
        float deltaTime = Time.deltaTime;
		TimeEvent time = null;
        // Count is read on every pass, so a timer added by a callback during this loop is ticked
        // in the same frame.
        for (int i = 0; i < mUpdateTimeEvent.Count; i++)
        {
        	time = mUpdateTimeEvent [i];
            time.Update(deltaTime);
            if (time.mOnce)
            {
                mRemoveList.Add(time);
            }
        }
        // Removal waits until after the loop so indexes stay valid while iterating.
        if(mRemoveList.Count > 0)
        {
            for (int i = 0; i < mRemoveList.Count; i++)
            {
                mUpdateTimeEvent.Remove(mRemoveList[i]);
            }
            mRemoveList.Clear();
        }
    }
    void LateUpdate()
    {
        float deltime = Time.deltaTime;
		TimeEvent time = null;
        for (int i = 0; i < mLateUpdateTimeEvent.Count; i++)
        {
			time = mLateUpdateTimeEvent [i];
            time.LateUpdate(deltime);
            if (time.mOnce)
            {
                mRemoveList.Add(time);
            }
        }
        if (mRemoveList.Count > 0)
        {
            for (int i = 0; i < mRemoveList.Count; i++)
            {
                mRecoveryTimeEvent.Add(mRemoveList[i]);
                mLateUpdateTimeEvent.Remove(mRemoveList[i]);
            }
            mRemoveList.Clear();
        }
        // Pending removals for both lists are applied here, at the end of the frame's last pass
        // over the timers.
        DeleteTimeEvent();
    }

}
