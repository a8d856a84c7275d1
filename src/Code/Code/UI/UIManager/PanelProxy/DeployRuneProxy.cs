/*
 * Drives a rune deployment panel that holds four item proxies, one per room type, and sends the
 * chosen selection through NetMessageSendManager. OnInit builds the view, sizes its background
 * from the scaled screen, wires the click handlers, creates the items and gives each one its room
 * type, then ends by calling OnClose. Opening refreshes every item and listens for the rune-set
 * event, which refreshes them again; closing stops listening. The left button and a click on the
 * background save a room-type-to-selection map as JSON in GlobalBagManager, send it and close the
 * panel, while the right button sends all zeros and leaves the panel open.
 */
using FrameBase;
using LitJson;
using Protocol;
using System.Collections.Generic;
using UnityEngine;

public class DeployRuneProxy : FrameBase.BaseViewProxy
{
    DeployRuneView mDeployRuneView;

    DeployRuneViewData mDeployRuneViewData;

    /// <summary>
    /// Indices 0 to 3 match _item0 to _item3 and the room types ITEM, PUBG, FIGHT and MATCH set in
    /// OnInit; every loop here assumes that all four entries are filled.
    /// </summary>
    RuneDeployItemProxy[] mRuneItens = new RuneDeployItemProxy[4]; 

    /// <summary>
    /// Scratch map reused by the save handlers; clearing it before each build stops repeated clicks
    /// from hitting Add's duplicate-key exception.
    /// </summary>
    Dictionary<string, string> TmpRuneDic = new Dictionary<string, string>();

   public DeployRuneProxy()
    {

    }


