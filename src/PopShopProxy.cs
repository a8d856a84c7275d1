/*
 * Drives a reward popup that shows an item's name, an optional skin skill and a rendered preview.
 * Callers choose a layout through SetGetIDData, SetTwoData, SetOneData or SetDress, and each of
 * these opens the panel before filling in the widgets. Callbacks passed to these setters are
 * stored in Click1, Click21 and Click22. The matching button handler runs them, and OnClose clears
 * them, so they last for one showing only. For multi-level items, the semicolon-separated skill
 * and asset strings are split and indexed by a rank.
 */
using UnityEngine;
using FrameBase;
using System;

public class PopShopProxy : BaseViewProxy
{
    public static PopShopProxy Instance;
    private PopShopView mPopShopView;
    private PopShopViewData mPopShopViewData;
    //记录回调
    public delegate void Action();
    /// <summary>
    /// Click1 serves the single confirm button and is set by SetOneData. Click21 and Click22 serve
    /// the two-button layout and are set by SetTwoData. OnClose clears all three.
    /// </summary>
    Action Click1;
    Action Click21;
    Action Click22;

    public PopShopProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new PopShopView(obj);
      mPopShopView = mView as PopShopView;

      // Both backgrounds are sized to the screen in pixels times the UI scale factor, rounded up.
      // For example, a 1920x1080 screen with a factor of 0.5 gives 960x540. Their local scale is
      // reset to one.
      float g = UIManager.Instance.GetScalePre();

      mPopShopView._bg.height = Mathf.CeilToInt(Screen.height * g);
      mPopShopView._bg.width = Mathf.CeilToInt(Screen.width * g);
      mPopShopView._bg.transform.localScale = Vector3.one;

      mPopShopView._bg2.height = Mathf.CeilToInt(Screen.height * g);
      mPopShopView._bg2.width = Mathf.CeilToInt(Screen.width * g);
      mPopShopView._bg2.transform.localScale = Vector3.one;

      //注册事件
      UIEventListener.Get(mPopShopView._OneSureBtn).onClick += OnClick1;
      UIEventListener.Get(mPopShopView._TwoSureBtn).onClick += OnClick21;
      UIEventListener.Get(mPopShopView._TwoCDBtn).onClick += OnClick22;
      // Pressing the skill tip button shows the tip and releasing it hides the tip again.
      UIEventListener.Get(mPopShopView._KillBtnTips).onPress += OnPressTip;

      //注册静态
      Instance = this;

