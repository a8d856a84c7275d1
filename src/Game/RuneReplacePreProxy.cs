/*
 * Shows one rune card and lets the player slide it sideways to reveal a demount button. SetData
 * with only a dress id fills the card for a rune type in the bag and counts its spare copies.
 * SetData with an id fills it for one equipped rune and enables pressing. OnPressThis reads the
 * horizontal drag between press and release and starts MoveLeftPre or MoveRightPre through
 * TimeEventManger; these move the card in 30-unit steps and unregister themselves at the end.
 * Clicks and demount presses are forwarded to FabricationProxy.Instance.
 */
using FrameBase;
using UnityEngine;

public class RuneReplacePreProxy : BaseViewProxy
{
    private RuneReplacePreView mRuneReplacePreView;

    /// <summary>
    /// Pointer position captured when a press starts; it is compared with the pointer on release.
    /// </summary>
    private Vector3 MouesePos;
    /// <summary>
    /// Rest position, taken once in OnInit; every slide offset is measured from it.
    /// </summary>
    private Vector3 MviewPos;
    /// <summary>
    /// Enables dragging and the demount button. It is set true by the two-argument SetData and
    /// reset to false by the one-argument SetData and by OnOpen.
    /// </summary>
    private bool CanPress;
    public string DressID;

    private int Num;
    private string Ids;

    /// <summary>
    /// False while a press or a slide is in progress, so a new press does not overwrite MouesePos.
    /// It returns to true on a release that starts no slide, or when a slide ends.
    /// </summary>
    private bool CanMove = true;
    /// <summary>
    /// Lets only the first release after a press start a slide.
    /// </summary>
    private bool InPress = true;
    /// <summary>
    /// Level of the shown dress, filled by SetInfo and passed on click; it stays -1 until then.
    /// </summary>
    private int LV = -1;

    public RuneReplacePreProxy()
    {

    }

