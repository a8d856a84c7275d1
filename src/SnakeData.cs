/*
 * Holds a snake's identity, size and body shape. nodeList is the raw head trail, newest first,
 * kept at clientNum points by updatePos2; getNode2 resamples it into evenly spaced body points in
 * nodeList2 and places three decoration anchors with directions. calClientParam derives clientNum
 * and LengthOff from length and R and has to run after either changes, before getNode2 uses them.
 * When resampling stops early, lastNodeListIndex remembers where, so the next server length update
 * can trim the trail past that point.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using Protocol;

/// <summary>
/// 蛇数据
/// </summary>
[System.Serializable]
public class SnakeData
{
    /// <summary>
    /// Invoked at the end of the server length update, after the new values and clientNum are set.
    /// </summary>
    public UpdateSnakeEatR mEatREvent;

    public string playerId;
    public string name;
    public string local;
    public PsCampType camp;
    /// <summary>
    /// 当前身体半径
    /// </summary>
    public float R;
    /// <summary>
    /// 变化目标身体半径
    /// </summary>
    public float ToR;
    /// <summary>
    /// 当前长度
    /// </summary>
    public float length;
    /// <summary>
    /// 改变到的长度
    /// </summary>
    public float ToLength;
    /// <summary>
    /// 是否已经激活
    /// </summary>
    public bool active;
    /// <summary>
    /// Point budget for both the raw trail and the resampled body: round(length / 0.45), so length
    /// 45 gives 100.
    /// </summary>
    public int clientNum;
    /// <summary>
    /// 蛇的皮肤的序列化的文件名
    /// </summary>
    public ActorAsset actorAsset;

    public int sex = -1;
    /// <summary>
    /// 皮肤
    /// </summary>
    public string skin;
    public string skinID;
    public PsSnake baseData;
    public bool updateData;
    /// <summary>
    /// Index 0 is the newest head position.
    /// </summary>
    public List<Vector2> nodeList = new List<Vector2>(2000);
    /// <summary>
    /// 子弹数量
    /// </summary>
    public int bulletCount = 3;
    public float MaxLength;
    public int skinLevel;
    /// <summary>
    /// 最大HP
    /// </summary>
    public int Maxhp;
    /// <summary>
    /// 当前HP
    /// </summary>
    public int hp;

    private int nodeCount;
    public bool updateMesh = true;

    /// <summary>
    /// R over the head radius; scales body spacing for DrawType.One and every decoration offset.
    /// </summary>
    public float LengthOff = 1f;

    private Vector2 v2zero = Vector2.zero;

    /// <summary>
    /// -1 means no trim is pending; otherwise the nodeList index where getNode2 last stopped.
    /// </summary>
    private int lastNodeListIndex = -1;
    public List<Vector2> nodeList2 = new List<Vector2>();
    /// <summary>
    /// 腰上面装饰点
    /// </summary>
    public Vector3 mPoint = CommonUtil.V3Zero;
    /// <summary>
    /// 头上面装饰点
    /// </summary>
    public Vector3 mPoint2 = CommonUtil.V3Zero;
    /// <summary>
    /// 头上面装饰点方向
    /// </summary>
    public Vector3 mRotate = CommonUtil.V3One;
    /// <summary>
    /// 下面的位置
    /// </summary>
    public Vector3 mRotate2 = CommonUtil.V3One;
    public Vector3 mRotate3 = CommonUtil.V3One;
    /// <summary>
    /// 背面装饰点
    /// </summary>
    public Vector3 mPoint3 = CommonUtil.V3One;
    /// <summary>
    /// 翅膀等级
    /// </summary>
    public int mWingLevel = 0;
    /// <summary>
    /// 是否显示背部装饰
    /// </summary>
    public bool mShowBackObj = false;

    public SnakeData(PsMapRole snakeInfo, string id)
    {
        baseData = snakeInfo.snake;
        PsSnake ps = snakeInfo.snake;
        skin = id;
        this.skinLevel = snakeInfo.snake.skinlevel;
        // A load that is not an ActorAsset leaves this null, and getNode2 then returns without
        // doing anything.
        this.actorAsset = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResources(skin, FrameBase.LoadType.Type_SnakeSkin, TextData.Asset_Asset) as ActorAsset;
        
        camp = snakeInfo.camp;
        playerId = snakeInfo.element.elementId;
        name = snakeInfo.name;
        // Roles use their own sex, robots get 0 or 1 at random (the int upper bound is exclusive),
        // and anything else gets -1.
        if (snakeInfo.element.elementType == PsElementType.ROLE)
        {
            sex = snakeInfo.sex;
        }
        else if (snakeInfo.element.elementType == PsElementType.ROBOT)
        {
            sex = UnityEngine.Random.Range(0, 2);
        }
        else
        {
            sex = -1;
        }
        local = snakeInfo.area;
        active = snakeInfo.snake.active;
        ToR = R = ps.radius;
        length = ToLength = ps.length;
        // HP starts equal to the server length.
        hp = ps.length;

        // clientNum and LengthOff must exist before getNode2; nodeList is still empty at this
        // point, so getNode2 returns at once.
        calClientParam();
        getNode2();
    }
    public SnakeData(string assertID, float r, float len, bool maxLenght = false)
    {
        skin = assertID;
        this.actorAsset = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResources(skin, FrameBase.LoadType.Type_SnakeSkin, TextData.Asset_Asset) as ActorAsset;

        active = true;
        ToR = R = r;
        length = ToLength = len;

        if (maxLenght)
        {
            length = ToLength;
        }
        else
        {
            clientNum = 0;
        }
        // Owned by the local role, which makes updatePos2 rebuild the body on every move.
        this.playerId = FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId;

        calClientParam();
        getNode2();
    }
    public SnakeData(PsMapMonster snakeInfo)
    {
        PsSnake ps = snakeInfo.snake;
        skin = ps.skin;
        this.actorAsset = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResources(skin, FrameBase.LoadType.Type_SnakeSkin, TextData.Asset_Asset) as ActorAsset;

        camp = snakeInfo.camp;
        playerId = snakeInfo.element.elementId;
        name = snakeInfo.name;
        active = true;
        ToR = R = ps.radius;
        length = ToLength = ps.length;

        calClientParam();
        getNode2();
    }

  
    public ActorAsset AssetData()
    {
        return actorAsset;
    }

    public void die()
    {
        // Clearing the trail and pending trim, with active off, makes later position and length
        // updates return early until a revive.
        active = false;
        lastNodeListIndex = -1;
        nodeList.Clear();
    }

    public void revive(PsSnake snake)
    {
        nodeList.Clear();
        active = true;
        lastNodeListIndex = -1;
        ToR = R = snake.radius;
        // The server's radius and length replace the current ones before clientNum is recomputed.
        length = ToLength = snake.length;
        calClientParam();
    }
    /// <summary>
    /// 复活
    /// </summary>
    public void revive()
    {
        // Keeps the previous radius and length and only restarts an empty trail.
        nodeList.Clear();
        active = true;
        lastNodeListIndex = -1;
        calClientParam();
    }
    /// <summary>
    /// 修复位置
    /// </summary>
    /// <param name="list"></param>
    public void FixedPostion(List<PsVector> list)
    {
        // Each point goes to the front, so the list ends up reversed: the last PsVector becomes
        // the head at index 0. nodeList2 is not rebuilt here.
        int count = list.Count;
        nodeList.Clear();
        Vector2 temp = CommonUtil.V2Zero;
        PsVector p = null;
        for (int i = 0; i < count; i++)
        {
            p = list[i];
            temp.x = p.x;
            temp.y = p.y;
            nodeList.Insert(0, temp);
        }
    }

    public void updateLength(float r, int length, int hp)
    {
        if (!active)
        {
            return;
        }

        // Only the target radius changes here; R itself is not touched.
        ToR = r;

        // MaxLength and Maxhp only ever grow, keeping the peak values seen.
        if (length > MaxLength)
        {
            MaxLength = length;
        }
        if (hp > Maxhp)
        {
            Maxhp = hp;
        }
        this.length = ToLength = length;
        this.hp = hp;
        calClientParam();
        if (mEatREvent != null)
        {
            mEatREvent();
        }
        // Drops trail points beyond where the last resample stopped: 120 points with index 100
        // removes 119 down to 101, leaving 101.
        if (false == (lastNodeListIndex == -1))
        {
            int nodeCount = nodeList.Count;
            for (int i = nodeCount - 1; i > lastNodeListIndex; i--)
            {
                nodeList.RemoveAt(i);
            }
            lastNodeListIndex = -1;
        }
    }


    public void updateLength()
    {
        if (!active)
        {
            return;
        }
        // Local growth step: length 45 becomes 46.5, so clientNum rises from 100 to round(103.3) =
        // 103.
        ToR += 0.01f;
        length = ToLength += 1.5f;
        calClientParam();
    }

    public void updatePos2(float x, float y)
    {
        if (!active)
        {
            return;
        }
        int count = nodeList.Count;

        Vector2 item = CommonUtil.V2Zero;
        item.x = x;
        item.y = y;

        // Below the budget the trail only grows at the head; at or above it the oldest point is
        // dropped first, so 100 points with clientNum 100 stays at 100.
        if (clientNum > count)
        {
            nodeList.Insert(0, item);
        }
        else
        {
            if (count >= 1)
            {
                nodeList.RemoveAt(count - 1);
            }
            nodeList.Insert(0, item);
        }

        // Other players' snakes are resampled only when a sampled trail point (every 5th, or every
        // 10th for DrawType.Two) or the second-to-last point is in the camera view; otherwise
        // updateMesh goes false and the body is left as it was.
        if (false == playerId.Equals(FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId) && nodeList.Count > 1)
        {
            if (false == active)
            {
                getNode2();
                updateMesh = true;
            }
            else
            {
                int tempCount = nodeList.Count - 1;
                bool needHideSnake = false;
                int ff = 5;
                if (actorAsset.SnakeBuildType == DrawType.Two)
                {
                    ff = 10;
                }
                for (int cc = 0; cc < tempCount; cc += ff)
                {
                    if (CamerManager.Instance.IsPointInCamera(nodeList[cc]))
                    {
                        needHideSnake = true;
                        break;
                    }
                }

                if (CamerManager.Instance.IsPointInCamera(nodeList[tempCount - 1]))
                {
                    needHideSnake = true;
                }

                if (needHideSnake)
                {
                    getNode2();
                    updateMesh = true;
                }
                else
                {
                    updateMesh = false;
                }
            }
        }
        else
        {
            getNode2();
        }
    }
    /// <summary>
    /// With R equal to the head radius LengthOff is 1, and length 9 gives clientNum round(20) = 20.
    /// </summary>
    private void calClientParam()
    {
        LengthOff = R / GameConfig.SnakeHeadR;

        float iValue = length / 0.45f;
        clientNum = Mathf.RoundToInt(iValue);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="begin"></param>
    /// <param name="end"></param>
    /// <param name="temp"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    private Vector2 getPosInfo(Vector2 begin, Vector2 end, ref Vector2 temp, float t)
    {
        temp.x = begin.x + (end.x - begin.x) * t;
        temp.y = begin.y + (end.y - begin.y) * t;
        return temp;
    }
    public void FightOverSetShowSnake()
    {
        updateMesh = true;
        getNode2();
    }
    /// <summary>
    /// Walks the trail from the head and emits a body point at every spacing of path length,
    /// carrying leftover spacing from one segment into the next. It stops when the trail runs out,
    /// the emitted count reaches clientNum, the covered distance reaches length, or the segment
    /// counter i reaches clientNum.
    /// </summary>
    private void getNode2()
    {
        if (nodeList.Count == 0 || actorAsset == null)
        {
            return;
        }
        nodeList2.Clear();
        nodeCount = 0;
        float disSnake = 0;
        float disSnake2 = 0;

        float SnakeBetweenDis = 0;
        if (actorAsset.SnakeBuildType == DrawType.One)
        {
            SnakeBetweenDis = actorAsset.SnakeBetweenDis * LengthOff;
        }
        else
        {
            SnakeBetweenDis = actorAsset.SnakeBetweenDis;
        }

        disSnake = SnakeBetweenDis;
        disSnake2 = disSnake;

        int beginIndex = 0;
        Vector2 startpos = nodeList[beginIndex];
        Vector2 temppos = v2zero;
        Vector2 tempEndPosition = v2zero;
        nodeList2.Add(startpos);
        int i = 1;
        nodeCount++;
        float disSnaketemp = disSnake2;
        int needcount = nodeList.Count;
        while (true)
        {
            i++;
            if (i >= clientNum)
            {
                break;
            }

            beginIndex++;
            if (beginIndex >= needcount)
            {
                break;
            }
            temppos = nodeList[beginIndex];
            float di = getDistance(startpos.x, startpos.y, temppos.x, temppos.y);
            // A segment shorter than the remaining spacing is used up whole and the walk moves to
            // the next one.
            if (disSnake > di)
            {
                disSnake -= di;
                startpos = temppos;
            }
            else
            {
                // With 0.3 spacing left and a 1.0 segment, the first point lands at 0.3; the inner
                // loop then adds points at 0.6 and 0.9, and the 0.1 left over makes the next
                // segment start with 0.2 remaining.
                float t = disSnake / di;
                float cur_di = di - disSnake;
                getPosInfo(startpos, temppos, ref tempEndPosition, t);
                disSnaketemp += disSnake2;
                nodeList2.Add(tempEndPosition);
                nodeCount++;
                if (nodeCount >= clientNum)
                {
                    // The index where resampling stopped is what updateLength later trims past.
                    lastNodeListIndex = beginIndex;
                    break;
                }
                disSnake = SnakeBetweenDis;
                disSnake2 = disSnake;
                while (cur_di >= disSnake)
                {
                    t = disSnake / cur_di;
                    cur_di -= disSnake;
                    disSnaketemp = disSnaketemp + disSnake2;
                    nodeList2.Add(getPosInfo(tempEndPosition, temppos, ref tempEndPosition, t));
                    nodeCount++;
                    if ((disSnaketemp >= length) || (nodeCount >= clientNum))
                    {
                        lastNodeListIndex = beginIndex;
                        break;
                    }
                    disSnake = SnakeBetweenDis;
                    disSnake2 = disSnake;
                }
                startpos = temppos;
                disSnake -= cur_di;
                if ((disSnaketemp >= length) || (nodeCount >= clientNum))
                {
                    lastNodeListIndex = beginIndex;
                    break;
                }
            }
        }

        // mPoint2 lies 5 * LengthOff along the body from the head: with 2-long segments, the
        // cumulative length at node 3 is 6, so the point sits half a segment back from node 3
        // toward node 2. Its direction points toward the head.
        float tempValue = 5 * LengthOff;

        int tempNum2 = 0;
        int ncount = nodeList2.Count;
        for (i = 1; i < ncount; i++)
        {
            float dtemp = Vector2.Distance(nodeList2[i], nodeList2[i - 1]);
            tempValue -= dtemp;
            if (tempValue <= 0f)
            {
                getPosInfo(nodeList2[i], nodeList2[i - 1], ref tempEndPosition, Mathf.Abs(tempValue) / dtemp);
                mPoint2.x = (tempEndPosition.x);
                mPoint2.z = (tempEndPosition.y);
                Vector2 v3 = (nodeList2[i - 1] - nodeList2[i]);

                v3 = v3.normalized;
                mRotate2.x = v3.x;
                mRotate2.z = v3.y;
                mRotate2.y = 0;

                tempNum2 = i; //寻找最后一个点

                break;
            }
        }
        // The back anchor's offset grows with wing level, 3, 4 or 5 times LengthOff, and is
        // measured from the start of the segment where mPoint2 was found.
        float tempValue3 = LengthOff;
        switch (mWingLevel)
        {
            case 1:
                tempValue3 *= 3f;
                break;
            case 2:
                tempValue3 *= 4f;
                break;
            case 3:
                tempValue3 *= 5f;
                break;
            default:
                break;
        }
        // If mPoint2 was not found, the search starts from the first segment.
        if (tempNum2 == 0)
        {
            tempNum2 = 1;
        }
        for (i = tempNum2; i < ncount; i++)
        {
            float dtemp = Vector2.Distance(nodeList2[i], nodeList2[i - 1]);
            tempValue3 -= dtemp;
            if (tempValue3 <= 0f)
            {
                getPosInfo(nodeList2[i], nodeList2[i - 1], ref tempEndPosition, Mathf.Abs(tempValue3) / dtemp);
                mPoint.x = (tempEndPosition.x);
                mPoint.z = (tempEndPosition.y);
                Vector2 v4 = (nodeList2[i - 1] - nodeList2[i]);

                v4 = v4.normalized;
                mRotate.x = v4.x;
                mRotate.z = v4.y;
                mRotate.y = 0f;
                mShowBackObj = true;
                tempNum2 = i; //寻找最后一个点

                break;
            }
        }

        // The third anchor lies 8 * LengthOff on from the start of the segment holding mPoint, or
        // mPoint2 when mPoint was not found.
        float tempValue4 = 8 * LengthOff;

        if (tempNum2 == 0)
        {
            tempNum2 = 1;
        }
        for (i = tempNum2; i < ncount; i++)
        {
            float dtemp = Vector2.Distance(nodeList2[i], nodeList2[i - 1]);
            tempValue4 -= dtemp;
            if (tempValue4 <= 0)
            {
                getPosInfo(nodeList2[i], nodeList2[i - 1], ref tempEndPosition, Mathf.Abs(tempValue4) / dtemp);
                mPoint3.x = tempEndPosition.x;
                mPoint3.z = tempEndPosition.y;
                Vector2 v5 = nodeList2[i - 1] - nodeList2[i];
                v5 = v5.normalized;
                mRotate3.x = v5.x;
                mRotate3.z = v5.y;
                mRotate3.y = 0f;
                break;
            }
        }
        // An anchor whose offset was never reached is reset to zero; its direction keeps its
        // previous value.
        if (tempValue3 > 0)
        {
            mPoint = CommonUtil.V3Zero;
        }
        if (tempValue > 0)
        {
            mPoint2 = CommonUtil.V3Zero;
        }
        if (tempValue4 > 0)
        {
            mPoint3 = CommonUtil.V3Zero;
        }
    }
    public float getDistance(float beginx, float beginy, float endx, float endy)
    {
        float dx = beginx - endx;
        float dy = beginy - endy;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }
}
