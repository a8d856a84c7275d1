/*
 * Shows screen-edge markers for enemy snakes that are at a middle distance from the local snake.
 * SetSelfSnakeBase must be called before AddRadarUI, or additions are ignored. Each update takes
 * every tracked snake's direction on the ground plane and extends it by its slope to the screen
 * border for its angle sector. It then clamps the point 50 units inside the ±width/±height bounds
 * and turns the marker to point outward.
 */
using System.Collections.Generic;
using UnityEngine;

public class RadarProxy : FrameBase.BaseViewProxy
{
    public static RadarProxy Instance;
    private RadarView mRadarView;
    private int mScreenW;
    private int mScreenH;
    /// <summary>
    /// Angle of the (960, 540) vector from the x axis, about 29.4 degrees. mAngleOther is about
    /// 150.6. Together they split 0-180 into right, top/bottom and left sectors.
    /// </summary>
    private float mAngleOne;
    private float mAngleOther;
    private SnakeBase mSelf;
    List<RadarItem> mList = new List<RadarItem>();
    public RadarProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new RadarView(obj);
        this.mRadarView = (this.mView as RadarView);
        RadarProxy.Instance = this;
        this.mView.SetUpdateDelegate(new MonoBase.MonoUpdate(this.OnUpdate));
        // Screen size is read once here and not refreshed later.
        mScreenW = Screen.width;
        mScreenH = Screen.height;
        mAngleOne = Vector2.Angle(Vector2.right, new Vector2(960, 540));
        mAngleOther = 180 - mAngleOne;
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
        mList.Clear();
        base.OnDestroy();
        this.mRadarView = null;
    }

    /// <summary>
    /// Snakes in the local snake's camp are skipped, and the same snake added twice gets two
    /// markers. Depth -1 places the icon beneath other widgets of higher depth.
    /// </summary>
    public void AddRadarUI(SnakeBase snake)
    {
        if (mSelf == null)
            return;
        if (snake.GetSnakeData().camp == mSelf.GetSnakeData().camp)
            return;
        GameObject obj = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResourcesAndInstantiate("RadarItem", FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
        Transform t = obj.transform;
        t.parent = mView.gameObject.transform;
        t.localScale = Vector3.one;
        RadarItem item;
        item = new RadarItem();
        item.mSnake = snake;
        item.mIcon = obj.GetComponent<UISprite>();
        item.mIcon.depth = -1;
        mList.Add(item);
    }

    public void OnUpdate()
    {
        int count = mList.Count;
        if (count == 0 || mSelf == null)
            return;
        Vector3 pos = Vector3.zero;
        Vector2 pos2 = Vector2.zero;
        Vector3 selfPos = mSelf.mPos;
        RadarItem item;
        SnakeBase snake=null;
        float dis = 0;
        for (int i = 0; i < count; i++)
        {
            snake = mList[i].mSnake;
            // Inactive snakes are parked off-screen at V3Out but stay in the list.
            if (!snake.GetSnakeData().active)
            {
                mList[i].mIcon.transform.localPosition = CommonUtil.V3Out;
                continue;
            }
            item = mList[i];
            pos = snake.mPos - selfPos;
            dis = CommonUtil.Magnitude(pos.x, pos.z);
            int rotate = 0;
            // Distance uses only x and z, so height is ignored. Markers appear only from 200 to
            // 500 units away.
            if (dis < 200 || dis > 500)
            {
                item.mIcon.transform.localPosition = CommonUtil.V3Out;
            }
            else
            {
                pos.y = 0;
                pos = pos.normalized;
                pos2.x = pos.x;
                pos2.y = pos.z;
                item.mIcon.alpha = 1;
                float k = 0;
                // k is the slope z/x. For x == 0 it falls back to 1 instead of dividing by zero.
                if (pos2.x == 0)
                {
                    k = 1;
                }
                else
                {
                    k = pos2.y / pos2.x;
                }
                float angle = Vector2.Angle(Vector2.right, pos2);
                // Vector2.Angle is unsigned (0-180), so the right sector covers both up-right and
                // down-right. Example on 1920x1080 with direction (0.6, 0.8): the angle is 53.1,
                // so y = 1080 and x = 1080 / 1.333 = 810, then y becomes 1030 with rotation 0.
                if (angle <= mAngleOne)
                {
                    pos.x = mScreenW;
                    pos.y = k * pos.x;

                    pos.x -= 50;
                    rotate = -90;
                }
                else if (angle > mAngleOne && angle <= mAngleOther)
                {
                    if (pos2.y < 0)
                    {
                        pos.y = -mScreenH;
                        pos.x = pos.y / k;

                        pos.y += 50;
                        rotate = 180;
                    }
                    else if (pos2.y > 0)
                    {
                        pos.y = mScreenH;
                        pos.x = pos.y / k;
                        rotate = 0;

                        pos.y -= 50;
                    }
                }
                else
                {
                    // Past mAngleOther the direction must point left, so this branch takes the x <
                    // 0 case.
                    if (pos2.x < 0)
                    {
                        pos.x = -mScreenW;
                        pos.y = pos.x * k;

                        pos.x += 50;
                        rotate = 90;
                    }
                    else if (pos2.x > 0)
                    {
                        pos.x = mScreenW;
                        pos.y = pos.x * k;

                        pos.x -= 50;
                        rotate = -90;
                    }
                }
                // The slope can push the other coordinate past the bounds. For example, on the
                // right edge k*1920 can reach 1080, which is clamped to 1030.
                if (Mathf.Abs(pos.x) > mScreenW - 50)
                {
                    if (pos.x > 0)
                    {
                        pos.x = mScreenW - 50;
                    }
                    else
                    {
                        pos.x = -mScreenW + 50;
                    }
                }
                if (Mathf.Abs(pos.y) > mScreenH - 50)
                {
                    if (pos.y > 0)
                    {
                        pos.y = mScreenH - 50;
                    }
                    else
                    {
                        pos.y = -mScreenH + 50;
                    }
                }
                item.mIcon.transform.localPosition = pos;
                // Euler angles are written only when the rotation actually changes.
                if (item.mIcon.transform.localEulerAngles.z != rotate)
                {
                    Vector3 v = item.mIcon.transform.localEulerAngles;
                    v.z = rotate;
                    item.mIcon.transform.localEulerAngles = v;
                }
            }
        }
    }

    public void SetSelfSnakeBase(SnakeBase self)
    {
        // This snake is the radar's centre and its camp filter. AddRadarUI ignores every call
        // until it is set.
        this.mSelf = self;
    }
}
