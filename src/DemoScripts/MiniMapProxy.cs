/*
 * Tracks one minimap marker, either for a snake or for a box. UpdatePos converts the target's
 * world x and z into the marker's local x and y using the MiniMapProxy.MINITOMAP scale, so a snake
 * at world x 10 and z -5 lands at 10 and -5 times that factor.
 */
using FrameBase;
using Protocol;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 小地图上显示的标记
/// </summary>
public class MiniMapItem
{
    public SnakeBase mSnake;
    public UnityEngine.Transform mTran;
    public string mID;
    public UISprite mSprite;
    public UISprite mSpriteBG;
    public bool mShow;
    /// <summary>
    /// Selects which branch of UpdatePos runs; a None marker is never moved.
    /// </summary>
    public MiniItemType mType = MiniItemType.None;

    public MiniMapItem()
    {

    }

    /// <summary>
    /// Drops object references only; mID, mShow and mType keep their values.
    /// </summary>
    public void Clear()
    {
        mSprite = null;
        mSnake = null;
        mTran = null;
        mSpriteBG = null;
    }

    /// <summary>
    /// 刷新终端类型的位置
    /// </summary>
    public void UpdatePos()
    {
        Vector3 localpos = CommonUtil.V3Zero;
        if (mType == MiniItemType.Snake)
        {
            // An inactive or missing snake hides its marker once by moving it to x = -100 and
            // clearing mShow, so later frames skip the final write.
            if ((mSnake != null) && (mSnake.GetActive()))
            {
                localpos.x = (float)mSnake.mPos.x * MiniMapProxy.MINITOMAP;
                localpos.y = (float)mSnake.mPos.z * MiniMapProxy.MINITOMAP;
                localpos.z = 0;
                mShow = true;
            }
            else if (mShow)
            {
                mShow = false;
                localpos.x = -100;
                mSprite.transform.localPosition = localpos;
            }
        }
        if (mType == MiniItemType.Box)
        {
            // Box markers read the transform's world position, so mTran must be set, and they are
            // always shown.
            localpos.x = mTran.position.x * MiniMapProxy.MINITOMAP;
            localpos.y = mTran.position.z * MiniMapProxy.MINITOMAP;
            localpos.z = 0;
            mShow = true;
        }
        if (mShow)
        {
            mSprite.transform.localPosition = localpos;
        }
    }
}
