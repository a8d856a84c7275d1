/*
 * OnInit only opens the proxy and never builds a RankItemView, so mRankItemView stays null in this
 * code until OnDestroy clears it.
 */
using UnityEngine;

public class RankItemProxy : FrameBase.BaseViewProxy
{
    private RankItemView mRankItemView;
    public RankItemProxy()
    {
    }
    public override void OnInit(GameObject obj)
    {
        this.OnOpen();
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
        this.mRankItemView = null;
    }
}
