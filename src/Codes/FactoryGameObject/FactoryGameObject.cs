/*
 * Keeps a registry, keyed by element id, of the towers, crystals and treasure boxes built from
 * server map messages, and reacts to events dispatched through EventManager once RegistHandler has
 * run. Create handlers instantiate prefabs, place them from map or box data, rename the object and
 * its collider to the element id, register a SelfObject wrapper in mAllObject and raise the
 * minimap delegates. Boxes may be reused from mBoxesPool or loaded asynchronously. Buff and
 * attribute updates addressed to an id not yet registered are queued and replayed when a box with
 * that id is created. Destroy events remove the minimap icon, call Destory on the entity and drop
 * its entry, and UnRegistHandler detaches every listener and empties all collections.
 */
using UnityEngine;
using Protocol;
using System.Collections.Generic;
using DG.Tweening;
using FrameBase;

/// <summary>
/// 对象类 basic definations of game object
/// </summary>
public class SelfObject
{

    /// <summary>
    /// 类型
    /// </summary>
    public ObjectType mType;

    /// <summary>
    /// 实体
    /// </summary>
    public IAttribute mObj;
}

/// <summary>
/// 工厂游戏类
/// </summary>
public class FactoryGameObject : Singleton<FactoryGameObject>
{
    /// <summary>
    /// 添加小地图图标
    /// </summary>
    public AddMiniMap AddMiniMapEvent;

    /// <summary>
    /// 添加可移动小地图图标
    /// </summary>
    public AddMoveMiniMap AddMoveMiniMapEvent;

    /// <summary>
    /// 删除小地图
    /// </summary>
    public DeleteMiniMap DeleteMiniMapEvent;
    /// <summary>
    /// 物体map
    /// </summary>
    private Dictionary<string, SelfObject> mAllObject = new Dictionary<string, SelfObject>();

    /// <summary>
    /// 红色出生点
    /// </summary>
    public Vector3 mRedBasePoint = new Vector3(1277, 27, 1277);

    /// <summary>
    /// 蓝色出生地
    /// </summary>
    public Vector3 mBuleBasePoint = new Vector3(72, 27, 80);

    /// <summary>
    /// 需要加在物体身上
    /// </summary>
    public GameObject mMiniMapTemplent;
    /// <summary>
    /// 状态未加在物体上的列表
    /// </summary>
    private List<GcMapElementStateUpdate> mElementStateUnLoad = new List<GcMapElementStateUpdate>();
    /// <summary>
    /// 属性未加载到物体上的列表
    /// </summary>
    private List<PsMapElementAttributeUpdate> mElementAttribute = new List<PsMapElementAttributeUpdate>();

    /// <summary>
    /// 宝箱对象池
    /// </summary>
    private List<Boxes> mBoxesPool = new List<Boxes>(5);
    /// <summary>
    /// 构造函数
    /// </summary>
    public FactoryGameObject()
    {
    }

    /// <summary>
    /// 注册事件监听
    /// </summary>
    public void RegistHandler()
    {
        //Tower add
        EventManager.Instance.AddEventListener(GameEventDefine.Action_CreateTower, CreateTower);
        //create Crystal 
        EventManager.Instance.AddEventListener(GameEventDefine.Action_CreateCrystal, CreateCrystal);
        //update attribute
        EventManager.Instance.AddEventListener(GameEventDefine.Action_UpdateAttribute, UpdateAttribute);
        //update buff
        EventManager.Instance.AddEventListener(GameEventDefine.Action_UpdateFactoryBuff, UpdateBuff);
        //Destory by hp
        EventManager.Instance.AddEventListener(GameEventDefine.Action_DestoryFightObject, DestorySelfObject);
        // add box
        EventManager.Instance.AddEventListener(GameEventDefine.Action_CreateBox, CreateBox);
        //move box
        EventManager.Instance.AddEventListener(GameEventDefine.Action_SetMoveBox, MoveBox);
        // hit
        EventManager.Instance.AddEventListener(GameEventDefine.Action_HitTower, HitTower);
        // The RecoverBoxes payload is a single Boxes instance, not a list. EventManager skips a
        // listener already registered for the same event, so calling RegistHandler twice does not
        // double-subscribe.
        EventManager.Instance.AddEventListener(GameEventDefine.Action_RecoverBoxes, RecoverBoxes);
    }

