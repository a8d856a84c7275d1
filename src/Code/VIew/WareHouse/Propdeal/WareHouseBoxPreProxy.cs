/*
 * Drives one warehouse box slot, which can show a box, stay empty, or show a locked state. OnInit
 * wraps the view, hooks the box click, starts an async load of an effect prefab under the box
 * sprite, and opens the slot. SetData stores the box id and fills the name, icon and key icon from
 * GoodsDataManager, while NullBox, MonthLockBox and LongLockBox clear the id. A click with a
 * stored id opens the box-info UI and hands it the id once that UI has loaded.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// 仓库宝箱对象代理类
/// </summary>
public class WareHouseBoxPreProxy : BaseViewProxy
{
    private WareHouseBoxPreView mWareHouseBoxPreView;

    /// <summary>
    /// Empty means the slot holds no box; clicks are ignored until SetData stores an id.
    /// </summary>
    private string BoxID = string.Empty;

    public WareHouseBoxPreProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new WareHouseBoxPreView(obj);
        mWareHouseBoxPreView = mView as WareHouseBoxPreView;

        UIEventListener.Get(mWareHouseBoxPreView._box.gameObject).onClick += OnClickBox;

        // LoadEffect reads its data as the parent transform, then the offset for child 1, then the
        // offset for the other children, which lines up with the box transform, -1 and 1 given
        // here.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect024", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mWareHouseBoxPreView._box.transform, -1, 1);
        OnOpen();
    }

    /// <summary>
    /// Instantiates the loaded prefab under the parent at zero position and unit scale, then gives
    /// each direct child a UIEffectQueue bound to the parent widget so its render queue follows
    /// that widget's draw call.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject effect = GameObject.Instantiate(obj) as GameObject;
        Transform trans = effect.transform;
        trans.SetParent(parent);
        trans.localPosition = CommonUtil.V3Zero;
        trans.localScale = CommonUtil.V3One;

        int count = trans.childCount;
        Transform child;
        UIEffectQueue effectQ;
        // With the values from OnInit, child 1 gets a queue offset of -1 and every other child +1
        // relative to the widget's draw call.
        int specialoffset = (int) data[1];
        int normaloffset = (int) data[2];
        for (int i = 0; i < count; ++i)
        {
            child = trans.GetChild(i);
            effectQ = child.gameObject.AddComponent<UIEffectQueue>();
            effectQ.basewidget = parent.gameObject;
            // Only index 1 takes the special offset, so a prefab with a single child never uses
            // it.
            if (i == 1)
            {
                effectQ.rendererOffset = specialoffset;
            }
            else
            {
                effectQ.rendererOffset = normaloffset;
            }
        }
    }



    private void OnClickBox(GameObject go)
    {
        // Empty and locked slots have no id, so clicking them does nothing, not even the sound.
        if (BoxID != string.Empty)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            // BoxInfoProxyLoadOver runs once the UI is ready and reads BoxID at that moment rather
            // than at click time.
            SingletonExtendMono<UIManager>.Instance.ShowUI<BoxInfoProxy>(UI_SkinID.UI_BoxInfo, UIAnchorType.Center, false, true, BoxInfoProxyLoadOver);
        }
    }

    private void BoxInfoProxyLoadOver(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(BoxID);
    }

    /// <summary>
    /// 设置宝箱数据
    /// </summary>
    /// <param name="id"></param>
    public void SetData(string id)
    {
        // A filled slot shows the name, box and key and hides the lock.
        BoxID = id;
        this.mWareHouseBoxPreView._name.gameObject.SetActive(true);
        this.mWareHouseBoxPreView._box.gameObject.SetActive(true);
        this.mWareHouseBoxPreView._key.gameObject.SetActive(true);
        this.mWareHouseBoxPreView._lock.gameObject.SetActive(false);

        this.mWareHouseBoxPreView._name.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(BoxID);
        this.mWareHouseBoxPreView._box.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(BoxID);

        // The key icon comes from the first entry of the box's param0 list; when there is no list,
        // the key sprite name is cleared.
        string[] strArr = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID);
        if (strArr == null)
        {
            this.mWareHouseBoxPreView._key.spriteName = string.Empty;
        }
        else
        {
            this.mWareHouseBoxPreView._key.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(strArr[0]);
        }
    }
    /// <summary>
    /// 空宝箱
    /// </summary>
    public void NullBox()
    {
        // Hides all four widgets and clears the id so later clicks are ignored.
        BoxID = string.Empty;
        this.mWareHouseBoxPreView._name.gameObject.SetActive(false);
        this.mWareHouseBoxPreView._box.gameObject.SetActive(false);
        this.mWareHouseBoxPreView._key.gameObject.SetActive(false);
        this.mWareHouseBoxPreView._lock.gameObject.SetActive(false);
    }

    /// <summary>
    /// 月初级别锁定宝箱
    /// </summary>
    public void MonthLockBox()
    {
        // A locked slot shows a fixed name and the lock, hides the box and key, and clears the id
        // so it cannot be clicked open.
        BoxID = string.Empty;
        this.mWareHouseBoxPreView._name.gameObject.SetActive(true);
        this.mWareHouseBoxPreView._name.text = TextData.WareHouseMonthVip;
        this.mWareHouseBoxPreView._box.gameObject.SetActive(false);
        this.mWareHouseBoxPreView._key.gameObject.SetActive(false);
        this.mWareHouseBoxPreView._lock.gameObject.SetActive(true);
    }

    /// <summary>
    /// 季度级别锁定宝箱
    /// </summary>
    public void LongLockBox()
    {
        // Same as MonthLockBox except for the name text taken from TextData.WareHouseLongVip.
        BoxID = string.Empty;
        this.mWareHouseBoxPreView._name.gameObject.SetActive(true);
        this.mWareHouseBoxPreView._name.text = TextData.WareHouseLongVip;
        this.mWareHouseBoxPreView._box.gameObject.SetActive(false);
        this.mWareHouseBoxPreView._key.gameObject.SetActive(false);
        this.mWareHouseBoxPreView._lock.gameObject.SetActive(true);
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
        mWareHouseBoxPreView = null;
    }
}
