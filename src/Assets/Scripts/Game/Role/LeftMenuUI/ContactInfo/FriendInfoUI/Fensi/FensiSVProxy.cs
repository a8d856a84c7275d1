/*
 * Shows a friend list through a GuanZhuWrap that recycles seven GuanZhuPreProxy rows.
 * SetFriendSatate keeps the full list and also builds a list of mutual entries; SetWrap passes one
 * of the two to the wrap depending on isTogther. That flag changes only through the
 * Action_TransmitTogtherFensi event, listened to between OnOpen and OnClose, and OnInit calls
 * OnOpen itself.
 */
using UnityEngine;
using FrameBase;
using System;
using Protocol;
using System.Collections.Generic;

public class FensiSVProxy :BaseViewProxy
{
    private FensiSVView mFensiSVView;
    private bool isTogther;
    /// <summary>
    /// One row proxy per pooled item object; OnInit fills all seven slots, and OnInitState and
    /// OnDestroy walk every one of them.
    /// </summary>
    GuanZhuPreProxy[] mGuanZhuPres;
    /// <summary>
    /// Holds only entries whose relation is FRD_RELATION_MUTUAL, rebuilt on each SetFriendSatate.
    /// </summary>
    List<PsFriendInfo> FriendsTogger=new List<PsFriendInfo>();   
    List<PsFriendInfo> Friends = new List<PsFriendInfo>();
    bool Isfirst = true;
    private SendMsgType type = SendMsgType.Fensi;
    public FensiSVProxy()
    {

    }
    public override void OnInit(GameObject obj)
    {
        mView = new FensiSVView(obj);
        mFensiSVView = mView as FensiSVView;
        mGuanZhuPres = new GuanZhuPreProxy[7];
        InitItem(mFensiSVView._item0, 0);
        InitItem(mFensiSVView._item1, 1);
        InitItem(mFensiSVView._item2, 2);
        InitItem(mFensiSVView._item3, 3);
        InitItem(mFensiSVView._item4, 4);
        InitItem(mFensiSVView._item5, 5);
        InitItem(mFensiSVView._item6, 6);
        OnOpen();
    }

    /// <summary>
    /// Closes every row proxy; FenSiProxy.OnInitState forwards here.
    /// </summary>
    public void OnInitState()
    {
        for (int i = 0; i < mGuanZhuPres.Length; i++)
        {
            mGuanZhuPres[i].OnClose();
        }
    }

    private void InitItem(GameObject obj, int index)
    {
        GuanZhuPreProxy pro = new GuanZhuPreProxy();
        pro.OnInit(obj);
        mGuanZhuPres[index] = pro;
    }

    public override void OnOpen()
    {
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitTogtherFensi, TransmitTogtherFensi);
        base.OnOpen();
    }

    /// <summary>
    /// The payload is unboxed to bool, so the event has to be sent with a bool or this throws
    /// InvalidCastException.
    /// </summary>
    void TransmitTogtherFensi(object obj)
    {
        isTogther = (bool)obj;
        SetWrap();
    }

    /// <summary>
    /// Friends keeps the caller's list object itself. Example: entries A (mutual), B (other) and A
    /// again give Friends [A, B, A] and FriendsTogger [A], because Contains skips the repeat.
    /// </summary>
    public void SetFriendSatate(List<PsFriendInfo> msg)
    {
       int count = msg.Count;
       Friends = msg;
       FriendsTogger.Clear();
       for (int i = 0; i < count; i++)
       {
           if (msg[i].relation == PsFriendRelationType.FRD_RELATION_MUTUAL)
           {
               if (FriendsTogger.Contains(msg[i]))
               {
                   continue;
               }
               FriendsTogger.Add(msg[i]);
           }
       }
       SetWrap();
    }

    private void SetWrap()
    {
        if (isTogther)
        {
            mFensiSVView._wrap.SetData(FriendsTogger, mGuanZhuPres,type);
        }
        else
        {
            mFensiSVView._wrap.SetData(Friends, mGuanZhuPres,type);
        }
        // Turning the component off and on again restarts it after new data; the scroll view is
        // then reset to its start.
        mFensiSVView._wrap.enabled = false;
        mFensiSVView._wrap.enabled = true;
        mFensiSVView._scrollview.ResetPosition();
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitTogtherFensi, TransmitTogtherFensi);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        for (int i = mGuanZhuPres.Length,j=0; j < i;j++ )
        {
            mGuanZhuPres[j].OnDestroy();
            mGuanZhuPres[j] = null;
        }
        mGuanZhuPres = null;
        base.OnDestroy();
        mFensiSVView = null;
    }
}
