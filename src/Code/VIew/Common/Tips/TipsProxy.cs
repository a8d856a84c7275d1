/*
 * Shows a short text tip that slides up and hides itself. OnInit stores the proxy in the static
 * Instance and starts closed, and SetData writes the text and opens it. OnOpen puts the panel one
 * depth above the shown popup, resets the tip to y -300 and tweens it to y -150 over 0.7 seconds,
 * closing when the tween finishes.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// 提示语代理类
/// </summary>
public class TipsProxy : BaseViewProxy
{

    public static TipsProxy Instance;

    private TipsView mTipsView;

    public TipsProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new TipsView(obj);
        mTipsView = mView as TipsView;
        Instance = this;
        this.OnClose();

    }

    public void SetData(string str)
    {
        mTipsView._text.text = str;
        this.OnOpen();
    }


    public void SetData(string str,int depth)
    {
        mTipsView._depth.depth = depth+1;
        mTipsView._text.text = str;
        this.OnOpen();
    }



    public override void OnOpen()
    {
        mTipsView._depth.depth = SingletonExtendMono<UIManager>.Instance.GetShowPopUIDepth() + 1;
        mTipsView._move.transform.localPosition = new Vector3(0, -300, 0);
        TweenPosition tween = TweenPosition.Begin(mTipsView._move, 0.7f, new Vector3(0, -150, 0));
        EventDelegate.Add(tween.onFinished, OnClose);

        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mTipsView = null;
    }
}
