/*
 * Runs an in-game questionnaire. QuestionProxy builds eight option slots over the QuestionView
 * widgets, turns the QuestionManager's question list into QuseBooks entries and shows them one at
 * a time. The slots report clicks and typed text back through EventManager events, which fill
 * ClickID, InputValue and HaveSelect. The Go On button then appends the answer to QuesContents and
 * advances NowBook. After the last listed question comes a free-text step and then a thank-you
 * screen that sends QuesContents to the server; the OK button shows the rewards parsed from the
 * "initDati" setting and closes the panel.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Protocol;

/// <summary>
/// Holds the questionnaire widgets, each fetched by name from the view skin; the as-cast leaves a
/// field null when the skin returns a value of another type.
/// </summary>
public class QuestionView : BaseScriptView
{
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;
    public GameObject _item6;
    public GameObject _item7;
    public UILabel   _quesdes;
    public GameObject _goon;
    public TweenPosition _tweenpos;
    public GameObject _ok;
    public UIInput _input;
    public UITexture _bg;
    public TweenAlpha _bgtween;

    public GameObject _good1;
    public GameObject _good2;
    public GameObject _good3;

    public QuestionView(GameObject viewObj)
        : base(viewObj)
    {
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
        _item7 = _viewSkin.GetSingleProperty("_item7") as GameObject;
        _quesdes = _viewSkin.GetSingleProperty("_quesdes") as UILabel;
        _goon = _viewSkin.GetSingleProperty("_goon") as GameObject;
        _tweenpos = _viewSkin.GetSingleProperty("_tweenpos") as TweenPosition;
        _ok = _viewSkin.GetSingleProperty("_ok") as GameObject;
        _input = _viewSkin.GetSingleProperty("_input") as UIInput;
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
        _good1 = _viewSkin.GetSingleProperty("_good1") as GameObject;
        _good2 = _viewSkin.GetSingleProperty("_good2") as GameObject;
        _good3 = _viewSkin.GetSingleProperty("_good3") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }

}

/// <summary>
/// Carries no message routing, since every handler method is empty.
/// </summary>
public class QuestionViewData : IMessageHandler, IUIData
{
    public QuestionViewData()
    {
    }
    public void RegistMessageHandler()
    {
    }
    public void UnRegistMessageHandler()
    {
    }
    public void HandleMessage(object message, int id)
    {
       
    }
}


public class QuestionProxy : BaseViewProxy
{
    private QuestionView mQuestionView;
    private QuestionViewData mQuestionViewData;
    QuestionOptionPreProxy[] mQuesOptionpres;
    /// <summary>
    /// Number written before each answer in QuesContents; it starts at 1 and rises on every
    /// accepted Go On click, including the free-text step.
    /// </summary>
    int QueNum = 1;
    /// <summary>
    /// Answer string sent to the server as comma-separated entries of question number followed by
    /// answer, e.g. "12,213" for option 2 on question one and options 1 and 3 on question two.
    /// </summary>
    string QuesContents = string.Empty;
    List<QuestionBook> Quesbools = new List<QuestionBook>();
    List<GetPayGoods> PopDes = new List<GetPayGoods>();
    List<int> Selects = new List<int>();
    /// <summary>
    /// One entry per question from the manager, in the same order; it is sized once in OnInit and
    /// filled by SetAllBook.
    /// </summary>
    QuseBooks[] AllQuesBook;
    /// <summary>
    /// Reward entries parsed in OnInit; OnClickok hands this same list to the pay pop panel.
    /// </summary>
    List<PsSimpleGoods> Awards = new List<PsSimpleGoods>();
    public override void OnInit(GameObject obj)
    {
        base.mView = new QuestionView(obj);
        mQuestionView = base.mView as QuestionView;

        // The background is sized to the screen in pixels times the UI scale factor, rounded up,
        // and its scale is reset to one so those sizes are not multiplied again.
        float pre = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre();
        mQuestionView._bg.height = Mathf.CeilToInt(Screen.height * pre);
        mQuestionView._bg.width = Mathf.CeilToInt(Screen.width * pre);
        mQuestionView._bg.transform.localScale = Vector3.one;
        // Slot i shows option i+1 of the current question and receives i as its index; the field
        // count (8) must match this array length.
        mQuesOptionpres = new QuestionOptionPreProxy[8];
        InitItem(mQuestionView._item0,0);
        InitItem(mQuestionView._item1, 1);
        InitItem(mQuestionView._item2, 2);
        InitItem(mQuestionView._item3, 3);
        InitItem(mQuestionView._item4, 4);
        InitItem(mQuestionView._item5, 5);
        InitItem(mQuestionView._item6, 6);
        InitItem(mQuestionView._item7, 7);
        
        Quesbools = FrameBase.Singleton<QuestionManager>.Instance.GetQuesData();
        AllQuesBook = new QuseBooks[Quesbools.Count];
        SetAllBook();

        UIEventListener.Get(mQuestionView._goon).onClick += OnClickGoOn;
        UIEventListener.Get(mQuestionView._ok).onClick += OnClickok;
        // The "initDati" setting lists rewards as id|count pairs separated by semicolons, e.g.
        // "a|2;b|5" gives two entries with counts 2 and 5; each count goes through int.Parse, so a
        // non-numeric count throws.
        string InitAward = Singleton<SettingManager>.Instance.GetValueByKey("initDati");
        for (int i = 0; i < InitAward.Split(';').Length; i++)
        {
                OnInitAward(InitAward.Split(';')[i].Split('|')[0], InitAward.Split(';')[i].Split('|')[1]);
        }
        // OnOpen is called here directly, so the listeners and the first question are set up as
        // part of init.
        OnOpen();
    }

    /// <summary>
    /// Only type 1 marks a question single-select; every other type, including type 0 (which
    /// OnClickGoOn treats as carrying typed text), is stored as multi-select.
    /// </summary>
    void SetAllBook()
    {
        int a = Quesbools.Count;
        for (int i = 0; i < a; i++)
        {
            QuestionBook book = Quesbools[i];
            bool sin = false;
            if (book.type == 1)
            {
                sin = true;
            }
            InitQuesBook(i, sin, book.des, book.selection1, book.selection2, book.selection3, book.selection4, book.selection5, book.selection6, book.selection7, book.selection8, book.selection9, book.selection10);

            }
    }
    /// <summary>
    /// Copies one question into a QuseBooks value stored at index; all ten options are kept, though
    /// SetBookData passes only option1 to option8 to the slots.
    /// </summary>
    void InitQuesBook(int index,bool issingleselect,string name,string option1 = "",string option2 = "",string option3 = "",string option4 = "",string option5 = "",string option6 = "",string option7 = "",string option8 = "",string option9 = "",string option10 = "")
    {
        QuseBooks book = new QuseBooks();
        book.IsSingleSelect = issingleselect;
        book.queName = name;
        book.option1 = option1;
        book.option2 = option2;
        book.option3 = option3;
        book.option4 = option4;
        book.option5 = option5;
        book.option6 = option6;
        book.option7 = option7;
        book.option8 = option8;
        book.option9 = option9;
        book.option10 = option10;
        AllQuesBook[index] = book;
    }

    void OnInitAward(string id, string count)
    {
        PsSimpleGoods item = new PsSimpleGoods();
        item.metaId = id;
        item.count = int.Parse(count);
        Awards.Add(item);
    }
    /// <summary>
    /// Sets the shared pop goods entry to type 3, points it at Awards and passes it as the only
    /// item of PopDes before the panel closes.
    /// </summary>
    void OnClickok(GameObject go)
    {
        if (PopDes != null)
        {
            PopDes.Clear();
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = Awards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(PopDes, null);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Question);
    }

    /// <summary>
    /// Proceeds only once HaveSelect is set, then takes one of three steps chosen by NowBook: a
    /// listed question before the last, the last listed question, or the free-text step where
    /// NowBook equals Quesbools.Count.
    /// </summary>
    void OnClickGoOn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (HaveSelect == true)
        {
            if (NowBook < Quesbools.Count - 1)
            {
                // The first answer replaces QuesContents instead of appending to it, which also
                // discards any string left from an earlier pass, since OnOpen does not clear it.
                if (NowBook == 0)
                {
                    QuesContents = QueNum + ClickID;
                }
                else
                {
                    // Type 0 questions add the typed text after the chosen option ids; InputValue
                    // is then cleared so it does not carry into the next answer.
                    if (Quesbools[NowBook].type == 0)
                    {
                        QuesContents += "," +QueNum+ ClickID + InputValue;
                        InputValue = string.Empty;
                    }else
                    {
                        QuesContents += "," + QueNum + ClickID;
                    }
                }
                NowBook += 1;
                HaveSelect = false;
                SetBookData();
            }else if (NowBook == Quesbools.Count - 1)
            {
                QuesContents += "," + QueNum + ClickID + InputValue;
                InputValue = string.Empty;
                NowBook += 1;
                mQuestionView._quesdes.text = "您对我们的游戏有什么其他的建议或者吐槽吗？";
                for (int i = 0;i<count;i++)
                {
                    mQuesOptionpres[i].OnClose();
                }
                mQuestionView._input.gameObject.SetActive(true);
                mQuestionView._input.value = string.Empty;
            }else
            {
                QuesContents += "," + QueNum + mQuestionView._input.value;
                mQuestionView._quesdes.text = "感谢您的答卷";
                mQuestionView._input.gameObject.SetActive(false);
                mQuestionView._goon.SetActive(false);
                mQuestionView._ok.SetActive(true);
                mQuestionView._good1.SetActive(true);
                mQuestionView._good2.SetActive(true);
                mQuestionView._good3.SetActive(true);
                Singleton<NetMessageSendManager>.Instance.SendQuestion(QuesContents);
                Debug.Log(QuesContents);
                GlobalMessageHandler.HaveQues = true;
            }
            // Runs after every accepted click, so the next answer is numbered one higher and
            // starts with no option ids.
            QueNum += 1;
            ClickID = string.Empty;
        }
        else
        {
            TipsProxy.Instance.SetData("您还没有选择哦");
        }
    }

    void InitItem(GameObject go,int index)
    {
        QuestionOptionPreProxy proxy = new QuestionOptionPreProxy();
        proxy.OnInit(go);
        mQuesOptionpres[index] = proxy;
    }

    public override void OnOpen()
    {
        mQuestionView._good1.SetActive(false);
        mQuestionView._good2.SetActive(false);
        mQuestionView._good3.SetActive(false);
        mQuestionView._ok.SetActive(false);
        mQuestionView._input.gameObject.SetActive(false);
        // Listeners added here are removed in OnClose; OnInit already calls OnOpen once.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_QuesIsMulSelec, QuesIsMulSelec);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_QuesIsSingleSelec, QuesIsSingleSelec);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_QuesIsInput, QuesIsInput);
        mQuestionView._tweenpos.ResetToBeginning();
        mQuestionView._tweenpos.PlayForward();
        mQuestionView._bgtween.ResetToBeginning();
        mQuestionView._bgtween.PlayForward();
        NowBook = 0;
        SetBookData();
        QueNum = 1;
        base.OnOpen();
    }
    void QuesIsInput(object obj)
    {
        InputValue = obj.ToString();
    }
     
    /// <summary>
    /// For single-select, ClickID holds only the clicked id and every slot gets the parsed id
    /// through SetSingleID; int.Parse throws if the event payload is not numeric.
    /// </summary>
    void QuesIsSingleSelec(object obj)
    {
        HaveSelect = true;
        ClickID = obj.ToString();
        int id = int.Parse(obj.ToString());
        for (int i = 0; i<count;i++)
        {
            mQuesOptionpres[i].SetSingleID(id);
        }
    }
    /// <summary>
    /// Toggles the id inside ClickID: with "13", clicking 3 gives "1" and clicking 2 gives "12".
    /// Ids keep the order they were clicked in, and Replace removes every occurrence of the id
    /// text. An empty ClickID clears HaveSelect, so Go On refuses.
    /// </summary>
    void QuesIsMulSelec(object obj)
    {
        HaveSelect = true;
        string id = obj.ToString();
        if (ClickID.Contains(id))
        {
            ClickID = ClickID.Replace(id, string.Empty);
        }else
        {
            ClickID += id;
        }
        if (ClickID == string.Empty)
        {
            HaveSelect = false;
        }
    }

    /// <summary>
    /// Number of option slots used by every loop; it equals the length of mQuesOptionpres.
    /// </summary>
    int count = 8;
    /// <summary>
    /// Index of the shown question; it runs from 0 up to Quesbools.Count, and the last value marks
    /// the free-text step.
    /// </summary>
    int NowBook;
    bool HaveSelect = false;
    string ClickID = string.Empty;
    string InputValue = string.Empty;
    /// <summary>
    /// Closes all slots first, so past the end of the list they all stay hidden; otherwise it sets
    /// the question text and gives slot i option i+1 along with the question's single-select flag.
    /// </summary>
    void SetBookData()
    {
        for (int i = 0; i < count;i++)
        {
            mQuesOptionpres[i].OnClose();
        }
        if (NowBook >= AllQuesBook.Length)
        {
            return;
        }
        mQuestionView._quesdes.text = AllQuesBook[NowBook].queName;

        for (int i = 0; i < count; i++)
        {
            if (i == 0)
            {
                mQuesOptionpres[i].SetData(AllQuesBook[NowBook].IsSingleSelect, AllQuesBook[NowBook].option1, i);
            }else if (i == 1)
            {
                mQuesOptionpres[i].SetData(AllQuesBook[NowBook].IsSingleSelect, AllQuesBook[NowBook].option2, i);
            }else if (i == 2)
            {
                mQuesOptionpres[i].SetData(AllQuesBook[NowBook].IsSingleSelect, AllQuesBook[NowBook].option3, i);
            }else if (i == 3)
            {
                mQuesOptionpres[i].SetData(AllQuesBook[NowBook].IsSingleSelect, AllQuesBook[NowBook].option4, i);
            }else if (i == 4)
            {
                mQuesOptionpres[i].SetData(AllQuesBook[NowBook].IsSingleSelect, AllQuesBook[NowBook].option5, i);
            }else if (i == 5)
            {
                mQuesOptionpres[i].SetData(AllQuesBook[NowBook].IsSingleSelect, AllQuesBook[NowBook].option6, i);
            }else if (i == 6)
            {
                mQuesOptionpres[i].SetData(AllQuesBook[NowBook].IsSingleSelect, AllQuesBook[NowBook].option7, i);
            }else if (i == 7)
            {
                mQuesOptionpres[i].SetData(AllQuesBook[NowBook].IsSingleSelect, AllQuesBook[NowBook].option8, i);
            }
        }
    }
    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_QuesIsInput, QuesIsInput);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_QuesIsMulSelec, QuesIsMulSelec);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_QuesIsSingleSelec, QuesIsSingleSelec);
        base.OnClose();

    }

    /// <summary>
    /// OnClose runs first so the listeners are removed before the slots are destroyed; each slot
    /// and reference is then nulled.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        for (int i = 0; i < mQuesOptionpres.Length; i++)
        {
            mQuesOptionpres[i].OnDestroy();
            mQuesOptionpres[i] = null;
        }
        mQuesOptionpres = null;
        base.OnDestroy();
        mQuestionView = null;
        mQuestionViewData = null;
    }

}

/// <summary>
/// A value type: InitQuesBook fills a local copy, and only the final assignment into AllQuesBook
/// stores it.
/// </summary>
public struct QuseBooks
{
    public string queName;
    public bool IsSingleSelect;
    public string option1;
    public string option2;
    public string option3;
    public string option4;
    public string option5;
    public string option6;
    public string option7;
    public string option8;
    public string option9;
    public string option10;
}
