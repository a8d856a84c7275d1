/*
 * Shows one rune property as a name and a description. SetData joins the rune ID and a number with
 * a pipe, asks RuneDataContrast for the text, and splits the reply on pipes into the two labels.
 * The view-data class implements its interfaces with empty bodies.
 */
using System;
using FrameBase;
using UnityEngine;

public class RuneDataPreView : BaseScriptView
{
    public UILabel _name;
    public UILabel _des;
    public RuneDataPreView(GameObject viewObj) : base(viewObj)
    {
        // Both fields are cast with as, so a missing or differently typed widget leaves them null.
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
public class RuneDataPreViewData : IMessageHandler, IUIData
{
    public RuneDataPreViewData()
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

public class RuneDataPreProxy : BaseViewProxy
{
    RuneDataPreView mRuneDataPreView;

    string ifData;
    public override void OnInit(GameObject obj)
    {
        mView = new RuneDataPreView(obj);
        mRuneDataPreView = mView as RuneDataPreView;

        // The view opens as soon as it is initialised; SetData only fills the labels.
        OnOpen();
    }

    public void SetData(string id,float Numvalue)
    {
        // e.g. id "A" and 2.5 form the key "A|2.5".
        string s = id + "|" + Numvalue;
        ifData = RuneDataContrast.GetPropertyByID(s, true);
        // The reply must contain at least one pipe; the first part becomes the name, the second
        // the description, and any further parts are ignored.
        mRuneDataPreView._name.text = ifData.Split('|')[0];
        mRuneDataPreView._des.text = ifData.Split('|')[1];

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
        mRuneDataPreView = null;
    }
}
