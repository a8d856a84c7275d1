/*
 * Drives a rune-page screen. It binds nine slot widgets, twelve property rows and ten candidate
 * rows to view proxies, and tracks which page is shown. It compares what the slots hold with the
 * page data kept in GlobalBagManager.AllJsonRuneDic. Clicking a slot (Action_ClickRunePre) builds
 * a list of unequipped bag runes of that slot's type, ordered from level 5 down to 1, and
 * GetRunePre puts the picked rune into the slot locally while keeping
 * GlobalBagManager.DressingRuneList in step. Before a page switch, page selection or slot unlock,
 * the slot layout is uploaded if it differs from the stored data, and RunePos can then send a
 * deferred unlock request. The four event listeners are added in OnOpen and removed in OnClose.
 */
using System;
using UnityEngine;
using FrameBase;
using Protocol;
using System.Collections.Generic;

public class FabricationProxy : BaseViewProxy 
{
    /// <summary>
    /// Set at the end of OnInit and cleared in OnDestroy, so it is null before the first init and
    /// after destruction.
    /// </summary>
    public static FabricationProxy Instance;

    FabricationView mFabricationView;
    /// <summary>
    /// Slot proxies. Array index i holds slot Location i + 1, which is why ClickRunepreLocal - 1
    /// and DeblockPos - 1 are used as indexes into this array.
    /// </summary>
    RunePresProxy[] RUNE_Pres = new RunePresProxy[9];


    /// <summary>
    /// Property rows. GetRuneLvAndDataShow fills one row per key of NowData and closes every row
    /// after the last one it filled.
    /// </summary>
    RuneDataPreProxy[] RuneDatapres = new RuneDataPreProxy[12];

    /// <summary>
    /// mReplacePres is the card for the rune already in the clicked slot. RuneReplacePres are the
    /// ten rows listing candidate runes.
    /// </summary>
    RuneReplacePreProxy mReplacePres;
    RuneReplacePreProxy[] RuneReplacePres = new RuneReplacePreProxy[10];
    /// <summary>
    /// Clip panel of the candidate scroll view; SetChangeBG switches its finalClipRegion between
    /// PanelTop and Panelreplace.
    /// </summary>
    UIPanel SvReplacePanel;

    SelectRuneProxy mSlectRune;
    DeployRuneProxy mDeployRune;

    /// <summary>
    /// The *Top values lay out the change panel for an empty slot, and the *replace values for a
    /// filled slot, where the current-rune card sits above the list. Worked numbers: in replace
    /// mode the label sits 174 units lower (-421 vs -247), the scroll view 167 lower (-544 vs
    /// -377), and the clip region is 164 units shorter (492 vs 656).
    /// </summary>
    Vector3 labreplace = new Vector3(0, -421, 0);
    Vector3 labTop = new Vector3(0, -247, 0);
    Vector3 Svreplace = new Vector3(0, -544, 0);
    Vector3 SvTop = new Vector3(0, -377, 0);
    Vector4 PanelTop = new Vector4(0, -239, 644, 656);
    Vector4 Panelreplace = new Vector4(0, -157, 644, 492);

    /// <summary>
    /// String form of RunePageIndex, used as the key into AllJsonRuneDic. OnOpen sets both to -1 so
    /// that InitRunePage(0) does not hit its same-page early return.
    /// </summary>
    private string RunePageIndexStr = "0";


    /// <summary>
    /// 当前总共的属性
    /// </summary>
    public Dictionary<string, float> NowData = new Dictionary<string, float>();

    /// <summary>
    /// 我拥有的符文
    /// </summary>
    List<string> MyRuneData = new List<string>();
    /// <summary>
    /// Current page number; -1 until InitRunePage has run.
    /// </summary>
    int RunePageIndex;
    /// <summary>
    /// Slot number, as text, taken from the Action_RunePosBeforeDeblock payload. It is later parsed
    /// with int.Parse both for the unlock request and for the slot index.
    /// </summary>
    string DeblockPos;
    /// <summary>
    /// True while an unlock waits for the layout upload's result; RunePos sends the unlock and
    /// clears the flag.
    /// </summary>
    bool SendDeblockPos;

    string[] mDataRune;
    string ReplaceId;
    /// <summary>
    /// Sub type a bag rune must have to be offered for the clicked slot; compared with
    /// GoodsDataManager.GetGoodSubType.
    /// </summary>
    int ClickRunepreType;
    /// <summary>
    /// One-based slot number of the clicked slot.
    /// </summary>
    int ClickRunepreLocal;

    /// <summary>
    /// Holds the page's data dictionary, which maps a slot number string to a rune instance id; an
    /// empty id means the slot is unlocked but empty.
    /// </summary>
    Dictionary<string, string> runedata = new Dictionary<string, string>();
    /// <summary>
    /// info is the candidate list ordered by level, highest first; temp is scratch space for the
    /// unordered matches.
    /// </summary>
    List<PsGoodsInfo> info = new List<PsGoodsInfo>();
    List<PsGoodsInfo> temp = new List<PsGoodsInfo>();
  
   

