/*
 * Binds the notice popup's buttons, labels, background sprite and panel from its view skin by
 * field name. PopNotProxy resizes _bg, sets the depth of _panel and switches the buttons between
 * its two layouts.
 */
using UnityEngine;

public class PopNotView : BaseScriptView
{
    public GameObject _waitBtn;

    public GameObject _payBtn;

    public UILabel _waitLab;

    public UILabel _payLab;

    public UILabel _desLab;

    public GameObject _sureBtn;

    public UILabel _sureLab;

    /// <summary>
    /// Stretched to screen size in PopNotProxy.OnInit.
    /// </summary>
    public UISprite _bg;

    /// <summary>
    /// Its depth is raised in PopNotProxy.OnOpen.
    /// </summary>
    public UIPanel _panel;

    public UILabel _des1;

    public UILabel _des2;

    /// <summary>
    /// Each lookup uses the field's own name as key; a result of another type becomes null through
    /// the as cast.
    /// </summary>
    public PopNotView(GameObject viewObj) : base(viewObj)
    {
        this._waitBtn = (this._viewSkin.GetSingleProperty("_waitBtn") as GameObject);
        this._payBtn = (this._viewSkin.GetSingleProperty("_payBtn") as GameObject);
        this._waitLab = (this._viewSkin.GetSingleProperty("_waitLab") as UILabel);
        this._payLab = (this._viewSkin.GetSingleProperty("_payLab") as UILabel);
        this._desLab = (this._viewSkin.GetSingleProperty("_desLab") as UILabel);
        this._sureBtn = (this._viewSkin.GetSingleProperty("_sureBtn") as GameObject);
        this._sureLab = (this._viewSkin.GetSingleProperty("_sureLab") as UILabel);
        this._bg = (this._viewSkin.GetSingleProperty("_bg") as UISprite);
        this._panel = (this._viewSkin.GetSingleProperty("_panel") as UIPanel);
        this._des1 = (this._viewSkin.GetSingleProperty("_des1") as UILabel);
        this._des2 = (this._viewSkin.GetSingleProperty("_des2") as UILabel);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
