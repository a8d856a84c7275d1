/*
 * Resolves every widget of one mission row from the skin by its field name, for TastPreProxy to
 * fill. TastPreProxy.OnInit subscribes to _GetAward and the three icons, and stores the frame and
 * count widgets of slots 2 and 3 right away, so those keys need to exist. Otherwise the `as` casts
 * leave nulls.
 */
using UnityEngine;
using FrameBase;

/// <summary>
/// 活跃度-任务奖励label(UI)
/// </summary>
public class TastPreView:BaseScriptView
{
    public UILabel _tastDesLab;//任务描述
    public UILabel _tastProgressLab;//任务进度
    public UISprite _good1spr;//活跃度图标
    public UILabel _good1lab;//活跃度数量
    public UISprite _good2spr;//任务奖励1
    public UISprite _good2quaspr;//任务奖励1边框品质
    public UILabel _good2lab;//任务奖励label1
    public UISprite _good3spr;//任务奖励2
    public UISprite _good3quaspr;// 任务奖励2边框品质
    public UILabel _good3lab;//任务奖励label2
    public GameObject _GetAward;//领取按钮
    public GameObject _hasFin;//已完成
    public UISprite _this;//按钮

    public TastPreView(GameObject viewObj)
        : base(viewObj)
    {
        _tastDesLab = _viewSkin.GetSingleProperty("_tastDesLab") as UILabel;
        _tastProgressLab = _viewSkin.GetSingleProperty("_tastProgressLab") as UILabel;
        _good1spr = _viewSkin.GetSingleProperty("_good1spr") as UISprite;
        _good1lab = _viewSkin.GetSingleProperty("_good1lab") as UILabel;
        _good2spr = _viewSkin.GetSingleProperty("_good2spr") as UISprite;
        _good2quaspr = _viewSkin.GetSingleProperty("_good2quaspr") as UISprite;
        _good2lab = _viewSkin.GetSingleProperty("_good2lab") as UILabel;
        _good3spr = _viewSkin.GetSingleProperty("_good3spr") as UISprite;
        _good3quaspr = _viewSkin.GetSingleProperty("_good3quaspr") as UISprite;
        _good3lab = _viewSkin.GetSingleProperty("_good3lab") as UILabel;
        // Kept as a GameObject because the proxy toggles it with SetActive and hangs the loaded
        // effect under its transform.
        _GetAward = _viewSkin.GetSingleProperty("_GetAward") as UnityEngine.GameObject;
        _hasFin = _viewSkin.GetSingleProperty("_hasFin") as UnityEngine.GameObject;
        _this = _viewSkin.GetSingleProperty("_this") as UISprite;
    }



    public override void Dispose()
    {
        base.Dispose();
    }
}
