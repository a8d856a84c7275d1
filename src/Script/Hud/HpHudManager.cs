/*
 * Keeps pools of floating combat-number labels under one UI root. SetRoot must be called first: it
 * stores the parent that every later instantiation uses, puts ten pre-created hp labels into the
 * free list, and builds the kill-count label with its attached effect. SetHpHud and SetSuckBlood
 * take a label from the front of the matching free list, or instantiate a new prefab when the list
 * is empty, then hand it the value. Put returns labels to the lists. Clear only drops references;
 * the scene objects themselves are not destroyed here.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using Protocol;
using DG.Tweening;

/// <summary>
/// 血量管理器
///  创建日期:2014年4月6日
/// </summary>
public class HpHudManager : FrameBase.Singleton<HpHudManager>
{
    /// <summary>
    /// Parent for every label this class instantiates. It is null until SetRoot runs and again
    /// after Clear.
    /// </summary>
    private Transform mRoot;
    /// <summary>
    /// The single kill-count label. It is created in SetRoot, or lazily in SetKillCount, and is
    /// never pooled.
    /// </summary>
    private UILabelMove mSkillCount;
    private EffectControl mEffectControl;
    /// <summary>
    /// Free list of hp labels. SetHpHud and SetGuideHpHud take from index 0, and Put appends to the
    /// end.
    /// </summary>
    private List<UILabelMove> mUnUseing = new List<UILabelMove>();
    /// <summary>
    /// Free list of suck-blood labels, used the same way by SetSuckBlood.
    /// </summary>
    private List<SuckBloodLabel> mUnBloodUseing = new List<SuckBloodLabel>();

    public void Clear()
    {
        // Because mSkillCount becomes null, the next SetKillCount call builds a fresh kill-count
        // label and effect.
        mSkillCount = null;
        mUnUseing.Clear();
        mUnBloodUseing.Clear();
        mRoot = null;
    }

    /// <summary>
    /// 设置根结点
    /// </summary>
    /// <param name='parent'>
    /// 父结点
    /// </param>
    public void SetRoot(Transform parent)
    {
        mRoot = parent;
        UILabelMove info;
        GameObject prefab;
        // Pre-created labels are parked at -3000 on every axis of local space until SetData gives
        // them a position.
        Vector3 pos = Vector3.one * -3000;

        // Warms the pool with ten labels, so the first ten SetHpHud calls find a free label
        // without instantiating.
        for (int i = 0; i < 10; i++)
        {
            prefab = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("FightNum",
                LoadType.Type_UI, TextData.Asset_Prefab);
            prefab.transform.parent = mRoot;
            prefab.transform.localScale = CommonUtil.V3One;
            prefab.transform.localPosition = pos;
            info = prefab.AddComponent<UILabelMove>();
            info.mUILabel = prefab.GetComponent<UILabel>();
            Put(info);
        }
        //创建连杀
        prefab = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("KillNum",
            LoadType.Type_UI, TextData.Asset_Prefab);

        // Pops an effect from the scene effect pool and gives it a UIEffectQueue bound to the
        // kill-count widget with rendererOffset -1. It is then parented to that label at zero
        // offset and started.
        mEffectControl = Singleton<SceneEffectManager>.Instance.Pop("100000017", true);
        UIEffectQueue effect = mEffectControl.gameObject.AddComponent<UIEffectQueue>();
        effect.basewidget = prefab;
        effect.rendererOffset = -1;
        mEffectControl.transform.SetParent(prefab.transform);
        mEffectControl.transform.localPosition = CommonUtil.V3Zero;
        mEffectControl.OnPlay();
        prefab.transform.parent = mRoot;
        prefab.transform.localScale = CommonUtil.V3One;
        mSkillCount = prefab.AddComponent<UILabelMove>();
        mSkillCount.mUILabel = prefab.GetComponent<UILabel>();
        Color mColor = mSkillCount.mUILabel.color;
        // After setup the kill-count label is left almost fully transparent (alpha 0.004).
        mColor.a = 0.004f;
        mSkillCount.mUILabel.color = mColor;
    }

    /// <summary>
    /// 设置Hp
    /// </summary>
    /// <returns>
    /// 物体
    /// </returns>
    /// <param name='hp'>
    /// Hp.
    /// </param>
    /// <param name='postion'>
    /// Postion.
    /// </param>
    public UILabelMove SetHpHud(int hp, Vector3 postion)
    {
        UILabelMove info = null;
        Vector3 pos = postion;

        // Visibility is tested at ground level. The y value is zeroed only for the camera check,
        // while SetData still receives the original position.
        pos.y = 0;
        if (!(Singleton<CamerManager>.Instance.IsPointInCamera(pos)))
        {
          return null;
        }
        // Reuses the oldest free label. An empty pool instantiates a new one under mRoot, so the
        // total number of labels can grow past ten.
        if (mUnUseing.Count > 0)
        {
            info = mUnUseing[0];
            
            mUnUseing.RemoveAt(0);

        }
        else
        {
            GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("FightNum",
                LoadType.Type_UI, TextData.Asset_Prefab);
            go.transform.parent = mRoot;
            go.transform.localScale = CommonUtil.V3One;
            info = go.AddComponent<UILabelMove>();
            info.mUILabel = go.GetComponent<UILabel>();

        }
        info.SetData(hp, postion);
        return info;
    }

    /// <summary>
    /// 设置SuckBlood
    /// </summary>
    /// <param name='hp'>
    /// Hp.
    /// </param>
    /// <param name='snake'>
    /// Snake.
    /// </param>
    public void SetSuckBlood(int hp, SnakeBase snake)
    {
        // Snakes whose mPos is outside the camera get no label, and nothing is taken from the
        // pool.
        if (!(Singleton<CamerManager>.Instance.IsPointInCamera(snake.mPos)))
        {
            return;
        }
        SuckBloodLabel info = null;
        if (mUnBloodUseing.Count > 0)
        {
            info = mUnBloodUseing[0];
            mUnBloodUseing.RemoveAt(0);

        }
        else
        {
            GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("SuckBlood",
                LoadType.Type_UI, TextData.Asset_Prefab);
            go.transform.parent = mRoot;
            go.transform.localScale = CommonUtil.V3One;
            info = go.AddComponent<SuckBloodLabel>();
            info.mUILabel = go.GetComponent<UILabel>();

        }
        info.SetData(hp, snake);
    }


    /// <summary>
    /// Same pooling as SetHpHud but without the camera test, so a label is returned for any
    /// position.
    /// </summary>
    public UILabelMove SetGuideHpHud(int hp, Vector3 postion)
    {
        UILabelMove info = null;
        if (mUnUseing.Count > 0)
        {
            info = mUnUseing[0];
           
            mUnUseing.RemoveAt(0);

        }
        else
        {
            GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("FightNum",
                LoadType.Type_UI, TextData.Asset_Prefab);
            go.transform.parent = mRoot;
            go.transform.localScale = CommonUtil.V3One;
            info = go.AddComponent<UILabelMove>();
            info.mUILabel = go.GetComponent<UILabel>();

        }
        info.SetData(hp, postion);
        return info;
    }

    /// <summary>
    /// Returns the single kill-count label, rebuilding it and its effect when it is null (for
    /// example after Clear). It then shows the count at the player's own snake and replays the
    /// effect.
    /// </summary>
    public UILabelMove SetKillCount(int count)
    {
        //判断是否为空

        if (mSkillCount == null)
        {
            GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("KillNum",
                LoadType.Type_UI, TextData.Asset_Prefab);

            mEffectControl = Singleton<SceneEffectManager>.Instance.Pop("100000017", true);
            UIEffectQueue effect = mEffectControl.gameObject.AddComponent<UIEffectQueue>();
            effect.basewidget = go;
            effect.rendererOffset = -1;
            mEffectControl.transform.SetParent(go.transform);
            mEffectControl.transform.localPosition = CommonUtil.V3Zero;
            mEffectControl.OnPlay();
            go.transform.parent = mRoot;
            go.transform.localScale = CommonUtil.V3One;
            mSkillCount = go.AddComponent<UILabelMove>();
            mSkillCount.mUILabel = go.GetComponent<UILabel>();
        }
        // With no own snake, the label is returned unchanged and no effect plays.
        SnakeSelf snake = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase();
        if (snake != null)
        {
            mSkillCount.SetKillData(count, snake.mPos);
            mEffectControl.OnPlay();
        }
        
        return mSkillCount;
        
    }

    /// <summary>
    /// Appends without checking for duplicates, so each label must be put back only once before it
    /// is taken again.
    /// </summary>
    public void Put(UILabelMove label)
    {
        mUnUseing.Add(label);
    }


    public void Put(SuckBloodLabel label)
    {
        mUnBloodUseing.Add(label);
    }
}
