/*
 * Pairs a view with no widgets of its own with a proxy whose lifecycle hooks only defer to the
 * base class. OnInit opens the window at once, and OnDestroy clears the view field after base
 * teardown.
 */
using UnityEngine;
using FrameBase;
public class AllKindsRankInfoView : BaseScriptView
{
    public AllKindsRankInfoView(GameObject viewObj)
        : base(viewObj)
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class AllKindsRankInfoProxy : BaseViewProxy
{
    private AllKindsRankInfoView mAllKindsRankInfoView;
    public AllKindsRankInfoProxy()
    {

    }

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
        mAllKindsRankInfoView = null;
    }
}
