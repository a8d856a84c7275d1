/*
 * Drives one row of the rune-page deployment screen: a game-mode label and a dropdown for picking
 * which rune page that mode uses. SetRommtType fixes the mode and its string key, and it must run
 * before SetData, because SetData looks up PsRoomTypeStr. SetData reads the stored page for that
 * key from GlobalBagManager.RuneDeploytDic, seeding four modes with page "0" when the dictionary
 * is null or empty. It then fills the four dropdown slots from AllJsonRuneDic. Clicking a slot
 * highlights it, closes the list and records its page key in SelectIndex.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Protocol;

public class RuneDeployItemView : BaseScriptView
{
    public UILabel _name;
    public UILabel _slect;

    public GameObject _Xl;
    public UISprite _XlBG;

    public UISprite _slect1;
    public UISprite _slect2;
    public UISprite _slect3;
    public UISprite _slect4;

    public UILabel _slect1Lab;
    public UILabel _slect2Lab;
    public UILabel _slect3Lab;
    public UILabel _slect4Lab;
    public RuneDeployItemView(GameObject viewObj)
        : base(viewObj)
    {
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _slect = _viewSkin.GetSingleProperty("_slect") as UILabel;

        // _Xl is the toggle that opens the list, _XlBG the list background that holds the four
        // slots.
        _Xl = _viewSkin.GetSingleProperty("_Xl") as GameObject;
        _XlBG = _viewSkin.GetSingleProperty("_XlBG") as UISprite;

        _slect1 = _viewSkin.GetSingleProperty("_slect1") as UISprite;
        _slect2 = _viewSkin.GetSingleProperty("_slect2") as UISprite;
        _slect3 = _viewSkin.GetSingleProperty("_slect3") as UISprite;
        _slect4 = _viewSkin.GetSingleProperty("_slect4") as UISprite;

        _slect1Lab = _viewSkin.GetSingleProperty("_slect1Lab") as UILabel;
        _slect2Lab = _viewSkin.GetSingleProperty("_slect2Lab") as UILabel;
        _slect3Lab = _viewSkin.GetSingleProperty("_slect3Lab") as UILabel;
        _slect4Lab = _viewSkin.GetSingleProperty("_slect4Lab") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class RuneDeployItemViewData : IMessageHandler, IUIData
{
    public RuneDeployItemViewData()
    {

    }
    #region interface imp

    public void RegistMessageHandler()
    {

    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            default:
                break;
        }
    }
    #endregion
}

public class RuneDeployItemProxy : BaseViewProxy
{
    RuneDeployItemView mRuneDeployItemView;
    RuneDeployItemViewData mRuneDeployItemViewData;

    public PsRoomType RoomType;

    /// <summary>
    /// mLab, mOBJ and mSelectID are parallel: index i in each refers to the same dropdown slot.
    /// </summary>
    UILabel[] mLab = new UILabel[4];
    UISprite[] mOBJ = new UISprite[4];
    /// <summary>
    /// Page keys in the order AllJsonRuneDic enumerates them, rebuilt on each SetData.
    /// </summary>
    List<string> mSelectID = new List<string>();

    /// <summary>
    /// Height of one dropdown slot in pixels, used to size the list background.
    /// </summary>
    int Height = 60;

    /// <summary>
    /// Maps each page key to its stored name, which is empty for unnamed pages.
    /// </summary>
    Dictionary<string, string> Slects = new Dictionary<string, string>();

    public string PsRoomTypeStr = string.Empty;
    /// <summary>
    /// Stays "-1" until SetData finds the stored page for this mode or a slot is clicked.
    /// </summary>
    public string SelectIndex = "-1";
    public override void OnInit(GameObject obj)
    {
        mView = new RuneDeployItemView(obj);
        mRuneDeployItemView = mView as RuneDeployItemView;

        UIEventListener.Get(mRuneDeployItemView._Xl).onClick += OnClickXL;

        UIEventListener.Get(mRuneDeployItemView._slect1.gameObject).onClick += OnClickslect1;
        UIEventListener.Get(mRuneDeployItemView._slect2.gameObject).onClick += OnClickslect2;
        UIEventListener.Get(mRuneDeployItemView._slect3.gameObject).onClick += OnClickslect3;
        UIEventListener.Get(mRuneDeployItemView._slect4.gameObject).onClick += OnClickslect4;
        mLab[0] = mRuneDeployItemView._slect1Lab;
        mLab[1] = mRuneDeployItemView._slect2Lab;
        mLab[2] = mRuneDeployItemView._slect3Lab;
        mLab[3] = mRuneDeployItemView._slect4Lab;

        mOBJ[0] = mRuneDeployItemView._slect1;
        mOBJ[1] = mRuneDeployItemView._slect2;
        mOBJ[2] = mRuneDeployItemView._slect3;
        mOBJ[3] = mRuneDeployItemView._slect4;

        OnOpen();
    }

    void OnClickslect1(GameObject go)
    {
        SetSlectBtn(0);
    }
    void OnClickslect2(GameObject go)
    {
        SetSlectBtn(1);
    }
    void OnClickslect3(GameObject go)
    {
        SetSlectBtn(2);
    }
    void OnClickslect4(GameObject go)
    {
        SetSlectBtn(3);
    }

    /// <summary>
    /// Needs SetData to have filled mSelectID first, so that the index has a page key. Only the
    /// clicked slot gets the pitched sprite, and its label is copied into the header.
    /// </summary>
    void SetSlectBtn(int index)
    {
        for(int i = 0;i < mLab.Length ;i++)
        {
            if(i == index)
            {
                mRuneDeployItemView._slect.text = mLab[i].text;
                mOBJ[i].spriteName = TextData.SetGamePitchSpr;
            }
            else
            {
                mOBJ[i].spriteName = TextData.SetGameNoPitchSpr;
            }
        }
        mRuneDeployItemView._XlBG.gameObject.SetActive(false);
        // The chosen key is only kept here; this method does not write it back to RuneDeploytDic.
        SelectIndex = mSelectID[index];
    }

    /// <summary>
    /// Lets a caller close an open dropdown without changing the selection.
    /// </summary>
    public void OnClickBox()
    {
        mRuneDeployItemView._XlBG.gameObject.SetActive(false);
    }
    void OnClickXL(GameObject go)
    {
        // Toggles the list, so a second click on _Xl closes it.
        if (mRuneDeployItemView._XlBG.gameObject.activeInHierarchy)
        {
            mRuneDeployItemView._XlBG.gameObject.SetActive(false);
        }
        else
        {
            mRuneDeployItemView._XlBG.gameObject.SetActive(true);
        }
    }

    public void SetData()
    {
        // Seeding covers both a null and an empty dictionary, but not one that holds other keys
        // without this mode.
        if(GlobalBagManager.RuneDeploytDic == null || GlobalBagManager.RuneDeploytDic.Count < 1)
        {
            if (GlobalBagManager.RuneDeploytDic == null)
            {
                GlobalBagManager.RuneDeploytDic = new Dictionary<string, string>();
            }
            // Keys are the numeric enum value as a string, the same form SetRommtType stores in
            // PsRoomTypeStr.
            GlobalBagManager.RuneDeploytDic.Add((((int)(PsRoomType.PUBG))).ToString(), "0");
            GlobalBagManager.RuneDeploytDic.Add((((int)(PsRoomType.MATCH))).ToString(), "0");
            GlobalBagManager.RuneDeploytDic.Add((((int)(PsRoomType.FIGHT))).ToString(), "0");
            GlobalBagManager.RuneDeploytDic.Add((((int)(PsRoomType.ITEM))).ToString(), "0");
        }
        if (GlobalBagManager.RuneDeploytDic.ContainsKey(PsRoomTypeStr))
        {
            SelectIndex = GlobalBagManager.RuneDeploytDic[PsRoomTypeStr];
            // The stored page key must exist in AllJsonRuneDic, or the indexer throws.
            if (string.IsNullOrEmpty(GlobalBagManager.AllJsonRuneDic[SelectIndex].name))
            {
                // An unnamed page shows the fixed label plus the key plus one, e.g. key "0" shows
                // page 1.
                mRuneDeployItemView._slect.text = "符文页" + (int.Parse(SelectIndex) + 1);
            }
            else
            {
                mRuneDeployItemView._slect.text = GlobalBagManager.AllJsonRuneDic[SelectIndex].name;
            }
        }
        else
        {
            // An unknown mode only logs; the header and SelectIndex keep their previous values.
            Debug.LogError("字典没有这个类型" + PsRoomTypeStr);
        }

        // With no pages at all, the slots and list height keep whatever an earlier call set.
        if(GlobalBagManager.AllJsonRuneDic.Count > 0)
        {
            Slects.Clear();
            mSelectID.Clear();
            int count = 0;
            foreach(string s in GlobalBagManager.AllJsonRuneDic.Keys)
            {
                mSelectID.Add(s);
                Slects.Add(s, GlobalBagManager.AllJsonRuneDic[s].name);
                mOBJ[count].gameObject.SetActive(true);
                if (string.IsNullOrEmpty(GlobalBagManager.AllJsonRuneDic[s].name))
                {
                    mLab[count].text = "符文页" + (int.Parse(s) + 1);
                }
                else
                {
                    mLab[count].text = GlobalBagManager.AllJsonRuneDic[s].name;
                }
                count++;
            }

            // Hides the leftover slots, e.g. 2 pages hide slots 2 and 3.
            for(int i = count;i < mOBJ.Length; i++)
            {
                mOBJ[i].gameObject.SetActive(false);
            }

            // e.g. 3 pages give 60 * 3 + 4 = 184 pixels.
            mRuneDeployItemView._XlBG.height = Height * count + 4;
        }
    }

    public void SetRommtType(PsRoomType room)
    {
        RoomType = room;
        PsRoomTypeStr = ((int)room).ToString();
        // Values other than these four modes leave the name label unchanged.
        switch (room)
        {
            case PsRoomType.ITEM:
                mRuneDeployItemView._name.text = "道具模式";
                break;
            case PsRoomType.PUBG:
                mRuneDeployItemView._name.text = "逃亡模式";
                break;
            case PsRoomType.MATCH:
                mRuneDeployItemView._name.text = "5V5模式";
                break;
            case PsRoomType.FIGHT:
                mRuneDeployItemView._name.text = "3V3模式";
                break;
        }
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mRuneDeployItemView = null;
        mRuneDeployItemViewData = null;
    }
}
