/*
 * Holds the info panel's exit button, fetched from the view skin under the name ExitPopularityBtn.
 */
using UnityEngine;

public class PopularityRangInfoView : BaseScriptView
{
    public GameObject ExitPopularityBtn;

    public PopularityRangInfoView(GameObject viewObj) : base(viewObj)
    {
        this.ExitPopularityBtn = (this._viewSkin.GetSingleProperty("ExitPopularityBtn") as GameObject);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
