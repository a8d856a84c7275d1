/*
 * Shows why a team invite failed: OnInit builds the view, fills a scaled-screen background, hooks
 * the confirm button to close the popup and opens it. InitNotice writes the reason into the label
 * and needs OnInit first, since the view is only created there.
 */
using UnityEngine;
using FrameBase;

/// <summary>
/// 组队邀请失败提示: 显示原因, 点确定关闭
/// </summary>
public class NoInviteNoticeProxy : BaseViewProxy
{
    private NoInviteNoticeView mNoInviteNoticeView;

    public NoInviteNoticeProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new NoInviteNoticeView(obj);
        mNoInviteNoticeView = mView as NoInviteNoticeView;
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mNoInviteNoticeView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mNoInviteNoticeView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        // Reset the scale to one so the pixel size just set is not scaled again by the transform.
        mNoInviteNoticeView._bg.transform.localScale = Vector3.one;
        UIEventListener.Get(mNoInviteNoticeView._btn).onClick = OnClickBtn;
        OnOpen();
    }

    private void OnClickBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_NoInviteNotice);
    }

    /// <summary>
    /// 设置提示内容
    /// </summary>
    public void InitNotice(string info)
    {
        mNoInviteNoticeView._info.text = info;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mNoInviteNoticeView = null;
    }
}
