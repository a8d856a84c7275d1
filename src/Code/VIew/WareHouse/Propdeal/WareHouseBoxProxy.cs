/*
 * Fills six warehouse slots with the boxes in the bag. SetBoxes expands each bag stack of box
 * goods into one id per unit, then deals the ids in order to the slots. Slot 4 is locked without a
 * month card and slot 5 without a long card. It runs on every open and on each Action_TransmitBox
 * event. The listener is added in OnOpen and removed in OnClose, and OnInit ends with OnOpen.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>
/// 仓库宝箱界面代理类: 背包里的宝箱(物品类型5)每个占一个位;
/// 前四个位所有人可用, 第五个位要月卡, 第六个位要至尊卡.
/// </summary>
public class WareHouseBoxProxy : BaseViewProxy
{
    private const int BoxGoodsType = 5;
    private const int MonthBoxIndex = 4;
    private const int LongBoxIndex = 5;

    private WareHouseBoxView mWareHouseBoxView;
    /// <summary>
    /// One slot proxy per _boxN object, with the index matching N; SetBoxes and OnDestroy loop over
    /// all six.
    /// </summary>
    private WareHouseBoxPreProxy[] mBoxes;
    /// <summary>
    /// Rebuilt on each SetBoxes with one entry per box unit, so a stack of 3 adds the same id three
    /// times.
    /// </summary>
    private List<string> mBoxIDs = new List<string>();

    public WareHouseBoxProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new WareHouseBoxView(obj);
        mWareHouseBoxView = mView as WareHouseBoxView;

        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mWareHouseBoxView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mWareHouseBoxView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mWareHouseBoxView._bg.transform.localScale = Vector3.one;

        UIEventListener.Get(mWareHouseBoxView._exit).onClick = OnClickExit;

        mBoxes = new WareHouseBoxPreProxy[6];
        InitBox(mWareHouseBoxView._box0, 0);
        InitBox(mWareHouseBoxView._box1, 1);
        InitBox(mWareHouseBoxView._box2, 2);
        InitBox(mWareHouseBoxView._box3, 3);
        InitBox(mWareHouseBoxView._box4, 4);
        InitBox(mWareHouseBoxView._box5, 5);
        OnOpen();
    }

    private void InitBox(GameObject go, int index)
    {
        WareHouseBoxPreProxy box = new WareHouseBoxPreProxy();
        box.OnInit(go);
        mBoxes[index] = box;
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_WareHouseBox);
    }

    /// <summary>
    /// 背包宝箱变化
    /// </summary>
    private void ReceiveTransmitBox(object obj)
    {
        SetBoxes();
    }

    private void SetBoxes()
    {
        mBoxIDs.Clear();
        int count = GlobalBagManager.BagOther.Count;
        for (int i = 0; i < count; i++)
        {
            if (Singleton<GoodsDataManager>.Instance.GetGoodsType(GlobalBagManager.BagOther[i].goodsId) == BoxGoodsType)
            {
                for (int j = 0; j < GlobalBagManager.BagOther[i].goodsCount; j++)
                {
                    mBoxIDs.Add(GlobalBagManager.BagOther[i].goodsId);
                }
            }
        }

        // 同月卡界面: 结束时间/开始时间为0表示没有这张卡
        bool haveMonth = GlobalMessageHandler.ChargeInfoInit != null && GlobalMessageHandler.ChargeInfoInit.monthEndTime != 0;
        bool haveLong = GlobalMessageHandler.ChargeInfoInit != null && GlobalMessageHandler.ChargeInfoInit.longBeginTime != 0;

        // Counts the ids handed out, apart from the slot index, because a locked slot takes no id.
        // Example: ids A,A,B,B,B with a long card but no month card give slots 0–3 A,A,B,B, slot 4
        // locked and slot 5 B.
        int boxIndex = 0;
        for (int i = 0; i < mBoxes.Length; i++)
        {
            if (i == MonthBoxIndex && !haveMonth)
            {
                mBoxes[i].MonthLockBox();
            }
            else if (i == LongBoxIndex && !haveLong)
            {
                mBoxes[i].LongLockBox();
            }
            else if (boxIndex < mBoxIDs.Count)
            {
                mBoxes[i].SetData(mBoxIDs[boxIndex]);
                boxIndex++;
            }
            else
            {
                // Slots beyond the id count show empty; ids beyond the open slots are not shown.
                mBoxes[i].NullBox();
            }
        }
    }

    public override void OnOpen()
    {
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitBox, ReceiveTransmitBox);
        SetBoxes();
        base.OnOpen();
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitBox, ReceiveTransmitBox);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose first removes the event listener, so no later box event reaches SetBoxes after
        // mBoxes is nulled below.
        OnClose();
        for (int i = 0; i < mBoxes.Length; i++)
        {
            mBoxes[i].OnDestroy();
            mBoxes[i] = null;
        }
        mBoxes = null;
        base.OnDestroy();
        mWareHouseBoxView = null;
    }
}
