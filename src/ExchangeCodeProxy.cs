/*
 * Controller for the code-exchange view: OnInit builds the ExchangeCodeView, wires its button to
 * OnClickSend, and opens it. A click sends the typed code through NetMessageSendManager.SendCode.
 */
using UnityEngine;
using FrameBase;

public class ExchangeCodeProxy : BaseViewProxy
{
    private ExchangeCodeView mExchangeCodeView;

    public ExchangeCodeProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new ExchangeCodeView(obj);
        mExchangeCodeView = mView as ExchangeCodeView;
        UIEventListener.Get(mExchangeCodeView._button).onClick = OnClickSend;
        OnOpen();
    }

    private void OnClickSend(GameObject obj)
    {
        Debug.Log(mExchangeCodeView._input.value);
        // Null or empty input sends nothing; the value is logged before this check.
        if (mExchangeCodeView._input.value != null && mExchangeCodeView._input.value.Length > 0)
        {
            Singleton<NetMessageSendManager>.Instance.SendCode(mExchangeCodeView._input.value);
        }
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // The typed reference is cleared after the base teardown.
        mExchangeCodeView = null;
    }
}
