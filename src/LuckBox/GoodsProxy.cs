/*
 * Drives a GoodsView for one goods item. OnInit wraps the given object in the view, keeps a typed
 * reference to it and opens it. SetData then fills the item sprite through ChectUpAltas and picks
 * the frame sprite from the item's quality, so it only works after OnInit and before OnDestroy
 * clears that reference.
 */
using UnityEngine;
using FrameBase;

public class GoodsProxy : FrameBase.BaseViewProxy
{
    GoodsView mGoodsView;

    public GoodsProxy(): base()
    {


    }
    public override void OnInit(GameObject obj)
    {
        mView = new GoodsView(obj);
        mGoodsView = mView as GoodsView;
        OnOpen();
    }
    public void SetData(string id)
    {
        ChectUpAltas.Intance.GetGoodTypeAltas(id, mGoodsView._goodspr);
        mGoodsView._goodframespr.spriteName = GetGoodsFrameSpr(Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id));
    }
    /// <summary>
    /// Qualities 1 and 2 share one frame sprite, and any value outside 1 to 5 gives an empty sprite
    /// name.
    /// </summary>
    string GetGoodsFrameSpr(int type)
    {
        if (type == 1) return TextData.GetAwardFrameSpr2;
        else if (type == 2) return TextData.GetAwardFrameSpr2;
        else if (type == 3) return TextData.GetAwardFrameSpr3;
        else if (type == 4) return TextData.GetAwardFrameSpr4;
        else if (type == 5) return TextData.GetAwardFrameSpr5;
        return string.Empty;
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
        mGoodsView = null;
    }
}
