/*
 * Shows a reward box popup in two modes: a level-up reward that drops in from above and spins, and
 * a found item that grows out of a given world position. OnInit loads three effect prefabs
 * asynchronously. The glow effect's callback sets EffectOK and replays whichever request
 * SetBoxShow or SetFinalBoxShow stored before then, so callers may ask for a show before loading
 * ends. Each show runs OnOpen's entry tweens, whose finish callbacks reveal the button, name and
 * effects. Pressing the button runs exit tweens, after which MidCloseDele fires the callback and
 * closes. IsLVUp, set by the two Set methods, picks the branch in every later step.
 */
using FrameBase;
using System;
using UnityEngine;

public class PopGoodsShowProxy : BaseViewProxy
{
    private PopGoodsShowView mPopGoodsShowView;

    private PopGoodsShowViewData mPopGoodsShowViewData;

    /// <summary>
    /// Item ID and world position of the last SetFinalBoxShow request, kept so LoadBtnCenter2 can
    /// replay it once the effects are ready.
    /// </summary>
    private string BoxID = string.Empty;

    private Vector3 BoxPos = Vector3.zero;

    /// <summary>
    /// Rotation tween taken from the box in OnInit; TweenRotationFun restarts it from the beginning
    /// on every level-up show.
    /// </summary>
    private TweenRotation BoxRota;

    private System.Action ClickLeft;

    private System.Action ClickRight;

    private System.Action ClickMid;

    /// <summary>
    /// Assigned in OnInit and reset to null in OnDestroy.
    /// </summary>
    public static PopGoodsShowProxy Instance;

    /// <summary>
    /// Local position the found-item box sits at while shown; the level-up entry tween uses the
    /// same (-15, 15) as a literal.
    /// </summary>
    private Vector3 BoxPosTarget;

    /// <summary>
    /// Local point the level-up box flies to, while shrinking, when the button is pressed.
    /// </summary>
    private Vector3 MenuBoxPos;

    private GameObject EcptomaBox;

    private GameObject GoBoxs;

    private GameObject GroryLightBoxs;

    /// <summary>
    /// Level and callback of the last SetBoxShow request, kept for replay from LoadBtnCenter2.
    /// </summary>
    private int LV;

    private System.Action AC;

    /// <summary>
    /// Becomes true only in LoadBtnCenter2; until then the Set methods just record their arguments.
    /// </summary>
    private bool EffectOK;

    /// <summary>
    /// World position the found-item box grows from; SetFinalBoxShow sets it before OnOpen reads
    /// it.
    /// </summary>
    private Vector3 fromPos;

    /// <summary>
    /// fromPos converted to the box's local space in OnOpen; the found-item exit tween returns the
    /// box there.
    /// </summary>
    private Vector3 BoxToPos;

    private bool IsLVUp;

    public PopGoodsShowProxy()
    {
    }

    /// <summary>
    /// Removes the box's scale and position tweeners before closing. TweenScale.Begin and
    /// TweenPosition.Begin reuse a tweener already on the object and AddOnFinished appends to it,
    /// so dropping them keeps callbacks from earlier shows from firing again on the next one.
    /// </summary>
    public override void OnClose()
    {
        TweenScale component = this.mPopGoodsShowView._box.GetComponent<TweenScale>();
        if (component != null)
        {
            UnityEngine.Object.Destroy(component);
        }
        TweenPosition tweenPosition = this.mPopGoodsShowView._box.GetComponent<TweenPosition>();
        if (tweenPosition != null)
        {
            UnityEngine.Object.Destroy(tweenPosition);
        }
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        PopGoodsShowProxy.Instance = null;
        this.mPopGoodsShowView = null;
        this.mPopGoodsShowViewData = null;
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new PopGoodsShowView(obj);
        this.mPopGoodsShowView = this.mView as PopGoodsShowView;
        // Stretches the background to cover the screen in UI units: a 1080-pixel-high screen with
        // scale 0.5 gives a height of 540.
        float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        this.mPopGoodsShowView._bg.height = Mathf.CeilToInt((float)Screen.height * scalePre);
        this.mPopGoodsShowView._bg.width = Mathf.CeilToInt((float)Screen.width * scalePre);
        this.mPopGoodsShowView._bg.transform.localScale = Vector3.one;
        this.BoxRota = this.mPopGoodsShowView._box.gameObject.GetComponent<TweenRotation>();
        UIEventListener.Get(this.mPopGoodsShowView._SureBtn).onClick += new UIEventListener.VoidDelegate(this.OnClickMidBtn);
        // The three loads finish through callbacks, and only the glow effect's callback
        // (LoadBtnCenter2) marks the popup ready. Each object array carries the parent transform
        // and render offsets that the callback reads back by index.
        SingletonExtendMono<ResourceManager>.Instance.LoadEffectInsert("100000015", LoadType.Type_UnFightEffect, new LoadResourceAndInstantiateFinish(this.LoadBtnCenter2), TextData.Asset_Prefab, new object[] { this.mPopGoodsShowView._box.transform, -1 });
        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect073", LoadType.Type_UnFightEffect, new LoadResourceAndInstantiateFinish(this.LoadBtnCenter), TextData.Asset_Prefab, new object[] { this.mPopGoodsShowView._BoxT.transform, 1 });
        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect072", LoadType.Type_UnFightEffect, new LoadResourceAndInstantiateFinish(this.LoadBtnCenter1), TextData.Asset_Prefab, new object[] { this.mPopGoodsShowView._BoxT.transform, this.mPopGoodsShowView._box.gameObject, -1, 1 });
        PopGoodsShowProxy.Instance = this;
        this.BoxPosTarget = new Vector3(-15f, 15f, 0f);
        this.MenuBoxPos = new Vector3(740f, -480f, 0f);
        this.EffectOK = false;
        // Starts hidden; the popup appears only when a Set method runs after the effects are
        // ready.
        this.OnClose();
    }

