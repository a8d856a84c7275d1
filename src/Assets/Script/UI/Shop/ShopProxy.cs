/*
 * Runs the cosmetics shop screen: a grid of dress items filtered by category, by permanent or
 * limited-time stock and by an owned-only toggle, plus a detail panel for the selected item with
 * its level track, skill text and a rendered 3D preview. OnInit builds the view and sub-panels,
 * wires the buttons and calls OnOpen. OnOpen resets the filters, subscribes to game events and
 * asks the server for the bag list; the tab buttons stay locked until that list arrives. Item
 * clicks reach ShopInfo through an event. Buy, upgrade and equip replies update
 * GlobalBagManager.DressList and then redraw the detail panel through ShopInfo.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using FrameBase;
using Protocol;

public class ShopProxy : BaseViewProxy {
    /// <summary>
    /// Set at the end of OnInit and cleared in OnDestroy, so other code can reach the live shop
    /// only while it exists.
    /// </summary>
    public static ShopProxy Instance;
    public ShopView mShopView;//商店mview
    private ShopViewData mShopViewData;//商店Data
    /// <summary>
    /// Owns the scrolling goods grid; SetDataToSV hands it the list for the current category and
    /// stock tab.
    /// </summary>
    private ShopSVProxy mshopsvproxy;//商店的商品列表

    private PopGoodInfoProxy mPopGoodInfoProxy;//兑换-购买物品确认弹窗
    private exchangespProxy mexchangespProxy;//兑换碎片
    /// <summary>
    /// Panel of the goods grid; OnOpen places the exchange and confirm pop-up panels 4 and 3 depth
    /// steps above it so they draw over the list.
    /// </summary>
    private UIPanel uiScroll;//按钮depth赋值
    //各类商品列表

    #region 商品列表
    private List<Dress> PerpetualSkin;
    /// <summary>
    /// These twelve fields are assigned in OnInit from GlobalBagManager and hold the same list
    /// objects it held at that moment, one per category for permanent and for limited stock.
    /// </summary>
    private List<Dress> PerpetualWing;
    private List<Dress> PerpetualSpeed;
    private List<Dress> PerpetualBullet;
    private List<Dress> PerpetualPendant;
    private List<Dress> perpetualBody;

    private List<Dress> LimitSkin;
    private List<Dress> LimitWing;
    private List<Dress> LimitSpeed;
    private List<Dress> LimitBullet;
    private List<Dress> LimitPendant;
    private List<Dress> LimitBody;
    #endregion

    /// <summary>
    /// Selected category tab, 1 to 6 in the order of BtnSprs (skin, wing, speed, bullet, pendant,
    /// body); -1 until OnOpen sets it to 1.
    /// </summary>
    private int NowBtn = -1;
    /// <summary>
    /// Stock tab: 1 lists permanent items, 2 lists limited-time items.
    /// </summary>
    private int NowShowBtn = -1;
    /// <summary>
    /// When true the grid is asked for owned items only; each category click resets it to false.
    /// </summary>
    private bool ClickHave;//已拥有
    /// <summary>
    /// Stays false from OnOpen until the first Action_ShopBag event, so tab and currency clicks are
    /// ignored while the bag list is still loading.
    /// </summary>
    private bool CanBtn;//是否能点击按钮

    /// <summary>
    /// Highlight sprites of the six category tabs, indexed by NowBtn minus one.
    /// </summary>
    private UnityEngine.GameObject[] BtnSprs = new UnityEngine.GameObject[6];

    /// <summary>
    /// Level-track highlight effect, created hidden by LoadEffectRank and moved by SetEffectParent
    /// onto the node of the owned level.
    /// </summary>
    private GameObject RankEffect;

    /// <summary>
    /// InitDress and InitRank remember which item and level the preview texture already shows, so
    /// SetTexture can skip rebuilding it; the tab handlers reset them to force a fresh render.
    /// </summary>
    private Dress InitDress;
    private int InitRank = -1;
    /// <summary>
    /// Bag record of the player's own copy of mData, or null when the player does not own it; its
    /// level and dressing flag drive the buttons and the level track.
    /// </summary>
    private PsDressInfo ThisGood;
    private bool HaveThisDress;
    /// <summary>
    /// Fragment stock taken from GlobalBagManager.BagSp in OnOpen and searched by JudgeHaveSONum
    /// and JudgeHaveSuiPian.
    /// </summary>
    private List<PsGoodsInfo> MygoodsSuiPian;
    /// <summary>
    /// Catalogue entry of the item currently shown in the detail panel; OnClose clears it.
    /// </summary>
    private Dress mData;
    private PsDressInfo mDressInfo;


    /// <summary>
    /// Builds every part of the screen once and ends by calling OnOpen, so the first showing goes
    /// through the same reset path as later reopenings.
    /// </summary>
    public override void OnInit(GameObject obj) {
        mView = new ShopView(obj);
        mShopView = mView as ShopView;
        mShopViewData = new ShopViewData();

        mshopsvproxy = new ShopSVProxy();
        mshopsvproxy.OnInit(mShopView.ScrollView.gameObject);

        // Stretches the background and the closing pop-up layer to the full screen in UI units:
        // screen pixels times the UIManager scale, rounded up so no edge pixel stays uncovered.
        float Scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mShopView._bg.height = Mathf.CeilToInt(Screen.height * Scale);
        mShopView._bg.width = Mathf.CeilToInt(Screen.width * Scale);
        mShopView._bg.transform.localScale = Vector3.one;
        mShopView._ClosePopTweenPos.height = Mathf.CeilToInt(Screen.height * Scale);
        mShopView._ClosePopTweenPos.transform.localScale = Vector3.one;
        // Lets the first OnOpen run the intro tween even though the view may already count as
        // open.
        isFirst = true;
        mPopGoodInfoProxy = new PopGoodInfoProxy();
        mPopGoodInfoProxy.OnInit(mShopView._PopPanel.gameObject);

        mexchangespProxy = new exchangespProxy();
        mexchangespProxy.OnInit(mShopView._exchange.gameObject);

        mShopViewData.RegistMessageHandler();

        BtnSprs[0] = mShopView._SkinSpr;
        BtnSprs[1] = mShopView._WingSpr;
        BtnSprs[2] = mShopView._SpeedSpr;
        BtnSprs[3] = mShopView._BulletSpr;
        BtnSprs[4] = mShopView._PendantSpr;
        BtnSprs[5] = mShopView._BodySpr;

        //按钮监听
        UIEventListener.Get(mShopView.ExitShopBtn).onClick += OnClickExitShopBtn;
        UIEventListener.Get(mShopView.SkinBtn.gameObject).onClick += OnClickSkinBtn;
        UIEventListener.Get(mShopView.WingBtn.gameObject).onClick += OnClickWingBtn;
        UIEventListener.Get(mShopView.SpeedBtn.gameObject).onClick += OnClickSpeedBtn;
        UIEventListener.Get(mShopView.BulletBtn.gameObject).onClick += OnClickBulletBtn;
        UIEventListener.Get(mShopView.PendantBtn.gameObject).onClick += OnClickPendantBtn;
        UIEventListener.Get(mShopView.Body.gameObject).onClick += OnClickBodyBtn;
        UIEventListener.Get(mShopView._longbtn.gameObject).onClick += OnClickLongBtn;
        UIEventListener.Get(mShopView._limitbtn.gameObject).onClick += OnClickLimitBtn;
        UIEventListener.Get(mShopView._myhave.gameObject).onClick += OnClickMyhaveBtn;

        UIEventListener.Get(mShopView.AddDiamondBtn).onClick += OnClickAdd;    //添加甜豆
        UIEventListener.Get(mShopView._AddallCanSpNum).onClick += OnClickAddAllCanSP;   //碎片兑换

        // A press handler rather than a click handler, so the skill tip shows while the finger is
        // down and hides on release.
        UIEventListener.Get(mShopView._pressskill).onPress += OnPressskillTipbg;
        UIEventListener.Get(mShopView._BuyBtn.gameObject).onClick += OnClickBuy;
        UIEventListener.Get(mShopView._UpBtn.gameObject).onClick += OnClickUpBtn;
        UIEventListener.Get(mShopView._DressBtn).onClick += OnClickDress;
        UIEventListener.Get(mShopView._Rank1.gameObject).onClick += One_LevelBtn;
        UIEventListener.Get(mShopView._Rank3.gameObject).onClick += Two_LevelBtn;
        UIEventListener.Get(mShopView._Rank5.gameObject).onClick += Three_LevelBtn;
        UIEventListener.Get(mShopView._addLove).onClick += OnClickAddLove;

        // Category lists are aliased here rather than rebuilt; SetDataToSV reads them each time
        // the filters change.
        PerpetualSkin = GlobalBagManager.PerpetualSkin;
        PerpetualWing = GlobalBagManager.PerpetualWing;
        PerpetualSpeed = GlobalBagManager.PerpetualSpeed;
        PerpetualBullet = GlobalBagManager.PerpetualBullet;
        PerpetualPendant = GlobalBagManager.PerpetualPendant;
        perpetualBody = GlobalBagManager.perpetualBody;

        LimitSkin = GlobalBagManager.LimitSkin;
        LimitWing = GlobalBagManager.LimitWing;
        LimitSpeed = GlobalBagManager.LimitSpeed;
        LimitBullet = GlobalBagManager.LimitBullet;
        LimitPendant = GlobalBagManager.LimitPendant;
        LimitBody = GlobalBagManager.LimitBody;

        uiScroll = mShopView.ScrollView.GetComponent<UIPanel>();


        // Loads two effect prefabs asynchronously. The trailing arguments reach the callbacks as
        // data[0] (parent transform) and data[1] (renderer offset 1).
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect036", LoadType.Type_UnFightEffect, LoadEffectRank, TextData.Asset_Prefab, mShopView._Rank1.gameObject.transform, 1);
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect035", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mShopView._ClosePopTweenPos.transform, 1);//开启宝箱;

        // Instance is published before OnOpen runs, so event handlers and other panels can already
        // reach this proxy during the first open.
        Instance = this;
        mShopView._addLove.SetActive(false);
        mShopView.AddDiamondBtn.SetActive(true);
        OnOpen();
    }

    /// <summary>
    /// Instantiates the level-track effect under its parent and gives each direct child a
    /// UIEffectQueue. That component ties the child's draw order to the parent widget with the
    /// given offset, so the particles render relative to the NGUI node. The effect starts hidden
    /// until SetRankShow needs it.
    /// </summary>
    private void LoadEffectRank(UnityEngine.Object obj, params object[] data) {
        Transform ParentTr = data[0] as Transform;
        RankEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform EffectTr = RankEffect.transform;
        EffectTr.SetParent(ParentTr.transform);
        EffectTr.localPosition = CommonUtil.V3Zero;
        EffectTr.localScale = CommonUtil.V3One;
        int count = EffectTr.childCount;
        Transform childtr;
        UIEffectQueue effect;
        int offset = (int)data[1];
        for (int i = 0; i < count; i++) {
            childtr = EffectTr.GetChild(i);
            effect = childtr.gameObject.AddComponent<UIEffectQueue>();
            effect.basewidget = ParentTr.gameObject;
            effect.rendererOffset = offset;
        }
        RankEffect.SetActive(false);
    }

    /// <summary>
    /// Moves the single shared level effect onto the given node and resets its local position and
    /// scale, so only one node glows at a time.
    /// </summary>
    private void SetEffectParent(UISprite Spr) {
        RankEffect.SetActive(true);
        Transform EffectTr = RankEffect.transform;
        EffectTr.SetParent(Spr.transform);
        EffectTr.localPosition = CommonUtil.V3Zero;
        EffectTr.localScale = CommonUtil.V3One;
    }

    /// <summary>
    /// Same setup as LoadEffectRank for the chest-opening effect, but the instance is left active
    /// under the closing pop-up layer and no reference is kept.
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data) {
        Transform ParentTr = data[0] as Transform;
        GameObject bt = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform EffectTr = bt.transform;
        EffectTr.SetParent(ParentTr.transform);
        EffectTr.localPosition = CommonUtil.V3Zero;
        EffectTr.localScale = CommonUtil.V3One;
        int count = EffectTr.childCount;
        Transform childtr;
        UIEffectQueue effect;
        int offset = (int)data[1];
        for (int i = 0; i < count; i++) {
            childtr = EffectTr.GetChild(i);
            effect = childtr.gameObject.AddComponent<UIEffectQueue>();
            effect.basewidget = ParentTr.gameObject;
            effect.rendererOffset = offset;
        }
    }

    #region Btn
    /// <summary>
    /// Opens the recharge panel; like the other tab-bar buttons it does nothing until CanBtn is
    /// set.
    /// </summary>
    private void OnClickAdd(GameObject go) {
        if (!CanBtn)
            return;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel);
    }

    private void OnClickAddAllCanSP(GameObject go) {
        if (!CanBtn)
            return;
        mexchangespProxy.OnOpen();
    }

    /// <summary>
    /// Redraws the tab state and then the grid. The category highlight is the sprite at index
    /// nowbtn minus one: nowbtn 3 lights index 2, the speed tab, and -1 lights none. shopbtn 1 or 2
    /// swaps the pressed and unpressed sprites and label colours of the permanent and limited tabs;
    /// any other value leaves them as they are.
    /// </summary>
    private void SetBtn(int nowbtn, int shopbtn = 1, bool ishave = false) {
        for (int i = 0; i < BtnSprs.Length; i++) {
            if (nowbtn - 1 == i) {
                BtnSprs[i].SetActive(true);
            } else {
                BtnSprs[i].SetActive(false);
            }
        }
        if (shopbtn == 1) { //长期激活
            mShopView._longbtn.spriteName = TextData.ShopBtnsecondDown;
            mShopView._limitbtn.spriteName = TextData.ShopBtnsecondUp;
            mShopView._longlabel.color = ColorConvertTool.Intance.HexToColor(TextData.ShopBtnsecondDownColor);
            mShopView._limitlab.color = ColorConvertTool.Intance.HexToColor(TextData.ShopBtnsecondUpColor);
        } else if (shopbtn == 2) { //限时
            mShopView._longbtn.spriteName = TextData.ShopBtnsecondUp;
            mShopView._limitbtn.spriteName = TextData.ShopBtnsecondDown;
            mShopView._longlabel.color = ColorConvertTool.Intance.HexToColor(TextData.ShopBtnsecondUpColor);
            mShopView._limitlab.color = ColorConvertTool.Intance.HexToColor(TextData.ShopBtnsecondDownColor);
        }

        if (ishave) {  //已拥有
            mShopView._myhave.spriteName = TextData.ShopBtnMyHaveDown;
        } else {  //全部
            mShopView._myhave.spriteName = TextData.ShopBtnMyHaveUp;
        }
        // Always refills the grid so it matches the filters just drawn.
        SetDataToSV();  //刷新初始化列表
    }

    /// <summary>
    /// Maps the two tab indices to a category list, a dress type code and a permanent flag for
    /// ShopSVProxy.SetData. Codes go 1 skin, 2 wing, 3 speed, 6 bullet, 8 pendant, 10 body, the
    /// same type numbers SetTexture switches on. For example NowBtn 4 with NowShowBtn 2 sends
    /// LimitBullet, type 6, false. Any other pair sends nothing and the grid keeps its old
    /// contents.
    /// </summary>
    private void SetDataToSV() {
        if (NowBtn == 1) {
            if (NowShowBtn == 1) { //皮肤 长期
                mshopsvproxy.SetData(PerpetualSkin, ClickHave, 1, true);
            } else if (NowShowBtn == 2) { //皮肤 限时
                mshopsvproxy.SetData(LimitSkin, ClickHave, 1, false);
            }
        } else if (NowBtn == 2) {
            if (NowShowBtn == 1) { //尾迹 长期
                mshopsvproxy.SetData(PerpetualWing, ClickHave, 2, true);
            } else if (NowShowBtn == 2) { //尾迹 限时
                mshopsvproxy.SetData(LimitWing, ClickHave, 2, false);
            }
        } else if (NowBtn == 3) {
            if (NowShowBtn == 1) { //足迹 长期
                mshopsvproxy.SetData(PerpetualSpeed, ClickHave, 3, true);
            } else if (NowShowBtn == 2) { //足迹 限时
                mshopsvproxy.SetData(LimitSpeed, ClickHave, 3, false);
            }
        } else if (NowBtn == 4) {
            if (NowShowBtn == 1) { //子弹 长期
                mshopsvproxy.SetData(PerpetualBullet, ClickHave, 6, true);
            } else if (NowShowBtn == 2) { //子弹 限时
                mshopsvproxy.SetData(LimitBullet, ClickHave, 6, false);
            }
        } else if (NowBtn == 5) {
            if (NowShowBtn == 1) { //挂坠 长期
                mshopsvproxy.SetData(PerpetualPendant, ClickHave, 8, true);
            } else if (NowShowBtn == 2) { //挂坠 限时
                mshopsvproxy.SetData(LimitPendant, ClickHave, 8, false);
            }
        } else if (NowBtn == 6) {
            if (NowShowBtn == 1) { //体色 长期
                mshopsvproxy.SetData(perpetualBody, ClickHave, 10, true);
            } else if (NowShowBtn == 2) { //体色 限时
                mshopsvproxy.SetData(LimitBody, ClickHave, 10, false);
            }
        }
    }

    /// <summary>
    /// The six category handlers are identical except for the index. Clicking the tab already
    /// selected returns before the sound plays. A new category always clears the owned-only filter
    /// but keeps the current stock tab.
    /// </summary>
    private void OnClickSkinBtn(GameObject go) {
        if (NowBtn == 1) return;
        if (!CanBtn) return;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        NowBtn = 1;
        ClickHave = false;
        SetBtn(NowBtn, NowShowBtn, ClickHave);
    }

    private void OnClickWingBtn(GameObject go) {
        if (NowBtn == 2) return;
        if (!CanBtn) return;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        NowBtn = 2;
        ClickHave = false;
        SetBtn(NowBtn, NowShowBtn, ClickHave);
    }

    private void OnClickSpeedBtn(GameObject go) {
        if (NowBtn == 3) return;
        if (!CanBtn) return;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        NowBtn = 3;
        ClickHave = false;
        SetBtn(NowBtn, NowShowBtn, ClickHave);
    }

    private void OnClickBulletBtn(GameObject go) {
        if (NowBtn == 4) return;
        if (!CanBtn) return;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        NowBtn = 4;
        ClickHave = false;
        SetBtn(NowBtn, NowShowBtn, ClickHave);
    }

    private void OnClickPendantBtn(GameObject go) {
        if (NowBtn == 5) return;
        if (!CanBtn) return;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        NowBtn = 5;
        ClickHave = false;
        SetBtn(NowBtn, NowShowBtn, ClickHave);
    }

    private void OnClickBodyBtn(GameObject go) {
        if (NowBtn == 6) return;
        if (!CanBtn) return;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        NowBtn = 6;
        ClickHave = false;
        SetBtn(NowBtn, NowShowBtn, ClickHave);
    }

    /// <summary>
    /// Switching the stock tab clears the preview cache, so the next selected item is rendered
    /// again even if it matches the last one.
    /// </summary>
    private void OnClickLongBtn(GameObject go) {
        if (!CanBtn) return;
        if (NowShowBtn == 1) return;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        InitDress = null;
        InitRank = -1;
        NowShowBtn = 1;
        SetBtn(NowBtn, NowShowBtn, ClickHave);
    }

    private void OnClickLimitBtn(GameObject go) {
        if (!CanBtn) return;
        if (NowShowBtn == 2) return;
        InitDress = null;
        InitRank = -1;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        NowShowBtn = 2;
        SetBtn(NowBtn, NowShowBtn, ClickHave);
    }

    /// <summary>
    /// Toggles the owned-only filter. While the OpenBox guide is at step 15 it also forces the
    /// limited-time tab, so the guided item is in the list shown.
    /// </summary>
    private void OnClickMyhaveBtn(GameObject go) {
        if (!CanBtn) return;
        if (ClickHave) {
            ClickHave = false;
        } else {
            ClickHave = true;
        }

        InitDress = null;
        InitRank = -1;

        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 15)) {
            NowShowBtn = 2;
            SetBtn(NowBtn, NowShowBtn, ClickHave);
        } else {
            SetBtn(NowBtn, NowShowBtn, ClickHave);
        }
    }

    /// <summary>
    /// Previews level 1 of mData. The clicked node gets the click sprite; the other two show owned
    /// or not owned from ThisGood's level. For three-level items node 3 stands for level 2 and node
    /// 5 for level 3; for five-level items the nodes are levels 1, 3 and 5. Level 1 is always index
    /// 0 in the semicolon-separated skill and asset lists. mData must be set, which ShopInfo
    /// ensures before the level buttons are usable.
    /// </summary>
    private void One_LevelBtn(GameObject go) {
        if (ThisGood != null) {
            if (mData.id == ThisGood.dressId) {
                if (mData.level == 3) {
                    if (ThisGood.level == 3) {
                        mShopView._Rank1.spriteName = TextData.ShopClickRank;
                        mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopHaveRank;
                    } else if (ThisGood.level == 2) {
                        mShopView._Rank1.spriteName = TextData.ShopClickRank;
                        mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
                    } else {
                        mShopView._Rank1.spriteName = TextData.ShopClickRank;
                        mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
                    }
                } else {
                    if (ThisGood.level == 5) {
                        mShopView._Rank1.spriteName = TextData.ShopClickRank;
                        mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopHaveRank;
                    } else if (ThisGood.level >= 3) {
                        mShopView._Rank1.spriteName = TextData.ShopClickRank;
                        mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
                    } else {
                        mShopView._Rank1.spriteName = TextData.ShopClickRank;
                        mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
                    }
                }
            } else {
                mShopView._Rank1.spriteName = TextData.ShopClickRank;
                mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
            }
        } else {
            mShopView._Rank1.spriteName = TextData.ShopClickRank;
            mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
            mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
        }
        SetSkillDes(mData, 0);
        SetTexture(mData, 0);
    }

    /// <summary>
    /// Previews the middle node. Its list index depends on the track length: a three-level item
    /// uses index 1 (level 2), a five-level item index 2 (level 3). Other level counts update the
    /// sprites but leave skill text and preview unchanged.
    /// </summary>
    private void Two_LevelBtn(GameObject go) {
        if (ThisGood != null) {
            if (mData.id == ThisGood.dressId) {
                if (mData.level == 3) {
                    if (ThisGood.level == 3) {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopClickRank;
                        mShopView._Rank5.spriteName = TextData.ShopHaveRank;
                    } else if (ThisGood.level == 2) {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopClickRank;
                        mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
                    } else {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopClickRank;
                        mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
                    }
                } else {
                    if (ThisGood.level == 5) {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopClickRank;
                        mShopView._Rank5.spriteName = TextData.ShopHaveRank;
                    } else if (ThisGood.level >= 3) {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopClickRank;
                        mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
                    } else {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopClickRank;
                        mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
                    }
                }
            } else {
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopClickRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
            }
        } else {
            mShopView._Rank1.spriteName = TextData.ShopNoHaveRank;
            mShopView._Rank3.spriteName = TextData.ShopClickRank;
            mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;
        }
        if (mData.level == 3) {
            SetSkillDes(mData, 1);
            SetTexture(mData, 1);
        } else if (mData.level == 5) {
            SetSkillDes(mData, 2);
            SetTexture(mData, 2);
        }
    }

    private void OnClickAddLove(GameObject go) {
    }

    /// <summary>
    /// Previews the last node: index 2 for a three-level item and index 4 for a five-level item, in
    /// both cases the top level.
    /// </summary>
    private void Three_LevelBtn(GameObject go) {
        if (ThisGood != null) {
            if (mData.id == ThisGood.dressId) {
                if (mData.level == 3) {
                    if (ThisGood.level == 3) {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopClickRank;
                    } else if (ThisGood.level == 2) {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopClickRank;
                    } else {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopClickRank;
                    }
                } else {
                    if (ThisGood.level == 5) {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopClickRank;
                    } else if (ThisGood.level >= 3) {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopClickRank;
                    } else {
                        mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                        mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                        mShopView._Rank5.spriteName = TextData.ShopClickRank;
                    }
                }
            } else {
                mShopView._Rank1.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopClickRank;
            }
        } else {
            mShopView._Rank1.spriteName = TextData.ShopNoHaveRank;
            mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
            mShopView._Rank5.spriteName = TextData.ShopClickRank;
        }
        if (mData.level == 3) {
            SetSkillDes(mData, 2);
            SetTexture(mData, 2);
        } else if (mData.level == 5) {
            SetSkillDes(mData, 4);
            SetTexture(mData, 4);
        }
    }

    /// <summary>
    /// 当按下技能 技能详细的蓝色框
    /// </summary>
    private void OnPressskillTipbg(GameObject go, bool isPress) {
        // The activeInHierarchy checks avoid redundant SetActive calls; the tip is visible only
        // while the skill area is held down.
        if (isPress) {
            if (!mShopView._skillTipbg.gameObject.activeInHierarchy) {
                mShopView._skillTipbg.gameObject.SetActive(true);
            }
        } else if (mShopView._skillTipbg.gameObject.activeInHierarchy) {
            mShopView._skillTipbg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the confirm/exchange pop-up for the shown item; it receives the Dress object itself.
    /// </summary>
    private void OnClickUpBtn(GameObject go) {
        mPopGoodInfoProxy.OnOpen();
        mPopGoodInfoProxy.SetData(mData);

    }

    /// <summary>
    /// One button with three roles. If the item is owned it toggles wearing it. If it is bought
    /// with fragments (obtainType 2) it opens the exchange pop-up. Otherwise JudgeBuyShop checks
    /// the price and asks for confirmation.
    /// </summary>
    private void OnClickBuy(GameObject go) {
        if (HaveThisDress) {
            OnClickGetGoodsSureBtn();
        } else {
            if (mData.obtainType == 2) {
                mPopGoodInfoProxy.OnOpen();
                mPopGoodInfoProxy.SetData(mData);
            } else {
                JudgeBuyShop();
            }
        }
    }

    private void OnClickDress(GameObject go) {
        OnClickGetGoodsSureBtn();
    }

    /// <summary>
    /// Cleared by OnOpen and set one second later by the parameterless SetBtn timer, so the exit
    /// button cannot close the screen during the opening tween.
    /// </summary>
    private bool CanExitBtn;
    /// <summary>
    /// 退出按钮
    /// </summary>
    private void OnClickExitShopBtn(GameObject go) {
        if (!CanExitBtn) return;
        // Clears the shared UISnake preview model before the shop closes.
        Singleton<UISnake>.Instance.Clear();
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");//点击声音
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Shop);
    }

    /// <summary>
    /// 购买物品主界面确认按钮事件
    /// </summary>
    private void OnClickGetGoodsSureBtn() {
        // Requests an equip-state change for the owned copy: currently worn (dressing 1) sends
        // false to take it off, otherwise true to put it on. The reply comes back as the
        // Action_DressUse event handled by DressUse.
        if (ThisGood == null) {
            return;
        } else {
            if (ThisGood.dressing == 1) {
                Singleton<NetMessageSendManager>.Instance.GetDressUse(ThisGood.id, false);
            } else {
                Singleton<NetMessageSendManager>.Instance.GetDressUse(ThisGood.id, true);
            }
        }
    }
    #endregion

    #region DataAction

    /// <summary>
    /// 等级设置 0 不显示   1：白  2：蓝  3：紫  4：橙  5：红
    /// </summary>
    private void SetRankShow(int Rank, int myrank = 0) {
        mShopView._RankBG.SetActive(true);
        mShopView._NoRank.SetActive(false);
        if (RankEffect != null) RankEffect.SetActive(false);
        // Three-level items hide the in-between nodes 2 and 4 and relabel the three remaining
        // nodes as levels 1 to 3.
        if (Rank == 3) {
            mShopView._Rank2.gameObject.SetActive(false);
            mShopView._Rank4.gameObject.SetActive(false);
            mShopView._Rank1Lab.text = "1级";
            mShopView._Rank3Lab.text = "2级";
            mShopView._Rank5Lab.text = "3级";

            if (myrank == 1) {
                if (RankEffect != null) SetEffectParent(mShopView._Rank1);
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodNoHaveLine;

                mShopView._Rank1lock.SetActive(false);
                mShopView._Rank3lock.SetActive(true);
                mShopView._Rank5lock.SetActive(true);

                mShopView._Rank1ok.SetActive(true);
                mShopView._Rank3ok.SetActive(false);
                mShopView._Rank5ok.SetActive(false);

            } else if (myrank == 2) {
                if (RankEffect != null) SetEffectParent(mShopView._Rank3);
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;

                // With nodes 2 and 4 hidden, the connector segments are lit in pairs: 12 and 23
                // together reach the second visible node, and 34 and 45 the third.
                mShopView._Rank12Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodNoHaveLine;

                mShopView._Rank1lock.SetActive(false);
                mShopView._Rank3lock.SetActive(false);
                mShopView._Rank5lock.SetActive(true);

                mShopView._Rank1ok.SetActive(true);
                mShopView._Rank3ok.SetActive(true);
                mShopView._Rank5ok.SetActive(false);
            } else if (myrank == 3) {
                if (RankEffect != null) SetEffectParent(mShopView._Rank5);
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodHaveLine;

                mShopView._Rank1lock.SetActive(false);
                mShopView._Rank3lock.SetActive(false);
                mShopView._Rank5lock.SetActive(false);

                mShopView._Rank1ok.SetActive(true);
                mShopView._Rank3ok.SetActive(true);
                mShopView._Rank5ok.SetActive(true);
            } else if (myrank == 0) {
                mShopView._Rank1.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodNoHaveLine;

                mShopView._Rank1lock.SetActive(true);
                mShopView._Rank3lock.SetActive(true);
                mShopView._Rank5lock.SetActive(true);

                mShopView._Rank1ok.SetActive(false);
                mShopView._Rank3ok.SetActive(false);
                mShopView._Rank5ok.SetActive(false);
            }
        } else if (Rank == 5) {
            // Five-level items show all five nodes; only 1, 3 and 5 are labelled and have lock and
            // tick markers.
            mShopView._Rank2.gameObject.SetActive(true);
            mShopView._Rank4.gameObject.SetActive(true);
            mShopView._Rank1Lab.text = "1级";
            mShopView._Rank3Lab.text = "3级";
            mShopView._Rank5Lab.text = "5级";
            if (myrank == 1) {
                if (RankEffect != null) SetEffectParent(mShopView._Rank1);
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank2.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank4.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodNoHaveLine;

                mShopView._Rank1lock.SetActive(false);
                mShopView._Rank3lock.SetActive(true);
                mShopView._Rank5lock.SetActive(true);

                mShopView._Rank1ok.SetActive(true);
                mShopView._Rank3ok.SetActive(false);
                mShopView._Rank5ok.SetActive(false);
            } else if (myrank == 2) {
                // Owned level 2 or 4 falls between labelled nodes, so no effect is attached and
                // the one hidden above stays hidden; the locks and ticks stay as for the labelled
                // level below.
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank2.spriteName = TextData.ShopHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank4.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodNoHaveLine;

                mShopView._Rank1lock.SetActive(false);
                mShopView._Rank3lock.SetActive(true);
                mShopView._Rank5lock.SetActive(true);

                mShopView._Rank1ok.SetActive(true);
                mShopView._Rank3ok.SetActive(false);
                mShopView._Rank5ok.SetActive(false);
            } else if (myrank == 3) {
                if (RankEffect != null) SetEffectParent(mShopView._Rank3);
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank2.spriteName = TextData.ShopHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                mShopView._Rank4.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodNoHaveLine;

                mShopView._Rank1lock.SetActive(false);
                mShopView._Rank3lock.SetActive(false);
                mShopView._Rank5lock.SetActive(true);

                mShopView._Rank1ok.SetActive(true);
                mShopView._Rank3ok.SetActive(true);
                mShopView._Rank5ok.SetActive(false);
            } else if (myrank == 4) {
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank2.spriteName = TextData.ShopHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                mShopView._Rank4.spriteName = TextData.ShopHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodNoHaveLine;

                mShopView._Rank1lock.SetActive(false);
                mShopView._Rank3lock.SetActive(false);
                mShopView._Rank5lock.SetActive(true);

                mShopView._Rank1ok.SetActive(true);
                mShopView._Rank3ok.SetActive(true);
                mShopView._Rank5ok.SetActive(false);
            } else if (myrank == 5) {
                if (RankEffect != null) SetEffectParent(mShopView._Rank5);
                mShopView._Rank1.spriteName = TextData.ShopHaveRank;
                mShopView._Rank2.spriteName = TextData.ShopHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopHaveRank;
                mShopView._Rank4.spriteName = TextData.ShopHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodHaveLine;

                mShopView._Rank1lock.SetActive(false);
                mShopView._Rank3lock.SetActive(false);
                mShopView._Rank5lock.SetActive(false);

                mShopView._Rank1ok.SetActive(true);
                mShopView._Rank3ok.SetActive(true);
                mShopView._Rank5ok.SetActive(true);
            } else if (myrank == 0) {
                mShopView._Rank1.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank2.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank3.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank4.spriteName = TextData.ShopNoHaveRank;
                mShopView._Rank5.spriteName = TextData.ShopNoHaveRank;

                mShopView._Rank12Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank23Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank34Line.spriteName = TextData.ShopGoodNoHaveLine;
                mShopView._Rank45Line.spriteName = TextData.ShopGoodNoHaveLine;

                mShopView._Rank1lock.SetActive(true);
                mShopView._Rank3lock.SetActive(true);
                mShopView._Rank5lock.SetActive(true);

                mShopView._Rank1ok.SetActive(false);
                mShopView._Rank3ok.SetActive(false);
                mShopView._Rank5ok.SetActive(false);
            }
        } else if (Rank == -1) {
            mShopView._RankBG.SetActive(false);
            mShopView._NoRank.SetActive(true);
        }

    }

    /// <summary>
    /// 技能效果
    /// </summary>
    private void SetSkillDes(Dress dress, int rank = 0) {
        mShopView._skillbg.SetActive(true);
        mShopView._skillTipbg.gameObject.SetActive(true);
        if (dress.level > 1) {
            if (dress.skillId.Split(';')[0] == "-1") {
                mShopView._skillbg.SetActive(false);
            } else {
                // rank must be within the entries: a three-level item with skillId "a;b;c" and
                // rank 2 shows skill c.
                string str = dress.skillId.Split(';')[rank];
                mShopView._skillname.text = Singleton<SkillManager>.Instance.GetAllName(str);
                mShopView._skillDes.text = Singleton<SkillManager>.Instance.GetDes(str);
                mShopView._skillTipbg.height = mShopView._skillDes.height + 20;
                mShopView._skillTipbg.gameObject.SetActive(false);
            }
        } else {
            if (dress.skillId.Split(';')[0] == "-1") {
                mShopView._skillbg.SetActive(false);
            } else {
                string str = dress.skillId.Split(';')[0];
                mShopView._skillname.text = Singleton<SkillManager>.Instance.GetAllName(str);
                mShopView._skillDes.text = Singleton<SkillManager>.Instance.GetDes(str);
                mShopView._skillTipbg.height = mShopView._skillDes.height + 20;
                mShopView._skillTipbg.gameObject.SetActive(false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Sets PlayerInfoManager.SnakeSkin to the asset of the first worn bag item that is a skin, or
    /// to empty when none is worn. Multi-level skins pick their asset by the owned level minus one:
    /// an owned level of 3 takes the third ';' entry. SetTexture calls it so accessory previews are
    /// drawn on the player's current skin.
    /// </summary>
    private void GetPlayerSnake() {
        int count = GlobalBagManager.DressList.Count;
        for (int i = 0; i < count; i++) {
            if (GlobalBagManager.DressList[i].dressing == 1) {
                string tempid = GlobalBagManager.DressList[i].dressId;
                if (Singleton<DressDataManager>.Instance.IsSkin(tempid)) {
                    Dress dress = Singleton<DressDataManager>.Instance.GetDress(tempid);
                    if (dress.level > 1) {
                        Singleton<PlayerInfoManager>.Instance.SnakeSkin = dress.assert.Split(';')[(int)GlobalBagManager.DressList[i].level - 1];
                    } else {
                        Singleton<PlayerInfoManager>.Instance.SnakeSkin = dress.assert;
                    }
                    // Stops at the first worn skin found, since only one skin is meant to be worn.
                    return;
                }
            }
        }
        Singleton<PlayerInfoManager>.Instance.SnakeSkin = string.Empty;
    }

    /// <summary>
    /// 几种类型 1、Skin 2、Wing 3、Speed 5、DieFood 6、Bullet 8、Pendant 10、Body
    /// </summary>
    public void SetTexture(Dress good, int Rank = 0) {
        if (good == null) {
            return;
        }
        // Same item and same level as the last render: the preview is already correct, so the
        // rebuild is skipped.
        if (InitDress != null && InitDress.id == good.id && InitRank == Rank) {
            return;
        }
        // The cache is written before the type switch, so an item with an unhandled type is cached
        // too; for such an item the texture is only made visible and its old contents stay.
        InitDress = good;
        InitRank = Rank;

        // Refreshes the worn skin first because the wing, speed, body and pendant branches pass it
        // to UISnake.Init.
        GetPlayerSnake();
        mShopView._Texture.gameObject.SetActive(true);
        if (good.type == 1) {
            if (good.level > 1) {
                // Skins replace the whole model. Multi-level items keep one asset per level in
                // assert, separated by ';', and Rank indexes that list.
                Singleton<UISnake>.Instance.Init(good.assert.Split(';')[Rank]);
            } else {
                Singleton<UISnake>.Instance.Init(good.assert);
            }
            // Every branch renders the UISnake scene through the same static camera position and
            // rotation and shows the result as the preview texture.
            mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20, _CameraPos, _CameraRotate);
            return;
        }
        if (good.type == 6) {
            if (good.level > 1) {
                Singleton<UISnake>.Instance.InitBullet(good.assert.Split(';')[Rank]);
            } else {
                Singleton<UISnake>.Instance.InitBullet(good.assert);
            }
            mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20, _CameraPos, _CameraRotate);
            return;
        }
        if (good.type == 2) {
            if (good.level > 1) {
                // Wings are drawn on the current skin; unlike the other accessory branches, Rank
                // is also passed to Init.
                Singleton<UISnake>.Instance.Init(Singleton<PlayerInfoManager>.Instance.SnakeSkin,
                    good.assert.Split(';')[Rank], string.Empty, Rank);
            } else {
                Singleton<UISnake>.Instance.Init(Singleton<PlayerInfoManager>.Instance.SnakeSkin, good.assert, string.Empty);
            }
            mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20,
                _CameraPos, _CameraRotate);
            return;
        }
        if (good.type == 3) {
            if (good.level > 1) {
                Singleton<UISnake>.Instance.Init(Singleton<PlayerInfoManager>.Instance.SnakeSkin, string.Empty,
                    good.assert.Split(';')[Rank]);
            } else {
                Singleton<UISnake>.Instance.Init(Singleton<PlayerInfoManager>.Instance.SnakeSkin, string.Empty,
                    good.assert);
            }
            mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20,
                _CameraPos, _CameraRotate);
            return;
        }
        if (good.type == 5) {
            if (good.level > 1) {
                Singleton<UISnake>.Instance.InitDieFood(good.assert.Split(';')[Rank]);
            } else {
                Singleton<UISnake>.Instance.InitDieFood(good.assert);
            }
            mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20, _CameraPos, _CameraRotate);
            return;
        }
        // Body colours go in the fifth Init argument and pendants in the sixth, with the unused
        // slots given empty strings and 0.
        if (good.type == 10) {
            if (good.level > 1) {
                Singleton<UISnake>.Instance.Init(Singleton<PlayerInfoManager>.Instance.SnakeSkin, string.Empty, string.Empty,
                        0, good.assert.Split(';')[Rank]);
            } else {
                Singleton<UISnake>.Instance.Init(Singleton<PlayerInfoManager>.Instance.SnakeSkin, string.Empty, string.Empty,
                        0, good.assert);
            }
            mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20,
                _CameraPos, _CameraRotate);
            return;
        }
        if (good.type == 8) {
            if (good.level > 1) {
                Singleton<UISnake>.Instance.Init(Singleton<PlayerInfoManager>.Instance.SnakeSkin, string.Empty,
                        string.Empty, 0, string.Empty, good.assert.Split(';')[Rank]);
            } else {
                Singleton<UISnake>.Instance.Init(Singleton<PlayerInfoManager>.Instance.SnakeSkin, string.Empty, string.Empty,
                        0, string.Empty, good.assert);
            }
            mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20,
                _CameraPos, _CameraRotate);
            return;
        }
    }
    /// <summary>
    /// Recomputes ownership of mData after an equip change and relabels the buttons: a worn item
    /// offers take off, an unworn one offers wear, and for an item not owned the separate dress
    /// button is hidden. ThisGood is replaced only when a match is found.
    /// </summary>
    private void SetDressing() {
        HaveThisDress = false;
        if (GlobalBagManager.DressList != null) {
            int count = GlobalBagManager.DressList.Count;
            for (int i = 0; i < count; i++) {
                if (GlobalBagManager.DressList[i].dressId == mData.id) {
                    HaveThisDress = true;
                    ThisGood = GlobalBagManager.DressList[i];
                    break;
                }
            }
        }
        if (HaveThisDress) {
            if (ThisGood.dressing == 1) { //在佩戴
                mShopView._BuyBtn.spriteName = "ty_anniu1";
                mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnCanColor);
                mShopView._DressLab.text = "卸下";
                mShopView._BuyMidLab.text = "卸下";
            } else {
                mShopView._BuyBtn.spriteName = "ty_lananniu1";
                mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickUpColor);
                mShopView._DressLab.text = "穿戴";
                mShopView._BuyMidLab.text = "穿戴";
            }
        } else {
            mShopView._DressBtn.SetActive(false);
        }
    }
    /// <summary>
    /// 商品详情展示
    /// </summary>
    public void ShopInfo(object obj) {
        if (obj == null) {
            mShopView._Texture.gameObject.SetActive(false);
            return;
        }
        mShopView._ObType3Lab.gameObject.SetActive(false);
        mData = obj as Dress;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress, mData);
        //获取点击物品数据   刷新商品名字   等级展示  技能展示
        mShopView._name.text = mData.name;
        //判断是否有此物品
        HaveThisDress = false;
        if (GlobalBagManager.DressList != null) {
            int count = GlobalBagManager.DressList.Count;
            for (int i = 0; i < count; i++) {
                if (GlobalBagManager.DressList[i].dressId == mData.id) {
                    HaveThisDress = true;
                    ThisGood = GlobalBagManager.DressList[i];
                    break;
                }
            }
        }
        if (HaveThisDress) {   //有，进行数据更新
            // An owned multi-level item shows its owned level on the track and that level's skill.
            // At the top level the single buy button becomes the wear or take-off button. Below
            // the top level a separate wear button and an upgrade button are shown instead.
            if (mData.level > 1) {
                SetRankShow((int)mData.level, (int)ThisGood.level);
                SetSkillDes(mData, (int)ThisGood.level - 1);
                if (mData.level == 3) {
                    if (ThisGood.level == 3) {
                        mShopView._BuyBtn.gameObject.SetActive(true);
                        mShopView._DressBtn.SetActive(false);
                        mShopView._UpBtn.SetActive(false);
                        mShopView._BuySpr.gameObject.SetActive(false);
                        mShopView._BuyMidLab.gameObject.SetActive(true);
                        mShopView._BuyBtn.spriteName = "ty_lananniu1";
                        if (ThisGood.dressing == 1) {
                            mShopView._BuyMidLab.text = "卸下";
                        } else {
                            mShopView._BuyMidLab.text = "穿戴";
                        }
                    } else {
                        mShopView._BuyBtn.gameObject.SetActive(false);
                        mShopView._DressBtn.SetActive(true);
                        mShopView._UpBtn.SetActive(true);
                        if (ThisGood.dressing == 1) {
                            mShopView._DressLab.text = "卸下";
                        } else {
                            mShopView._DressLab.text = "穿戴";
                        }
                    }
                } else if (mData.level == 5) {
                    if (ThisGood.level == 5) {
                        mShopView._BuyBtn.gameObject.SetActive(true);
                        mShopView._DressBtn.SetActive(false);
                        mShopView._UpBtn.SetActive(false);
                        mShopView._BuySpr.gameObject.SetActive(false);
                        mShopView._BuyMidLab.gameObject.SetActive(true);
                        mShopView._BuyBtn.spriteName = "ty_lananniu1";
                        if (ThisGood.dressing == 1) {
                            mShopView._BuyMidLab.text = "卸下";
                        } else {
                            mShopView._BuyMidLab.text = "穿戴";
                        }
                    } else {
                        mShopView._BuyBtn.gameObject.SetActive(false);
                        mShopView._DressBtn.SetActive(true);
                        mShopView._UpBtn.SetActive(true);
                        if (ThisGood.dressing == 1) {
                            mShopView._DressLab.text = "卸下";
                        } else {
                            mShopView._DressLab.text = "穿戴";
                        }
                    }
                }
            } else {
                // An owned single-level item has no level track; the buy button is turned into the
                // wear or take-off toggle with a matching sprite and colour.
                SetRankShow(-1, 0);
                SetSkillDes(mData);
                mShopView._BuyBtn.gameObject.SetActive(true);
                mShopView._DressBtn.SetActive(false);
                mShopView._UpBtn.SetActive(false);
                mShopView._BuySpr.gameObject.SetActive(false);
                mShopView._BuyMidLab.gameObject.SetActive(true);
                if (ThisGood.dressing == 1) {
                    mShopView._BuyBtn.spriteName = "ty_anniu1";
                    mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnCanColor);
                    mShopView._BuyMidLab.text = "卸下";
                } else {
                    mShopView._BuyBtn.spriteName = "ty_lananniu1";
                    mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickUpColor);
                    mShopView._BuyMidLab.text = "穿戴";
                }
            }
        } else {
            // Clearing ThisGood keeps the level buttons and OnClickGetGoodsSureBtn from acting on
            // a copy the player does not own.
            ThisGood = null;
            if (mData.level > 1) {
                SetRankShow((int)mData.level);
                SetSkillDes(mData);
            } else {
                SetRankShow(-1);
                SetSkillDes(mData);
            }
            mShopView._BuyBtn.gameObject.SetActive(true);
            mShopView._DressBtn.SetActive(false);
            mShopView._UpBtn.SetActive(false);
            mShopView._BuySpr.gameObject.SetActive(true);
            mShopView._BuyMidLab.gameObject.SetActive(false);
            mShopView._BuyBtn.spriteName = "ty_anniu1";

            // For fragment items obtainParam holds entries separated by ';', each an item id and
            // count separated by '|'. Only the first entry is shown, as owned over needed: 3 owned
            // of 10 needed reads "3/10".
            if (mData.obtainType == 2) { //碎片兑换
                string tempgoodid = mData.obtainParam.Split(';')[0].Split('|')[0];
                string tempgoodnum = mData.obtainParam.Split(';')[0].Split('|')[1];
                ChectUpAltas.Intance.GetGoodTypeAltas(tempgoodid, mShopView._BuySpr);
                mShopView._BuySprLab.text = JudgeHaveSONum(tempgoodid) + "/" + tempgoodnum;
            } else if (mData.obtainType == 1) {
                // For currency purchases obtainParam is a single currency id and price pair.
                // Currency ids 1, 2 and 6 each select a fixed sprite name; any other id leaves the
                // name empty.
                string tempgoodid = mData.obtainParam.Split('|')[0];
                string tempgoodnum = mData.obtainParam.Split('|')[1];
                string tempaltasname = string.Empty;

                if (tempgoodid == "1") {     //金币
                    tempaltasname = "202001";
                } else if (tempgoodid == "2") {  //甜豆
                    tempaltasname = "202002";
                } else if (tempgoodid == "6") {  //爱心
                    tempaltasname = "202007";
                }
                ChectUpAltas.Intance.GetGoodTypeAltas(4, mShopView._BuySpr, tempaltasname);
                mShopView._BuySprLab.text = tempgoodnum;
            } else if (mData.obtainType == 3) {
                mShopView._BuyBtn.gameObject.SetActive(false);
                mShopView._ObType3Lab.gameObject.SetActive(true);
                mShopView._ObType3Lab.text = mData.obtainParam;
            }
        }
        // An owned item previews its owned level (level minus one as the list index); otherwise
        // the preview uses index 0, the first level.
        if (ThisGood != null) {
            SetTexture(mData, (int)ThisGood.level - 1);
        } else {
            SetTexture(mData);
        }
    }

    /// <summary>
    /// 拥有碎片商品交换
    /// </summary>
    private void ShopPopBuyPanel(object obj) {
        mData = obj as Dress;
        int listCount = GlobalBagManager.DressList.Count;
        bool HaveThisDress = false;
        for (int i = 0; i < listCount; i++) {
            if (GlobalBagManager.DressList[i].dressId == mData.id) {
                HaveThisDress = true;
                break;
            }
        }

        if (HaveThisDress) {  //拥有  发送碎片兑换
            Singleton<NetMessageSendManager>.Instance.SendDressUpLev(mData.id);
        } else { //暂时未拥有
            JudgeBuyShop();
        }
    }

    /// <summary>
    /// 判断拥有碎片数量
    /// </summary>
    private int JudgeHaveSONum(string goodid) {
        int count = MygoodsSuiPian.Count;
        for (int i = 0; i < count; i++) {
            if (MygoodsSuiPian[i].goodsId == goodid) {
                return MygoodsSuiPian[i].goodsCount;
            }
        }
        return 0;
    }

    /// <summary>
    /// 判断对应类型碎片是否足够
    /// </summary>
    private bool JudgeHaveSuiPian(string goodid, int number) {
        int count = MygoodsSuiPian.Count;
        for (int i = 0; i < count; i++) {
            if (MygoodsSuiPian[i].goodsId == goodid) {
                if (MygoodsSuiPian[i].goodsCount >= number) {
                    return true;
                } else {
                    return false;
                }
            }
        }
        return false;
    }

    private void ClosePopNot() {
        PopNotProxy.Instance.OnClose();
    }

    private void OpenPay() {
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel);
    }

    /// <summary>
    /// 打开宝箱开关
    /// </summary>
    private void OpenBox() {
        SingletonExtendMono<UIManager>.Instance.ShowUI<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox);
        PopNotProxy.Instance.OnClose();
    }

    /// <summary>
    /// 购买商品
    /// </summary>
    private void SendBuy() {
        PopNotProxy.Instance.OnClose();
        Singleton<NetMessageSendManager>.Instance.SendDressBuy(mData.id, 1);
    }

    private void SendDreesUp() {
        PopNotProxy.Instance.OnClose();
        Singleton<NetMessageSendManager>.Instance.SendDressUpLev(mData.id);
    }

    /// <summary>
    /// Holds the parsed id and amount of obtainParam between the check phase and the confirm phase
    /// of JudgeBuyShop.
    /// </summary>
    private string[] str = new string[2];//装备购买参数  
    /// <summary>
    /// 打开弹窗数据赋值
    /// </summary>
    private void JudgeBuyShop() {
        if (mData.obtainType == 1) {
            str = mData.obtainParam.Split('|');
            if (str[0] == "1") {
                if (Singleton<PlayerInfoManager>.Instance.Money < int.Parse(str[1])) {
                    PopNotProxy.Instance.SetData(TextData.Wating, TextData.Recharge, TextData.NoGold, OpenPay);
                    return;
                }
            } else if (str[0] == "2") {
                if (Singleton<PlayerInfoManager>.Instance.Diamond < int.Parse(str[1])) {
                    PopNotProxy.Instance.SetData(TextData.Wating, TextData.Recharge, TextData.NoRMB, OpenPay);
                    return;
                }
            } else if (str[0] == "6") {
                if (Singleton<PlayerInfoManager>.Instance.Love < int.Parse(str[1])) {
                    PopNotProxy.Instance.SetOneData(TextData.Confirm, TextData.NoLove);
                    return;
                }
            }
        } else if (mData.obtainType == 2) {
            str = mData.obtainParam.Split(';')[0].Split('|');
            // universalChip has the same ';' and '|' layout; the count in its first entry is the
            // most missing fragments that universal fragments may stand in for.
            int DancheValue = int.Parse(mData.universalChip.Split(';')[0].Split('|')[1]);//兑换替换碎片需要兑换的万能碎片数量
            if (!JudgeHaveSuiPian(str[0], int.Parse(str[1]))) {
                // Example: 10 fragments needed and 7 owned leaves 3 missing. With a cap of 5 and 4
                // universal fragments owned, 3 <= 5 and 4 >= 3 hold, so the exchange is offered.
                // With only 2 universal fragments it fails and the player is sent to the chests.
                if (int.Parse(str[1]) - JudgeHaveSONum(str[0]) <= DancheValue && JudgeHaveSONum(TextData.AllCanSp) >= int.Parse(str[1]) - JudgeHaveSONum(str[0])) {//可以兑换
                    PopNotProxy.Instance.SetData(TextData.Confirm, TextData.Cancel, TextData.DuiHuan.Replace("|", str[1]) + mData.name, SendDreesUp);
                    return;
                } else {
                    PopNotProxy.Instance.SetData(TextData.Wating, TextData.Get, TextData.ShopNoSp, OpenBox);
                    return;
                }
            }
        } else if (mData.obtainType == 3) {
            PopNotProxy.Instance.SetOneData(TextData.Confirm, mData.getDes, ClosePopNot);
            return;
        }
        if (mData.obtainType == 1) {
            if (str[0] == "1") {
                PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.GoldBuy.Replace("|", str[1]) + mData.name, SendBuy);
            } else if (str[0] == "2") {
                PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.RmbBuy.Replace("|", str[1]) + mData.name, SendBuy);
            } else if (str[0] == "6") {
                PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.LoveBuy.Replace("|", str[1]) + mData.name, SendBuy);
            }
        } else if (mData.obtainType == 2) {
            // Reached only when enough specific fragments are already owned, so the exchange is
            // confirmed without universal fragments.
            PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.DuiHuan.Replace("|", str[1]) + mData.name, SendDreesUp);
        }
    }

    /// <summary>
    /// Reused lists for the reward pop-up; they are cleared and refilled on each reply rather than
    /// allocated again.
    /// </summary>
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();
    private List<PsDressInfo> mdress = new List<PsDressInfo>();
    /// <summary>
    /// 请求购买物品返回
    /// </summary>
    private void GetBuyShop(object obj) {
        mShopView._allCanSpNum.text = JudgeHaveSONum(TextData.AllCanSp) + string.Empty;//刷新碎片
        GcDressBuy GetBuya = obj as GcDressBuy;
        ThisGood = GetBuya.info;

        //弹出物品展示（7_13）
        int TypeNum = Singleton<DressDataManager>.Instance.GetDressIdType(GetBuya.info.dressId);
        int LvNum = Singleton<DressDataManager>.Instance.GetDressLv(GetBuya.info.dressId);
        // && binds tighter than ||, so the showcase pop-up is used for every type-1 item and for
        // type-2 items with more than one level; everything else uses the generic reward pop-up.
        if (TypeNum == 1 || TypeNum == 2 && LvNum > 1) {
            PopShopProxy.Instance.SetTwoData(Singleton<DressDataManager>.Instance.GetDressID(GetBuya.info.dressId), 0, Singleton<DressDataManager>.Instance.GetDressName(GetBuya.info.dressId), OnClickGetGoodsSureBtn);
        } else {
            if (mdress != null) mdress.Clear();
            mdress.Add(GetBuya.info);
            if (PopDes != null) PopDes.Clear();
            PayPopPanelProxy.Instance.GetPopGoods0.Type = 4;
            PayPopPanelProxy.Instance.GetPopGoods0.mdress = mdress;
            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
            PayPopPanelProxy.Instance.SetShopData(PopDes, TextData.ShopPreCD, TextData.Confirm, OnClickGetGoodsSureBtn);
        }
        int count = GlobalBagManager.DressList.Count;

        bool isAdd = true;
        for (int i = 0; i < count; i++) {
            if (GlobalBagManager.DressList[i].dressId == GetBuya.info.dressId) {
                isAdd = false;
                break;
            }
        }
        if (isAdd) {
            GlobalBagManager.DressList.Add(GetBuya.info);
        }
        // The bag must hold the new record before ShopInfo runs, since ShopInfo reads ownership
        // from it.
        ShopInfo(mData);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress, mData);
    }

    private void GetDressUpOver() {
    }

    /// <summary>
    /// Handles a level-up or exchange reply. On ret 0 it replaces the bag record with the same
    /// dressId, or appends it when this was the first copy. It then shows a pop-up and redraws the
    /// panel. Any other ret only shows an error tip.
    /// </summary>
    private void DressUpLevel(object obj) {
        mShopView._allCanSpNum.text = JudgeHaveSONum(TextData.AllCanSp) + string.Empty;//刷新碎片
        GcDressUpLevel LevevUp = obj as GcDressUpLevel;
        if (LevevUp.ret == 0) {
            //更新现有数据 物品升级
            int count = GlobalBagManager.DressList.Count;
            bool isUp = false;
            for (int i = 0; i < count; i++) {
                if (GlobalBagManager.DressList[i].dressId == LevevUp.changeDress.dressId) {
                    GlobalBagManager.DressList[i] = LevevUp.changeDress;
                    isUp = true;
                    break;
                }
            }

            if (!isUp) {
                GlobalBagManager.DressList.Add(LevevUp.changeDress);
            }
            //弹出物品展示（7_13）
            if (LevevUp.changeDress.level > 1) {
                PopShopProxy.Instance.SetOneData(Singleton<DressDataManager>.Instance.GetDressID(LevevUp.changeDress.dressId), (int)LevevUp.changeDress.level,
                                                 Singleton<DressDataManager>.Instance.GetDressName(LevevUp.changeDress.dressId), GetDressUpOver);
            } else {
                int TypeNum = Singleton<DressDataManager>.Instance.GetDressIdType(LevevUp.changeDress.dressId);
                if (TypeNum == 1 || TypeNum == 2) {
                    PopShopProxy.Instance.SetTwoData(Singleton<DressDataManager>.Instance.GetDressID(LevevUp.changeDress.dressId), 0, Singleton<DressDataManager>.Instance.GetDressName(LevevUp.changeDress.dressId), OnClickGetGoodsSureBtn);
                } else {
                    if (mdress != null) mdress.Clear();
                    mdress.Add(LevevUp.changeDress);
                    if (PopDes != null) PopDes.Clear();
                    PayPopPanelProxy.Instance.GetPopGoods0.Type = 4;
                    PayPopPanelProxy.Instance.GetPopGoods0.mdress = mdress;
                    PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                    PayPopPanelProxy.Instance.SetShopData(PopDes, TextData.ShopPreCD, TextData.Confirm, OnClickGetGoodsSureBtn);
                }
            }

            ShopInfo(mData);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress, mData);
        } else {
            TipsProxy.Instance.SetData("DressUpLevel Error");
        }
    }

    /// <summary>
    /// The first Action_ShopBag after OnOpen draws the tabs and grid and unlocks the buttons; later
    /// events of this kind change nothing while CanBtn stays true.
    /// </summary>
    private void MyShopList(object obj) {
        if (!CanBtn) {
            SetBtn(NowBtn, NowShowBtn, ClickHave);
            CanBtn = true;
        }
    }

    private bool isFirst;
    /// <summary>
    /// Hides the preview and restarts the background tween, then starts the step sequence in
    /// TweenOpen, scheduled after 0.1 seconds.
    /// </summary>
    private void SetTween() {
        mShopView._Texture.gameObject.SetActive(false);
        mShopView._bgTween.ResetToBeginning();  //UI闪烁计时器
        mShopView._bgTween.PlayForward();
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, TweenOpen);
    }
    /// <summary>
    /// Puts the animated parts back at their start positions and alpha 0, so the next open animates
    /// in from the same place.
    /// </summary>
    private void TweenClose() {
        mShopView._ClosePopTweenPos.alpha = 0;
        mShopView._bg.alpha = 0;
        mShopView._ExitTween.transform.localPosition = new Vector3(-137f, 457f, 0);
        mShopView._TabTween.transform.localPosition = new Vector3(-231f, 373f, 0);
        mShopView._ShopTween.transform.localPosition = new Vector3(1000f, 0, 0);
        mShopView._ValueTween.transform.localPosition = new Vector3(0, 124f, 0);
    }
    private int TweenIndex;
    /// <summary>
    /// Each call advances one step. Step 1 plays the preview tween and step 2 shows the preview.
    /// Step 3 plays the shop, exit and currency tweens and schedules NetStep 0.6 seconds later.
    /// Step 4 plays the tab tween. Any later call removes TweenOpen from the timer. TweenIndex must
    /// be reset to 0 before SetTween, which OnOpen does.
    /// </summary>
    private void TweenOpen() {
        TweenIndex++;
        if (TweenIndex == 1) {
            mShopView._TexTween.ResetToBeginning();
            mShopView._TexTween.PlayForward();
        } else if (TweenIndex == 2) {
            mShopView._Texture.gameObject.SetActive(true);
        } else if (TweenIndex == 3) {
            mShopView._ShopTween.ResetToBeginning();
            mShopView._ShopTween.PlayForward();

            mShopView._ExitTween.ResetToBeginning();
            mShopView._ExitTween.PlayForward();

            mShopView._ValueTween.ResetToBeginning();
            mShopView._ValueTween.PlayForward();

            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.6f, NetStep);
        } else if (TweenIndex == 4) {
            mShopView._TabTween.ResetToBeginning();
            mShopView._TabTween.PlayForward();
        } else {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(TweenOpen);
        }
    }

    /// <summary>
    /// Once the opening animation has played, moves the OpenBox guide on if it waits at step 14,
    /// then removes its own timer.
    /// </summary>
    private void NetStep() {
        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 14)) {
            GuideProxy.Instance.NextStep();
        }

        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(NetStep);
    }

    /// <summary>
    /// Fixed camera placement shared by every preview render in SetTexture.
    /// </summary>
    private static Vector3 _CameraPos = new Vector3(22.49f, 180f, -2.2f);
    private static Vector3 _CameraRotate = new Vector3(90f, 90f, 0f);
    /// <summary>
    /// 显示界面
    /// </summary>
    public override void OnOpen() {
        CanExitBtn = false;
        mShopView._exchange.depth = uiScroll.depth + 4;
        mShopView._PopPanel.depth = uiScroll.depth + 3;

        mPopGoodInfoProxy.OnClose();
        mexchangespProxy.OnClose();

        mShopView.DiamondLab.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;//更新自己拥有的甜豆值
        mShopView._loveLab.text = Singleton<PlayerInfoManager>.Instance.Love + string.Empty; //自己拥有的爱心值
        mShopView._ObType3Lab.gameObject.SetActive(false);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetBuyShop, GetBuyShop);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ShopPopBuyPanel, ShopPopBuyPanel);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ShopInfo, ShopInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_DressUpLevel, DressUpLevel);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond1);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ShopBag, MyShopList);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ItemUniversalChip, ItemUniversalChip);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_OpenExchangeBG, OpenExchangeBG);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_DressUse, DressUse);
        // After one second the parameterless SetBtn overload enables the exit button.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, SetBtn);
        MygoodsSuiPian = GlobalBagManager.BagSp;
        mShopView._allCanSpNum.text = JudgeHaveSONum(TextData.AllCanSp) + string.Empty;
        NowBtn = 1;
        NowShowBtn = 1;
        ClickHave = false;
        CanBtn = false;
        InitDress = null;
        InitRank = -1;
        Singleton<PlayerInfoManager>.Instance.SnakeSkin = string.Empty;
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBagDressList>(1403);//请求商店界面数据
        if (isFirst) {
            isFirst = false;
        } else if (mShopView.IsOpen()) {
            return;
        }
        TweenIndex = 0;
        SetTween();
        base.OnOpen();
    }
    /// <summary>
    /// Timer callback with no parameters, separate from the tab-drawing SetBtn: it removes itself
    /// and allows exiting.
    /// </summary>
    private void SetBtn() {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SetBtn);
        CanExitBtn = true;
    }

    /// <summary>
    /// Runs on Action_UpdateMoneyDiamond; love is formatted with ByNumToString here, while OnOpen
    /// writes the raw number.
    /// </summary>
    private void UpdateMoneyDiamond1(object obj) {
        mShopView.DiamondLab.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;
        mShopView._loveLab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Love); //爱心值
    }

    private void OpenExchangeBG(object obj) {
        mexchangespProxy.OnOpen();
    }

    /// <summary>
    /// Handles the universal fragment exchange reply. On ret 0 it refreshes the count, closes the
    /// exchange panel and shows a type 2 reward entry whose des is a fixed id and the amount from
    /// GetNumSP, joined by '|'. Otherwise it shows an error tip.
    /// </summary>
    private void ItemUniversalChip(object obj) {
        GcItemUniversalChip change = obj as GcItemUniversalChip;
        if (change.ret == 0) {
            mShopView._allCanSpNum.text = JudgeHaveSONum(TextData.AllCanSp) + string.Empty;//刷新碎片
            mexchangespProxy.OnClose();
            if (PopDes != null) PopDes.Clear();
            PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
            PayPopPanelProxy.Instance.GetPopGoods0.des = "300000" + "|" + mexchangespProxy.GetNumSP();
            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
            PayPopPanelProxy.Instance.SetSure(PopDes);
        } else {
            TipsProxy.Instance.SetData("ItemUniversalChip Error");
        }
    }
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public override void OnClose() {
        TweenClose();
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetBuyShop, GetBuyShop);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ShopPopBuyPanel, ShopPopBuyPanel);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(TweenOpen);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_DressUpLevel, DressUpLevel);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ShopInfo, ShopInfo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond1);

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ShopBag, MyShopList);

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ItemUniversalChip, ItemUniversalChip);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_OpenExchangeBG, OpenExchangeBG);

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_DressUse, DressUse);

        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(NetStep);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SetBtn);
        mData = null;
        base.OnClose();
    }

    /// <summary>
    /// Applies an equip reply to the bag. A single changed record replaces every bag entry with the
    /// same id. A pair, such as the old item taken off and the new one put on, replaces the first
    /// match of each. The buttons are then relabelled through SetDressing and the shown item is
    /// broadcast again.
    /// </summary>
    private void DressUse(object obj) {
        if (GlobalBagManager.DressList == null) return;
        int count = GlobalBagManager.DressList.Count;

        GcDressUse Use = obj as GcDressUse;
        if (Use.changeDress.Count < 2) {
            if (Use.changeDress[0] != null) {
                for (int i = 0; i < count; i++) {
                    if (GlobalBagManager.DressList[i].id == Use.changeDress[0].id) {
                        GlobalBagManager.DressList[i] = Use.changeDress[0];
                    }
                }
            }
        } else if (Use.changeDress.Count == 2 && Use.changeDress[0] != null && Use.changeDress[1] != null) {
            for (int j = 0; j < 2; j++) {
                for (int i2 = 0; i2 < count; i2++) {
                    if (Use.changeDress[j].id == GlobalBagManager.DressList[i2].id) {
                        GlobalBagManager.DressList[i2] = Use.changeDress[j];
                        break;
                    }
                }
            }
        }
        SetDressing();
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress, mData);
    }

    /// <summary>
    /// 析构方法
    /// </summary>
    public override void OnDestroy() {
        OnClose();
        mShopViewData.UnRegistMessageHandler();
        Instance = null;
        mshopsvproxy.OnDestroy();
        mexchangespProxy.OnDestroy();
        base.OnDestroy();
        mShopView = null;
        mShopViewData = null;
    }
}
