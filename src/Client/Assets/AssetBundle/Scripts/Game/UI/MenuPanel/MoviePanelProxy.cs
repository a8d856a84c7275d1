/*
 * Drives the movie popup: OnInit builds the view, sizes the background to the scaled screen, wires
 * the close button and opens at once. Opening enables the Animator's object and closing disables
 * it, so each show starts from the top. Destroy closes first, then drops the view.
 */
using UnityEngine;
using FrameBase;

/// <summary>
/// 动画界面代理类: 主界面"动画"按钮打开, 每次打开从头播放动画, 点关闭按钮关闭.
/// </summary>
public class MoviePanelProxy : BaseViewProxy
{
    private MoviePanelView mMoviePanelView;

    public MoviePanelProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new MoviePanelView(obj);
        mMoviePanelView = mView as MoviePanelView;
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        // Width and height are the screen size times UIManager's GetScalePre factor, rounded up;
        // with 1080 × 0.75 the height is 810.
        mMoviePanelView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mMoviePanelView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mMoviePanelView._bg.transform.localScale = Vector3.one;
        UIEventListener.Get(mMoviePanelView._close).onClick = OnClickClose;
        OnOpen();
    }

    private void OnClickClose(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Movie);
    }

    public override void OnOpen()
    {
        // the Animator starts again from its first state when its object is enabled
        mMoviePanelView._movie.gameObject.SetActive(true);
        base.OnOpen();
    }

    public override void OnClose()
    {
        mMoviePanelView._movie.gameObject.SetActive(false);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mMoviePanelView = null;
    }
}
