/*
 * Drives a list panel that has a toggle. OnInit builds the view, creates a FensiSVProxy over the
 * _fensiSv object, and forwards friend lists and reset calls to it. Clicking the toggle does no
 * filtering here. It broadcasts the toggle's current value as Action_TransmitTogtherFensi, which
 * FensiSVProxy listens for while it is open.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using System.Collections.Generic;

public class FenSiProxy :BaseViewProxy
{
    private FenSiView mFenSiView;
    private FensiSVProxy mfensiSVproxy;
    private PsFriendInfo mData;
    private SendPlayerFlower pInfo;
    public FenSiProxy()
    {

    }
    SiLiaoInfoMsg SiLiaomsg;
    public override void OnInit(GameObject obj)
    {
        mView = new FenSiView(obj);
        mFenSiView = mView as FenSiView;
        mfensiSVproxy = new FensiSVProxy();
        UIEventListener.Get(mFenSiView._together.gameObject).onClick += OnClicktogetherBtn;
        mfensiSVproxy.OnInit(mFenSiView._fensiSv);
        OnOpen();
    }

    public void SetFriendSatate(List<PsFriendInfo> msg)
    {
        mfensiSVproxy.SetFriendSatate(msg);
    }


    private void InitBtnspr(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(SiLiaomsg);
    }

    public void OnInitState()
    {
        mfensiSVproxy.OnInitState();
    }

    /// <summary>
    /// Reads UIToggle.value after the click, so the event carries the state the toggle now shows.
    /// </summary>
    void OnClicktogetherBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        var vie = mFenSiView._together.GetComponent<UIToggle>().value;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitTogtherFensi, vie);
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// The child proxy is torn down before the base teardown; its own OnDestroy removes its event
    /// listener.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mfensiSVproxy.OnDestroy();
        base.OnDestroy();
        mFenSiView = null;
    }


}
