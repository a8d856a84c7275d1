/*
 * Builds the panel's view and a BlackListSVProxy over its _scrollView object. OnInitState forwards
 * to that child, which closes all of its rows. OnInit ends by calling OnOpen.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class BlackListProxy :BaseViewProxy
{
    private BlackListView mBlackListView;
    private BlackListSVProxy mBlackListSVproxy;
    public BlackListProxy()
    {

    }

    private PsFriendInfo mData;

    public override void OnInit(GameObject obj)
    {
        mView = new BlackListView(obj);
        mBlackListView = mView as BlackListView;
        mBlackListSVproxy = new BlackListSVProxy();
        // The child is created only here, so OnInitState works only after OnInit has run.
        mBlackListSVproxy.OnInit(mBlackListView._scrollView);
        OnOpen();
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public void OnInitState()
    {
        mBlackListSVproxy.OnInitState();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mBlackListView = null;

    }


}
