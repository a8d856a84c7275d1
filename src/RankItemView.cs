/*
 * Looks up the name, length and rank labels of a ranking row from the view skin. SetRankData has
 * an empty body, so nothing here writes to them.
 */
using UnityEngine;

public class RankItemView : BaseScriptView
{
    public UILabel _name;
    public UILabel _length;
    public UILabel _rank;
    public RankItemView(GameObject viewObj)
        : base(viewObj)
    {
        this._name = (_viewSkin.GetSingleProperty("_name") as UILabel);
        this._length = (_viewSkin.GetSingleProperty("_length") as UILabel);
        this._rank = (_viewSkin.GetSingleProperty("_rank") as UILabel);
    }
    public void SetRankData()
    {

    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