    /// <summary>
    /// 解注册事件监听
    /// </summary>
    public void UnRegistHandler()
    {
        // Removal matches by delegate equality (same target and method), so the method groups
        // built here find the ones added in RegistHandler.
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_CreateTower, CreateTower);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_CreateCrystal, CreateCrystal);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_UpdateAttribute, UpdateAttribute);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_DestoryFightObject, DestorySelfObject);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_CreateBox, CreateBox);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_SetMoveBox, MoveBox);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_HitTower, HitTower);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_RecoverBoxes, RecoverBoxes);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_UpdateFactoryBuff, UpdateBuff);
        // Only the bookkeeping is emptied and the scene objects are left as they are. A later
        // RegistHandler starts with no registered ids, no pooled boxes and no queued updates.
        mAllObject.Clear();
        mBoxesPool.Clear();
        mElementStateUnLoad.Clear();
        mElementAttribute.Clear();
    }

    /// <summary>
    /// 通过id取得Selfobject
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SelfObject GetSelfObject(string id)
    {
        // An unknown id yields null rather than throwing.
        if (mAllObject.ContainsKey(id))
        {
            return mAllObject[id];
        }
        return null;
    }


    /// <summary>
    /// 销毁selfobject
    /// </summary>
    /// <param name="obj"></param>
    private void DestorySelfObject(object obj)
    {
        // The payload is a list of element ids. Ids not in the registry are skipped, so a second
        // destroy event for the same id is ignored.
        List<string> tempList = obj as List<string>;
        int count = tempList.Count;
        string get;
        for (int i = 0; i < count; i++)
        {
            get = tempList[i];
            if (mAllObject.ContainsKey(get))
            {
                // The minimap icon is removed first, then the entity is destroyed, and finally the
                // registry entry is dropped.
                DeleteMiniMapEvent(tempList[i]);
                mAllObject[get].mObj.Destory();
                mAllObject.Remove(get);

            }
        }
    }

    /// <summary>
    /// 更新buff
    /// </summary>
    /// <param name="obj"></param>
    private void UpdateBuff(object obj)
    {
        // A state update for an unregistered id waits in mElementStateUnLoad until CreateBox
        // reuses a pooled box with that id or LoadOverBox registers a newly loaded one.
        GcMapElementStateUpdate esu = obj as GcMapElementStateUpdate;
        if (mAllObject.ContainsKey(esu.elementId))
        {
            SelfObject sf = mAllObject[esu.elementId];
            sf.mObj.UpdateBuff(esu);
        }
        else
        {
            mElementStateUnLoad.Add(esu);
        }
    }

    /// <summary>
    /// 更新属性
    /// </summary>
    /// <param name="obj"></param>
    private void UpdateAttribute(object obj)
    {
        // Each PsAttributeInfo in the message is applied in order. If the element is not
        // registered, the whole message is queued in mElementAttribute and replayed later in the
        // same order.
        PsMapElementAttributeUpdate bag = obj as PsMapElementAttributeUpdate;

        List<PsAttributeInfo> tempAttribute = bag.attributes;
        int count = tempAttribute.Count;
        if (mAllObject.ContainsKey(bag.elementId))
        {

            SelfObject sw = mAllObject[bag.elementId];
            for (int i = 0; i < count; i++)
            {
                sw.mObj.UpdateAttribute(tempAttribute[i]);
            }

        }
        else
        {
            mElementAttribute.Add(bag);
        }
    }

    /// <summary>
    /// 触发命中
    /// </summary>
    /// <param name="obj"></param>
    private void HitTower(object obj)
    {
        GcMapBulletHit gmbh = obj as GcMapBulletHit;
        string id = gmbh.elementId;
        // If the bullet is no longer found, pos stays at the zero vector, and the camera check and
        // the damage HUD then use that point.
        Vector3 pos = CommonUtil.V3Zero;
        ///命中地方特效
        Bullet b = SceneBulletManger.Instance.GetHitBullet(gmbh.bulletId);
        if (b != null)
            pos = b.GetPos();
        SnakeSelf ss = SceneSnakeManager.Instance.GetSelfSnakeBase();
        {
            // Sound and hit effect play only for registered elements. The damage number at the end
            // is shown whether or not the id is known.
            if (mAllObject.ContainsKey(id))
            {
                SelfObject so = mAllObject[id];
                //播箱声音
                if (gmbh.elementType == PsElementType.TOWER)
                {
                    // Each element type is cast to its own class only to reach mBuild, the object
                    // the hit sound is played on.
                    Tower t = mAllObject[id].mObj as Tower;
                    AudioManager.Instance.PlayAudio("VS_base_hit", t.mBuild);
                }
                else if (gmbh.elementType == PsElementType.CRYSTAL)
                {
                    Crystal c = mAllObject[id].mObj as Crystal;
                    AudioManager.Instance.PlayAudio("VS_base_hit", c.mBuild);
                }
                else if (gmbh.elementType == PsElementType.BOX)
                {
                    Boxes b1 = mAllObject[id].mObj as Boxes;
                    AudioManager.Instance.PlayAudio("VS_base_hit", b1.mBuild);
                }

                // Impacts outside the camera view get no effect. The effect name comes from the
                // bullet's meta id through BulletManager. A pooled instance from
                // SceneEffectManager is reused when available; otherwise the prefab is loaded and
                // LoadOver positions and plays it.
                if (CamerManager.Instance.IsPointInCamera(pos))
                {
                    string bulletLocalID = SceneBulletManger.Instance.GetRealBullet(gmbh.bulletId).GetMateID();
                    string effectName = BulletManager.Instance.GetHitEffect(bulletLocalID);
                    EffectControl ec = SceneEffectManager.Instance.Pop(effectName, false);
                    if (ec == null)
                    {
                        // The trailing arguments pos and effectName reach LoadOver as args[0] and
                        // args[1], in that order.
                        ResourceManager.Instance.LoadEffect(effectName, LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, pos, effectName);
                    }
                    else
                    {
                        ec.transform.position = pos;
                        ec.OnPlay(null);
                    }
                }
            }
        }
        FrameBase.Singleton<HpHudManager>.Instance.SetHpHud(gmbh.bulletDamage, pos);
    }

    /// <summary>
    /// 加载完成
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="args"></param>
    void LoadOver(GameObject obj, object[] args)
    {
        EffectControl ec = obj.AddComponent<EffectControl>();
        ec.Name = (string)args[1];
        ec.transform.position = (Vector3)args[0];
        ec.OnPlay(null);
    }


    /// <summary>
    /// 回收宝箱
    /// </summary>
    /// <param name="box"></param>
    void RecoverBoxes(object box)
    {
        // A recycled box is not reset here. CreateBox later picks it by matching its mData.id to
        // the incoming box's config id and calls SetData on it.
        mBoxesPool.Add(box as Boxes);
    }



    #region 创建物体

    /// <summary>
    /// 创建炮台
    /// </summary>
    /// <param name="obj"></param>
    private void CreateTower(object obj)
    {
        // Towers are built synchronously: each prefab is loaded and instantiated inside this loop,
        // so every tower in the message is registered before the handler returns.
        List<Protocol.PsMapTower> towers = obj as List<Protocol.PsMapTower>;
        int count = towers.Count;
        LoadingManger lm = Singleton<LoadingManger>.Instance;

        for (int i = 0; i < count; i++)
        {
            Protocol.PsMapTower t = towers[i];
            // The tower's config item supplies locType, which together with the camp selects the
            // placement record from LoadingManger. It also supplies the collider radius set below.
            ToweItem ti = TowerDataManager.Instance.GetTowerItem(t.metaId);
            MapTower mt = lm.GetTowerData(t.camp, (int)ti.locType);
            GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(mt._prefabName, LoadType.Type_Build, TextData.Asset_Prefab);
            List<NewSceneBuild> nb = mt._sceneBuilds;
            // Lightmap data is applied by position: the k-th child of the prefab takes the k-th
            // NewSceneBuild. The prefab must therefore have at least as many children as
            // _sceneBuilds has entries, in the same order.
            for (int j = nb.Count, k = 0; k < j; k++)
            {
                NewSceneBuild tmp = nb[k];
                MeshRenderer tmpR = go.transform.GetChild(k).gameObject.GetComponent<MeshRenderer>();
                tmpR.lightmapIndex = tmp._lightmapIndex;
                tmpR.lightmapScaleOffset = tmp._lightmapScaleOffset;
            }
            go.transform.localEulerAngles = mt._rotate;
            go.transform.localScale = mt._scale;
            go.transform.position = mt._pos;

            SelfObject so = new SelfObject();
            so.mObj = new Tower(go, t);
            so.mType = ObjectType.Tower;
            // Dictionary.Add throws if the element id is already registered, so a second create
            // message for the same id fails here.
            mAllObject.Add(t.element.elementId, so);
            // Both the root and its child named Collider take the element id as their name, so the
            // collider's name equals the registry key used by GetSelfObject.
            go.name = t.element.elementId;
            var tr = go.transform.Find("Collider");
            GameObject collider = tr.gameObject;
            collider.name = t.element.elementId;
            SphereCollider sc = collider.GetComponent<SphereCollider>();
            sc.radius = ti.radius;

            // Minimap icons are added only in FIGHT and MATCH rooms. The icon follows the camp,
            // and any camp other than blue is shown as red.
            if (FightSceneBase._SceneType == Protocol.PsRoomType.FIGHT || FightSceneBase._SceneType == Protocol.PsRoomType.MATCH)
            {
                // 增加小地图 添加炮台小地图
                if (t.camp == Protocol.PsCampType.CAMP_BLUE)
                {
                    AddMiniMapEvent(t.element.x, t.element.y, t.element.elementId, MiniItemType.TowerBlue, mMiniMapTemplent);
                }
                else
                {
                    AddMiniMapEvent(t.element.x, t.element.y, t.element.elementId, MiniItemType.TowerRed, mMiniMapTemplent);
                }
            }
        }
    }


    /// <summary>
    /// 创建水晶
    /// </summary>
    /// <param name="obj"></param>
    private void CreateCrystal(object obj)
    {
        List<Protocol.PsMapCrystal> crystal = obj as List<Protocol.PsMapCrystal>;
        int count = crystal.Count;
        LoadingManger lm = Singleton<LoadingManger>.Instance;

        for (int i = 0; i < count; i++)
        {
            Protocol.PsMapCrystal pmc = crystal[i];
            List<Protocol.PsBuffInfo> pb = pmc.element.buffs;
            // Crystals are looked up by camp alone, whereas towers also use a location type.
            MapTower mt = lm.GetCrystalData(pmc.camp);
            GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(mt._prefabName, LoadType.Type_Build, TextData.Asset_Prefab);
            List<NewSceneBuild> nb = mt._sceneBuilds;
            for (int j = nb.Count, k = 0; k < j; k++)
            {
                NewSceneBuild tmp = nb[k];
                MeshRenderer tmpR = go.transform.GetChild(k).gameObject.GetComponent<MeshRenderer>();
                tmpR.lightmapIndex = tmp._lightmapIndex;
                tmpR.lightmapScaleOffset = tmp._lightmapScaleOffset;
            }

            go.transform.localEulerAngles = mt._rotate;
            go.transform.localScale = mt._scale;
            go.transform.position = mt._pos;

            SelfObject so = new SelfObject();
            so.mObj = new Crystal(go, pmc);
            go.name = pmc.element.elementId;
            mAllObject.Add(pmc.element.elementId, so);
            var tr = go.transform.Find("Collider");
            GameObject collider = tr.gameObject;
            collider.name = pmc.element.elementId;
            SphereCollider sc = collider.GetComponent<SphereCollider>();
            // The radius setting is read as text and parsed with float.Parse, which throws on text
            // that is not a number. In room types other than MATCH and FIGHT the prefab's own
            // radius is kept.
            if (FightSceneBase._SceneType == Protocol.PsRoomType.MATCH)
            {
                sc.radius = float.Parse(FrameBase.Singleton<ThreeSettingManager>.Instance.GetCrystalR("crystalRadius"));
            }
            else if (FightSceneBase._SceneType == Protocol.PsRoomType.FIGHT)
            {
                sc.radius = float.Parse(FrameBase.Singleton<FightSettingManager>.Instance.GetCrystalR("crystalRadius"));
            }

            // mType comes from the camp: blue gives CampBlue and any other camp gives CampRed.
            if (pmc.camp == Protocol.PsCampType.CAMP_BLUE)
            {
                so.mType = ObjectType.CampBlue;
                if (FightSceneBase._SceneType == Protocol.PsRoomType.FIGHT || FightSceneBase._SceneType == Protocol.PsRoomType.MATCH)
                {
                    // 增加小地图 添加水晶小地图
                    AddMiniMapEvent(pmc.element.x, pmc.element.y, pmc.element.elementId, MiniItemType.CrystalBlue, mMiniMapTemplent);
                }
            }
            else
            {
                so.mType = ObjectType.CampRed;
                if (FightSceneBase._SceneType == Protocol.PsRoomType.FIGHT || FightSceneBase._SceneType == Protocol.PsRoomType.MATCH)
                {
                    // 增加小地图 添加水晶小地图
                    AddMiniMapEvent(pmc.element.x, pmc.element.y, pmc.element.elementId, MiniItemType.CrystalRed, mMiniMapTemplent);
                }
            }

            // The event is dispatched once per matching buff entry, with the buff id string as its
            // payload.
            for (int j = 0; j < pb.Count; j++)
            {
                if (pb[j].buffMetaId == "20102")
                {
                    FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_TeamFightShow, "20102");
                }
            }
        }
    }

    /// <summary>
    /// Each incoming box first looks in mBoxesPool for a recycled instance with the same config id.
    /// A match is reused in place; otherwise CreateNewBox loads a fresh one asynchronously.
    /// </summary>
    private void CreateBox(object obj)
    {
        List<PsMapBox> boxes = obj as List<PsMapBox>;
        int count = boxes.Count;
        SelfObject so = null;
        for (int i = 0; i < count; i++)
        {
            PsMapBox pmb = boxes[i];
            // so is reset for every box, so the null check after the pool scan reflects only this
            // box.
            so = null;
            if (mBoxesPool.Count > 0)
            {
                int cp2 = mBoxesPool.Count;
                for (int j = 0; j < cp2; j++)
                {
                    Boxes box = mBoxesPool[j];
                    if (box.mData.id.Equals(pmb.id))
                    {
                        so = new SelfObject();
                        so.mObj = box;
                        so.mType = ObjectType.Boxes;
                        MapBoxData item = MapBoxDataManager.Instance.GetMapBoxData(pmb.id);
                        // A box whose config has no movePoints is static and gets a fixed minimap
                        // icon at pmb.x, pmb.y. Otherwise the icon is attached to box.mBuild and
                        // follows it.
                        if (item.movePoints == null || item.movePoints.Length == 0)
                        {
                            box.SetData(pmb, false);
                            box.mBuild.name = pmb.element.elementId;
                            AddMiniMapEvent(pmb.x, pmb.y, pmb.element.elementId, MiniItemType.Box, mMiniMapTemplent);
                        }
                        else
                        {
                            box.SetData(pmb, true);
                            AddMoveMiniMapEvent(pmb.element.elementId, box.mBuild, "dt_baoxiang", mMiniMapTemplent);
                        }

                        mAllObject.Add(pmb.element.elementId, so);
                        // RemoveAt(j) is always followed by the break below, so the loop never
                        // reads the shifted pool.
                        mBoxesPool.RemoveAt(j);
                        // 最后判断是否加载过组件

                        int tempCount = mElementStateUnLoad.Count;
                        // Queued state updates for this id are replayed oldest first. After
                        // RemoveAt(k) the next entry slides into slot k, so k and tempCount both
                        // step back. For example, with the queue [A, B, A] and id A, original
                        // entries 0 and 2 are applied and [B] is left.
                        for (int k = 0; k < tempCount; k++)
                        {
                            if (mElementStateUnLoad[k].elementId.Equals(pmb.element.elementId))
                            {
                                so.mObj.UpdateBuff(mElementStateUnLoad[k]);
                                mElementStateUnLoad.RemoveAt(k);
                                k--;
                                tempCount--;
                            }
                        }

                        // Queued attribute messages are drained the same way, each one applying
                        // its attributes in order.
                        tempCount = mElementAttribute.Count;
                        for (int k = 0; k < tempCount; k++)
                        {
                            if (mElementAttribute[k].elementId.Equals(pmb.element.elementId))
                            {
                                int c1 = mElementAttribute[k].attributes.Count;
                                for (int n = 0; n < c1; n++)
                                {
                                    so.mObj.UpdateAttribute(mElementAttribute[k].attributes[n]);
                                }
                                mElementAttribute.RemoveAt(k);
                                k--;
                                tempCount--;
                            }
                        }

                        break;
                    }
                }
                // Reached when the pool is not empty but holds no box with this config id.
                if (so == null)
                {
                    /// 如果对象池中 没有对象那么从新创建一个
                    CreateNewBox(pmb);
                }
            }
            else
            {
                CreateNewBox(pmb);
            }
        }
    }

    /// <summary>
    /// Without a resource id for the config, an error is logged and nothing is registered for this
    /// box. The PsMapBox is passed as the load argument and returns as args[0] in LoadOverBox.
    /// </summary>
    private void CreateNewBox(PsMapBox pmc)
    {
        string res = MapBoxDataManager.Instance.GetResID(pmc.id);
        if (res == null)
        {
            GameDebug.LogError("宝箱资源ID 为空创建失败");
            return;
        }
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(res, LoadType.Type_SnakeSkin, LoadOverBox, TextData.Asset_Prefab, pmc);

    }

    private void LoadOverBox(GameObject box, params object[] args)
    {
        PsMapBox pmc = args[0] as PsMapBox;
        // The map's 2D coordinates become world x and z (element.y maps to z), and the height is
        // pinned to 0.
        Vector3 pos = box.transform.position;
        pos.x = pmc.element.x;
        pos.z = pmc.element.y;
        pos.y = 0;
        box.transform.position = pos;

        SelfObject so = new SelfObject();
        // The same config lookup decides whether the box moves and supplies the collider radius.
        // Here the collider sits on the box root rather than on a Collider child.
        MapBoxData item = MapBoxDataManager.Instance.GetMapBoxData(pmc.id);
        if (item.movePoints == null || item.movePoints.Length==0)
        {
            so.mObj = new Boxes(box, pmc,false);
            AddMiniMapEvent(pmc.x, pmc.y, pmc.element.elementId, MiniItemType.Box, mMiniMapTemplent);
        }
        else
        {
            so.mObj = new Boxes(box, pmc,true);
            AddMoveMiniMapEvent(pmc.element.elementId, box, "dt_baoxiang", mMiniMapTemplent);
        }
        so.mType = ObjectType.Boxes;
        box.name = pmc.element.elementId;
        SphereCollider sc = box.GetComponent<SphereCollider>();
        sc.radius = item.radius;
        // Registration happens only when the asynchronous load finishes, so updates that arrive
        // earlier go to the queues drained below.
        mAllObject.Add(pmc.element.elementId, so);
        // 最后判断是否加载过组件

       int tempCount = mElementStateUnLoad.Count;
        for (int k = 0; k < tempCount; k++)
        {
            if (mElementStateUnLoad[k].elementId.Equals(pmc.element.elementId))
            {
                so.mObj.UpdateBuff(mElementStateUnLoad[k]);
                mElementStateUnLoad.RemoveAt(k);
                k--;
                tempCount--;
            }
        }

        tempCount = mElementAttribute.Count;
        for (int k = 0; k < tempCount; k++)
        {
            if (mElementAttribute[k].elementId.Equals(pmc.element.elementId))
            {
                int c1 = mElementAttribute[k].attributes.Count;
                for (int n = 0; n < c1; n++)
                {
                    so.mObj.UpdateAttribute(mElementAttribute[k].attributes[n]);
                }
                mElementAttribute.RemoveAt(k);
                k--;
                tempCount--;
            }
        }
    }


    /// <summary>
    /// A null payload is ignored. Moves for boxes not registered, including ones still loading, are
    /// dropped rather than queued.
    /// </summary>
    private void MoveBox(object obj)
    {
        if (obj == null)
        {
            return;
        }
        GcMapBoxUpdate bag = obj as GcMapBoxUpdate;
        string id = bag.elementId;
        if (mAllObject.ContainsKey(id))
        {
            SelfObject so = mAllObject[id];
            Boxes box = so.mObj as Boxes;
            box.SetBoxMove(bag);
        }
    }

    #endregion

}
