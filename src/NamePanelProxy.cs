/*
 * Builds floating name and health widgets for crystals, towers, boxes and snakes, and parents them
 * under the panel's root. OnInit creates the view, publishes the static Instance, hooks the update
 * delegate and registers a FactoryGameObject handler, which OnDestroy unregisters. Each Add method
 * instantiates a prefab or clones the view's template, wraps it in a proxy, fills in its values
 * and returns it. Crystal, tower and box widgets are scaled by 60 and turned to match the scene
 * camera, while snake widgets keep scale 1. Only AddCrystalNameUI records its widget in
 * mAllNameView.
 */
using System.Collections.Generic;
using Protocol;
using UnityEngine;

public class NamePanelProxy : FrameBase.BaseViewProxy
{
    public static NamePanelProxy Instance;
    private NamePanelView mNamePanelView;
    private Transform mParent;
    /// <summary>
    /// Keyed by crystal element id. Dictionary.Add throws if the same id is added twice before
    /// OnDestroy clears it.
    /// </summary>
    private Dictionary<string, FightSceneNameViewBase> mAllNameView=new Dictionary<string, FightSceneNameViewBase>();

    public NamePanelProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new NamePanelView(obj);
        this.mNamePanelView = this.mView as NamePanelView;
        // The static reference points at the most recently initialised panel.
        NamePanelProxy.Instance = this;
        // Routes the view's per-frame update to OnUpdate, which has an empty body.
        this.mView.SetUpdateDelegate(new MonoBase.MonoUpdate(this.OnUpdate));
        FrameBase.Singleton<FactoryGameObject>.Instance.RegistHandler();
        this.mParent = this.mView.gameObject.transform;
        this.OnOpen();
    }

    private void OnUpdate()
    {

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
        base.OnDestroy();
        this.mNamePanelView = null;
        this.mAllNameView.Clear();
        // Pairs with the RegistHandler call made in OnInit.
        FrameBase.Singleton<FactoryGameObject>.Instance.UnRegistHandler();
    }

    public CrystalNameViewProxy AddCrystalNameUI(Vector3 pos, PsMapCrystal data)
    {
        GameObject obj = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResourcesAndInstantiate("CrystalNameView", FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
        Transform t = obj.transform;
        t.parent = this.mParent;
        t.position = pos;
        CrystalNameViewProxy result = new CrystalNameViewProxy();
        result.OnInit(obj);
        result.SetCamp(data.camp);
        // Room type selects the maxima: FIGHT reads the crystalHp3/shieldMax3 fields and MATCH
        // reads the ...5 fields. For any other room type, no maximum is set here.
        if (FightSceneBase._FightType == PsRoomType.FIGHT)
        {
            result.SetMaxHp(FightSceneBase.sBelt.crystalHp3);
            result.SetShieldMax(FightSceneBase.sBelt.shieldMax3);
        }
        else if (FightSceneBase._FightType == PsRoomType.MATCH)
        {
            result.SetMaxHp(FightSceneBase.sBelt.crystalHp5);
            result.SetShieldMax(FightSceneBase.sBelt.shieldMax5);
        }
        result.SetHp(data.hp);
        result.SetShield(data.shield);
        // Scale 60 is applied after OnInit and the value setters.
        t.localScale = CommonUtil.V3One * 60;
        // Copying the scene camera's rotation makes the widget face the camera. It is skipped when
        // no scene camera exists.
        if (FrameBase.Singleton<CamerManager>.Instance.SceneCamera != null)
        {
            obj.transform.rotation = FrameBase.Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
        }
        this.mAllNameView.Add(data.element.elementId, result);
        return result;
    }
    /// <summary>
    /// Guide variant: the values come straight from the arguments, with no room-type lookup and no
    /// entry in mAllNameView.
    /// </summary>
    public CrystalNameViewProxy AddGuideCrystalNameUI(Vector3 pos, float curhp, float maxhp, float curshield, float maxshield)
    {
        GameObject obj = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResourcesAndInstantiate("CrystalNameView", FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
        Transform t = obj.transform;
        t.parent = this.mParent;
        t.position = pos;
        CrystalNameViewProxy result = new CrystalNameViewProxy();
        result.OnInit(obj);
        result.SetMaxHp(maxhp);
        result.SetShieldMax(maxshield);
        result.SetHp(curhp);
        t.localScale = CommonUtil.V3One * 60;
        if (FrameBase.Singleton<CamerManager>.Instance.SceneCamera != null)
        {
            obj.transform.rotation = FrameBase.Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
        }
        return result;
    }
    /// <summary>
    /// Guide tower widget uses the given current and maximum hp, not room-type values.
    /// </summary>
    public TowerNameProxy AddGuideTowerNameUI(Vector3 pos, float curhp, float maxhp)
    {
        GameObject obj = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResourcesAndInstantiate("TowerNameView", FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
        obj.transform.parent = this.mParent;
        obj.transform.position = pos;
        TowerNameProxy result = new TowerNameProxy();
        result.OnInit(obj);
        result.SetName(TextData.TowerName);
        result.SetMaxHp(maxhp);
        result.SetHp(curhp);
        obj.transform.localScale = CommonUtil.V3One * 60;
        if (FrameBase.Singleton<CamerManager>.Instance.SceneCamera != null)
        {
            obj.transform.rotation = FrameBase.Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
        }
        return result;
    }
    /// <summary>
    /// Tower maximum hp comes from hpTower3 for FIGHT and hpTower5 for MATCH. Other room types
    /// leave it unset here.
    /// </summary>
    public TowerNameProxy AddTowerNameUI(Vector3 pos, PsMapTower data)
    {
        GameObject obj = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResourcesAndInstantiate("TowerNameView", FrameBase.LoadType.Type_UI, TextData.Asset_Prefab);
        obj.transform.parent = this.mParent;
        obj.transform.position = pos;
        TowerNameProxy result = new TowerNameProxy();
        result.OnInit(obj);
        result.SetName(TextData.TowerName);
        if (FightSceneBase._FightType == PsRoomType.FIGHT)
        {
            result.SetMaxHp(FightSceneBase.sBelt.hpTower3);
        }
        else if (FightSceneBase._FightType == PsRoomType.MATCH)
        {
            result.SetMaxHp(FightSceneBase.sBelt.hpTower5);
        }
        result.SetHp(data.hp);
        obj.transform.localScale = CommonUtil.V3One * 60;
        if (FrameBase.Singleton<CamerManager>.Instance.SceneCamera != null)
        {
            obj.transform.rotation = FrameBase.Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
        }
        return result;
    }

    public FightNameItemProxy AddBoxNameUI(Vector3 pos, PsMapBox data)
    {
        // Clones the view's template object instead of loading a prefab. The maximum hp is looked
        // up by box id.
        GameObject obj = GameObject.Instantiate<GameObject>(this.mNamePanelView._templent);
        obj.transform.parent = this.mParent;
        obj.transform.position = pos;
        FightNameItemProxy result = new FightNameItemProxy();
        result.OnInit(obj);
        result.SetName(TextData.Box);
        result.SetMaxHp(FrameBase.Singleton<MapBoxDataManager>.Instance.GetMaxHp(data.id));
        result.SetHp(data.hp);
        obj.transform.localScale = CommonUtil.V3One * 60;
        if (FrameBase.Singleton<CamerManager>.Instance.SceneCamera != null)
        {
            obj.transform.rotation = FrameBase.Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
        }
        return result;
    }

    /// <summary>
    /// Position and rotation are not set here, and the scale stays 1 rather than 60.
    /// </summary>
    public FightNameItemProxy AddSnakeNameUI(SnakeBase data, bool monstor = false,bool havewings = false)
    {
        GameObject obj = GameObject.Instantiate<GameObject>(this.mNamePanelView._templent);
        obj.transform.parent = this.mParent;
        FightNameItemProxy result = new FightNameItemProxy();
        result.OnInit(obj);
        result.SetNamePos(havewings);
        if (monstor)
        {
            // When monstor is true, data must be a SnakeMonster: the `as` cast yields null
            // otherwise and the hp reads then fail.
            SnakeMonster snakeMonster = data as SnakeMonster;
            result.SetMaxHp(snakeMonster.hpMax);
            result.SetHp(snakeMonster.hp);
        }
        else
        {
            // Player snakes hide the hp bar and show sex and locale instead.
            result.HidenHp();
            result.SetSex(data.GetSex());
            result.SetLocal(data.GetLocal());
        }
        result.SetName(data.GetName());
        obj.transform.localScale = CommonUtil.V3One;
        return result;
    }
}
