/*
 * Shows an info panel that opens as soon as it is built. Pressing its exit button plays the button
 * sound and calls OnClose. OnClose and OnOpen add nothing to the base behaviour.
 */
using FrameBase;
using UnityEngine;

public class PopularityRangInfoProxy : BaseViewProxy
{
    private PopularityRangInfoView mPopularityRangInfoView;

    public PopularityRangInfoProxy()
    {
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        this.mPopularityRangInfoView = null;
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new PopularityRangInfoView(obj);
        this.mPopularityRangInfoView = (this.mView as PopularityRangInfoView);
        UIEventListener.Get(this.mPopularityRangInfoView.ExitPopularityBtn).onClick += new UIEventListener.VoidDelegate(this.OnclickExitPopularityBtn);
        this.OnOpen();
    }

    private void OnclickExitPopularityBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        this.OnClose();
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }
}
