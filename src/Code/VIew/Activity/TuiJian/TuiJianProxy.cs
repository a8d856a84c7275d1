/*
 * Drives the recommended-friends panel. OnInit wraps the view, builds six item proxies that start
 * hidden, and wires up the three category tabs, the gender filter popup, the refresh button and
 * the follow-all button. Tab clicks store the choice in NowBtnNum, and filter clicks store it as
 * the filter label's text. Both then ask NetMessageSendManager for a list, built from CitySatrGod
 * and AllGirlBoy. The reply comes back as the Action_ReceiveTuiJianList event, which OnOpen
 * subscribes and OnClose removes; TuiJianList stores the reply, keeps up to six role ids for
 * follow-all, and SetFriendInfoData fills or hides the six items.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 推荐好友代理类
/// </summary>
public class TuiJianProxy : BaseViewProxy
{
    /// <summary>
    /// Same object as mView, cast once so the named widgets can be reached without casting each
    /// time.
    /// </summary>
    private TuiJianView mTuiJianView;
    /// <summary>
    /// Six item slots, matching the view's _Item0 to _Item5; SetFriendInfoData fills slot i from
    /// list entry i.
    /// </summary>
    private TuiJianPreProxy[] mTuiJIanPres;
    /// <summary>
    /// Last received suggestion list; it stays null until the first reply, so SetFriendInfoData
    /// depends on TuiJianList having run.
    /// </summary>
    private List<PsRoleInfo> TuiJianFriendInfo;
    private PsRoleInfo TransmitInfo;
    private SendPlayerFlower pInfo;
    private SiLiaoInfoMsg SiLiaomsg = new SiLiaoInfoMsg();

    /// <summary>
    /// The sprites and labels share indexes 0, 1 and 2 (the _city, _star and _god widgets), which
    /// is the number SetBtn takes.
    /// </summary>
    private UISprite[] Btnspr = new UISprite[3];
    private UILabel[] Btnlab = new UILabel[3];

    /// <summary>
    /// Selected tab index; -1 means none yet, so the first SetBtn call with any of 0 to 2 goes
    /// through.
    /// </summary>
    public int NowBtnNum = -1;
    /// <summary>
    /// Last gender code sent by SendGetMsa; -1 is never returned by AllGirlBoy, so the first filter
    /// click always sends.
    /// </summary>
    public int NowType = -1;
    /// <summary>
    /// Role ids of the shown suggestions, at most six, sent as a batch by the follow-all button.
    /// </summary>
    List<string> friendids = new List<string>();
    /// <summary>
    /// Values taken from the reply's cardLevel and read at the same index as the suggestion list.
    /// </summary>
    List<int> friendVip = new List<int>();

    public TuiJianProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new TuiJianView(obj);
        mTuiJianView = mView as TuiJianView;
        // Fixed at six, the number of item widgets; SetFriendInfoData uses this length as the cap
        // on shown entries.
        mTuiJIanPres = new TuiJianPreProxy[6];
        InitItem(mTuiJianView._Item0, 0);
        InitItem(mTuiJianView._Item1, 1);
        InitItem(mTuiJianView._Item2, 2);
        InitItem(mTuiJianView._Item3, 3);
        InitItem(mTuiJianView._Item4, 4);
        InitItem(mTuiJianView._Item5, 5);
        Btnspr[0] = mTuiJianView._city;
        Btnspr[1] = mTuiJianView._star;
        Btnspr[2] = mTuiJianView._god;
        Btnlab[0] = mTuiJianView._cityLab;
        Btnlab[1] = mTuiJianView._starLab;
        Btnlab[2] = mTuiJianView._godLab;

        UIEventListener.Get(mTuiJianView._city.gameObject).onClick += OnClickCityBtn;
        UIEventListener.Get(mTuiJianView._star.gameObject).onClick += OnClickstarBtn;
        UIEventListener.Get(mTuiJianView._god.gameObject).onClick += OnClickgodBtn;

        UIEventListener.Get(mTuiJianView._SelectBtn.gameObject).onClick += OnClickSelectBtn;
        UIEventListener.Get(mTuiJianView._AllBtn.gameObject).onClick += OnClickAllBtn;
        UIEventListener.Get(mTuiJianView._GirlBtn.gameObject).onClick += OnClickGirlBtn;
        UIEventListener.Get(mTuiJianView._BoyBtn.gameObject).onClick += OnClickBoyBtn;
        UIEventListener.Get(mTuiJianView._SelectBox.gameObject).onClick += OnClickBox;

        UIEventListener.Get(mTuiJianView._ReChange.gameObject).onClick += OnClickReChange;
        UIEventListener.Get(mTuiJianView._OneKeyGZ.gameObject).onClick += OnClickOneKeyGZ;

        // Runs the open steps at once, so the reply listener is registered and the filter popup is
        // hidden before any click can send a request.
        OnOpen();
    }
    /// <summary>
    /// 颜色转换器
    /// </summary>
    /// <param name="hex"></param>
    /// <returns></returns>
    Color HexToColor(string hex)
    {
        // Reads the string as RRGGBBAA, turning each pair into one hex byte scaled to 0..1; for
        // example "FF8000FF" gives r 1, g 128/255 ≈ 0.502, b 0, a 1, and a string shorter than
        // eight characters makes Substring throw.
        byte br = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte bg = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte bb = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        byte cc = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

        float r = br / 255f;
        float g = bg / 255f;
        float b = bb / 255f;
        float e = cc / 255f;
        return new Color(r, g, b,e);
    }
    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <param name="number"></param>
    public void SetBtn(int number)
    {
        // Clicking the tab that is already selected returns early, so neither the restyle nor the
        // request repeats.
        if (number == NowBtnNum)
        {
            return;
        }
        NowBtnNum = number;

        // The selected tab gets the down sprite, 292x82 and a 45-point label; every other tab gets
        // the up sprite, 262x72 and a 40-point label.
        for (int i = 0; i < Btnspr.Length; i++)
        {
            if (i == number)
            {
                Btnspr[i].spriteName = TextData.PlayerinfoBtnDownSpr;
                Btnspr[i].width = 292;
                Btnspr[i].height = 82;
                Btnlab[i].fontSize = 45;
                Btnlab[i].color = this.HexToColor(TextData.Initwhite);
            }
            else
            {
                Btnspr[i].spriteName = TextData.PlayerinfoBtnUpSpr;
                Btnspr[i].width = 262;
                Btnspr[i].height = 72;
                Btnlab[i].fontSize = 40;
                Btnlab[i].color = this.HexToColor(TextData.PlayerinfoNumberBtnCor);
            }
        }
        // Requests a list for the new tab with the current gender filter; NowType is not changed
        // here, so SendGetMsa still compares against the last filter it sent.
        Singleton<NetMessageSendManager>.Instance.GetTuiJianList(CitySatrGod(), AllGirlBoy());
    }
    /// <summary>
    /// 初始化状态
    /// </summary>
    public void DefaultState()
    {
        // Marks only the "all" option and sets the label to TextData.All, which AllGirlBoy reads
        // as code 1; no request is sent.
        mTuiJianView._allSpr.SetActive(true);
        mTuiJianView._girlSpr.SetActive(false);
        mTuiJianView._boySpr.SetActive(false);
        mTuiJianView._SelectLab.text = TextData.All;
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    private void SendGetMsa()
    {
        // Skips the request when the gender code equals the last one sent, so picking "all" twice
        // in a row sends only once; a tab change through SetBtn does not reset this guard.
        if (NowType == AllGirlBoy())
        {
            return;
        }
        NowType = AllGirlBoy();
        Debug.Log(CitySatrGod() + "aaa" + AllGirlBoy());
        Singleton<NetMessageSendManager>.Instance.GetTuiJianList(CitySatrGod(), AllGirlBoy());
    }
    /// <summary>
    /// 一键关注
    /// </summary>
    /// <param name="go"></param>
    private void OnClickOneKeyGZ(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Sends the player's role id along with the ids kept by the last TuiJianList call; before
        // any reply the list is empty.
        Singleton<NetMessageSendManager>.Instance.SendAddFriends(Singleton<PlayerInfoManager>.Instance.RoleId, friendids); 
    }
    /// <summary>
    /// 换一批
    /// </summary>
    /// <param name="go"></param>
    private void OnClickReChange(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Asks again with the same tab and filter, bypassing both guards, so a fresh set can be
        // returned.
        Singleton<NetMessageSendManager>.Instance.GetTuiJianList(CitySatrGod(), AllGirlBoy());
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBox(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Hides the filter popup without changing the filter.
        mTuiJianView._HideBG.SetActive(false);
    }
    /// <summary>
    /// 选择按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickSelectBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Opens the filter popup; choosing any option closes it again.
        mTuiJianView._HideBG.SetActive(true);

    }
    /// <summary>
    /// 全部性别按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickAllBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Closes the popup and shows only the "all" mark; the label text set next is the filter
        // state that SendGetMsa reads through AllGirlBoy.
        mTuiJianView._HideBG.SetActive(false);
        mTuiJianView._allSpr.SetActive(true);
        mTuiJianView._girlSpr.SetActive(false);
        mTuiJianView._boySpr.SetActive(false);

        mTuiJianView._SelectLab.text = TextData.All;
        SendGetMsa();
    }
    /// <summary>
    /// 女性切换按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickGirlBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mTuiJianView._HideBG.SetActive(false);
        mTuiJianView._allSpr.SetActive(false);
        mTuiJianView._girlSpr.SetActive(true);
        mTuiJianView._boySpr.SetActive(false);

        // AllGirlBoy maps TextData.Girl to code 3.
        mTuiJianView._SelectLab.text = TextData.Girl;
        SendGetMsa();
    }
    /// <summary>
    /// 男性切换按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBoyBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mTuiJianView._HideBG.SetActive(false);
        mTuiJianView._allSpr.SetActive(false);
        mTuiJianView._girlSpr.SetActive(false);
        mTuiJianView._boySpr.SetActive(true);

        // AllGirlBoy maps TextData.boy to code 2.
        mTuiJianView._SelectLab.text = TextData.boy;
        SendGetMsa();
    }

    public int AllGirlBoy()
    {
        // Derives the gender code from the label text: "all" gives 1, boy 2 and girl 3, and any
        // other text falls back to 1.
        if (mTuiJianView._SelectLab.text == TextData.All)
        {
            return 1; //全部
        }
        if (mTuiJianView._SelectLab.text == TextData.boy)
        {
            return 2; //男
        }
        if (mTuiJianView._SelectLab.text == TextData.Girl)
        {
            return 3; //女
        }
        return 1;
    }

    public PsFriendSuggestType CitySatrGod()
    {
        // Maps the selected tab to the suggestion type sent to the server: tabs 0 and 1, and no
        // tab (-1), give SUGGEST_FAMOUS, while tab 2 gives SUGGEST_EXCELLENT.
        if (NowBtnNum == 0)
        {
            return PsFriendSuggestType.SUGGEST_FAMOUS; //同城
        }
        if (NowBtnNum == 1)
        {
            return PsFriendSuggestType.SUGGEST_FAMOUS; //博学
        }
        if (NowBtnNum == 2)
        {
            return PsFriendSuggestType.SUGGEST_EXCELLENT; //优秀
        }
        return PsFriendSuggestType.SUGGEST_FAMOUS; //同城
    }
    /// <summary>
    /// 同城按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickCityBtn(GameObject go)
    {
        // SetBtn both restyles the tabs and sends the request; the sound plays even when the tab
        // was already selected.
        SetBtn(0);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }
    /// <summary>
    /// 博学Btn
    /// </summary>
    /// <param name="go"></param>
    void OnClickstarBtn(GameObject go)
    {
        SetBtn(1);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }
    /// <summary>
    /// 优秀Btn
    /// </summary>
    /// <param name="go"></param>
    void OnClickgodBtn(GameObject go)
    {
        SetBtn(2);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }

    /// <summary>
    ///  初始化数据
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="index"></param>
    private void InitItem(GameObject obj, int index)
    {
        // Each item is initialised and then closed at once, so all six stay hidden until a list
        // arrives.
        TuiJianPreProxy item = new TuiJianPreProxy();
        item.OnInit(obj);
        item.OnClose();
        mTuiJIanPres[index] = item;
    }

    void TuiJianList(System.Object obj)
    {
        // Called with the Action_ReceiveTuiJianList payload, which is cast to GcFriendSuggestList;
        // both the list and cardLevel are replaced by the new reply.
        GcFriendSuggestList info = obj as GcFriendSuggestList;
        TuiJianFriendInfo = info.suggestInfo;
        friendVip = info.cardLevel;

        // Old ids are dropped so that follow-all targets only the newest list.
        if (friendids != null)
        {
            friendids.Clear();

        }
        // Keeps at most six ids: a list of 9 yields ids for entries 0 to 5, and a list of 4 yields
        // all 4.
        int s = 0;
        if (TuiJianFriendInfo.Count >= 6)
        {
            s = 6;
        }
        else
        {
            s = TuiJianFriendInfo.Count;
        }

        for (int size = 0; size < s; ++size)
        {
            friendids.Add(TuiJianFriendInfo[size].roleId);
        }

        SetFriendInfoData();
    }

    private void SetFriendInfoData()
    {
        // An empty list closes all six items.
        if (TuiJianFriendInfo.Count == 0)
        {
            for (int j = TuiJianFriendInfo.Count; j < mTuiJIanPres.Length; j++)
            {
                mTuiJIanPres[j].OnClose();
            }
        }
        else
        {
            // With six or more entries only the first six fill the slots; cardLevel is read at the
            // same index, so it needs at least as many entries as are shown.
            if (TuiJianFriendInfo.Count >= mTuiJIanPres.Length)
            {
                for (int i = 0; i < mTuiJIanPres.Length; i++)
                {
                    mTuiJIanPres[i].SetData(TuiJianFriendInfo[i], friendVip[i]);
                    mTuiJIanPres[i].OnOpen();
                }
            }
            else
            {
                // With fewer entries, for example 4, slots 0 to 3 are filled and opened, then
                // slots 4 and 5 are closed so players from an earlier list disappear.
                for (int i = 0; i < TuiJianFriendInfo.Count; i++)
                {
                    mTuiJIanPres[i].SetData(TuiJianFriendInfo[i], friendVip[i]);
                    mTuiJIanPres[i].OnOpen();
                }
                for (int j = TuiJianFriendInfo.Count; j < mTuiJIanPres.Length; j++)
                {
                    mTuiJIanPres[j].OnClose();
                }
            }
        }
    }

    public override void OnOpen()
    {
        // Opening always starts with the filter popup hidden.
        mTuiJianView._HideBG.SetActive(false);
        // Paired with the removal in OnClose, so replies reach TuiJianList only while the panel is
        // open.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveTuiJianList, TuiJianList);
        base.OnOpen();
    }

    public override void OnClose()
    {

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveTuiJianList, TuiJianList);
        base.OnClose();

    }

    public override void OnDestroy()
    {
        // Closes first so the event listener is removed before the items and the view are
        // released.
        OnClose();
        // Each item is destroyed and its slot cleared, then the array itself is dropped.
        for (int i = 0, max = mTuiJIanPres.Length; i < max; ++i)
        {
            mTuiJIanPres[i].OnDestroy();
            mTuiJIanPres[i] = null;
        }
        mTuiJIanPres = null;
        base.OnDestroy();
        mTuiJianView = null;
    }
}
