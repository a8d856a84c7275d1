/*
 * Shows a short notice with an icon and name when the player picks up an item. On init, the proxy
 * subscribes to Action_AddToolsShowUI, starts loading an effect prefab and hides itself.
 * SetToolsGetNotice then fills the icon and label, opens the view, restarts its animation and
 * plays the effect if loading has finished.
 */
using UnityEngine;
using System;
using FrameBase;

public class GetToolsView : BaseScriptView
{
    public Animator _Animator;

    public UILabel _Label;

    public UISprite _Icon;

    public GetToolsView(GameObject viewObj)
        : base(viewObj)
    {
        _Animator = _viewSkin.GetSingleProperty("_Animator") as Animator;
        _Label = _viewSkin.GetSingleProperty("_Label") as UILabel;
        _Icon = _viewSkin.GetSingleProperty("_Icon") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }

}
public class GetToolsProxy : BaseViewProxy
{
    private GetToolsView mGetToolsView;

    private EffectControl mEffect;

    public GetToolsProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new GetToolsView(obj);
        mGetToolsView = mView as GetToolsView;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_AddToolsShowUI, SetToolsGetNotice);
        // Loading is asynchronous, so mEffect stays null until LoadOver runs; notices arriving
        // before then play without the effect.
        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect074", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab);
        // The view starts hidden and opens only when a pickup notice arrives.
        OnClose();
    }

    void LoadOver(GameObject obj, params System.Object[] args)
    {
        if (obj == null)
        {
            return;
        }
        // The effect is parented under the notice, placed at its origin at unit scale, and wrapped
        // in an EffectControl for replay.
        obj.transform.parent = mView.gameObject.transform;
        obj.transform.localPosition = CommonUtil.V3Zero;
        obj.transform.localScale = CommonUtil.V3One;
        mEffect = obj.AddComponent<EffectControl>();
    }

    /// <summary>
    /// 显示刚吃到的道具
    /// </summary>
    /// <param name="obj"></param>
    private void SetToolsGetNotice(object obj)
    {
        // Notices are ignored until the scene flags that play has started.
        if (!SceneData.mReadlyStart)
        {
            return;
        }
        GameConfig.ToolsUIConfig tools = obj as GameConfig.ToolsUIConfig;
        SnakeSelf self = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase();
        if (self != null)
        {
            mGetToolsView._Icon.spriteName = tools.icon;
            mGetToolsView._Label.text = tools.name;
            OnOpen();
            // Playing from normalized time 0 on layer 0 restarts the animation, even when a
            // previous notice is still animating.
            mGetToolsView._Animator.Play("GetItem", 0, 0);
            if (mEffect != null)
            {
                mEffect.OnPlay();
            }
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
        // Unsubscribes so later pickups do not touch the cleared view.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_AddToolsShowUI, SetToolsGetNotice);
        base.OnDestroy();
        mGetToolsView = null;
    }

}