    /// <summary>
    /// Callback for the Q_Effect073 load: data[0] is the parent transform and data[1] the render
    /// offset. It parents the effect at the origin with unit scale, gives each child a
    /// UIEffectQueue tied to the parent widget with that offset, and hides it until
    /// TweenRotationFun shows it.
    /// </summary>
    private void LoadBtnCenter(GameObject obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        this.EcptomaBox = obj;
        Transform obj2 = obj.transform;
        obj2.SetParent(parent.transform);
        obj2.localPosition = CommonUtil.V3Zero;
        obj2.localScale = Vector3.one;
        int childCount = obj2.childCount;
        int num = (int)data[1];
        for (int i = 0; i < childCount; i++)
        {
            Transform child = obj2.GetChild(i);
            UIEffectQueue uIEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
            uIEffectQueue.basewidget = parent.gameObject;
            uIEffectQueue.rendererOffset = num;
        }
        this.EcptomaBox.SetActive(false);
    }

    /// <summary>
    /// Callback for the Q_Effect072 load, with data laid out as parent, base widget object, default
    /// offset and special offset. Children 0 and 4 take data[3] (1 as loaded in OnInit) and every
    /// other child takes data[2] (-1); with fewer than five children only child 0 gets the special
    /// offset.
    /// </summary>
    private void LoadBtnCenter1(GameObject obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        this.GoBoxs = obj;
        Transform obj2 = obj.transform;
        obj2.SetParent(parent.transform);
        obj2.localPosition = CommonUtil.V3Zero;
        obj2.localScale = Vector3.one;
        int childCount = obj2.childCount;
        GameObject gameObject = data[1] as GameObject;
        int num = (int)data[2];
        int num2 = (int)data[3];
        for (int i = 0; i < childCount; i++)
        {
            Transform child = obj2.GetChild(i);
            if (i == 0 || i == 4)
            {
                UIEffectQueue uIEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
                uIEffectQueue.basewidget = gameObject;
                uIEffectQueue.rendererOffset = num2;
            }
            else
            {
                UIEffectQueue uIEffectQueue2 = child.gameObject.AddComponent<UIEffectQueue>();
                uIEffectQueue2.basewidget = gameObject;
                uIEffectQueue2.rendererOffset = num;
            }
        }
        this.GoBoxs.SetActive(false);
    }

    /// <summary>
    /// Callback for the glow effect, which is parented under the box itself. After hiding it, the
    /// method marks the popup ready and replays the last stored request, chosen by IsLVUp, so a
    /// show asked for before loading ended takes effect now.
    /// </summary>
    private void LoadBtnCenter2(GameObject obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        this.GroryLightBoxs = obj;
        Transform obj2 = obj.transform;
        obj2.SetParent(parent.transform);
        obj2.localPosition = CommonUtil.V3Zero;
        obj2.localScale = Vector3.one;
        int childCount = obj2.childCount;
        int num = (int)data[1];
        for (int i = 0; i < childCount; i++)
        {
            Transform child = obj2.GetChild(i);
            UIEffectQueue uIEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
            uIEffectQueue.basewidget = parent.gameObject;
            uIEffectQueue.rendererOffset = num;
        }
        this.GroryLightBoxs.SetActive(false);
        this.EffectOK = true;
        if (this.IsLVUp)
        {
            this.SetBoxShow(this.LV, this.AC);
        }
        else
        {
            this.SetFinalBoxShow(this.BoxID, this.BoxPos);
        }
    }

