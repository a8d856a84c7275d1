/*
 * Controls one selectable option, single or multiple choice, identified by an integer ID. Clicking
 * the option, or submitting text in its input field, sets or toggles the check mark and sends an
 * event carrying the ID. SetSingleID clears the mark when another ID was chosen. The submit
 * handler is attached in OnOpen and removed in OnClose, so it is live only while the option is
 * open.
 */
using FrameBase;
using System;
using UnityEngine;

public class QuestionOptionPreProxy : BaseViewProxy
{
    private QuestionOptionPreView mQuestionOptionPreView;

    /// <summary>
    /// Set by SetData; decides whether a click always sets the mark or toggles it.
    /// </summary>
    private bool isSingleSelec;

    /// <summary>
    /// -1 until SetData gives the option its ID; sent with each selection event.
    /// </summary>
    private int ID = -1;

    public QuestionOptionPreProxy()
    {
    }

    public override void OnClose()
    {
        EventDelegate.Remove(this.mQuestionOptionPreView._input.onSubmit, new EventDelegate.Callback(this.SignClose));
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Detaches the submit handler before the base teardown.
        this.OnClose();
        base.OnDestroy();
        this.mQuestionOptionPreView = null;
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new QuestionOptionPreView(obj);
        this.mQuestionOptionPreView = (this.mView as QuestionOptionPreView);
        UIEventListener.Get(this.mQuestionOptionPreView._this).onClick += new UIEventListener.VoidDelegate(this.OnClickThis);
        this.OnOpen();
    }

    private void OnClickThis(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Single choice: the mark is always set here and never cleared; clearing it is left to
        // SetSingleID.
        if (this.isSingleSelec)
        {
            this.mQuestionOptionPreView._mark.SetActive(true);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsSingleSelec, this.ID);
        }
        else
        {
            // Multiple choice: the mark flips. activeInHierarchy is also false when a parent is
            // inactive, in which case the mark is switched on.
            if (!this.mQuestionOptionPreView._mark.activeInHierarchy)
            {
                this.mQuestionOptionPreView._mark.SetActive(true);
            }
            else
            {
                this.mQuestionOptionPreView._mark.SetActive(false);
            }
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsMulSelec, this.ID);
        }
    }

    public override void OnOpen()
    {
        EventDelegate.Add(this.mQuestionOptionPreView._input.onSubmit, new EventDelegate.Callback(this.SignClose));
        base.OnOpen();
    }

    /// <summary>
    /// Resets the mark, picks the single- or multiple-choice sprite, and closes the option when des
    /// is empty or opens it otherwise. A des containing TextData.Other enables the collider and
    /// goes into the input field, and any other text goes to the plain label. A null des passes the
    /// empty check and throws at Contains.
    /// </summary>
    public void SetData(bool IsSingleSelec, string des, int id)
    {
        this.isSingleSelec = IsSingleSelec;
        this.ID = id;
        this.mQuestionOptionPreView._mark.SetActive(false);
        if (IsSingleSelec)
        {
            this.mQuestionOptionPreView._spr.spriteName = TextData.QuesIsSinggleSelect;
        }
        else
        {
            this.mQuestionOptionPreView._spr.spriteName = TextData.QuesIsMulSelect;
        }
        if (des == string.Empty)
        {
            this.OnClose();
        }
        else
        {
            this.OnOpen();
        }
        if (des.Contains(TextData.Other))
        {
            this.mQuestionOptionPreView._box.enabled = true;
            this.mQuestionOptionPreView._input.value = des;
        }
        else
        {
            this.mQuestionOptionPreView._box.enabled = false;
            this.mQuestionOptionPreView._text.text = des;
        }
    }

    /// <summary>
    /// Clears the mark unless id is this option's own: an option with ID 3 keeps its mark for
    /// SetSingleID(3) and loses it for SetSingleID(4).
    /// </summary>
    public void SetSingleID(int id)
    {
        if (this.ID != id)
        {
            this.mQuestionOptionPreView._mark.SetActive(false);
        }
    }

    /// <summary>
    /// Submit handler for the input field: repeats the click logic, then sends the input's current
    /// text in a separate event.
    /// </summary>
    private void SignClose()
    {
        if (this.isSingleSelec)
        {
            this.mQuestionOptionPreView._mark.SetActive(true);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsSingleSelec, this.ID);
        }
        else
        {
            if (!this.mQuestionOptionPreView._mark.activeInHierarchy)
            {
                this.mQuestionOptionPreView._mark.SetActive(true);
            }
            else
            {
                this.mQuestionOptionPreView._mark.SetActive(false);
            }
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsMulSelec, this.ID);
        }
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsInput, this.mQuestionOptionPreView._input.value);
    }
}
