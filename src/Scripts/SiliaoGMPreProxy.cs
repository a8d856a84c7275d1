/*
 * Lifecycle proxy for a GM preview row: OnInit goes straight to OnOpen, the other overrides
 * forward to the base class, and OnDestroy clears the view reference after base teardown.
 */
using UnityEngine;
using FrameBase;
using Protocol;
public class SiLiaoGMPreProxy : BaseViewProxy
{
    SiLiaoGMPreView mSiLiaoGMPreView;
    #region Init && Open && Close && Destroy    
    public SiLiaoGMPreProxy() : base() { }
    public override void OnInit(GameObject obj)
    {
        
        OnOpen();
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
        mSiLiaoGMPreView = null;
    }
    #endregion

}