    /// <summary>
    /// Runs when the exit scale tween ends. It hides the spread effect and fires ClickMid, which
    /// only SetBoxShow assigns. For found items it also calls ChectTweenGood on the final view's
    /// second panel if that panel is open. Then it closes the popup.
    /// </summary>
    private void MidCloseDele()
    {
        if (this.GoBoxs != null)
        {
            this.GoBoxs.SetActive(false);
        }
        if (this.ClickMid != null)
        {
            this.ClickMid();
        }
        if (!this.IsLVUp && FinalViewProxy.Instance != null && FinalViewProxy.Instance.mSecondPanelProxy.mView.IsOpen())
        {
            FinalViewProxy.Instance.mSecondPanelProxy.ChectTweenGood();
        }
        this.OnClose();
    }

    /// <summary>
    /// Hides the button at once so it cannot be pressed again while the exit tweens run; both
    /// branches finish through MidCloseDele.
    /// </summary>
    private void OnClickMidBtn(GameObject go)
    {
        this.mPopGoodsShowView._SureBtn.gameObject.SetActive(false);
        // Level-up: the effects are hidden and the backdrop fade plays backwards, while over 0.5 s
        // the box flies to MenuBoxPos and shrinks to a tenth.
        if (this.IsLVUp)
        {
            if (this.EcptomaBox != null)
            {
                this.EcptomaBox.SetActive(false);
            }
            if (this.GoBoxs != null)
            {
                this.GoBoxs.SetActive(false);
            }
            this.mPopGoodsShowView._TweenAlpha.PlayReverse();
            TweenPosition.Begin(this.mPopGoodsShowView._box.gameObject, 0.5f, this.MenuBoxPos);
            TweenScale tweenScale = TweenScale.Begin(this.mPopGoodsShowView._box.gameObject, 0.5f, new Vector3(0.1f, 0.1f, 0.1f));
            tweenScale.AddOnFinished(new EventDelegate.Callback(this.MidCloseDele));
        }
        else
        {
            // Found item: the glow is hidden and over 0.35 s the box eases back toward BoxToPos,
            // the spot it grew from, shrinking to half size.
            if (this.GroryLightBoxs != null)
            {
                this.GroryLightBoxs.SetActive(false);
            }
            TweenPosition tweenPosition = TweenPosition.Begin(this.mPopGoodsShowView._box.gameObject, 0.35f, this.BoxToPos);
            TweenScale tweenScale2 = TweenScale.Begin(this.mPopGoodsShowView._box.gameObject, 0.35f, new Vector3(0.5f, 0.5f, 0.5f));
            tweenPosition.method = UITweener.Method.SineEaseIn;
            tweenScale2.method = UITweener.Method.SineEaseIn;
            tweenScale2.AddOnFinished(new EventDelegate.Callback(this.MidCloseDele));
        }
    }

    /// <summary>
    /// Resets the name label and all click callbacks, then starts the entry animation for the
    /// current mode. Because it clears ClickMid, SetBoxShow must assign its callback after calling
    /// this.
    /// </summary>
    public override void OnOpen()
    {
        this.mPopGoodsShowView._BoxName.gameObject.SetActive(false);
        this.ClickLeft = null;
        this.ClickRight = null;
        this.ClickMid = null;
        if (this.IsLVUp)
        {
            // Level-up: the box starts at full size high above and drops to (-15, 15) in 0.2 s,
            // then TweenRotationFun reveals the rest.
            this.mPopGoodsShowView._box.transform.localPosition = new Vector3(-15f, 1200f, 0f);
            this.mPopGoodsShowView._box.transform.localScale = Vector3.one;
            TweenPosition tweenPosition = TweenPosition.Begin(this.mPopGoodsShowView._box.gameObject, 0.2f, new Vector3(-15f, 15f, 0f));
            tweenPosition.AddOnFinished(new EventDelegate.Callback(this.TweenRotationFun));
        }
        else
        {
            // Found item: the box grows from zero scale, fades in from zero alpha and finishes by
            // calling FinalGetBox.
            this.mPopGoodsShowView._box.transform.localScale = Vector3.zero;
            TweenScale tweenScale = TweenScale.Begin(this.mPopGoodsShowView._box.gameObject, 0.35f, Vector3.one);
            // Setting the world position to fromPos and reading localPosition back converts the
            // caller's world point into the box's local space. BoxToPos keeps that point for the
            // exit tween before the box is moved to BoxPosTarget.
            this.mPopGoodsShowView._box.transform.position = this.fromPos;
            this.BoxToPos = this.mPopGoodsShowView._box.transform.localPosition;
            this.mPopGoodsShowView._box.transform.localPosition = this.BoxPosTarget;
            tweenScale.method = UITweener.Method.SineEaseIn;
            this.mPopGoodsShowView._box.alpha = 0f;
            TweenAlpha tweenAlpha = TweenAlpha.Begin(this.mPopGoodsShowView._box.gameObject, 0.35f, 1f);
            tweenAlpha.method = UITweener.Method.SineEaseIn;
            tweenAlpha.AddOnFinished(new EventDelegate.Callback(this.FinalGetBox));
        }
        // The backdrop fade restarts from its beginning on every open, in both modes.
        this.mPopGoodsShowView._TweenAlpha.ResetToBeginning();
        this.mPopGoodsShowView._TweenAlpha.PlayForward();
        base.OnOpen();
    }