    /// <summary>
    /// Reused buffer for each layout upload; cleared before it is filled.
    /// </summary>
    List<PsRuneDress> psrunes = new List<PsRuneDress>();

    /// <summary>
    /// Id of the rune in the clicked slot. It is empty when the slot is empty or nothing is
    /// selected, and GetRunePre branches on it.
    /// </summary>
    string ClickRunepres = string.Empty;
    string ClickName = string.Empty;
    string ClickDressID = string.Empty;
    /// <summary>
    /// Level of the rune in the clicked slot; -1 until a slot is clicked.
    /// </summary>
    int ClickLV = -1;
    /// <summary>
    /// Distinct dress ids taken from info, in info's order, that feed the candidate rows.
    /// </summary>
    List<string> tee = new List<string>();


    public FabricationProxy()
    {

    }

    /// <summary>
    /// Wraps every widget in a proxy, wires the buttons, publishes Instance and then calls OnOpen,
    /// so page 0 is drawn as part of initialisation.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new FabricationView(obj);
        mFabricationView = mView as FabricationView;

        // The widget order does not follow the index: index 0 (slot 1) uses _blueitem2. Changing a
        // pairing changes which widget shows which slot. Each group of three slots gets type 1, 2
        // or 3.
        OnitItemToRunePre(RUNE_Pres, 0, 1, 1, mFabricationView._blueitem2);
        OnitItemToRunePre(RUNE_Pres, 1, 2, 1, mFabricationView._blueitem0);
        OnitItemToRunePre(RUNE_Pres, 2, 3, 1, mFabricationView._blueitem1);
        OnitItemToRunePre(RUNE_Pres, 3, 4, 2, mFabricationView._greenitem1);
        OnitItemToRunePre(RUNE_Pres, 4,5, 2, mFabricationView._greenitem0);
        OnitItemToRunePre(RUNE_Pres, 5, 6, 2, mFabricationView._greenitem2);
        OnitItemToRunePre(RUNE_Pres, 6, 7, 3, mFabricationView._yellowitem0);
        OnitItemToRunePre(RUNE_Pres, 7, 8, 3,mFabricationView._yellowitem1);
        OnitItemToRunePre(RUNE_Pres, 8, 9, 3,mFabricationView._yellowitem2);

       

        OnitItemToRuneDataPre(mFabricationView._proitem0, 0);
        OnitItemToRuneDataPre(mFabricationView._proitem1, 1);
        OnitItemToRuneDataPre(mFabricationView._proitem2, 2);
        OnitItemToRuneDataPre(mFabricationView._proitem3, 3);
        OnitItemToRuneDataPre(mFabricationView._proitem4, 4);
        OnitItemToRuneDataPre(mFabricationView._proitem5, 5);
        OnitItemToRuneDataPre(mFabricationView._proitem6, 6);
        OnitItemToRuneDataPre(mFabricationView._proitem7, 7);
        OnitItemToRuneDataPre(mFabricationView._proitem8, 8);
        OnitItemToRuneDataPre(mFabricationView._proitem9, 9);
        OnitItemToRuneDataPre(mFabricationView._proitem10, 10);
        OnitItemToRuneDataPre(mFabricationView._proitem11, 11);

        OnitItemToRuneReplace(mFabricationView._chaitem0, 0);
        OnitItemToRuneReplace(mFabricationView._chaitem1, 1);
        OnitItemToRuneReplace(mFabricationView._chaitem2, 2);
        OnitItemToRuneReplace(mFabricationView._chaitem3, 3);
        OnitItemToRuneReplace(mFabricationView._chaitem4, 4);
        OnitItemToRuneReplace(mFabricationView._chaitem5, 5);
        OnitItemToRuneReplace(mFabricationView._chaitem6, 6);
        OnitItemToRuneReplace(mFabricationView._chaitem7, 7);
        OnitItemToRuneReplace(mFabricationView._chaitem8, 8);
        OnitItemToRuneReplace(mFabricationView._chaitem9, 9);

        // Kept so SetChangeBG can resize the clip region without fetching the component each time.
        SvReplacePanel = mFabricationView._chasv.GetComponent<UIPanel>();

        mReplacePres = new RuneReplacePreProxy();
        mReplacePres.OnInit(mFabricationView._thischaitem);

        mSlectRune = new SelectRuneProxy();
        mSlectRune.OnInit(mFabricationView._RunePageSlectPanel);

        mDeployRune = new DeployRuneProxy();
        mDeployRune.OnInit(mFabricationView._RunePageDeployPanel);

        UIEventListener.Get(mFabricationView._getrunebtn).onClick += OnClickGetRuneBtn;
        UIEventListener.Get(mFabricationView._thisbg).onClick += OnClickThisBG;

        UIEventListener.Get(mFabricationView._RunePageBtn).onClick += OnClickSelectRune;
        UIEventListener.Get(mFabricationView._RuneDeployBtn).onClick += OnClickDeployRune;
    
