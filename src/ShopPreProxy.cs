/*
 * Drives one shop preview slot. It shows a dress's name, picture and quality frame, checks the bag
 * to see whether the player owns the dress, and then shows an ownership mark, a days-left text, or
 * a shard progress bar toward the next level. SetData fills the slot for a given dress.
 * JudgeClickThis, registered in OnOpen on Action_TransmitDress, repeats the same status pass
 * whenever any dress is chosen and turns the selection effect on only for the matching slot. Both
 * effect prefabs arrive through async load callbacks, so MyEffect and FullSp may still be null
 * when SetData or JudgeClickThis runs, and each use checks for that.
 */
using System;
using UnityEngine;
using DG.Tweening;
using LitJson;
using FrameBase;
using Protocol;

public class ShopPreProxy : BaseViewProxy
{
    ShopPreView mShopPreView;
    Dress mData;
    /// <summary>
    /// Id of the dress most recently sent through Action_TransmitDress. SetData compares against it
    /// so that a slot refilled with the selected dress shows the selection effect again. It stays
    /// empty until the first selection.
    /// </summary>
    string ClickDressID = string.Empty;
    /// <summary>
    /// Effect over the progress bar once the shard count reaches its goal. SetFullSp creates it on
    /// the first show request and reuses it afterwards.
    /// </summary>
    GameObject FullSp;
    /// <summary>
    /// Selection effect, loaded once in OnInit. It starts hidden, and SetData and JudgeClickThis
    /// toggle it.
    /// </summary>
    GameObject MyEffect;
    /// <summary>
    /// Bag entry for mData. It is read only on paths where the bag lookup has just found a match.
    /// </summary>
    PsDressInfo MygoodInfo;

    /// <summary>
    /// Set when the FullSp load is requested, so further SetFullSp(true) calls made while FullSp is
    /// still null do not start a second load.
    /// </summary>
    bool CreatEffect;

    public ShopPreProxy()
    {

    }

