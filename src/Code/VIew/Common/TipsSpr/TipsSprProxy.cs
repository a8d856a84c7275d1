/*
 * Shows a sprite tip that pops in and then hides itself, with OnInit storing the proxy in the
 * static Instance and starting closed. SetData picks a size by type (700x184 for 1, 389x194 for 2,
 * unchanged for any other type), sets the sprite and opens. OnOpen places the sprite at y -150,
 * replays its scale tween from zero, and closes the panel when the tween finishes.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// 提示语代理类
/// </summary>
public class TipsSprProxy : BaseViewProxy
{

    //===============30859====顶部提示
    public static TipsSprProxy Instance;

    private TipsSprView mTipsSprView;

    private int TipsType = 0;

    Vector2 type1Size = new Vector2(700f, 184f);
    Vector2 type2Size = new Vector2(389f, 194f);

    public TipsSprProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new TipsSprView(obj);
        mTipsSprView = mView as TipsSprView;
        Instance = this;
        this.OnClose();

    }

    public void SetData(string id, int type = 1)
    {
        TipsType = type;
        if (TipsType == 1)
        {
            mTipsSprView._Spr.width = (int)type1Size.x;
            mTipsSprView._Spr.height = (int)type1Size.y;
        }
        else if (TipsType == 2)
        {
            mTipsSprView._Spr.width = (int)type2Size.x;
            mTipsSprView._Spr.height = (int)type2Size.y;
        }
        mTipsSprView._Spr.spriteName = id;
        this.OnOpen();
    }

    /// <summary>
    /// 单个数量设置
    /// </summary>
    public void SetItemNumOneData()
    {
        // Opens first and sets the sprite afterwards, keeping whatever size the last SetData gave.
        this.OnOpen();
        mTipsSprView._Spr.spriteName = "zd_cwdy";
    }

    public override void OnOpen()
    {
        //===============30859====顶部提示
        mTipsSprView._Spr.transform.localPosition = new Vector3(0, -150, 0);
        mTipsSprView._Spr.transform.localScale = Vector3.zero;
        mTipsSprView._TweenScale.ResetToBeginning();
        mTipsSprView._TweenScale.PlayForward();
        EventDelegate.Add(mTipsSprView._TweenScale.onFinished, OnClose);

        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mTipsSprView = null;
    }
}
