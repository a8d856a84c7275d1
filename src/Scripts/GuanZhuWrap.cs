/*
 * Recycles a pool of row proxies over a friend list. OnEnable shows enough rows for the data and
 * hands the last data index to the base Init. UpdateItem fills the pooled row at index with
 * MyData[realIndex]. Reaching the last item of a list sized in whole pages of 20 requests the next
 * page.
 */
using FrameBase;
using Protocol;
using System.Collections.Generic;
using UnityEngine;

public class GuanZhuWrap : UIWrapContent {

    /// <summary>
    /// Rows touched by InitItemGameObject; the proxy array passed to SetData needs at least this
    /// many entries.
    /// </summary>
    private int MaxSize = 7;
    private int Count;
    private List<PsFriendInfo> MyData = new List<PsFriendInfo>();
    private GuanZhuPreProxy[] mGuanZhuPreProxy;
    private SendMsgType MyType;
    private bool CanSendJudge=true;

    public GuanZhuWrap()
    {

    }

    public void InitItemGameObject(int InCount)
    {
        // With fewer items than rows, only the first InCount rows open. For example, 3 items open
        // rows 0 to 2 and close 3 to 6.
        itemSize = 130;
        if (InCount < MaxSize)
        {
            for (int i = InCount; i < MaxSize; i++)
            {
                mGuanZhuPreProxy[i].mView.Close();
            }
            for (int i = 0; i < InCount; i++)
            {
                mGuanZhuPreProxy[i].mView.Open();
            }
        }
        else
        {
            for (int i = 0; i < MaxSize; i++)
            {
                mGuanZhuPreProxy[i].mView.Open();
            }
        }
        if (InCount > 0)
        {
            Init(InCount - 1);
        }
    }

    public void SetData(List<PsFriendInfo> data, GuanZhuPreProxy[] proxys, SendMsgType type)
    {
        MyType = type;
        this.MyData = data;
        mGuanZhuPreProxy = proxys;
        OnEnable();
    }

    public void OnEnable()
    {
        if (MyData == null || MyData.Count == 0)
        {
            if (mGuanZhuPreProxy != null)
            {
                for (int i = 0; i < mGuanZhuPreProxy.Length; i++)
                {
                    mGuanZhuPreProxy[i].mView.Close();
                }
            }
            return;
        }
        CanSendJudge = true;
        Count = MyData.Count;
        InitItemGameObject(Count);
    }

    /// <summary>
    /// index is the pooled row and realIndex the data position; positions past the data are
    /// ignored.
    /// </summary>
    protected override void UpdateItem(int index, int realIndex)
    {
        if (realIndex >= Count)
            return;

        if (realIndex == Count - 1)
        {
            // Only a full page triggers a request. For example, Count 20 asks for 20 to 39, while
            // Count 27 asks for nothing. The flag allows one request per SetData or OnEnable.
            if (CanSendJudge && Count % 20 == 0)
            {
                CanSendJudge = false;
                if (MyType == SendMsgType.Guanzhu)
                {
                    NetMessageSendManager.Instance.SendFriendFocusList(false, Count, Count + 19);
                }
                else if (MyType == SendMsgType.Fensi)
                {
                    NetMessageSendManager.Instance.SendFriendsList(false, Count, Count + 19);
                }
                else if (MyType == SendMsgType.Bliack)
                {
                }
            }
            mGuanZhuPreProxy[index].SetData(MyData[realIndex], MyType);
        }
        else
        {
            mGuanZhuPreProxy[index].SetData(MyData[realIndex], MyType);
        }
    }
}
