/*
 * Drives a selection panel of up to five rune-page items plus a pop-up description panel of up to
 * twelve property labels. OnInit builds the view, sizes the background to the scaled screen,
 * creates the item proxies and caches the labels, then calls OnClose so the panel starts closed.
 * OnOpen registers two event handlers that OnClose and OnDestroy remove, and refreshes the items
 * through SetData. The unlock and rename events write results into GlobalBagManager before
 * redrawing. SetDesBGState fills the labels from FabricationProxy's NowData for a given index. The
 * static Instance is set during OnInit and cleared in OnDestroy.
 */
using UnityEngine;
using FrameBase;
using Protocol;
/// <summary>
/// description: SelectRune_view的代理;
/// </summary>
public class SelectRuneProxy : FrameBase.BaseViewProxy
{
    /// <summary>
    /// Same object as mView, held with its concrete type so the named controls can be reached
    /// without casting each time.
    /// </summary>
    private SelectRuneView mSelectRuneView;//View这种对象本身就是Scrpt 所以不需要脚本类
    public static SelectRuneProxy Instance;
    /// <summary>
    /// One proxy per prefab slot _item0 to _item4. Slot i shows rune page i, and slots at or beyond
    /// the page count are closed.
    /// </summary>
    private RuneSelectItemProxy[] mRuneItens = new RuneSelectItemProxy[5];
    public override void OnInit(GameObject obj)
    {

        mView = new SelectRuneView(obj);
        mSelectRuneView = mView as SelectRuneView;
        // The background is stretched to the screen size times this scale, rounded up. For
        // example, 1080 × 0.75 gives a height of 810.
        float temp = UIManager.Instance.GetScalePre();
        mSelectRuneView._bg.height = Mathf.CeilToInt(Screen.height * temp);
        mSelectRuneView._bg.width = Mathf.CeilToInt(Screen.width * temp);
        UIEventListener.Get(mSelectRuneView._bg.gameObject).onClick += OnCLickBG;

        // Items must be created before the page-count loop below, which calls OnClose on
        // mRuneItens entries.
        InitItem(mSelectRuneView._item0, 0);
        InitItem(mSelectRuneView._item1, 1);
        InitItem(mSelectRuneView._item2, 2);
        InitItem(mSelectRuneView._item3, 3);
        InitItem(mSelectRuneView._item4, 4);

        DataLab[0] = mSelectRuneView._label0;
        DataLab[1] = mSelectRuneView._label1 ;
        DataLab[2] = mSelectRuneView._label2 ;
        DataLab[3] = mSelectRuneView._label3 ;
        DataLab[4] = mSelectRuneView._label4 ;
        DataLab[5] = mSelectRuneView._label5 ;
        DataLab[6] = mSelectRuneView._label6 ;
        DataLab[7] = mSelectRuneView._label7 ;
        DataLab[8] = mSelectRuneView._label8 ;
        DataLab[9] = mSelectRuneView._label9 ;
        DataLab[10] = mSelectRuneView._label10;
        DataLab[11] = mSelectRuneView._label11;
        // When the manager reports more pages than the five slots, only an error is logged and
        // every slot is left as created.
        int num = Singleton<RunePageManager>.Instance.GetNum();
        if (num <= mRuneItens.Length)
        {
            for (int i = num; i < mRuneItens.Length; i++)
            {
                mRuneItens[i].OnClose();
            }
        }
        else
        {
            UnityEngine.Debug.LogError("表里的符文页比Item多");
        }
        Instance = this;
        // Starts closed, and also removes any listeners, so the first OnOpen registers them
        // exactly once.
        OnClose();
    }

