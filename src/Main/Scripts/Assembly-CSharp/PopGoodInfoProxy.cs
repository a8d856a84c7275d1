/*
 * Shows a popup for a shop dress that is unlocked or upgraded with fragments. SetData checks
 * GlobalBagManager.DressList for an owned copy. It then takes the fragment requirement from
 * mData.obtainParam, a ';'-separated list of "goodsId|count" entries read at the owned level, or
 * at index 0 when the dress is not owned. It fills the name, the skill and the upgrade text, then
 * calls SetDressData. SetDressData shows the owned fragment count, the progress bars and how many
 * universal fragments can be applied. The buy button parses those labels back to decide whether to
 * open the purchase panel or send the unlock request. Fragment counts come from the
 * GlobalBagManager.BagSp list that OnInit stores, so OnInit must run before SetData.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopGoodInfoProxy : BaseViewProxy
{
    private PopGoodInfoView mPopGoodInfoView;

    /// <summary>
    /// Taken from GlobalBagManager.BagSp in OnInit; GetSuiPianNumber searches it for fragment
    /// counts.
    /// </summary>
    private List<PsGoodsInfo> MygoodsSuiPian;

    /// <summary>
    /// The player's owned entry for mData, or null when not owned; its level indexes obtainParam,
    /// universalChip and skillId.
    /// </summary>
    private PsDressInfo ThisGood;

    private Dress mData;

    private PsDressInfo mDressInfo;

    /// <summary>
    /// True when DressList has an entry whose dressId equals mData.id. SetData resets it for each
    /// dress.
    /// </summary>
    private bool Have;

    private string allSP = TextData.AllCanSp;

    /// <summary>
    /// Goods id of the fragment needed for the shown level; set by SetData from the chosen
    /// obtainParam entry.
    /// </summary>
    private string strID = string.Empty;

    /// <summary>
    /// Required fragment count kept as text. SetDressData parses it for the progress math.
    /// </summary>
    private string Num = string.Empty;

    private string[] str = new string[2];

    public override void OnInit(GameObject obj)
    {
        mView = new PopGoodInfoView(obj);
        mPopGoodInfoView = mView as PopGoodInfoView;
        float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mPopGoodInfoView._bg.height = Mathf.CeilToInt((float)Screen.height * scalePre);
        mPopGoodInfoView._bg.width = Mathf.CeilToInt((float)Screen.width * scalePre);
        UIEventListener.Get(mPopGoodInfoView._Buy.gameObject).onClick += OnClickBuyBtn;
        UIEventListener.Get(mPopGoodInfoView._exit).onClick += OnClickExit;
        this.MygoodsSuiPian = GlobalBagManager.BagSp;
        this.OnOpen();
    }

    private void OnClickExit(GameObject go)
    {
        // SetData moved the shop preview to index ThisGood.level; exiting passes one index lower.
        // It is skipped when the dress is not owned.
        if (this.ThisGood != null)
        {
            ShopProxy.Instance.SetTexture(this.mData, (int)this.ThisGood.level - 1);
        }
        this.OnClose();
    }

    private void OnClickBuyBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Only obtainType 2 (fragment-based) is handled; any other type only logs an error.
        if (this.mData.obtainType == 2f)
        {
            // Reads back the "owned/required" text that SetDressData wrote. For example, "7/10"
            // gives num 7 and num2 10.
            int num = int.Parse(this.mPopGoodInfoView._progressNum.text.Split(new char[]
            {
                '/'
            })[0]);
            int num2 = int.Parse(this.mPopGoodInfoView._progressNum.text.Split(new char[]
            {
                '/'
            })[1]);
            if (this.Have)
            {
                // _Num holds the universal fragments that can be applied, so 7 + 3 >= 10 is
                // enough. An owned dress then dispatches Action_ShopPopBuyPanel with mData and
                // closes. If the total falls short, the ShopNoSp tip shows and the popup stays
                // open.
                if (num + int.Parse(this.mPopGoodInfoView._Num.text) >= num2)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShopPopBuyPanel, this.mData);
                    this.OnClose();
                    return;
                }
                TipsProxy.Instance.SetData(TextData.ShopNoSp);
                return;
            }
            else
            {
                // An unowned dress that meets the count sends SendDressUpLev for mData.id instead
                // of opening the purchase panel.
                if (num + int.Parse(this.mPopGoodInfoView._Num.text) >= num2)
                {
                    Singleton<NetMessageSendManager>.Instance.SendDressUpLev(this.mData.id);
                    this.OnClose();
                    return;
                }
                TipsProxy.Instance.SetData(TextData.ShopNoSp);
            }
        }
        else
        {
            UnityEngine.Debug.LogError("mData.obtainType" + this.mData.name);
        }
    }

    private void SetDressData(bool HaveDress = true)
    {
        // Must run after SetData has set strID, Num and, for an owned dress, ThisGood. HaveDress
        // chooses entry ThisGood.level or entry 0 of both config lists.
        int suiPianNumber = this.GetSuiPianNumber(this.strID);
        this.mPopGoodInfoView._thisSP.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(this.strID);
        this.mPopGoodInfoView._SPNum.text = suiPianNumber + string.Empty;
        this.mPopGoodInfoView._progressNum.text = string.Concat(new object[]
        {
            suiPianNumber,
            "/",
            this.Num
        });
        // The main bar is clamped to full when owned fragments exceed the requirement. Otherwise
        // it is the ratio, so 4 of 10 gives 0.4.
        if (suiPianNumber > int.Parse(this.Num))
        {
            this.mPopGoodInfoView._progress.fillAmount = 1f;
        }
        else
        {
            this.mPopGoodInfoView._progress.fillAmount = (float)suiPianNumber / float.Parse(this.Num);
        }
        string str = string.Empty;
        int num = 0;
        int num2 = 0;
        if (HaveDress)
        {
            // The second part of the universalChip entry is the cap on universal fragments for
            // this level. It also fills the UsingMax text in place of "_".
            str = this.mData.universalChip.Split(new char[]
            {
                ';'
            })[(int)this.ThisGood.level].Split(new char[]
            {
                '|'
            })[1];
        }
        else
        {
            str = this.mData.universalChip.Split(new char[]
            {
                ';'
            })[0].Split(new char[]
            {
                '|'
            })[1];
        }
        this.mPopGoodInfoView._bestnum.text = TextData.UsingMax.Replace("_", str);
        num = int.Parse(str);
        // num2 is the player's stock of universal fragments, looked up under the TextData.AllCanSp
        // id.
        num2 = this.GetSuiPianNumber(TextData.AllCanSp);
        int num3;
        if (HaveDress)
        {
            // num3 is the shortfall: the required count minus the specific fragments owned for
            // that entry.
            num3 = int.Parse(this.mData.obtainParam.Split(new char[]
            {
                ';'
            })[(int)this.ThisGood.level].Split(new char[]
            {
                '|'
            })[1]) - this.GetSuiPianNumber(this.mData.obtainParam.Split(new char[]
            {
                ';'
            })[(int)this.ThisGood.level].Split(new char[]
            {
                '|'
            })[0]);
        }
        else
        {
            num3 = int.Parse(this.mData.obtainParam.Split(new char[]
            {
                ';'
            })[0].Split(new char[]
            {
                '|'
            })[1]) - this.GetSuiPianNumber(this.mData.obtainParam.Split(new char[]
            {
                ';'
            })[0].Split(new char[]
            {
                '|'
            })[0]);
        }
        // _Num becomes the smallest of the shortfall, the cap and the universal stock, or 0 when
        // nothing is missing. With cap 5, stock 3 and shortfall 8 it shows 3. With shortfall 2 and
        // stock 3 it shows 2.
        if (num3 <= 0)
        {
            this.mPopGoodInfoView._Num.text = "0";
        }
        else if (num3 >= num)
        {
            if (num2 >= num)
            {
                this.mPopGoodInfoView._Num.text = num + string.Empty;
            }
            else
            {
                this.mPopGoodInfoView._Num.text = num2 + string.Empty;
            }
        }
        else if (num2 >= num3)
        {
            this.mPopGoodInfoView._Num.text = num3 + string.Empty;
        }
        else
        {
            this.mPopGoodInfoView._Num.text = num2 + string.Empty;
        }
        // The second bar counts owned specific fragments plus applicable universal ones. For
        // example, (4 + 3) / 10 gives 0.7.
        this.mPopGoodInfoView._CanSpProgress.fillAmount = ((float)this.GetSuiPianNumber(this.strID) + float.Parse(this.mPopGoodInfoView._Num.text)) / float.Parse(this.Num);
    }

    public void SetData(Dress good)
    {
        this.mData = good;
        this.Have = false;
        // A linear search; the first matching dressId wins, and a null DressList leaves the dress
        // not owned.
        if (GlobalBagManager.DressList != null)
        {
            int count = GlobalBagManager.DressList.Count;
            for (int i = 0; i < count; i++)
            {
                if (GlobalBagManager.DressList[i].dressId == this.mData.id)
                {
                    this.Have = true;
                    this.ThisGood = GlobalBagManager.DressList[i];
                    break;
                }
            }
        }
        this.mPopGoodInfoView._name.text = this.mData.name;
        if (this.Have)
        {
            if (this.mData.obtainType == 2f)
            {
            }
            else
            {
                UnityEngine.Debug.LogError("还有其他?" + this.mData.name);
            }
            // mData.level is compared with the owned level as the top level (3 or 5). When they
            // are equal, the popup closes right away and nothing more is filled.
            if (this.mData.level > 1f)
            {
                if (this.mData.level == 3f)
                {
                    if (this.ThisGood.level == 3L)
                    {
                        this.OnClose();
                        return;
                    }
                }
                else if (this.mData.level == 5f && this.ThisGood.level == 5L)
                {
                    this.OnClose();
                    return;
                }
                this.mPopGoodInfoView.HaveLab.text = TextData.ShopPreUp;
                UILabel nameLabel = this.mPopGoodInfoView._name;
                // The name gets the next level appended with a level suffix. Owned level 2 shows
                // 3.
                nameLabel.text = nameLabel.text + (this.ThisGood.level + 1L) + "级";
                // The next level's requirement is read at index ThisGood.level. For example, with
                // "a|10;a|20;a|30" and owned level 1, entry "a|20" gives strID "a" and Num "20".
                this.strID = this.mData.obtainParam.Split(new char[]
                {
                    ';'
                })[(int)this.ThisGood.level].Split(new char[]
                {
                    '|'
                })[0];
                this.Num = this.mData.obtainParam.Split(new char[]
                {
                    ';'
                })[(int)this.ThisGood.level].Split(new char[]
                {
                    '|'
                })[1];
                this.SetDressData(true);
                ShopProxy.Instance.SetTexture(this.mData, (int)this.ThisGood.level);
                // The upgrade text depends on the top level and on tab. Tab 1 shows ThreeRankLab
                // from owned levels 1 and 3 and FiveRankLab from levels 2 and 4. Tab 2 with a top
                // level of 3 always shows FiveRankLab. Tab 2 with a top level of 5 only logs.
                if (this.mData.level == 3f)
                {
                    if (this.ThisGood.level == 3L)
                    {
                        UnityEngine.Debug.LogError("已经满级， 错误传进" + good.name);
                    }
                    else if (this.mData.tab == 1f)
                    {
                        if (this.ThisGood.level == 1L)
                        {
                            this.mPopGoodInfoView._UpDes.text = TextData.ThreeRankLab;
                        }
                        else if (this.ThisGood.level == 2L)
                        {
                            this.mPopGoodInfoView._UpDes.text = TextData.FiveRankLab;
                        }
                    }
                    else if (this.mData.tab == 2f)
                    {
                        this.mPopGoodInfoView._UpDes.text = TextData.FiveRankLab;
                    }
                }
                else if (this.mData.level == 5f)
                {
                    if (this.ThisGood.level == 5L)
                    {
                        UnityEngine.Debug.LogError("已经满级， 错误传进" + good.name);
                    }
                    else if (this.mData.tab == 1f)
                    {
                        if (this.ThisGood.level == 1L || this.ThisGood.level == 3L)
                        {
                            this.mPopGoodInfoView._UpDes.text = TextData.ThreeRankLab;
                        }
                        else if (this.ThisGood.level == 2L || this.ThisGood.level == 4L)
                        {
                            this.mPopGoodInfoView._UpDes.text = TextData.FiveRankLab;
                        }
                    }
                    else if (this.mData.tab == 2f)
                    {
                        UnityEngine.Debug.LogError("翅膀五级没有设置对应参数" + good.name);
                    }
                }
                // A skillId of "-1" hides the skill description and icon. A ';' list is indexed by
                // ThisGood.level - 1, so owned level 2 reads the second skill. A single id is used
                // as it is.
                if (this.mData.skillId == "-1")
                {
                    this.mPopGoodInfoView._skilldes.gameObject.SetActive(false);
                    this.mPopGoodInfoView._skillname.text = "暂无技能";
                    this.mPopGoodInfoView._skinspr.gameObject.SetActive(false);
                }
                else
                {
                    this.mPopGoodInfoView._skilldes.gameObject.SetActive(true);
                    this.mPopGoodInfoView._skinspr.gameObject.SetActive(true);
                    if (this.mData.skillId.Split(new char[]
                    {
                        ';'
                    }).Length > 1)
                    {
                        string[] strArray = this.mData.skillId.Split(new char[]
                        {
                            ';'
                        });
                        this.mPopGoodInfoView._skilldes.text = Singleton<SkillManager>.Instance.GetDes(strArray[(int)(this.ThisGood.level - 1L)]);
                        this.mPopGoodInfoView._skillname.text = Singleton<SkillManager>.Instance.GetName(strArray[(int)(this.ThisGood.level - 1L)]);
                        this.mPopGoodInfoView._skinspr.spriteName = Singleton<SkillManager>.Instance.GetIcon(strArray[(int)(this.ThisGood.level - 1L)]);
                    }
                    else
                    {
                        this.mPopGoodInfoView._skillname.text = Singleton<SkillManager>.Instance.GetName(this.mData.skillId);
                        this.mPopGoodInfoView._skilldes.text = Singleton<SkillManager>.Instance.GetDes(this.mData.skillId);
                        this.mPopGoodInfoView._skinspr.spriteName = Singleton<SkillManager>.Instance.GetIcon(this.mData.skillId);
                    }
                }
            }
            else
            {
                // An owned dress whose mData.level is not above 1 only logs, and the fields keep
                // their previous values.
                UnityEngine.Debug.LogError("拥有不是升级的哥哥你进不来啊" + good.name);
            }
        }
        else
        {
            // Clearing ThisGood makes OnClickExit skip the texture restore. The requirement comes
            // from the first obtainParam entry.
            this.ThisGood = null;
            this.strID = this.mData.obtainParam.Split(new char[]
            {
                ';'
            })[0].Split(new char[]
            {
                '|'
            })[0];
            this.Num = this.mData.obtainParam.Split(new char[]
            {
                ';'
            })[0].Split(new char[]
            {
                '|'
            })[1];
            this.mPopGoodInfoView.HaveLab.text = TextData.ShopPreDH;
            this.mPopGoodInfoView._UpDes.text = TextData.OneLabNoSKill;
            // Only obtainType 2 fills the fragment and skill details. Other types only log, and
            // the labels keep their earlier text.
            if (good.obtainType == 2f)
            {
                this.SetDressData(false);
                if (this.mData.skillId == "-1")
                {
                    this.mPopGoodInfoView._skilldes.gameObject.SetActive(false);
                    this.mPopGoodInfoView._skillname.text = "暂无技能";
                    this.mPopGoodInfoView._skinspr.gameObject.SetActive(false);
                }
                else
                {
                    this.mPopGoodInfoView._skilldes.gameObject.SetActive(true);
                    this.mPopGoodInfoView._skinspr.gameObject.SetActive(true);
                    if (this.mData.skillId.Split(new char[]
                    {
                        ';'
                    }).Length > 1)
                    {
                        string[] strArray2 = this.mData.skillId.Split(new char[]
                        {
                            ';'
                        });
                        // An unowned dress with several skills shows the first entry.
                        this.mPopGoodInfoView._skilldes.text = Singleton<SkillManager>.Instance.GetDes(strArray2[0]);
                        this.mPopGoodInfoView._skillname.text = Singleton<SkillManager>.Instance.GetName(strArray2[0]);
                        this.mPopGoodInfoView._skinspr.spriteName = Singleton<SkillManager>.Instance.GetIcon(strArray2[0]);
                    }
                    else
                    {
                        this.mPopGoodInfoView._skillname.text = Singleton<SkillManager>.Instance.GetName(this.mData.skillId);
                        this.mPopGoodInfoView._skilldes.text = Singleton<SkillManager>.Instance.GetDes(this.mData.skillId);
                        this.mPopGoodInfoView._skinspr.spriteName = Singleton<SkillManager>.Instance.GetIcon(this.mData.skillId);
                    }
                }
            }
            else
            {
                UnityEngine.Debug.LogError("没有别的类型" + good.name);
            }
        }
    }

    /// <summary>
    /// Returns the goodsCount of the first entry whose goodsId matches. It returns 0 when the list
    /// is null or nothing matches.
    /// </summary>
    private int GetSuiPianNumber(string id)
    {
        int result = 0;
        if (this.MygoodsSuiPian != null)
        {
            for (int i = 0; i < this.MygoodsSuiPian.Count; i++)
            {
                if (this.MygoodsSuiPian[i].goodsId == id)
                {
                    result = this.MygoodsSuiPian[i].goodsCount;
                    break;
                }
            }
        }
        return result;
    }

    public override void OnOpen()
    {
        if (ShopProxy.Instance != null)
        {
            // Copies the shop's current preview texture into the popup when ShopProxy exists. This
            // runs at the end of OnInit and on every reopen.
            this.mPopGoodInfoView._Tex.mainTexture = ShopProxy.Instance.mShopView._Texture.mainTexture;
        }
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Closes, then runs base cleanup, then drops the view reference.
        this.OnClose();
        base.OnDestroy();
        this.mPopGoodInfoView = null;
    }
}