      // Closing right after setup keeps the panel hidden until one of the Set methods opens it.
      this.OnClose(); 
    }
    //按获得道具时弹出窗口
    #region  按获得道具时弹出窗口

    //设置1.获得道具时弹出窗口
    public void SetGetIDData(string ItemID)
    {
        // OnOpen runs first and copies the shop texture as a placeholder. SetTexture below
        // replaces it with the rendered preview when the item is found.
        this.OnOpen();
        mPopShopView._TwoSureBtn.SetActive(false);
        mPopShopView._TwoCDBtn.SetActive(false);
        mPopShopView._OneSureBtn.SetActive(true);
        mPopShopView._Des.text = TextData.PopShopGetFirst;

        //名字
        mPopShopView._name.text = GoodsDataManager.Instance.GetGoodsName(ItemID);
        //获得最高级的素材
        Dress good = GoodsDataManager.Instance.GetDressByID(ItemID);
        //皮肤技能
        if (good != null && good.skillId != "-1")
        {
            // A skillId of "-1" marks an item with no skill. Otherwise only the first entry of the
            // semicolon list is shown, so "a;b" shows "a".
            SetDressKill(good.skillId.Split(';')[0]);
        }
        else
        {
            SetDressKill(string.Empty);
        }
        
        //设置图片
        if (good == null)
        {
            // An unknown item still shows its name, but no preview is rendered, so the placeholder
            // texture stays.
            Debug.LogError(ItemID + "检查");
        }
        else
        {
            SetTexture(good);
        }

        if (GuideProxy.Instance != null)
        {
            // The guide moves on only when GuideCheckStep confirms the open-box guide is at step
            // 11.
            if (GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 11))
            {
                GuideProxy.Instance.NextStep();
            }
        }
    }
    //设置技能显示方式
    void OnPressTip(GameObject go, bool no)
    {
        // The flag is true while pressed and false on release. The tip is switched only when its
        // current state differs.
        if (no)
        {
            if (!mPopShopView._KillTip.activeInHierarchy)
            {
                mPopShopView._KillTip.gameObject.SetActive(true);
            }
        }
        else
        {
            if (mPopShopView._KillTip.gameObject.activeInHierarchy)
            {
                mPopShopView._KillTip.gameObject.SetActive(false);
            }
        }
    }
    //设置皮肤技能
    void SetDressKill(string skiID)
    {
        // A null or empty id hides the whole skill panel. Otherwise the name and description come
        // from SkillManager.
        if (string.IsNullOrEmpty(skiID))
        {
            mPopShopView._killBG.SetActive(false);
            return;
        }
        else
        {
            mPopShopView._killBG.SetActive(true);
            mPopShopView._KillName.text = SkillManager.Instance.GetName(skiID);
            mPopShopView._killDes.text = SkillManager.Instance.GetDes(skiID);
        }
    }
    #endregion
    //按钮1两个按键，设置控件
    #region 按钮1两个按键，设置控件

    //设置2.挂饰弹出窗口
    public void SetTwoData(Dress data, int RankData, string name, Action click2 = null, Action click3 = null)
    {
        this.OnOpen();
        mPopShopView._TwoSureBtn.SetActive(true);
        mPopShopView._TwoCDBtn.SetActive(true);
        mPopShopView._OneSureBtn.SetActive(false);
        mPopShopView._Des.text = TextData.PopShopGetFirst;
        //名字
        mPopShopView._name.text = name;   
        //皮肤技能
        if (data.skillId != "-1")
        {
            // Here RankData indexes the semicolon list from zero, while SetOneData subtracts one.
            // For skillId "a;b;c" and RankData 1, this shows "b", whereas SetOneData shows "a".
            // The same RankData also picks the asset in SetTexture.
            SetDressKill(data.skillId.Split(';')[RankData]);
        }
        else
        {
            SetDressKill(string.Empty);
        }
        

        // click2 is wired to the _TwoCDBtn handler and click3 to the _TwoSureBtn handler, which is
        // the reverse of the parameter order.
        Click22 = click2;
        Click21 = click3;

       //设置图片
        SetTexture(data, RankData);
    }
    #endregion

    //按钮2一个按键窗口，设置控件,不包含
    #region 按钮2一个按键窗口，设置控件,不包含

    //设置3.皮肤窗口
    public void SetDress(Dress data, string name)
    {
        // All buttons are hidden and SetTexture is not called, so the preview keeps whatever
        // texture OnOpen copied from the shop view.
        this.OnOpen();
        mPopShopView._TwoSureBtn.SetActive(false);
        mPopShopView._TwoCDBtn.SetActive(false);
        mPopShopView._OneSureBtn.SetActive(false);
        mPopShopView._Des.text = TextData.PopShopGetFirst;
        //名字
        mPopShopView._name.text = name;
        //皮肤技能
        if (data.skillId != "-1")
        {
            SetDressKill(data.skillId.Split(';')[0]);
        }
        else
        {
            SetDressKill(string.Empty);
        }
        
    }
    //关闭界面
    void OnClosePop()
    {
        //注销
        TimeEventManger.Instance.RemoveTimeEvent(OnClosePop);
        // This removes its own timer entry before closing, and OnClose removes it again.
        this.OnClose();
    }
    #endregion
    #region  按完成进度获得，没解锁道具时，不包含

    //设置4.完成进度获得，没解锁道具时弹出窗口
    public void SetOneData(Dress data, int RankData, string name, Action click1 = null)
    {
        this.OnOpen();
        mPopShopView._TwoSureBtn.SetActive(false);
        mPopShopView._TwoCDBtn.SetActive(false);
        mPopShopView._OneSureBtn.SetActive(true);
        mPopShopView._Des.text = TextData.PopShopGetUp;
        mPopShopView._name.text = name;
        if (data.skillId != "-1")
        {
            // RankData is one-based here, so it must be at least 1: RankData 1 picks the first
            // skill.
            SetDressKill(data.skillId.Split(';')[RankData - 1]);
        }
        else
        {
            SetDressKill(string.Empty);
        }
        
        Click1 = click1;

        this.OnOpen();
    }
    #endregion
    #region 按钮方法

    /// <summary>
    /// Each handler runs its stored callback and plays the button sound only when a callback is
    /// set, then always closes the panel, which clears every callback.
    /// </summary>
    void OnClick1(GameObject go)
    {
        if (Click1 != null)
        {
            Click1();
             AudioManager.Instance.PlayUIAudio("ButtonMusic");
        }

        this.OnClose();
    }

    void OnClick21(GameObject go)
    {
        if (Click21 != null)
        {
            Click21();
             AudioManager.Instance.PlayUIAudio("ButtonMusic");
        }
        this.OnClose();
    }


    void OnClick22(GameObject go)
    {
        if (Click22 != null)
        {
            Click22();
             AudioManager.Instance.PlayUIAudio("ButtonMusic");
        }

        this.OnClose();
    }
    #endregion
    //取得展示相机蛇的皮肤
    void GetPlayerSnake()
    {
        // Finds the first bag entry with dressing == 1 that DressDataManager treats as a skin and
        // stores its asset in SnakeSkin, or an empty string when none matches. For a skin with
        // several levels, the owned level picks the entry one-based, so level 2 of "s1;s2;s3"
        // gives "s2".
        int curcount = GlobalBagManager.DressList.Count;
        for (int i = 0; i < curcount; i++)
        {
            if (GlobalBagManager.DressList[i].dressing == 1)
            {
                string id = GlobalBagManager.DressList[i].dressId;
                if (DressDataManager.Instance.IsSkin(id))
                {
                    Dress shis = DressDataManager.Instance.GetDress(id);
                    if (shis.level > 1)
                    {
                        PlayerInfoManager.Instance.SnakeSkin = shis.assert.Split(';')[GlobalBagManager.DressList[i].level - 1];
                    }
                    else
                    {
                        PlayerInfoManager.Instance.SnakeSkin = shis.assert;
                    }
                    return;
                }
            }
        }
        PlayerInfoManager.Instance.SnakeSkin = string.Empty;
    }

    //设置贴图
    private static Vector3 _CameraPos = new Vector3(22.49f, 180, -2.2f);
    private static Vector3 _CameraRotate = new Vector3(90, 90, 0);
    /// <summary>
    /// Builds the preview snake with the item in one slot and renders it into the popup texture.
    /// The worn skin is refreshed first and passed as the first Init argument for types 2, 3, 10
    /// and 8, which fill the second, third, fifth and sixth arguments. Type 1 passes the item as
    /// the skin itself, and types 6 and 5 use their own init calls. When level is above 1, Rank
    /// (default 0) picks the entry from the semicolon list. Other types leave the texture
    /// unchanged. Every branch uses the same static camera placement.
    /// </summary>
    public void SetTexture(Dress good, int Rank = 0)
    {
        if (good == null)
        {
            return;
        }

        GetPlayerSnake();
        if (good.type == 1)
        {
                if (good.level > 1)
                {
                    UISnake.Instance.Init(good.assert.Split(';')[Rank], string.Empty, string.Empty,0, string.Empty, string.Empty);
                }
                else
                {
                    UISnake.Instance.Init(good.assert, string.Empty, string.Empty, 0, string.Empty, string.Empty);
                }

                this.mPopShopView._texture.mainTexture = CamerManager.Instance.GetTexture(0, "UISnake", 20,
                         _CameraPos
                         , _CameraRotate, CameraClearFlags.SolidColor, 0);
        }
        else if (good.type == 6)
        {
                //子弹
                if (good.level > 1)
                {
                    UISnake.Instance.InitBullet(good.assert.Split(';')[Rank]);
                }
                else
                {
                    UISnake.Instance.InitBullet(good.assert);
                }

                this.mPopShopView._texture.mainTexture = CamerManager.Instance.GetTexture(0, "UISnake", 20,
                       _CameraPos
                       , _CameraRotate, CameraClearFlags.SolidColor, 0);
        }
        else if (good.type == 2)
        {
                if (good.level > 1)
                {
                    UISnake.Instance.Init(PlayerInfoManager.Instance.SnakeSkin, good.assert.Split(';')[Rank], string.Empty,0, string.Empty, string.Empty);
                }
                else
                {
                    UISnake.Instance.Init(PlayerInfoManager.Instance.SnakeSkin, good.assert, string.Empty,0, string.Empty, string.Empty);
                }

                this.mPopShopView._texture.mainTexture = CamerManager.Instance.GetTexture(0, "UISnake", 20,
                         _CameraPos
                         , _CameraRotate, CameraClearFlags.SolidColor, 0);
        }
        else if (good.type == 3)
        {
                //模型皮肤
                if (good.level > 1)
                {
                    UISnake.Instance.Init(PlayerInfoManager.Instance.SnakeSkin, string.Empty, good.assert.Split(';')[Rank], 0, string.Empty, string.Empty);
                }
                else
                {
                    UISnake.Instance.Init(PlayerInfoManager.Instance.SnakeSkin, string.Empty, good.assert, 0, string.Empty, string.Empty);
                }
                this.mPopShopView._texture.mainTexture = CamerManager.Instance.GetTexture(0, "UISnake", 20,
                   _CameraPos
                   , _CameraRotate, CameraClearFlags.SolidColor, 0);
        }
        else if (good.type == 5)
        {
                //死亡皮肤
                if (good.level > 1)
                {
                    UISnake.Instance.InitDieFood(good.assert.Split(';')[Rank]);
                }
                else
                {
                    UISnake.Instance.InitDieFood(good.assert);
                }

                this.mPopShopView._texture.mainTexture = CamerManager.Instance.GetTexture(0, "UISnake", 20,
                         _CameraPos
                         , _CameraRotate, CameraClearFlags.SolidColor, 0);
        }
        else if (good.type == 10)
        {
                //头像框
                if (good.level > 1)
                {
                    UISnake.Instance.Init(PlayerInfoManager.Instance.SnakeSkin, string.Empty, string.Empty, 0, good.assert.Split(';')[Rank],string.Empty);
                }
                else
                {
                    UISnake.Instance.Init(PlayerInfoManager.Instance.SnakeSkin, string.Empty, string.Empty, 0, good.assert, string.Empty);
                }

                this.mPopShopView._texture.mainTexture = CamerManager.Instance.GetTexture(0, "UISnake", 20,
                         _CameraPos
                         , _CameraRotate, CameraClearFlags.SolidColor, 0);
        }
        else if (good.type == 8)
        {
                //祝福效果
                if (good.level > 1)
                {
                    UISnake.Instance.Init(PlayerInfoManager.Instance.SnakeSkin, string.Empty, string.Empty, 0, string.Empty,good.assert.Split(';')[Rank]);
                }
                else
                {
                    UISnake.Instance.Init(PlayerInfoManager.Instance.SnakeSkin, string.Empty, string.Empty, 0, string.Empty, good.assert);
                }

                this.mPopShopView._texture.mainTexture = CamerManager.Instance.GetTexture(0, "UISnake", 20,
                         _CameraPos
                         , _CameraRotate, CameraClearFlags.SolidColor, 0);
        }
    }

    public override void OnOpen()
    {
        // Plays a sound and borrows the shop view's texture when the shop proxy exists. It then
        // sets the depth one above the topmost popup so this panel draws over it.
        AudioManager.Instance.PlayAudio("GetGoods");
        if (ShopProxy.Instance != null)
        {
            mPopShopView._texture.mainTexture = ShopProxy.Instance.mShopView._Texture.mainTexture;
        }
        mPopShopView._this.depth = UIManager.Instance.GetShowPopUIDepth() + 1;
        mPopShopView._this.transform.localScale = Vector3.one;
        base.OnOpen();
    }

    public override void OnClose()
    {
        // Because callbacks are cleared here, a setter that stores none leaves its buttons with
        // nothing to run. SetGetIDData stores none, so its confirm button only closes the panel.
        TimeEventManger.Instance.RemoveTimeEvent(OnClosePop);

        this.Click1 = null;
        this.Click21 = null;
        this.Click22 = null;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Closing first removes the timer and callbacks before the base teardown, and the view
        // references are dropped afterwards.
        this.OnClose();
        base.OnDestroy();
        mPopShopView = null;
        mPopShopViewData = null;
    }
}