    public override void OnInit(GameObject obj)
    {
        
        mView = new DeployRuneView(obj);
        mDeployRuneView = mView as DeployRuneView;

        float mScalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();

        // Screen pixels times the UIManager scale factor, rounded up; for example, a
        // 1080-pixel-high screen with factor 0.5 gives a height of 540.
        mDeployRuneView._bg.height = Mathf.CeilToInt(Screen.height * mScalePre);
        mDeployRuneView._bg.width= Mathf.CeilToInt(Screen.width * mScalePre); 

        UIEventListener.Get(mDeployRuneView._bg.gameObject).onClick += OnCLickBG;

        UIEventListener.Get(mDeployRuneView._leftbtn.gameObject).onClick += OnCLickLeftBtn;

        UIEventListener.Get(mDeployRuneView._rightbtn.gameObject).onClick += OnCLickRightBtn;

        UIEventListener.Get(mDeployRuneView._box).onClick += OnClickBox;


        UIEventListener.Get(mDeployRuneView._item0box).onClick += OnClickItem0Box;

        UIEventListener.Get(mDeployRuneView._item1box).onClick += OnClickItem1Box;

        UIEventListener.Get(mDeployRuneView._item2box).onClick += OnClickItem2Box;

        UIEventListener.Get(mDeployRuneView._item3box).onClick += OnClickItem3Box;






        // The items must exist before the loop below, which calls into each slot.
        InitItem(mDeployRuneView._item0, 0);
        InitItem(mDeployRuneView._item1, 1);
        InitItem(mDeployRuneView._item2, 2);
        InitItem(mDeployRuneView._item3, 3);
        // The index fixes each slot's room type; an index past 3 would get no type, only an error
        // log, yet SetData would still run for it.
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            if (i == 0)
            {
                mRuneItens[i].SetRommtType(PsRoomType.ITEM);
            }
            else if (i == 1)
            {
                mRuneItens[i].SetRommtType(PsRoomType.PUBG);
            }
            else if (i == 2)
            {
                mRuneItens[i].SetRommtType(PsRoomType.FIGHT);
            }
            else if (i == 3)
            {
                mRuneItens[i].SetRommtType(PsRoomType.MATCH);
            }
            else
            {
                Debug.LogError("新加模式");
            }
            mRuneItens[i].SetData();
        }
        // Initialisation ends in the closed state, which removes any Action_RuneSet listener; only
        // OnOpen adds that listener.
        OnClose();
    }

    /// <summary>
    /// A click on the shared box is passed on to every item.
    /// </summary>
    void OnClickBox(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            mRuneItens[i].OnClickBox();
        }
    }


    /// <summary>
    /// A click on item N's box is passed to the other three items but not to item N; the four
    /// handlers differ only in the skipped index, so item 2, for example, notifies items 0, 1 and
    /// 3.
    /// </summary>
    void OnClickItem0Box(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            if(i==0)
            {
                continue;
            }
            mRuneItens[i].OnClickBox();
        }
    }

    void OnClickItem1Box(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            if (i == 1)
            {
                continue;
            }
            mRuneItens[i].OnClickBox();
        }
    }

    void OnClickItem2Box(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            if (i == 2)
            {
                continue;
            }
            mRuneItens[i].OnClickBox();
        }
    }

    void OnClickItem3Box(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            if (i == 3)
            {
                continue;
            }
            mRuneItens[i].OnClickBox();
        }
    }






    /// <summary>
    /// Maps each item's room-type string to its current SelectIndex, serialises the map with
    /// LitJson, stores the text as the global rune deployment, sends it and closes; if two items
    /// had the same room-type string, Add would throw before anything is sent.
    /// </summary>
    void OnCLickLeftBtn(GameObject go)
    {
        TmpRuneDic.Clear();
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            TmpRuneDic.Add(mRuneItens[i].PsRoomTypeStr, mRuneItens[i].SelectIndex);
        }

        string DicJson = JsonMapper.ToJson(TmpRuneDic);
        GlobalBagManager.RuneDeployStr = DicJson;
        Debug.Log("符文配置" + DicJson);

        Singleton<NetMessageSendManager>.Instance.SendRuneSet(DicJson);

        mDeployRuneView.Close();
    }

    /// <summary>
    /// Does the same save and close as the left button, so dismissing the panel through the
    /// background also commits the current selections.
    /// </summary>
    void OnCLickBG(GameObject go)
    {

        TmpRuneDic.Clear();
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            TmpRuneDic.Add(mRuneItens[i].PsRoomTypeStr, mRuneItens[i].SelectIndex);
        }

        string DicJson = JsonMapper.ToJson(TmpRuneDic);
        GlobalBagManager.RuneDeployStr = DicJson;
        Debug.Log("符文配置" + DicJson);

        Singleton<NetMessageSendManager>.Instance.SendRuneSet(DicJson);
        mDeployRuneView.Close();
    }


    /// <summary>
    /// Maps every room type to "0", then stores and sends the result, but neither closes the panel
    /// nor refreshes the items; they show the reset only when SetData runs again, such as on
    /// Action_RuneSet or the next OnOpen.
    /// </summary>
    void OnCLickRightBtn(GameObject go)
    {
        TmpRuneDic.Clear();
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            TmpRuneDic.Add(mRuneItens[i].PsRoomTypeStr, "0");
        }

        string DicJson = JsonMapper.ToJson(TmpRuneDic);
        GlobalBagManager.RuneDeployStr = DicJson;
        Debug.Log("符文配置" + DicJson);

        Singleton<NetMessageSendManager>.Instance.SendRuneSet(DicJson);

    }


    /// <summary>
    /// Creates the item proxy, initialises it on the given object and stores it at the index,
    /// replacing any earlier proxy there.
    /// </summary>
    void InitItem(GameObject go,int index)
    {
        RuneDeployItemProxy mRuneDeployItemProxy = new RuneDeployItemProxy();

        mRuneDeployItemProxy.OnInit(go);

        mRuneItens[index]= mRuneDeployItemProxy;
    }


    /// <summary>
    /// Ignores its argument and reloads the data of all four items.
    /// </summary>
    void RuneSet(object obj)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            mRuneItens[i].SetData();
        }
    }

    public override void OnOpen()
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            mRuneItens[i].SetData();
        }
        // Added after the refresh; OnClose must remove it, or the handler would keep running while
        // the panel is closed.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RuneSet, RuneSet);
        base.OnOpen();
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RuneSet, RuneSet);
        base.OnClose();
    }

    /// <summary>
    /// OnClose runs first to drop the event listener, then each item is destroyed and cleared and
    /// the array is nulled, so any later call into a loop here would fail on the null array.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        for (int i = 0, imax = mRuneItens.Length; i < imax; i++)
        {
            mRuneItens[i].OnDestroy();
            mRuneItens[i] = null;
        }
        mRuneItens = null;

        base.OnDestroy();
        mDeployRuneView = null;
        mDeployRuneViewData = null;
    }

}