    /// <summary>
    /// MviewPos is read before OnOpen, which moves the card back to that position.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new RuneReplacePreView(obj);
        mRuneReplacePreView = mView as RuneReplacePreView;
        UIEventListener.Get(mRuneReplacePreView._bg).onClick += OnClickThis;
        UIEventListener.Get(mRuneReplacePreView._bg).onPress += OnPressThis;
        UIEventListener.Get(mRuneReplacePreView._demountBtn).onClick += OnClickdemountBtn;
        MviewPos = mView.gameObject.transform.localPosition;
        OnOpen();
    }
    void OnClickdemountBtn(GameObject go)
    {
        if (CanPress)
        {
            FabricationProxy.Instance.SetRunePreDemount();
        }
    }
    /// <summary>
    /// Passes the stored Ids; after the one-argument SetData, that is the last matching unequipped
    /// bag rune.
    /// </summary>
    void OnClickThis(GameObject go)
    {
        FabricationProxy.Instance.GetRunePre(Ids, LV);
    }
    /// <summary>
    /// pos is true on press and false on release. On release, the drag distance in screen pixels
    /// decides the outcome. A card at rest (offset 0) with the pointer moved more than 10 to the
    /// left starts the left slide and shows demount. A card slid out by 150 or more with the
    /// pointer moved more than 10 to the right starts the return and hides demount.
    /// </summary>
    void OnPressThis(GameObject go, bool pos)
    {
        if (CanPress)
        {
            if (pos)
            {
                if (CanMove)
                {
                    CanMove = false;
                    InPress = true;
                    MouesePos = Input.mousePosition;
                }
            }
            else
            {
                if (InPress)
                {
                    if ((MviewPos - mView.gameObject.transform.localPosition).x >= 150)
                    {
                        if ((Input.mousePosition - MouesePos).x > 10)
                        {
                            InPress = false;
                            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.02f, new TimeAction(MoveRightPre), 0f);
                            mRuneReplacePreView._demountBtn.SetActive(false);
                            return;
                        }
                    }
                    else
                    {
                        if ((MviewPos - mView.gameObject.transform.localPosition).x == 0)
                        {
                            if ((Input.mousePosition - MouesePos).x < -10)
                            {
                                InPress = false;
                                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.02f, new TimeAction(MoveLeftPre), 0f);
                                mRuneReplacePreView._demountBtn.SetActive(true);
                                return;
                            }
                        }
                    }

                    // Reached when a release starts no slide, including a card caught between
                    // offsets 0 and 150, so that the next press is accepted.
                    CanMove = true;
                }
            }
        }
    }
    /// <summary>
    /// Each tick moves the card 30 to the left. From rest, it stops after five ticks at an offset
    /// of exactly 150, the value that OnPressThis tests for the slid-out state.
    /// </summary>
    void MoveLeftPre()
    {
        mView.gameObject.transform.localPosition += new Vector3(-30, 0, 0);
        if ((MviewPos - mView.gameObject.transform.localPosition).x >= 150)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MoveLeftPre);
            CanMove = true;
        }
    }
    /// <summary>
    /// Each tick moves the card 30 to the right and snaps it to MviewPos once it is at most 10
    /// right of that position. From the slid-out offset of -150, the first tick gives -120, which
    /// already meets the test, so the card snaps back on that tick.
    /// </summary>
    void MoveRightPre()
    {
        mView.gameObject.transform.localPosition += new Vector3(30, 0, 0);
        if ((mView.gameObject.transform.localPosition - MviewPos).x <= 10)
        {
            mView.gameObject.transform.localPosition = MviewPos;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MoveRightPre);
            CanMove = true;
        }
    }

    /// <summary>
    /// Counts the bag runes of this dress that are not equipped, and Ids keeps the last one found.
    /// For example, three copies with one equipped give Num 2. Dragging stays disabled for this
    /// kind of card.
    /// </summary>
    public void SetData(string dressid)
    {
        CanPress = false;
        DressID = dressid;
        Num = 0;
        for (int i = 0, length = GlobalBagManager.BagRune.Count; i < length; i++)
        {
            if (DressDataManager.Instance.GetIDByAsset(GlobalBagManager.BagRune[i].goodsId) == DressID)
            {//在背包ID的Des中
                if (!GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id))
                {
                    Num++;
                    Ids = GlobalBagManager.BagRune[i].id;
                }
            }
        }
        mRuneReplacePreView._havenum.gameObject.SetActive(true);
        mRuneReplacePreView._havenum.text = Num + string.Empty;
        SetInfo();
    }
    /// <summary>
    /// Used for an equipped rune: the count is hidden, dragging is enabled, and the card is reset
    /// to rest with demount hidden.
    /// </summary>
    public void SetData(string dressid, string id)
    {
        CanPress = true;
        Num = 1;
        DressID = dressid;
        Ids = id;
        mRuneReplacePreView._havenum.gameObject.SetActive(false);
        SetInfo();
        mView.gameObject.transform.localPosition = MviewPos;
        mRuneReplacePreView._demountBtn.SetActive(false);
    }
    /// <summary>
    /// Levels 1 to 5 pick a grade sprite; any other level keeps the previous sprite. The dress name
    /// must contain '·' to be split into name and rank, or indexing [1] throws.
    /// </summary>
    void SetInfo()
    {
        Dress mDress = DressDataManager.Instance.GetDressID(DressID);
        if (mDress.level == 1)
        {
            mRuneReplacePreView._lv.spriteName = TextData.RuneGrade1;
        }
        else if (mDress.level == 2)
        {
            mRuneReplacePreView._lv.spriteName = TextData.RuneGrade2;
        }
        else if (mDress.level == 3)
        {
            mRuneReplacePreView._lv.spriteName = TextData.RuneGrade3;
        }
        else if (mDress.level == 4)
        {
            mRuneReplacePreView._lv.spriteName = TextData.RuneGrade4;
        }
        else if (mDress.level == 5)
        {
            mRuneReplacePreView._lv.spriteName = TextData.RuneGrade5;
        }
        LV = (int)mDress.level;
        mRuneReplacePreView._rune.spriteName = mDress.icon;
        mRuneReplacePreView._runename.text = mDress.name.Split('·')[0];
        mRuneReplacePreView._rank.text = mDress.name.Split('·')[1];

        // Looks up the matching Goods in RuneProxy.MyRuneItems, so RuneProxy must be initialized
        // first. param2 holds one or two property ids separated by ';'. Each id resolves to a
        // "name|description" string that fills two labels, and the second pair is hidden when
        // there is only one id.
        for (int i = 0, length = RuneProxy.MyRuneItems.Count; i < length; i++)
        {
            if (RuneProxy.MyRuneItems[i].id == mDress.assert)
            {
                Goods mGoods = RuneProxy.MyRuneItems[i];
                string[] mTemp = RuneProxy.MyRuneItems[i].param2.Split(';');
                string mDataTemp = string.Empty;
                if (mTemp.Length == 1)
                {
                    mRuneReplacePreView._gainname1.gameObject.SetActive(false);
                    mDataTemp = RuneDataContrast.GetPropertyByID(mTemp[0],true);
                    mRuneReplacePreView._gainname.text = mDataTemp.Split('|')[0];
                    mRuneReplacePreView._gaindes.text = mDataTemp.Split('|')[1];
                }
                else if (mTemp.Length == 2)
                {
                    mRuneReplacePreView._gainname1.gameObject.SetActive(true);
                    mDataTemp = RuneDataContrast.GetPropertyByID(mTemp[0], true);
                    mRuneReplacePreView._gainname.text = mDataTemp.Split('|')[0];
                    mRuneReplacePreView._gaindes.text = mDataTemp.Split('|')[1];
                    mDataTemp = RuneDataContrast.GetPropertyByID(mTemp[1], true);
                    mRuneReplacePreView._gainname1.text = mDataTemp.Split('|')[0];
                    mRuneReplacePreView._gainnamedes.text = mDataTemp.Split('|')[1];
                }
                else
                {
                    Debug.LogError(RuneProxy.MyRuneItems[i].id + "没有Param2?");
                }
            }
        }
    }
    /// <summary>
    /// Every open starts with pressing disabled and the card at rest; SetData must run again to
    /// enable dragging.
    /// </summary>
    public override void OnOpen()
    {
        CanPress = false;
        mView.gameObject.transform.localPosition = MviewPos;
        mRuneReplacePreView._demountBtn.SetActive(false);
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
        mRuneReplacePreView = null;
    }
}
