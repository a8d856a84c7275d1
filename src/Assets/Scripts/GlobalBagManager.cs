/*
 * Keeps the client's bag and dress state in static lists that a message dispatcher fills. The
 * constructor seeds twelve dress lists from DressDataManager, split by dress type code and by
 * permanent versus time-limited. RegistMessageHandler hooks this instance to four message ids, and
 * HandleMessage routes them: 1402 replaces the goods bag and splits it into rune, sp and other
 * lists, 1404 takes the dress list and rune JSON, 1405 merges partial goods updates into the split
 * lists, and 1621 stores the rune deployment map. Assigning MyRuneIDPos parses rune page JSON into
 * AllJsonRuneDic, DressingRuneList and FirstRunePageInfo. Because the lists are static, every
 * instance reads and writes the same state.
 */
using FrameBase;
using LitJson;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;
public class GlobalBagManager : IMessageHandler, IUIData
{
    /// <summary>
    /// Holds the goods list reference exactly as received in message 1402; later 1405 updates
    /// change only BagSp, BagRune and BagOther, not this list.
    /// </summary>
    public static List<PsGoodsInfo> BagList = new List<PsGoodsInfo>();
    /// <summary>
    /// Goods whose GoodsDataManager type is 11; BagSp holds types 3 and 7, and BagOther holds every
    /// other type, including type 5.
    /// </summary>
    public static List<PsGoodsInfo> BagRune = new List<PsGoodsInfo>();
    public static List<PsGoodsInfo> BagSp = new List<PsGoodsInfo>();
    public static List<PsGoodsInfo> BagOther = new List<PsGoodsInfo>();
    public static List<PsDressInfo> DressList = new List<PsDressInfo>();
    /// <summary>
    /// The Perpetual lists are null until a GlobalBagManager is constructed; after that, message
    /// 1404 only appends to them and nothing shown here removes entries.
    /// </summary>
    public static List<Dress> PerpetualSkin;
    public static List<Dress> PerpetualWing;
    public static List<Dress> PerpetualSpeed;
    public static List<Dress> PerpetualBullet;
    public static List<Dress> PerpetualPendant;
    public static List<Dress> perpetualBody;
    /// <summary>
    /// Time-limited counterparts of the Perpetual lists, taking dresses whose expireTime is
    /// anything other than -1.
    /// </summary>
    public static List<Dress> LimitSkin;
    public static List<Dress> LimitWing;
    public static List<Dress> LimitSpeed;
    public static List<Dress> LimitBullet;
    public static List<Dress> LimitPendant;
    public static List<Dress> LimitBody;
    /// <summary>
    /// Rebuilt from scratch on every non-empty assignment to MyRuneIDPos; the key "0" is treated as
    /// the first rune page.
    /// </summary>
    public static Dictionary<string, RuneStrc> AllJsonRuneDic = new Dictionary<string, RuneStrc>();
    /// <summary>
    /// Every non-empty value from the data maps of all pages; no duplicate check is made, so a rune
    /// id used on two pages appears twice.
    /// </summary>
    public static List<string> DressingRuneList = new List<string>();
    /// <summary>
    /// Points at the data dictionary of page "0" itself, so later changes to that page's data show
    /// up here too.
    /// </summary>
    public static Dictionary<string, string> FirstRunePageInfo = new Dictionary<string, string>();
    private static string myRuneIDPos = string.Empty;
    /// <summary>
    /// Filled by message 1621, either from its JSON or with the four default keys "3", "6", "4" and
    /// "5", each set to "0".
    /// </summary>
    public static Dictionary<string, string> RuneDeploytDic = new Dictionary<string, string>();
    public static string RuneDeployStr = string.Empty;
    /// <summary>
    /// Scratch buffers for a single 1405 message, cleared at its start; they are per instance,
    /// unlike the static bag lists.
    /// </summary>
    private List<PsGoodsInfo> BagRuneBug = new List<PsGoodsInfo>();
    private List<string> BagRuneBugid = new List<string>();
    private List<PsGoodsInfo> BagBoxBug = new List<PsGoodsInfo>();
    /// <summary>
    /// The float arguments are the dress type codes 1, 2, 3, 6, 8 and 10, matching the switch cases
    /// in HandleMessage; true asks for permanent dresses, false for time-limited ones. Each
    /// construction replaces all twelve static lists.
    /// </summary>
    public GlobalBagManager()
    {
        GlobalBagManager.PerpetualSkin = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(1f, true);
        GlobalBagManager.PerpetualWing = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(2f, true);
        GlobalBagManager.PerpetualSpeed = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(3f, true);
        GlobalBagManager.PerpetualBullet = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(6f, true);
        GlobalBagManager.PerpetualPendant = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(8f, true);
        GlobalBagManager.perpetualBody = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(10f, true);
        GlobalBagManager.LimitSkin = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(1f, false);
        GlobalBagManager.LimitWing = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(2f, false);
        GlobalBagManager.LimitSpeed = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(3f, false);
        GlobalBagManager.LimitBullet = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(6f, false);
        GlobalBagManager.LimitPendant = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(8f, false);
        GlobalBagManager.LimitBody = Singleton<DressDataManager>.Instance.GetDressListByTypeAndTime(10f, false);
    }
    /// <summary>
    /// HandleMessage receives nothing for these ids until this has run on the instance.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1402, this);
        CommunicationCenter.Instance.RegistMessageHandler(1404, this);
        CommunicationCenter.Instance.RegistMessageHandler(1405, this);
        CommunicationCenter.Instance.RegistMessageHandler(1621, this);
    }
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1402, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1405, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1404, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1621, null);
    }
    /// <summary>
    /// The setter does the parsing; a null or empty value is stored but leaves AllJsonRuneDic,
    /// DressingRuneList and FirstRunePageInfo as they were.
    /// </summary>
    public static string MyRuneIDPos
    {
        get
        {
            return myRuneIDPos;
        }
        set
        {
            myRuneIDPos = value;
            if (string.IsNullOrEmpty(myRuneIDPos))
            {
                return;
            }
            // Expects a JSON object keyed by page id whose values carry a string-to-string data
            // map. For {"0":{"data":{"1":"r5","2":""}}}, FirstRunePageInfo becomes that data map
            // and DressingRuneList becomes ["r5"], since the empty value is skipped.
            AllJsonRuneDic = JsonMapper.ToObject<Dictionary<string, RuneStrc>>(myRuneIDPos);
            if (DressingRuneList.Count > 0)
            {
                DressingRuneList.Clear();
            }
            foreach (string current in AllJsonRuneDic.Keys)
            {
                if (current == 0.ToString())
                {
                    if (FirstRunePageInfo != null && FirstRunePageInfo.Count > 0)
                    {
                        // Empties the previous page-0 dictionary object in place before the
                        // reference is pointed at the new one.
                        FirstRunePageInfo.Clear();
                    }
                    FirstRunePageInfo = AllJsonRuneDic[current].data;
                }
                foreach (string current2 in AllJsonRuneDic[current].data.Keys)
                {
                    if (!string.IsNullOrEmpty(AllJsonRuneDic[current].data[current2]))
                    {
                        DressingRuneList.Add(AllJsonRuneDic[current].data[current2]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Linear search by dress id, used so each id is added at most once per list even when 1404
    /// arrives repeatedly.
    /// </summary>
    private bool ChectHaveDressList(List<Dress> data, string dressid)
    {
        int count = data.Count;
        for (int i = 0; i < count; i++)
        {
            if (data[i].id == dressid)
            {
                return true;
            }
        }
        return false;
    }
    private void SortDressList(List<Dress> Listdress)
    {
        int count = Listdress.Count;
        for (int i = 0; i < count; i++)
        {
        }
    }
    /// <summary>
    /// Dispatches on id; any id other than 1402, 1404, 1405 or 1621 returns without changing
    /// anything.
    /// </summary>
    public void HandleMessage(object msg, int id)
    {
        if (id <= 1404)
        {
            if (id != 1402)
            {
                if (id == 1404)
                {
                    GcBagDressList gcBagDressList = msg as GcBagDressList;
                    // MyRuneIDPos is set before the dress loop, so the rune lists are already
                    // rebuilt when ChangeRuneRedStatus runs below.
                    GlobalBagManager.DressList = gcBagDressList.dresses;
                    GlobalBagManager.MyRuneIDPos = gcBagDressList.idpos;
                    int count = GlobalBagManager.DressList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // Looks up the static definition for each owned dress id; dresses of type
                        // 0 are skipped entirely, and types outside the switch cases are added to
                        // no list but still trigger the re-sort below.
                        Dress dress = Singleton<DressDataManager>.Instance.GetDress(GlobalBagManager.DressList[i].dressId);
                        if (dress.type != 0f)
                        {
                            switch ((int)dress.type)
                            {
                                case 1:
                                    // An expireTime of -1 routes the dress to the permanent list;
                                    // every other value goes to the matching Limit list.
                                    if ((double)dress.expireTime == -1.0)
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.PerpetualSkin, dress.id))
                                        {
                                            GlobalBagManager.PerpetualSkin.Add(dress);
                                        }
                                    }
                                    else
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.LimitSkin, dress.id))
                                        {
                                            GlobalBagManager.LimitSkin.Add(dress);
                                        }
                                    }
                                    break;
                                case 2:
                                    if ((double)dress.expireTime == -1.0)
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.PerpetualWing, dress.id))
                                        {
                                            GlobalBagManager.PerpetualWing.Add(dress);
                                        }
                                    }
                                    else
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.LimitWing, dress.id))
                                        {
                                            GlobalBagManager.LimitWing.Add(dress);
                                        }
                                    }
                                    break;
                                case 3:
                                    if ((double)dress.expireTime == -1.0)
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.PerpetualSpeed, dress.id))
                                        {
                                            GlobalBagManager.PerpetualSpeed.Add(dress);
                                        }
                                    }
                                    else
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.LimitSpeed, dress.id))
                                        {
                                            GlobalBagManager.LimitSpeed.Add(dress);
                                        }
                                    }
                                    break;
                                case 6:
                                    if ((double)dress.expireTime == -1.0)
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.PerpetualBullet, dress.id))
                                        {
                                            GlobalBagManager.PerpetualBullet.Add(dress);
                                        }
                                    }
                                    else
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.LimitBullet, dress.id))
                                        {
                                            GlobalBagManager.LimitBullet.Add(dress);
                                        }
                                    }
                                    break;
                                case 8:
                                    if ((double)dress.expireTime == -1.0)
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.PerpetualPendant, dress.id))
                                        {
                                            GlobalBagManager.PerpetualPendant.Add(dress);
                                        }
                                    }
                                    else
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.LimitPendant, dress.id))
                                        {
                                            GlobalBagManager.LimitPendant.Add(dress);
                                        }
                                    }
                                    break;
                                case 10:
                                    if ((double)dress.expireTime == -1.0)
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.perpetualBody, dress.id))
                                        {
                                            GlobalBagManager.perpetualBody.Add(dress);
                                        }
                                    }
                                    else
                                    {
                                        if (!this.ChectHaveDressList(GlobalBagManager.LimitBody, dress.id))
                                        {
                                            GlobalBagManager.LimitBody.Add(dress);
                                        }
                                    }
                                    break;
                            }
                            // All twelve lists are re-sorted with CComparer after each dress of
                            // nonzero type, so a message with n such dresses sorts every list n
                            // times.
                            GlobalBagManager.PerpetualSkin.Sort(new CComparer());
                            GlobalBagManager.PerpetualWing.Sort(new CComparer());
                            GlobalBagManager.PerpetualSpeed.Sort(new CComparer());
                            GlobalBagManager.PerpetualBullet.Sort(new CComparer());
                            GlobalBagManager.PerpetualPendant.Sort(new CComparer());
                            GlobalBagManager.perpetualBody.Sort(new CComparer());
                            GlobalBagManager.LimitSkin.Sort(new CComparer());
                            GlobalBagManager.LimitWing.Sort(new CComparer());
                            GlobalBagManager.LimitSpeed.Sort(new CComparer());
                            GlobalBagManager.LimitBullet.Sort(new CComparer());
                            GlobalBagManager.LimitPendant.Sort(new CComparer());
                            GlobalBagManager.LimitBody.Sort(new CComparer());
                        }
                    }
                    // The rune red status is refreshed only when the menu proxy exists and the
                    // rune JSON just received was non-empty.
                    if (MenuViewProxy.Instance != null && !string.IsNullOrEmpty(GlobalBagManager.MyRuneIDPos))
                    {
                        MenuViewProxy.Instance.ChangeRuneRedStatus();
                    }
                    // mView is read only after checking that the proxy instance exists.
                    if (LoginMoreDayProxy.Instance != null && LoginMoreDayProxy.Instance.mView.IsOpen())
                    {
                        LoginMoreDayProxy.Instance.SuccessGetAward();
                    }
                }
            }
            else
            {
                // Message 1402 is a full replacement: the three split lists are cleared before the
                // new goods are sorted into them.
                GcBagList gcBagList = msg as GcBagList;
                GlobalBagManager.BagList = gcBagList.goods;
                GlobalBagManager.BagRune.Clear();
                GlobalBagManager.BagSp.Clear();
                GlobalBagManager.BagOther.Clear();
                int count = gcBagList.goods.Count;
                for (int i = 0; i < count; i++)
                {
                    // Classification by goods type: 3 or 7 goes to BagSp, 11 to BagRune, anything
                    // else (for example a type 5 box) to BagOther. GetGoodsType may be called up
                    // to three times per item.
                    if (Singleton<GoodsDataManager>.Instance.GetGoodsType(gcBagList.goods[i].goodsId) == 3 || Singleton<GoodsDataManager>.Instance.GetGoodsType(gcBagList.goods[i].goodsId) == 7)
                    {
                        GlobalBagManager.BagSp.Add(gcBagList.goods[i]);
                    }
                    else
                    {
                        if (Singleton<GoodsDataManager>.Instance.GetGoodsType(gcBagList.goods[i].goodsId) == 11)
                        {
                            GlobalBagManager.BagRune.Add(gcBagList.goods[i]);
                        }
                        else
                        {
                            GlobalBagManager.BagOther.Add(gcBagList.goods[i]);
                        }
                    }
                }
            }
        }
        else
        {
            if (id != 1405)
            {
                if (id != 1621)
                {
                    return;
                }
                GcRuneSet gcRuneSet = msg as GcRuneSet;
                // A ret of 0 means success; any other value is logged as an error code and
                // RuneDeploytDic is left unchanged.
                if (gcRuneSet.ret == 0)
                {
                    if (string.IsNullOrEmpty(gcRuneSet.set))
                    {
                        // An empty set string resets the map to the four default keys instead of
                        // leaving the previous deployment.
                        GlobalBagManager.RuneDeploytDic.Clear();
                        GlobalBagManager.RuneDeploytDic.Add(3.ToString(), "0");
                        GlobalBagManager.RuneDeploytDic.Add(6.ToString(), "0");
                        GlobalBagManager.RuneDeploytDic.Add(4.ToString(), "0");
                        GlobalBagManager.RuneDeploytDic.Add(5.ToString(), "0");
                    }
                    else
                    {
                        // Otherwise the map is replaced wholesale by the parsed JSON object.
                        GlobalBagManager.RuneDeploytDic = JsonMapper.ToObject<Dictionary<string, string>>(gcRuneSet.set);
                    }
                    return;
                }
                Debug.LogError("错误码" + gcRuneSet.ret);
                return;
            }
            else
            {
                // Message 1405 carries only changed goods; each item is merged into the split list
                // that its goods type selects.
                GcBagGoodsUpdate gcBagGoodsUpdate = msg as GcBagGoodsUpdate;
                this.BagRuneBug.Clear();
                this.BagRuneBugid.Clear();
                this.BagBoxBug.Clear();
                for (int i = 0; i < gcBagGoodsUpdate.updateGoods.Count; i++)
                {
                    // For sp goods the loop does not break, so every BagSp entry with the same
                    // goodsId is replaced by the update; if none matched, the update is appended.
                    if (Singleton<GoodsDataManager>.Instance.GetGoodsType(gcBagGoodsUpdate.updateGoods[i].goodsId) == 3 || Singleton<GoodsDataManager>.Instance.GetGoodsType(gcBagGoodsUpdate.updateGoods[i].goodsId) == 7)
                    {
                        int count2 = GlobalBagManager.BagSp.Count;
                        bool flag = false;
                        for (int j = 0; j < count2; j++)
                        {
                            if (gcBagGoodsUpdate.updateGoods[i].goodsId == GlobalBagManager.BagSp[j].goodsId)
                            {
                                GlobalBagManager.BagSp[j] = gcBagGoodsUpdate.updateGoods[i];
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            GlobalBagManager.BagSp.Add(gcBagGoodsUpdate.updateGoods[i]);
                        }
                    }
                    else
                    {
                        // Rune updates are not merged one by one; they are gathered here with
                        // their distinct goodsIds and applied after the loop.
                        if (Singleton<GoodsDataManager>.Instance.GetGoodsType(gcBagGoodsUpdate.updateGoods[i].goodsId) == 11)
                        {
                            this.BagRuneBug.Add(gcBagGoodsUpdate.updateGoods[i]);
                            if (!this.BagRuneBugid.Contains(gcBagGoodsUpdate.updateGoods[i].goodsId))
                            {
                                this.BagRuneBugid.Add(gcBagGoodsUpdate.updateGoods[i].goodsId);
                            }
                        }
                        else
                        {
                            // Type 5 goods are gathered for batch replacement in BagOther after
                            // the loop.
                            if (Singleton<GoodsDataManager>.Instance.GetGoodsType(gcBagGoodsUpdate.updateGoods[i].goodsId) == 5)
                            {
                                this.BagBoxBug.Add(gcBagGoodsUpdate.updateGoods[i]);
                            }
                            else
                            {
                                // Other goods: an id of "-1" removes every entry with that goodsId
                                // and keeps scanning; otherwise the entry with the same id is
                                // replaced and the scan stops. Example: BagOther holds goodsId G
                                // with ids a and b; update {G,"b"} replaces the second, {G,"-1"}
                                // removes both, and {G,"c"} matches neither and is appended.
                                bool flag2 = false;
                                for (int j = 0; j < GlobalBagManager.BagOther.Count; j++)
                                {
                                    if (gcBagGoodsUpdate.updateGoods[i].goodsId == GlobalBagManager.BagOther[j].goodsId)
                                    {
                                        if (gcBagGoodsUpdate.updateGoods[i].id == "-1")
                                        {
                                            GlobalBagManager.BagOther.RemoveAt(j);
                                            // Stepping back re-checks the index that the removal
                                            // shifted the next entry into.
                                            j--;
                                            flag2 = true;
                                        }
                                        else
                                        {
                                            if (gcBagGoodsUpdate.updateGoods[i].id == GlobalBagManager.BagOther[j].id)
                                            {
                                                flag2 = true;
                                                GlobalBagManager.BagOther[j] = gcBagGoodsUpdate.updateGoods[i];
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!flag2)
                                {
                                    GlobalBagManager.BagOther.Add(gcBagGoodsUpdate.updateGoods[i]);
                                }
                            }
                        }
                    }
                }
                // Every BagRune entry whose goodsId appears in this batch is removed, then all
                // batch entries are appended. Example: BagRune holds two entries of goodsId R and
                // the batch has one R entry, so BagRune ends with that single R entry at its end.
                if (this.BagRuneBug.Count > 0)
                {
                    int count3 = this.BagRuneBugid.Count;
                    int num = 0;
                    for (int k = 0; k < count3; k++)
                    {
                        for (int j = 0; j < GlobalBagManager.BagRune.Count; j++)
                        {
                            if (GlobalBagManager.BagRune[j].goodsId == this.BagRuneBugid[k])
                            {
                                GlobalBagManager.BagRune.RemoveAt(j);
                                num++;
                                j--;
                            }
                        }
                    }
                    int count4 = this.BagRuneBug.Count;
                    if (count4 > 0)
                    {
                        for (int l = 0; l < count4; l++)
                        {
                            GlobalBagManager.BagRune.Add(this.BagRuneBug[l]);
                        }
                    }
                }
                // Box updates replace all BagOther entries of the same goodsId in the same way,
                // and the Action_TransmitBox event is dispatched only when the batch held at least
                // one type 5 item.
                if (this.BagBoxBug.Count > 0)
                {
                    int count5 = this.BagBoxBug.Count;
                    for (int m = 0; m < count5; m++)
                    {
                        for (int j = 0; j < GlobalBagManager.BagOther.Count; j++)
                        {
                            if (this.BagBoxBug[m].goodsId == GlobalBagManager.BagOther[j].goodsId)
                            {
                                GlobalBagManager.BagOther.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                    for (int n = 0; n < count5; n++)
                    {
                        GlobalBagManager.BagOther.Add(this.BagBoxBug[n]);
                    }
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitBox, null);
                    return;
                }
            }
        }
    }
}
