/*
 * Looks up four objects of a GM preview row by name from _viewSkin and casts each with 'as' to
 * GameObject, so an entry stored as a component type comes back null. Dispose only forwards to the
 * base.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using LitJson;

public class SiLiaoGMPreView : BaseScriptView
{
    public GameObject _headspr;
    public GameObject _headframspr;
    public GameObject _name;
    public GameObject _redspr;
   
    public SiLiaoGMPreView(GameObject viewObj)
        : base(viewObj)
    {
        _headspr = _viewSkin.GetSingleProperty("_headspr") as GameObject;
        _headframspr = _viewSkin.GetSingleProperty("_headframspr") as GameObject;
        _name = _viewSkin.GetSingleProperty("_name") as GameObject;
        _redspr = _viewSkin.GetSingleProperty("_redspr") as GameObject;

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
