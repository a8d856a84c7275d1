/*
 * Runs the open-box screen. OnInit sizes the background to the screen, wraps the five item slots
 * in proxies and wires the background click. OnInitData shows the box closed with its name, hides
 * the slots, plays a sound and schedules ShowGoods 0.9 seconds later. ShowGoods switches the box
 * sprite to open, fills one slot per reward, schedules the PopShop for rewards of goods type 1,
 * and only then lets a background click close the screen. OnClose removes both pending timers.
 */
using UnityEngine;
using FrameBase;

/// <summary>
/// 开宝箱界面代理类: 由 BoxInfoProxy 在收到开箱奖励后打开, 数据为 OpenBoxInfo.
/// 宝箱先关着, 打开后依次显示开出的物品, 之后点背景关闭.
/// </summary>
public class OpenBoxProxy : BaseViewProxy
{
    private OpenBoxView mOpenBoxView;
    private FirstGoodsPreProxy[] mGoods;
    private OpenBoxInfo mInfo;
    private bool mCanClose;
    private string mDressId;

    public OpenBoxProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new OpenBoxView(obj);
        mOpenBoxView = mView as OpenBoxView;

        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        // The background is sized to screen pixels times GetScalePre, rounded up: a 1920×1080
        // screen with 0.5 gives 960×540. Its scale is then reset to one.
        mOpenBoxView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mOpenBoxView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mOpenBoxView._bg.transform.localScale = Vector3.one;

        mGoods = new FirstGoodsPreProxy[5];
        InitItem(mOpenBoxView._item0, 0);
        InitItem(mOpenBoxView._item1, 1);
        InitItem(mOpenBoxView._item2, 2);
        InitItem(mOpenBoxView._item3, 3);
        InitItem(mOpenBoxView._item4, 4);

        UIEventListener.Get(mOpenBoxView._bg.gameObject).onClick = OnClickBG;
        OnOpen();
    }

    private void InitItem(GameObject go, int index)
    {
        FirstGoodsPreProxy item = new FirstGoodsPreProxy();
        item.OnInit(go);
        mGoods[index] = item;
    }

    /// <summary>
    /// 开出的宝箱和奖励 OpenBoxInfo
    /// </summary>
    public override void OnInitData(object obj)
    {
        mInfo = obj as OpenBoxInfo;
        // Reset here, so a tap on the background during the 0.9-second wait does nothing.
        mCanClose = false;
        mOpenBoxView._name.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(mInfo.boxid);
        mOpenBoxView._box.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodBoxByParam4Off(mInfo.boxid);
        for (int i = 0; i < mGoods.Length; i++)
        {
            mGoods[i].OnClose();
        }
        Singleton<AudioManager>.Instance.PlayAudio("BoxOpen");
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.9f, ShowGoods);
    }

    private void ShowGoods()
    {
        // The event is removed on entry, as OpenPopShop also does, so it does not stay registered
        // after it fires.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ShowGoods);
        mOpenBoxView._box.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodBoxByParam4Open(mInfo.boxid);
        int count = mInfo.reward.rewards.Count;
        // Only the first five rewards are shown. With 7 rewards, slots 0 to 4 fill. With 2, slots
        // 2 to 4 stay closed from OnInitData.
        for (int i = 0; i < count && i < mGoods.Length; i++)
        {
            mGoods[i].OnOpen();
            mGoods[i].SetData(mInfo.reward.rewards[i]);
            // If several shown rewards are of type 1, mDressId keeps the last one's id, and a
            // PopShop event is added for each of them.
            if (Singleton<GoodsDataManager>.Instance.GetGoodsType(mInfo.reward.rewards[i].metaId) == 1)
            {
                // 开出的皮肤在 PopShop 里展示, 同 LuckSpPreProxy
                mDressId = mInfo.reward.rewards[i].metaId;
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.2f, OpenPopShop, 0, false, false);
            }
        }
        mCanClose = true;
    }

    private void OpenPopShop()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenPopShop);
        // With no PopShop up, it is opened and LoadPopShop passes the id once it loads; otherwise
        // the open one gets the id at once.
        if (PopShopProxy.Instance == null)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop, LoadPopShop);
        }
        else
        {
            PopShopProxy.Instance.SetGetIDData(mDressId);
        }
    }

    private void LoadPopShop(UIInfo info)
    {
        PopShopProxy.Instance.SetGetIDData(mDressId);
    }

    private void OnClickBG(GameObject go)
    {
        if (mCanClose)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_OpenBox);
        }
    }

    public override void OnClose()
    {
        // Both timers are removed, so neither ShowGoods nor OpenPopShop fires after the screen
        // closes.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ShowGoods);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenPopShop);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose removes the timers before the slot proxies are destroyed and their entries
        // nulled.
        OnClose();
        for (int i = 0; i < mGoods.Length; i++)
        {
            mGoods[i].OnDestroy();
            mGoods[i] = null;
        }
        mGoods = null;
        base.OnDestroy();
        mOpenBoxView = null;
    }
}