    /// <summary>
    /// Returns true when the description panel is not active in the hierarchy, and false when it is
    /// showing.
    /// </summary>
    public bool GetDesBGState()
    {
        if (mSelectRuneView._desPanel.gameObject.activeInHierarchy)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// With state true, NowData for index is loaded and each key|value pair is formatted into a
    /// label in enumeration order, up to twelve. With state false, the panel is only hidden.
    /// </summary>
    public void SetDesBGState(bool state,int index=0)
    {
        if (state)
        {
            FabricationProxy.Instance.GetRuneLvAndData(index);
            int realnum = 0;
            foreach (var item in FabricationProxy.Instance.NowData.Keys)
            {
                // Entries beyond the twelfth are dropped.
                if (realnum >= DataLab.Length)
                {
                    break;
                }
                else
                {
                    string tempstr = item + "|" + FabricationProxy.Instance.NowData[item];
                    DataLab[realnum].gameObject.SetActive(true);
                    DataLab[realnum].text = RuneDataContrast.GetPropertyByID(tempstr, false);
                    realnum++;
                }
            }
            if (realnum < DataLab.Length)
            {
                for (int i = realnum; i < DataLab.Length; i++)
                {
                    DataLab[i].gameObject.SetActive(false);
                }
                // Two rows of base height plus one row per pair of labels. With 5 labels this is
                // 2*55 + (5/2)*55 = 220, since integer division drops the odd label.
                mSelectRuneView._desbg.height = 2 * Labheight + (realnum / 2) * Labheight;
                // With no data, the first label is shown again with a prompt text so the panel is
                // not empty.
                if (realnum == 0)
                {
                    DataLab[0].gameObject.SetActive(true);
                    DataLab[0].text = "请装配符文";
                }
            }
            Debug.Log("几次");
            mSelectRuneView._desPanel.gameObject.SetActive(true);
        }
        else
        {
            mSelectRuneView._desPanel.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 节省每次SetActive时创建数据消耗
    /// </summary>
    private UILabel[] DataLab = new UILabel[12];
    /// <summary>
    /// 制作方便
    /// </summary>
    private int Labheight = 55;
    /// <summary>
    /// Clicking the full-screen background closes the view.
    /// </summary>
    private void OnCLickBG(GameObject go)
    {
        mSelectRuneView.Close();
    }

    /// <summary>
    /// Creates an item proxy bound to the given prefab object and stores it at its page slot.
    /// </summary>
    private void InitItem(GameObject go,int index)
    {
        RuneSelectItemProxy itempro = new RuneSelectItemProxy();
        itempro.OnInit(go);
        mRuneItens[index] = itempro;
    }
    public override void OnOpen()
    {
        // The scroll view goes one depth above this panel and the description panel two above, so
        // the description always draws over the items.
        mSelectRuneView._ScrollView.depth = mSelectRuneView._thisPanel.depth + 1;
        mSelectRuneView._desPanel.depth = mSelectRuneView._thisPanel.depth + 2;
        mSelectRuneView._desPanel.gameObject.SetActive(false);
        // Registered here and removed in OnClose; a second OnOpen without a close in between would
        // add them again.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RunePage, OpenRunePage);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RuneName, RuneName);
        SetData();
        base.OnOpen();
    }
    /// <summary>
    /// Result 0 means the page unlocked. The new idpos is stored globally before SetData, so the
    /// redraw sees the new page. Any other result is only logged.
    /// </summary>
    private void OpenRunePage(object obj)
    {
        GcRunePage msg = obj as GcRunePage;
        if (msg.result == 0)
        {
            UnityEngine.Debug.Log("成功解锁" + msg.idpos);
            GlobalBagManager.MyRuneIDPos = msg.idpos;
            SetData();
        }
        else
        {
            UnityEngine.Debug.LogError("符文页解锁错误码" + msg.result);
        }
    }
    /// <summary>
    /// Result 0 leads to ChangeNameData; any other result is only logged.
    /// </summary>
    private void RuneName(object obj)
    {
        GcRuneName msg = obj as GcRuneName;
        if (msg.result == 0)
        {
            UnityEngine.Debug.Log("收到名字");
            ChangeNameData();
        }
        else
        {
            UnityEngine.Debug.LogError("符文页名字" + msg.result);
        }
    }
    /// <summary>
    /// Closes the slots past the current page count, then opens slots 0 to num-1 and binds each to
    /// its page index.
    /// </summary>
    private void SetData()
    {
        int num = Singleton<RunePageManager>.Instance.GetNum();
        if (num <= mRuneItens.Length)
        {
            for (int i = num; i < mRuneItens.Length; i++)
            {
                mRuneItens[i].OnClose();
            }
            for (int i = 0; i < num; i++)
            {
                mRuneItens[i].OnOpen();
                mRuneItens[i].SetData(i);
            }
        }
        else
        {
            UnityEngine.Debug.LogError("表里的符文页比Item多");
        }
    }
    /// <summary>
    /// Items whose CanBtn is false have their pending ChnageName written to the global rune
    /// dictionary under RuneIndexStr. Every item is then redrawn, and FabricationProxy is told so
    /// its page name updates.
    /// </summary>
    private void ChangeNameData()
    {
        int num = Singleton<RunePageManager>.Instance.GetNum();
        for (int i = 0; i < num; i++)
        {
            //设置的
            if (mRuneItens[i].CanBtn == false)
            {
                GlobalBagManager.AllJsonRuneDic[mRuneItens[i].RuneIndexStr].name = mRuneItens[i].ChnageName;
            }
            mRuneItens[i].SetData(i);
        }
        FabricationProxy.Instance.ChangeRunePageName();
    }
    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RunePage, OpenRunePage);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RuneName, RuneName);
        base.OnClose();
    }

    /// <summary>
    /// OnClose runs first so the event handlers are removed before the items and Instance are
    /// released.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        int templength = mRuneItens.Length;
        for (int i = 0; i < templength; i++)
        {
            mRuneItens[i].OnDestroy();
            mRuneItens[i] = null;
        }
        mRuneItens = null;
        base.OnDestroy();
        Instance = null;
        mSelectRuneView = null;
    }


}