    /// <summary>
    /// End of the found-item entry: the button, name and glow appear only now, since
    /// SetFinalBoxShow hid the button.
    /// </summary>
    private void FinalGetBox()
    {
        this.mPopGoodsShowView._SureBtn.SetActive(true);
        this.mPopGoodsShowView._BoxName.gameObject.SetActive(true);
        if (this.GroryLightBoxs != null)
        {
            this.GroryLightBoxs.SetActive(true);
        }
    }

    /// <summary>
    /// End of the level-up drop: shows the button and name, replays the spin from its start, and
    /// shows the two _BoxT effects if they have loaded.
    /// </summary>
    private void TweenRotationFun()
    {
        this.mPopGoodsShowView._SureBtn.gameObject.SetActive(true);
        this.mPopGoodsShowView._BoxName.gameObject.SetActive(true);
        this.BoxRota.ResetToBeginning();
        this.BoxRota.PlayForward();
        if (this.EcptomaBox != null)
        {
            this.EcptomaBox.SetActive(true);
        }
        if (this.GoBoxs != null)
        {
            this.GoBoxs.SetActive(true);
        }
    }

    /// <summary>
    /// Requests the level-up popup for level lv, with an optional callback run after the player
    /// confirms and the box has flown away. The arguments are stored first. If the effects have not
    /// loaded yet nothing else happens, and LoadBtnCenter2 calls this method again later.
    /// </summary>
    public void SetBoxShow(int lv, System.Action ac = null)
    {
        this.IsLVUp = true;
        this.LV = lv;
        this.AC = ac;
        if (this.EffectOK)
        {
            this.mPopGoodsShowView._LvUp.SetActive(true);
            this.mPopGoodsShowView._Title.SetActive(true);
            this.mPopGoodsShowView._SureLab.text = "领取奖励";
            this.mPopGoodsShowView._SureBtn.SetActive(true);
            this.mPopGoodsShowView._BoxT.SetActive(true);
            this.OnOpen();
            // The reward string is split on '|' and its first field is used as the goods ID for
            // icon and name, so a reward "A|B" shows goods "A". An empty reward logs an error and
            // leaves the previous icon and name.
            string reward = Singleton<LevelManager>.Instance.GetReward(lv.ToString());
            if (!string.IsNullOrEmpty(reward))
            {
                this.mPopGoodsShowView._box.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(reward.Split(new char[] { '|' })[0]);
                this.mPopGoodsShowView._BoxName.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(reward.Split(new char[] { '|' })[0]);
            }
            else
            {
                UnityEngine.Debug.LogError("Level" + lv + "Reward");
            }
            // For lv 5 the labels read 4 and 5.
            this.mPopGoodsShowView._BeforeLV.text = (lv - 1).ToString() + string.Empty;
            this.mPopGoodsShowView._NowLV.text = lv.ToString() + string.Empty;
            // Assigned after OnOpen because OnOpen resets ClickMid to null; a null ac leaves it
            // null from that reset.
            if (ac != null)
            {
                this.ClickMid = ac;
            }
        }
    }

    /// <summary>
    /// Requests the found-item popup for goods id, growing out of world position pos. As with
    /// SetBoxShow, the request is only stored until the effects are ready. The level-up parts and
    /// the button are hidden here, and FinalGetBox shows the button when the entry tween ends.
    /// </summary>
    public void SetFinalBoxShow(string id, Vector3 pos)
    {
        this.IsLVUp = false;
        this.BoxID = id;
        this.BoxPos = pos;
        if (this.EffectOK)
        {
            this.mPopGoodsShowView._LvUp.SetActive(false);
            this.mPopGoodsShowView._Title.SetActive(false);
            this.mPopGoodsShowView._SureLab.text = "确  定";
            this.mPopGoodsShowView._SureBtn.SetActive(false);
            this.mPopGoodsShowView._BoxT.SetActive(false);
            this.mPopGoodsShowView._box.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(id);
            this.mPopGoodsShowView._BoxName.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(id);
            // Must be set before OnOpen, which reads it to place the box.
            this.fromPos = pos;
            this.OnOpen();
        }
    }
}