    /// <summary>
    /// Builds the view and routes clicks on both the dress picture and its quality frame to
    /// OnClickthis. It then starts loading the selection effect under the picture, passing the
    /// picture transform and renderer offset 1 as data[0] and data[1] to LoadEffect, and subscribes
    /// through OnOpen.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new ShopPreView(obj);
        mShopPreView = mView as ShopPreView;
        UIEventListener.Get(mShopPreView._goodspr.gameObject).onClick += OnClickthis;
        UIEventListener.Get(mShopPreView._quality.gameObject).onClick += OnClickthis;
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect034",LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mShopPreView._goodspr.gameObject.transform, 1);
        OnOpen();
        
    }

    /// <summary>
    /// Load callback for the full-progress effect, where data[0] is the parent transform and
    /// data[1] the renderer offset given to NewLoadResourcesAsync. It instantiates the prefab under
    /// the parent at zero local position and unit scale. Unlike LoadEffect, it leaves the new
    /// effect active.
    /// </summary>
    void LoadEffectFullSp(UnityEngine.Object obj, params object[] data)
    {
        Transform parentTransform = (data[0] as Transform);
        FullSp = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform tran = FullSp.transform;
        tran.SetParent(parentTransform.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;

        // Only direct children get a UIEffectQueue, each tied to the parent widget with the passed
        // offset; deeper descendants are not visited.
        int rendererChildCount = tran.childCount;
        for (int i = 0; i < rendererChildCount; ++i)
        {
            Transform childObj = tran.GetChild(i);
            UIEffectQueue effectQueue = childObj.gameObject.AddComponent<UIEffectQueue>();
            effectQueue.basewidget = parentTransform.gameObject;
            int renderer = (int)data[1];
            effectQueue.rendererOffset = renderer;
        }
    }

    /// <summary>
    /// Same set-up as LoadEffectFullSp, but for the selection effect, which is stored in MyEffect.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parentTransform = (data[0] as Transform);
        MyEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform tran = MyEffect.transform;
        tran.SetParent(parentTransform.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;

        int rendererChildCount = tran.childCount;
        for (int i = 0; i < rendererChildCount; ++i)
        {
            Transform childObj = tran.GetChild(i);
            UIEffectQueue effectQueue = childObj.gameObject.AddComponent<UIEffectQueue>();
            effectQueue.basewidget = parentTransform.gameObject;
            int renderer = (int)data[1];
            effectQueue.rendererOffset = renderer;
        }

        // Starts hidden. If a selection arrived before this load finished, the effect only appears
        // on the next SetData or JudgeClickThis call for this slot.
        MyEffect.SetActive(false);
    }
    /// <summary>
	/// 根据时间获取时间戳
	/// </summary>
	/// <param name="dt"></param>
	/// <returns></returns>
	string GetTimeStamp(DateTime dt)
    {
        // The base is the Unix epoch plus eight hours. Subtracting it from dt with no time-zone
        // conversion gives whole milliseconds, which SetData and JudgeClickThis parse back and
        // compare with bag expireTime values.
        DateTime dt1970 = new DateTime(1970, 1, 1, 8, 0, 0);
        long time = Convert.ToInt64((dt - dt1970).TotalMilliseconds);
        return Convert.ToString(time) + string.Empty;
    }
    /// <summary>
    /// Fills the slot for one catalog dress. The same slot can be refilled with a different dress,
    /// so each status widget is set again on every path that uses it.
    /// </summary>
    public void SetData(Dress goods)
    {
        mData = goods;

        mShopPreView._name.text = mData.name;
        //加载纸娃娃图片
        ChectUpAltas.Intance.GetDressTypeAltas((int)mData.type, mData.id, mShopPreView._goodspr);

        // Qualities 3, 4 and 5 each get their own frame sprite and name colour, while 1 and 2
        // share the quality-2 pair. Any other value leaves the frame and colour from the dress
        // this slot showed before.
        if (mData.quality == 3)
        {
            mShopPreView._quality.spriteName = TextData.ShopPreFrameSpr3;
            mShopPreView._name.color = ColorConvertTool.Intance.HexToColor(TextData.ShopPreFrameSpr3Cor);
        }
        else if(mData.quality == 4)
        {
            mShopPreView._quality.spriteName = TextData.ShopPreFrameSpr4;
            mShopPreView._name.color = ColorConvertTool.Intance.HexToColor(TextData.ShopPreFrameSpr4Cor);
        }
        else if (mData.quality == 5)
        {
            mShopPreView._quality.spriteName = TextData.ShopPreFrameSpr5;
            mShopPreView._name.color = ColorConvertTool.Intance.HexToColor(TextData.ShopPreFrameSpr5Cor);
        }
        else if (mData.quality == 2)
        {
            mShopPreView._quality.spriteName = TextData.ShopPreFrameSpr2;
            mShopPreView._name.color = ColorConvertTool.Intance.HexToColor(TextData.ShopPreFrameSpr2Cor);
        }
        else if (mData.quality == 1)
        {
            mShopPreView._quality.spriteName = TextData.ShopPreFrameSpr2;
            mShopPreView._name.color = ColorConvertTool.Intance.HexToColor(TextData.ShopPreFrameSpr2Cor);
        }


        bool isHave = false;
        // Linear search of the bag by dress id, where the first match wins. When nothing matches,
        // MygoodInfo keeps its old value, but it is not read on that path.
        for (int i = 0, len = GlobalBagManager.DressList.Count; i < len; ++i)
        {
            if(GlobalBagManager.DressList[i].dressId == mData.id)
            {
                MygoodInfo = GlobalBagManager.DressList[i];
                isHave = true;
                break;
            }
        }
        // Hide the bar and its full effect first; the branches below turn them back on only where
        // a shard goal applies.
        SetFullSp(false);
        mShopPreView._Slider.gameObject.SetActive(false);
        if(isHave)
        {
            // obtainType 2 is the shard-progress path. Here obtainParam holds one "shardId|goal"
            // pair per level, with pairs separated by ';'.
            if (mData.obtainType == 2)
            {
                mShopPreView._ExpireTime.gameObject.SetActive(false);
                // A catalog level above the owned level means another level can be reached, so the
                // bar shows the pair at index equal to the owned level. For example, obtainParam
                // "a|10;b|20" with owned level 1 and 5 "b" shards in the bag gives the text "5/20"
                // and a fill of 0.25.
                if (mData.level > MygoodInfo.level)
                {
                    mShopPreView._have.spriteName = TextData.ShopPreHaveThisSlider;
                    mShopPreView._Slider.gameObject.SetActive(true);
                    int index = (int)MygoodInfo.level;
                    string spid = mData.obtainParam.Split(';')[index].Split('|')[0];
                    string num = mData.obtainParam.Split(';')[index].Split('|')[1];
                    mShopPreView._SpNum.text = GetSPById(spid)+"/"+ num;
                    // At or above the goal, the fill is clamped to 1 and the full-progress effect
                    // is shown.
                    float CurrPross = (float)GetSPById(spid) / float.Parse(num);
                    if(CurrPross >= 1)
                    {
                        mShopPreView._Slider.fillAmount = 1;
                        SetFullSp(true);
                    }
                    else
                    {
                        mShopPreView._Slider.fillAmount = CurrPross;
                        SetFullSp(false);
                    }
                }
                else
                {
                    // Owned at or beyond the catalog level, so only the owned mark is shown, with
                    // no bar.
                    mShopPreView._have.spriteName = TextData.ShopPreHaveThis;
                    mShopPreView._Slider.gameObject.SetActive(false);
                    SetFullSp(false);
                }
            }
            else
            {
                mShopPreView._have.spriteName = TextData.ShopPreHaveThis;
                mShopPreView._Slider.gameObject.SetActive(false);
                // A catalog expireTime of -1 skips the expiry text. Otherwise the days left come
                // from the owned bag entry's expireTime.
                if (mData.expireTime != -1)
                {
                    long currtimestamp = long.Parse(GetTimeStamp(System.DateTime.Now));
                    mShopPreView._ExpireTime.gameObject.SetActive(true);
                    // Integer division by 86,400,000 ms per day truncates toward zero. For
                    // example, 1.5 days left gives 1 and the "1日后到期" text, while anything under a
                    // full day, or already past, gives 0 or less and the near-expiry text.
                    long exp = (MygoodInfo.expireTime - currtimestamp) / 86400000;
                    if (exp <= 0)
                    {
                        mShopPreView._ExpireTime.text = "即将到期";
                    }
                    else
                    {
                        mShopPreView._ExpireTime.text = exp + "日后到期";
                    }
                }
                SetFullSp(false);
            }
            // The equipped mark follows the bag entry's dressing flag.
            if (MygoodInfo.dressing == IsChecked.Checked)
            {
                mShopPreView._havecd.SetActive(true);
            }

            else
            {
                mShopPreView._havecd.SetActive(false);
            }
        }
        else
        {
            // Not owned, so there is no expiry text or equipped mark. A shard-progress dress shows
            // progress toward its first level using pair 0.
            mShopPreView._ExpireTime.gameObject.SetActive(false);
            mShopPreView._havecd.SetActive(false);
            if (mData.obtainType == 2)
            {
                mShopPreView._have.spriteName = TextData.ShopPreNoThisSlider;
                mShopPreView._Slider.gameObject.SetActive(true);
                string spid = mData.obtainParam.Split(';')[0].Split('|')[0];
                string num = mData.obtainParam.Split(';')[0].Split('|')[1];
                mShopPreView._SpNum.text = GetSPById(spid) + "/" + num;
                float CurrPross = (float)GetSPById(spid) / float.Parse(num);
                if (CurrPross >= 1)
                {
                    mShopPreView._Slider.fillAmount = 1;
                    SetFullSp(true);
                }
                else
                {
                    mShopPreView._Slider.fillAmount = CurrPross;
                    SetFullSp(false);
                }
            }
            else
            {
                mShopPreView._have.spriteName = TextData.ShopPreNoThis;
            }
        }
       

        

        // Restores the selection effect when this slot is refilled with the dress last chosen
        // through Action_TransmitDress, and hides it for any other dress.
        if (ClickDressID == mData.id)
        {
            if (MyEffect != null)
            {
                MyEffect.SetActive(true);
            }
        }
        else
        {
            if (MyEffect != null)
            {
                MyEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows or hides the full-progress effect, loading it under the bar on the first show request.
    /// Once FullSp exists, later show and hide requests only toggle its active state.
    /// </summary>
    void SetFullSp(bool Open)
    {
        if(Open)
        {
            if (FullSp == null && CreatEffect == false)
            {
                CreatEffect = true;
                ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect061", LoadType.Type_UnFightEffect, LoadEffectFullSp, TextData.Asset_Prefab, mShopPreView._Slider.gameObject.transform, 1);
            }
            else
            {
                if(FullSp != null)
                {
                    FullSp.SetActive(true);
                }
            }
        }
        else
        {
            if(FullSp != null)
            {
                FullSp.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Plays the click sound, then sends this slot's dress as Action_ShopInfo. If no dress has been
    /// set yet, only the sound plays.
    /// </summary>
    void OnClickthis(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (mData == null)
        {
            return;
        }
        EventManager.Instance.DispachEvent(GameEventDefine.Action_ShopInfo, mData);
    }
    void OnClickBuy(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (mData == null)
        {
            return;
        }
        if (mData.obtainType == 3)
        {
            return;
        }
        if (mData.unlock == 2)
        {
            if (PlayerInfoManager.Instance.PlayerGrade(PlayerInfoManager.Instance.PlayerGradeScore) < int.Parse(mData.unlockParam))
                return;
        }
        else if (mData.unlock == 1)
        {
            if (PlayerInfoManager.Instance.Level < int.Parse(mData.unlockParam))
                return;
        }
        EventManager.Instance.DispachEvent(GameEventDefine.Action_ShopPopBuyPanel, mData);
    }
    /// <summary>
    /// Subscribes JudgeClickThis to dress selection. OnInit calls this, and OnClose removes the
    /// same handler.
    /// </summary>
    public override void OnOpen()
    {
        EventManager.Instance.AddEventListener(GameEventDefine.Action_TransmitDress, JudgeClickThis);
        base.OnOpen();
    }
    /// <summary>
    /// 获取SP数量
    /// </summary>
    public int GetSPById(string id)
    {
        // Returns the count of the first BagSp entry whose goodsId matches, or 0 when the id is
        // absent, so a missing shard type reads as "0/goal".
        for (int i = 0, len = GlobalBagManager.BagSp.Count; i < len; ++i)
        {
            if (GlobalBagManager.BagSp[i].goodsId == id)
            {
                return GlobalBagManager.BagSp[i].goodsCount;
            }
        }
        return 0;
    }

    /// <summary>
    /// Handler for Action_TransmitDress, whose payload is the chosen Dress. Every subscribed slot
    /// records the chosen id, re-reads ownership from the bag, and redraws the same status as
    /// SetData. The slot holding the chosen dress also shows its selection effect.
    /// </summary>
    void JudgeClickThis(object obj)
    {
        Dress data = obj as Dress;
        ClickDressID = data.id;
        bool isHave = false;
        for (int i = 0, len = GlobalBagManager.DressList.Count; i < len; ++i)
        {
            if (GlobalBagManager.DressList[i].dressId == mData.id)
            {
                MygoodInfo = GlobalBagManager.DressList[i];
                isHave = true;
                break;
            }
        }
        // This slot holds the chosen dress.
        if (data.id == mData.id)
        {
            if (MyEffect != null)
            {
                MyEffect.SetActive(true);
            }
            //这是没点击别的
            if (isHave)//判断是否拥有
            {
                if (mData.obtainType == 2)//进度条
                {
                    if (mData.level > MygoodInfo.level)
                    {
                        mShopPreView._have.spriteName = TextData.ShopPreHaveThisSlider;
                        mShopPreView._Slider.gameObject.SetActive(true);
                        int index = (int)MygoodInfo.level;
                        string spid = mData.obtainParam.Split(';')[index].Split('|')[0];
                        string num = mData.obtainParam.Split(';')[index].Split('|')[1];
                        mShopPreView._SpNum.text = GetSPById(spid) + "/" + num;
                        float CurrPross = (float)GetSPById(spid) / float.Parse(num);
                        if (CurrPross >= 1)
                        {
                            mShopPreView._Slider.fillAmount = 1;
                            SetFullSp(true);
                        }
                        else
                        {
                            mShopPreView._Slider.fillAmount = CurrPross;
                            SetFullSp(false);
                        }
                    }
                    else
                    {
                        mShopPreView._have.spriteName = TextData.ShopPreHaveThis;
                        mShopPreView._Slider.gameObject.SetActive(false);
                        SetFullSp(false);
                    }
                }
                else
                {
                    mShopPreView._have.spriteName = TextData.ShopPreHaveThis;
                    mShopPreView._Slider.gameObject.SetActive(false);
                    SetFullSp(false);
                    // Here the expiry text is refreshed only for the chosen slot; the other-dress
                    // branch below leaves it as it was.
                    if (mData.expireTime != -1)
                    {
                        long currtimestamp = long.Parse(GetTimeStamp(System.DateTime.Now));
                        mShopPreView._ExpireTime.gameObject.SetActive(true);
                        long exp = (MygoodInfo.expireTime - currtimestamp) / 86400000;
                        if (exp <= 0)
                        {
                            mShopPreView._ExpireTime.text = "即将到期";
                        }
                        else
                        {
                            mShopPreView._ExpireTime.text = exp + "日后到期";
                        }
                    }
                }
            }
            else
            {
                mShopPreView._havecd.SetActive(false);
                if (mData.obtainType == 2)
                {
                    mShopPreView._have.spriteName = TextData.ShopPreNoThisSlider;
                    mShopPreView._Slider.gameObject.SetActive(true);
                    string spid = mData.obtainParam.Split(';')[0].Split('|')[0];
                    string num = mData.obtainParam.Split(';')[0].Split('|')[1];
                    mShopPreView._SpNum.text = GetSPById(spid) + "/" + num;
                    float CurrPross = (float)GetSPById(spid) / float.Parse(num);
                    if (CurrPross >= 1)
                    {
                        mShopPreView._Slider.fillAmount = 1;
                        SetFullSp(true);
                    }
                    else
                    {
                        mShopPreView._Slider.fillAmount = CurrPross;
                        SetFullSp(false);
                    }
                }
                else
                {
                    mShopPreView._have.spriteName = TextData.ShopPreNoThis;
                }
            }
            if (isHave)
            {
                // When the chosen dress is equipped and the OpenBox guide is at step 17, selecting
                // it advances the guide before the equipped mark is shown.
                if (MygoodInfo.dressing == IsChecked.Checked)
                {
                    //判断是否为新手引导
                    if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 17))
                    {
                        GuideProxy.Instance.NextStep();
                    }
                    mShopPreView._havecd.SetActive(true);
                }
                else
                {
                    mShopPreView._havecd.SetActive(false);
                }
            }
        }
        else
        {
            //别的物品被点击
            if (MyEffect != null)
            {
                // Another dress was chosen, so this slot hides its selection effect and redraws
                // its ownership, bar and equipped status.
                MyEffect.SetActive(false);
            }
            if (isHave)//判断是否拥有
            {
                if (mData.obtainType == 2)//进度条
                {

                    if (mData.level > MygoodInfo.level)
                    {
                        mShopPreView._have.spriteName = TextData.ShopPreHaveThisSlider;
                        mShopPreView._Slider.gameObject.SetActive(true);
                        int index = (int)MygoodInfo.level;
                        string spid = mData.obtainParam.Split(';')[index].Split('|')[0];
                        string num = mData.obtainParam.Split(';')[index].Split('|')[1];
                        mShopPreView._SpNum.text = GetSPById(spid) + "/" + num;
                        float CurrPross = (float)GetSPById(spid) / float.Parse(num);
                        if (CurrPross >= 1)
                        {
                            mShopPreView._Slider.fillAmount = 1;
                            SetFullSp(true);
                        }
                        else
                        {
                            mShopPreView._Slider.fillAmount = CurrPross;
                            SetFullSp(false);
                        }
                    }
                    else
                    {
                        mShopPreView._have.spriteName = TextData.ShopPreHaveThis;
                        mShopPreView._Slider.gameObject.SetActive(false);
                        SetFullSp(false);
                    }
                }
                else
                {
                    mShopPreView._have.spriteName = TextData.ShopPreHaveThis;
                    mShopPreView._Slider.gameObject.SetActive(false);
                    SetFullSp(false);
                }

                if (MygoodInfo.dressing == IsChecked.Checked)
                {
                    mShopPreView._havecd.SetActive(true);
                }
                else
                {
                    mShopPreView._havecd.SetActive(false);
                }

            }
            else
            {
                mShopPreView._havecd.SetActive(false);
                if (mData.obtainType == 2)
                {
                    mShopPreView._have.spriteName = TextData.ShopPreNoThisSlider;
                    mShopPreView._Slider.gameObject.SetActive(true);
                    string spid = mData.obtainParam.Split(';')[0].Split('|')[0];
                    string num = mData.obtainParam.Split(';')[0].Split('|')[1];
                    mShopPreView._SpNum.text = GetSPById(spid) + "/" + num;
                    float CurrPross = (float)GetSPById(spid) / float.Parse(num);
                    if (CurrPross >= 1)
                    {
                        mShopPreView._Slider.fillAmount = 1;
                        SetFullSp(true);
                    }
                    else
                    {
                        mShopPreView._Slider.fillAmount = CurrPross;
                        SetFullSp(false);
                    }
                }
                else
                {
                    mShopPreView._have.spriteName = TextData.ShopPreNoThis;
                }
            }
        }

       

        
    }

    /// <summary>
    /// Drops the cached bag entry and unsubscribes, so a closed slot no longer reacts to
    /// selections.
    /// </summary>
    public override void OnClose()
    {
        MygoodInfo = null;
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_TransmitDress, JudgeClickThis);
        base.OnClose();
    }
    /// <summary>
    /// Runs OnClose first so the listener is removed before the base teardown; the view reference
    /// is cleared last.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mShopPreView = null;
    }
}