        Instance = this;
        OnOpen();
    }

    /// <summary>
    /// Uploads the current page's slots when they differ from the stored data, then opens the page
    /// selector.
    /// </summary>
    void OnClickSelectRune(GameObject go)
    {
        if (!ChectSentDressRune())
        {
            SendAllRunePos();
        }
        mSlectRune.OnOpen();
    }

    /// <summary>
    /// Unlike InitRunePage, this has no fallback for an empty name and no ContainsKey check, so
    /// RunePageIndexStr must be a key of AllJsonRuneDic.
    /// </summary>
    public void ChangeRunePageName()
    {
        mFabricationView._RunePageName.text = GlobalBagManager.AllJsonRuneDic[RunePageIndexStr].name;
    }

    void OnClickDeployRune(GameObject go)
    {
        mDeployRune.OnOpen();
    }



    /// <summary>
    /// Creates the slot proxy, stores it at index, and gives it its one-based Location and type.
    /// </summary>
    void OnitItemToRunePre(RunePresProxy[] pres, int index, int Location, int type ,GameObject go)
    {
        RunePresProxy mRunePre = new RunePresProxy();
        mRunePre.OnInit(go);
        pres[index] = mRunePre;
        mRunePre.SetRunepreID(Location, type);
    }

    void OnitItemToRuneDataPre(GameObject go, int index)
    {
        RuneDataPreProxy mRuneDataPre = new RuneDataPreProxy();
        mRuneDataPre.OnInit(go);
        RuneDatapres[index] = mRuneDataPre;
    }

   

    void OnitItemToRuneReplace(GameObject go, int index)
    {
        RuneReplacePreProxy mRuneReplacePre = new RuneReplacePreProxy();
        mRuneReplacePre.OnInit(go);
        RuneReplacePres[index] = mRuneReplacePre;
    }

    /// <summary>
    /// Clears the slot highlight, opens the PopGetRune popup only if none exists yet, then shows
    /// the RuneCj UI.
    /// </summary>
    void OnClickGetRuneBtn(GameObject go)
    {
        SetClick();
        if (PopGetRuneProxy.Instance==null)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGetRuneProxy>(UI_SkinID.UI_PopGetRune);
        }
     SingletonExtendMono<UIManager>.Instance.ShowUI<RuneCjProxy>(UI_SkinID.UI_LuckyCJ);
        
    }

    /// <summary>
    /// Clicking the background deselects the slot: it clears the selected id and highlight and
    /// rebuilds the property panel from what the slots currently hold.
    /// </summary>
    void OnClickThisBG(GameObject go)
    {
        ClickRunepres = string.Empty;
        SetClick();
       
        GetRuneLvAndDataShow(RunePageIndexStr);
        if (mFabricationView._changebg.activeInHierarchy)
        {
            mFabricationView._changebg.SetActive(false);
        }
        if (!mFabricationView._propertybg.activeInHierarchy)
        {
            mFabricationView._propertybg.SetActive(true);
        }
      
    }



    /// <summary>
    /// Computes from the stored page data rather than from the slot widgets. For each stored id it
    /// finds the matching bag rune, adds its property string to MyRuneData and adds its level to
    /// the total. Ids not in the bag are skipped. Example: data {"1":"a","2":""} with bag rune "a"
    /// at level 3 returns 3 and leaves one entry in MyRuneData. No widget is touched.
    /// </summary>
    public int GetRuneLvAndData(int RunePageIndex)
    {
        MyRuneData.Clear();
        int lv = 0;
        if (GlobalBagManager.AllJsonRuneDic.ContainsKey(RunePageIndex.ToString()))
        {
            List<string> keys1 = new List<string>(GlobalBagManager.AllJsonRuneDic[RunePageIndex.ToString()].data.Keys);
            foreach (string key1 in keys1)
            {
                string key = GlobalBagManager.AllJsonRuneDic[RunePageIndex.ToString()].data[key1];

                if (!string.IsNullOrEmpty(key))
                {
                    for (int i = 0; i < GlobalBagManager.BagRune.Count; i++)
                    {
                        if (GlobalBagManager.BagRune[i].id == key)
                        {
                          
                            string RuneStr = Singleton<GoodsDataManager>.Instance.GetParam2Rune(GlobalBagManager.BagRune[i].goodsId);
                            MyRuneData.Add(RuneStr);
                            lv += Singleton<GoodsDataManager>.Instance.GetGoodItemLv(GlobalBagManager.BagRune[i].goodsId);
                            break;
                        }
                    }
                }
            }

        }
        else { Debug.LogError("Dic 不包含Key:" + RunePageIndex); }

       // NowData is replaced by the merged totals of all collected property strings.
       NowData = RuneDataContrast.GetRuneNowData(MyRuneData);
    
        return lv;
    }

    /// <summary>
    /// Reads the slot widgets, so unsaved edits count. Only unlocked slots holding a rune are
    /// included. It writes the summed level to _prorunenum and shows one property row per NowData
    /// key. If the page key is missing, it logs an error and shows level 0 with the totals of an
    /// empty list.
    /// </summary>
    public void GetRuneLvAndDataShow(string RunePageIndex)
    {
        mFabricationView._changebg.SetActive(false);
        mFabricationView._propertybg.SetActive(true);
        MyRuneData.Clear();
        int lv = 0;
        if (GlobalBagManager.AllJsonRuneDic.ContainsKey(RunePageIndex))
        {
            for (int index = 0; index < RUNE_Pres.Length; index++)
            {
                if (RUNE_Pres[index].IsDeblocking && !string.IsNullOrEmpty(RUNE_Pres[index].HaveRune))
                {

                    for (int i = 0; i < GlobalBagManager.BagRune.Count; i++)
                    {
                        if (GlobalBagManager.BagRune[i].id == RUNE_Pres[index].HaveRune)
                        {
                            string RuneStr = Singleton<GoodsDataManager>.Instance.GetParam2Rune(GlobalBagManager.BagRune[i].goodsId);
                            MyRuneData.Add(RuneStr);
                            lv += Singleton<GoodsDataManager>.Instance.GetGoodItemLv(GlobalBagManager.BagRune[i].goodsId);
                            break;
                        }
                    }
                }
            }
        }
        else { Debug.LogError("Dic 不包含Key:" + RunePageIndex); }
        mFabricationView._prorunenum.text = lv + string.Empty;
        NowData = RuneDataContrast.GetRuneNowData(MyRuneData);
       
        // With no properties every row is hidden; the else branch also closes the rows after the
        // last filled one.
        if (NowData==null||NowData.Count == 0)
        {
            for (int i = 0; i < RuneDatapres.Length; i++)
            {
                RuneDatapres[i].OnClose();
            }
        }
        else
        {
            // Rows follow the enumeration order of NowData's keys.
            int index = 0;
            foreach (string key in NowData.Keys)
            {
                RuneDatapres[index].OnOpen();
               
                RuneDatapres[index].SetData(key, NowData[key]);

                index++;
            }
            for (int i = index; i < RuneDatapres.Length; i++)
            {
                RuneDatapres[i].OnClose();
            }

        }
    }

    /// <summary>
    /// Collects bag runes whose Dress has type 0, whose sub type equals ClickRunepreType and that
    /// are not in DressingRuneList. It then orders them by level in five passes, 5 down to 1,
    /// keeping bag order within a level. Levels outside 1 to 5 are dropped. Example: temp levels
    /// [2, 5, 2, 4] give info [5, 4, 2, 2].
    /// </summary>
    void GetRunePresByID()
    {
        if (info.Count > 0)
        {
            info.Clear();
        }
        if (temp.Count>0)
        {
            temp.Clear();
        }
        int length = GlobalBagManager.BagRune.Count;
        for ( int i = 0; i <length; i++)
        {
            Dress dress = Singleton<DressDataManager>.Instance.GetDressByAsset(GlobalBagManager.BagRune[i].goodsId);
            // Bag entries with no Dress record are skipped here, so the level passes below only
            // see runes whose Dress was found.
            if (dress == null)
            {
                continue;
            }
            if (dress.type==0&& Singleton<GoodsDataManager>.Instance.GetGoodSubType(dress.assert) == ClickRunepreType && !GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id))
            {
                temp.Add(GlobalBagManager.BagRune[i]);
            }
        }
       int  len = temp.Count;
        for (int i = 0; i <len ; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level==5)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < len; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 4)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < len; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 3)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < len; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 2)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < len; i++)
        {
                 if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 1)
                {
                    info.Add(temp[i]);
                }
        }
    }

  

    /// <summary>
    /// Setting the index to -1 first forces InitRunePage(0, true) to load page 0; with isFirst set,
    /// no upload happens. Listeners are added only after page 0 is drawn, and OnClose removes the
    /// same four.
    /// </summary>
    public override void OnOpen()
    {
        mFabricationView._replacePanel.depth = mFabricationView._chasv.panel.depth;
        mFabricationView._changebg.SetActive(false);
        mFabricationView._propertybg.SetActive(true);
        RunePageIndex = -1;
        RunePageIndexStr = "-1";
        InitRunePage(0, true);
      
       
     
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ClickRunePre, SetChangeBG);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RunePosDeblock, RunePosDeblock);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RunePosBeforeDeblock, RunePosBeforeDeblock);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RunePos, RunePos);
        base.OnOpen();

    }

    /// <summary>
    /// The order matters. The upload runs while RunePageIndex and RunePageIndexStr still name the
    /// old page, because SendAllRunePos sends RunePageIndex and ChectSentDressRune reads
    /// RunePageIndexStr. The index is switched only after that, and then slots, properties and
    /// highlight are rebuilt. The selector is closed even when the same page is chosen again.
    /// </summary>
    public void InitRunePage(int index, bool isFirst = false)
    {
        if (mSlectRune.mView.IsOpen())
        {
            mSlectRune.OnClose();
        }
        if (index==RunePageIndex)
        {
            return;
        }
        if (!isFirst)
        {
            if (!ChectSentDressRune())
            {
                SendAllRunePos();
            }

        }
        RunePageIndexStr = index.ToString();

        RunePageIndex = index;
        
        // AllJsonRuneDic is indexed without a ContainsKey check, so index must be one of its keys.
        // An empty name falls back to a fixed prefix plus index + 1, e.g. 1 for page 0.
        if (!string.IsNullOrEmpty(GlobalBagManager.AllJsonRuneDic[RunePageIndexStr].name))
        {
            mFabricationView._RunePageName.text = GlobalBagManager.AllJsonRuneDic[RunePageIndexStr].name;
        }
        else
        {
            mFabricationView._RunePageName.text = "符文页" + (RunePageIndex + 1);
        }

        InitBeginData(RunePageIndexStr);
        GetRuneLvAndDataShow(RunePageIndexStr);
        SetClick();
    }
    /// <summary>
    /// Sends one entry per unlocked slot with its Local and HaveRune; an empty slot is sent with an
    /// empty id. Example: slots 1 to 3 unlocked with slot 2 empty give three entries, and position
    /// 2 carries an empty id. RunePos handles the GcRuneDress result.
    /// </summary>
    public void SendAllRunePos()
    {
        Debug.Log("发送当前符文页" + RunePageIndex);
        if (psrunes.Count > 0)
        {
            psrunes.Clear();
        }
        for (int index = 0; index < RUNE_Pres.Length; index++)
        {
            if (RUNE_Pres[index].IsDeblocking)
            {
                PsRuneDress mPsRuneDress = new PsRuneDress();
                mPsRuneDress.position =RUNE_Pres[index].Local;
                mPsRuneDress.id = RUNE_Pres[index].HaveRune;
                psrunes.Add(mPsRuneDress);
            }
        }
        Singleton<NetMessageSendManager>.Instance.SendAllRunePos(psrunes,RunePageIndex);
    }
    /// <summary>
    /// Returns false at the first unlocked slot whose Local has no key in the stored data or whose
    /// stored id differs from HaveRune, and true otherwise. Locked slots and extra stored keys are
    /// not checked. Example: slot 4 unlocked holding "x" while data["4"] is "" gives false.
    /// </summary>
    public bool ChectSentDressRune()
    {
        Dictionary<string, string> DicRune = GlobalBagManager.AllJsonRuneDic[RunePageIndexStr].data;
        for (int index = 0; index < RUNE_Pres.Length; index++)
        {
            if (RUNE_Pres[index].IsDeblocking)
            {
                if (DicRune.ContainsKey(RUNE_Pres[index].Local.ToString()))
                {
                    if (DicRune[RUNE_Pres[index].Local.ToString()] != RUNE_Pres[index].HaveRune)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Points every slot at the page. When MyRuneIDPos is empty, all slots are set locked and
    /// empty. Otherwise slot i reads key i + 1: a present key unlocks the slot with the stored id,
    /// and a missing key locks it. Stored ids found in the bag are added to DressingRuneList once,
    /// and nothing is removed from it here.
    /// </summary>
    public void InitBeginData(string index)
    {
        for (int i = 0; i < RUNE_Pres.Length; i++)
        {
            RUNE_Pres[i].SetRunePage(int.Parse(index));
        }
        if (GlobalBagManager.MyRuneIDPos == string.Empty)
        {
            for (int i = 0; i < RUNE_Pres.Length; i++)
            {
                RUNE_Pres[i].SetData(false, string.Empty);
            }
            return;
        }

        if (GlobalBagManager.AllJsonRuneDic.ContainsKey(index))
        {
            runedata = GlobalBagManager.AllJsonRuneDic[index].data;
        }
        else { Debug.LogError("字典不包含" + index);return; }

        for (int i = 0; i < RUNE_Pres.Length; i++)
        {
            // Keys are one-based slot numbers, so RUNE_Pres[0] reads key "1".
            string key = (i + 1) + string.Empty;
            if (runedata.ContainsKey(key))
            {
                string str = runedata[key];
                RUNE_Pres[i].SetData(true, str);
                if (str != string.Empty)
                {
                    int length = GlobalBagManager.BagRune.Count;
                    for (int j = 0; j <length ; j++)
                    {
                        if (str == GlobalBagManager.BagRune[j].id)
                        {
                            if (!GlobalBagManager.DressingRuneList.Contains(str))
                            {
                                GlobalBagManager.DressingRuneList.Add(str);
                            }
                        }
                    }
                }
            }
            else
            {
                RUNE_Pres[i].SetData(false, string.Empty);
            }
        }
    }

    /// <summary>
    /// On ret 0 it stores the returned idpos, refreshes the menu's red status if the menu exists,
    /// and sends a pending unlock. On ret 5, idpos is not stored but a pending unlock is still
    /// sent. Any other ret does nothing, and SendDeblockPos stays set.
    /// </summary>
    void RunePos(object obj)
    {
        GcRuneDress mGcRune = obj as GcRuneDress;
        if (mGcRune.ret == 0)
        {
            GlobalBagManager.MyRuneIDPos = mGcRune.idpos;
            if (MenuViewProxy.Instance!=null)
            {

                MenuViewProxy.Instance.ChangeRuneRedStatus();
            }
            if (SendDeblockPos)
            {
                Singleton<NetMessageSendManager>.Instance.SendRuneDeblocking(int.Parse(DeblockPos), RunePageIndex);
                Debug.Log("发送解锁位置" + DeblockPos);
                SendDeblockPos = false;
            }
            
           
        }
        else if (mGcRune.ret == 5)
        {
            Debug.Log(mGcRune.ret+"错误吗");
            if (SendDeblockPos)
            {
                Singleton<NetMessageSendManager>.Instance.SendRuneDeblocking(int.Parse(DeblockPos), RunePageIndex);
                Debug.Log("发送解锁位置" + DeblockPos);
                SendDeblockPos = false;
            }
            else
            {
                Debug.Log(mGcRune.ret + "错误吗");
            }
        }
    }

    /// <summary>
    /// Callback for the diamond-shortfall popup.
    /// </summary>
    void OpenPay()
    {
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>( UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true);
    }

    /// <summary>
    /// The payload's ToString gives the slot number, and RuneManager gives the cost type and
    /// amount. Types 1, 2 and 3 are checked against Money, Diamond and Crystal. A shortfall shows a
    /// tip, or for type 2 a popup offering OpenPay. Any other type returns without a message. If
    /// the balance is enough, a confirm popup runs SendDlockRune. Example: type 3, cost 50, Crystal
    /// 40 shows the tip and no confirm popup.
    /// </summary>
    void RunePosBeforeDeblock(object obj)
    {
        DeblockPos = obj.ToString();
        int vtype = Singleton<RuneManager>.Instance.GetValueType(DeblockPos);
        int Val = Singleton<RuneManager>.Instance.GetValue(DeblockPos);
        switch (vtype)
        {
            case 1:
                if (Singleton<PlayerInfoManager>.Instance.Money < Val)
                {
                    TipsProxy.Instance.SetData(TextData.NoMoney);
                    return;
                }
                break;
            case 2:
                if (Singleton<PlayerInfoManager>.Instance.Diamond < Val)
                {
                    PopNotProxy.Instance.SetData(TextData.Wating, TextData.Recharge, "解锁需要" + Val + GetValueStr(vtype) + "\n您的" + TextData.NoRMB, OpenPay);
                    return;
                }
                break;
            case 3:
                if (Singleton<PlayerInfoManager>.Instance.Crystal < Val)
                {
                    TipsProxy.Instance.SetData(TextData.NoResoures);
                    return;
                }
                break;
            default:
                return;
        }
        PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, "是否要以"+Val+GetValueStr(vtype)+"解锁符文", SendDlockRune);
    }


    /// <summary>
    /// When an upload is needed, the unlock is deferred through SendDeblockPos, so it goes out only
    /// once RunePos handles the upload's result.
    /// </summary>
    void SendDlockRune()
    {
        //如果 等于空的 或者检测镶嵌的符文 都正确 那么直接发送 否则发送所有
        if (GlobalBagManager.MyRuneIDPos != string.Empty&& ChectSentDressRune()==false)
        {
            SendDeblockPos = true;
            SendAllRunePos();
        }
        else
        {
            
            Singleton<NetMessageSendManager>.Instance.SendRuneDeblocking(int.Parse(DeblockPos), RunePageIndex);
        }
    }
    /// <summary>
    /// Maps a cost type to its unit label. Type 4 and unknown types give an empty string.
    /// </summary>
    string GetValueStr(int Vtype)
    {
        string str = string.Empty;

        if (Vtype == 1)
        {
            str = TextData.Glod;
        }
        else if (Vtype == 2)
        {
            str = TextData.RMB;
        }
        else if (Vtype == 3)
        {
            str = TextData.Cry;
        }
        else if (Vtype == 4)
        {
            str = string.Empty;
        }
        else if (Vtype == 5)
        {
            str = TextData.Essence;
        }

        return str;
    }

    /// <summary>
    /// On ret 0 it unlocks the widget at DeblockPos - 1 (slot 3 is RUNE_Pres[2]), closes the popup,
    /// stores the new idpos and reloads the slots from AllJsonRuneDic for the current page. Any
    /// other ret is only logged.
    /// </summary>
    void RunePosDeblock(object obj)
    {
        GcRunePos mGcRunePos = obj as GcRunePos;
        if (mGcRunePos.ret == 0)
        {
            RUNE_Pres[int.Parse(DeblockPos) - 1].SetLock();
            PopNotProxy.Instance.OnClose();

            GlobalBagManager.MyRuneIDPos = mGcRunePos.idpos;
            InitBeginData(RunePageIndexStr);
        }
        else
        {
            Debug.LogError(mGcRunePos.ret);
        }
    }

    /// <summary>
    /// Takes the picked rune's id and level. An empty slot gets the rune at once and marks it as in
    /// use. Picking the rune already in the slot does nothing. Otherwise a higher current level
    /// (ClickLV) asks for confirmation first. Example: a slot holding level 4 with a level-2 pick
    /// shows the popup, while a level-4 pick replaces at once.
    /// </summary>
    public  void GetRunePre(string obj,int lv=0)
    {
        ReplaceId = obj.ToString();
        if (ClickRunepres==string.Empty)
        {
            int length = GlobalBagManager.BagRune.Count;
            for (int i = 0; i < length ; i++)
            {
                if (GlobalBagManager.BagRune[i].id == ReplaceId)
                {
                    if (!GlobalBagManager.DressingRuneList.Contains(ReplaceId))
                    {
                        GlobalBagManager.DressingRuneList.Add(ReplaceId);
                    }
                    
                    break;
                }
            }
            // ClickRunepreLocal is one-based, hence the - 1. Dispatching Action_RunePreClick with
            // the new id tells listeners which rune now fills the slot.
            RUNE_Pres[ClickRunepreLocal - 1].SetData(true, ReplaceId);
            ClickRunepres = ReplaceId;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RunePreClick, ClickRunepres);
        }
        else
        {
            if (ClickRunepres==ReplaceId)
            {
                return;
            }
            else
            {
                //如果 当前符文的LV 大于替换符文的LV 那么提示替换
                if (ClickLV>lv)
                {
                    string name = string.Empty;
                   
                    int length = GlobalBagManager.BagRune.Count;
                    for (int i = 0; i < length; i++)
                    {
                        if (GlobalBagManager.BagRune[i].id == ReplaceId)
                        {
                            name = Singleton<DressDataManager>.Instance.GetDressByAsset(GlobalBagManager.BagRune[i].goodsId).name;
                            break;
                        }
                    }
                    PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, "是否要以" +name+"替换"+ClickName + "?", RePlaceRune);

                }
                else
                {
                    RePlaceRune();
                }
                
            }
        }
    }

    /// <summary>
    /// In one pass over the bag it adds the new id to DressingRuneList and removes the old one,
    /// each only when that id is found in the bag. It then updates the slot and closes PopNotProxy,
    /// which also runs when it was reached without a popup.
    /// </summary>
    void RePlaceRune()
    {
        int length = GlobalBagManager.BagRune.Count;
        for (int i = 0; i < length; i++)
        {
            if (GlobalBagManager.BagRune[i].id == ReplaceId)
            {
                if (!GlobalBagManager.DressingRuneList.Contains(ReplaceId))
                {
                    GlobalBagManager.DressingRuneList.Add(ReplaceId);
                }
            }
            if (GlobalBagManager.BagRune[i].id == ClickRunepres)
            {
                if (GlobalBagManager.DressingRuneList.Contains(ClickRunepres))
                {
                    GlobalBagManager.DressingRuneList.Remove(ClickRunepres);
                }
            }
        }
        RUNE_Pres[ClickRunepreLocal - 1].SetData(true, ReplaceId);
        ClickRunepres = ReplaceId;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RunePreClick, ClickRunepres);
        PopNotProxy.Instance.OnClose();
    }

    /// <summary>
    /// Removes duplicate dress ids, so several runes of one kind share a single row, in info's
    /// highest-level-first order. Example: three runes of dress A and one of B give [A, B]; rows 0
    /// and 1 open and rows 2 to 9 close. With more than ten kinds, only the first ten are shown.
    /// </summary>
    void GetReplaceRune()
    {
    
        if (tee.Count>0)
        {
            tee.Clear();
        }
        for (int i = 0; i < info.Count; i++)
        {
             string id= Singleton<DressDataManager>.Instance.GetIDByAsset(info[i].goodsId);
            if (!tee.Contains(id))
            {
                tee.Add(id);
            }
        }


        if (RuneReplacePres.Length >= tee.Count)
        {
            for (int i = 0; i < tee.Count; i++)
            {

                RuneReplacePres[i].OnOpen();
                RuneReplacePres[i].SetData(tee[i]);
            }
            for (int i = tee.Count; i < RuneReplacePres.Length; i++)
            {
                RuneReplacePres[i].OnClose();
            }
        }
        else
        {
        
            for (int i = 0; i < RuneReplacePres.Length; i++)
            {
               
                RuneReplacePres[i].OnOpen();
                RuneReplacePres[i].SetData(tee[i]);
            }
        }

    }

    /// <summary>
    /// Passes the same position to every slot; it is called with 0 wherever the selection is
    /// cleared.
    /// </summary>
    void SetClick(int  Pos=0)
    {
        for (int i = 0; i < RUNE_Pres.Length; i++)
        {
            RUNE_Pres[i].SetClick(Pos);
        }
    }
    /// <summary>
    /// Gives the clicked slot's Location to every slot, and each slot's SetNullRune receives it.
    /// </summary>
    public  void SetRunePreDemount()
    {
        for (int i = 0; i < RUNE_Pres.Length; i++)
        {
            RUNE_Pres[i].SetNullRune(ClickRunepreLocal);
        }
    }
    /// <summary>
    /// Handles Action_ClickRunePre with a RunePre payload. It swaps the property panel for the
    /// change panel, copies the clicked slot's fields and rebuilds the candidate list. It then
    /// picks one of four layouts: empty or filled slot, each with or without candidates.
    /// </summary>
    void SetChangeBG(object obj)
    {

        if (!mFabricationView._changebg.activeInHierarchy)
        {
            mFabricationView._changebg.SetActive(true);
        }
        if (mFabricationView._propertybg.activeInHierarchy)
        {
            mFabricationView._propertybg.SetActive(false);
        }

        RunePre mrunepre = (RunePre)obj;
        ClickRunepres = mrunepre.id;
        ClickRunepreType = mrunepre.type;
        ClickRunepreLocal = mrunepre.loacl;
        ClickName = mrunepre.name;
        ClickDressID = mrunepre.dressid;
        ClickLV = mrunepre.Lv;
        GetRunePresByID();
        SetClick(ClickRunepreLocal);
        // Empty slot: the current-rune card is hidden and the list uses the taller Top layout.
        if (ClickRunepres == string.Empty)
        {
            if (info.Count > 0)
            {
                GetReplaceRune();
                mReplacePres.OnClose();
                // The get-rune button is shown only when there are no candidates to list.
                mFabricationView._getrunebtn.SetActive(false);
                mFabricationView._chasv.gameObject.SetActive(true);
                mFabricationView._changedes.gameObject.transform.localPosition = labTop;
                SvReplacePanel.finalClipRegion = PanelTop;

                mFabricationView._changedes.text = "可镶嵌符文";
                // The scroll view is reset and the grid marked for reposition before the view is
                // moved, so the new contents start at the top of the resized clip region.
                mFabricationView._chasv.ResetPosition();



                mFabricationView._chagrid.repositionNow = true;
                mFabricationView._chasv.transform.localPosition = SvTop;
            }
            else
            {
                mFabricationView._changedes.gameObject.transform.localPosition = labTop;
                mFabricationView._changedes.text = "无镶嵌符文";
                mReplacePres.OnClose();
                mFabricationView._getrunebtn.SetActive(true);
                mFabricationView._chasv.gameObject.SetActive(false);
            }
        }
        else
        {
            // Filled slot: the current-rune card shows ClickDressID and ClickRunepres above a
            // shorter list.
            mReplacePres.OnOpen();
            mReplacePres.SetData(ClickDressID, ClickRunepres);
            if (info.Count>0)
            {
                GetReplaceRune();
                mFabricationView._getrunebtn.SetActive(false);
                mFabricationView._chasv.gameObject.SetActive(true);
                mFabricationView._changedes.gameObject.transform.localPosition = labreplace;
                SvReplacePanel.finalClipRegion = Panelreplace;

                mFabricationView._changedes.text = "可替换符文";
                mFabricationView._chasv.ResetPosition();
            


                mFabricationView._chagrid.repositionNow = true;
                mFabricationView._chasv.transform.localPosition = Svreplace;
            }
            else
            {
                mFabricationView._changedes.gameObject.transform.localPosition = labreplace;
                mFabricationView._changedes.text = "无替换符文";
                mFabricationView._getrunebtn.SetActive(true);
                mFabricationView._chasv.gameObject.SetActive(false);
            }
        }
       
    }

    /// <summary>
    /// Removes the four listeners added in OnOpen, so later events no longer reach this proxy.
    /// </summary>
    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RunePosBeforeDeblock, RunePosBeforeDeblock);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ClickRunePre, SetChangeBG);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RunePosDeblock, RunePosDeblock);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RunePos, RunePos);
         
        base.OnClose();
    }

    /// <summary>
    /// Calls OnClose first so the listeners are gone before the child proxies are destroyed. The
    /// proxy arrays are then nulled, and Instance is cleared after base.OnDestroy.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnClose();

        mSlectRune.OnDestroy();
        mDeployRune.OnDestroy();
        int length1 = RUNE_Pres.Length;
        for (int i = 0; i <length1; i++)
        {
            RUNE_Pres[i].OnDestroy();
            RUNE_Pres[i] = null;
        }
        RUNE_Pres = null;
        int length2 = RuneDatapres.Length;
        for (int i = 0; i < length2; i++)
        {
            RuneDatapres[i].OnDestroy();
            RuneDatapres[i] = null;
        }
        RuneDatapres = null;
        int length3 = RuneReplacePres.Length;
        for (int i = 0; i < length3; i++)
        {
            RuneReplacePres[i].OnDestroy();
            RuneReplacePres[i] = null;
        }
        RuneReplacePres = null;
        mReplacePres.OnDestroy();
        mReplacePres = null;

        base.OnDestroy();
        Instance = null;
        mFabricationView = null;
    }

}

/// <summary>
/// Fetches each widget from the skin by the field's own name; an `as` cast leaves the field null
/// when the stored object is of another type.
/// </summary>
public class MakeRunePropertyPresView : BaseScriptView
{

    public GameObject _this;
    public UISprite _runespr;
   
    public UISprite _lv;
  
    public UILabel _properties1;
   
    public UILabel _properties2;
   
    public UILabel _name;
   
    public UILabel _num;

    public MakeRunePropertyPresView(GameObject viewObj)
        : base(viewObj)
    {

        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _runespr = _viewSkin.GetSingleProperty("_runespr") as UISprite;
        _lv = _viewSkin.GetSingleProperty("_lv") as UISprite;
        _properties1 = _viewSkin.GetSingleProperty("_properties1") as UILabel;
        _properties2 = _viewSkin.GetSingleProperty("_properties2") as UILabel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _num = _viewSkin.GetSingleProperty("_num") as UILabel;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
