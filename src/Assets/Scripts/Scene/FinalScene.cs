/*
 * Shows the fight result. On entering it clears the UI, opens the goods-show popup and the final
 * view, and once the final view has loaded hands it the GcRoomFightResult kept from info; if info
 * is of another type, null is passed on.
 */
using FrameBase;
using Protocol;

/// <summary>
/// 结算场景：显示战斗结果 (info 为 GcRoomFightResult)
/// </summary>
public class FinalScene : BaseScene
{
    private GcRoomFightResult mResult;

    public override void OnEnterScene(object info)
    {
        SceneName = "FinalScene";
        mResult = info as GcRoomFightResult;

        UIManager.Instance.ClearAll(false);
        UIManager.Instance.ShowPopUI<GoodShowProxy>(UI_SkinID.UI_GoodShow);
        UIManager.Instance.ShowUI<FinalViewProxy>(UI_SkinID.UI_Final, UIAnchorType.Center, false, false, LoadOver);
    }

    private void LoadOver(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(mResult);
    }
}
