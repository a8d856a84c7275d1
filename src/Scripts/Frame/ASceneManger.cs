/*
 * Keeps the client view of bullets, landmines and hit effects in a fight scene in step with server
 * messages delivered through EventManager. SceneBulletManger subscribes in InitEventListener. It
 * builds bullets and mines from create messages, either by reusing pooled objects or by loading
 * prefabs asynchronously, and turns hit and destroy messages into effects, damage numbers and
 * recycling. Live objects are keyed by server id in mBulletMap and mLandmineMap, and spent ones
 * wait in pools; async load callbacks check those maps, so late results are destroyed, pooled or
 * filled in. SceneEffectManager is the shared effect pool that both paths pop from, and Clear
 * undoes the subscriptions and empties the maps and pools.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;



/// <summary>
/// Singleton scene manager for projectiles and mines. InitEventListener must run before server
/// messages can reach the handlers, and Clear removes the same handlers again.
/// </summary>
public class SceneBulletManger : Singleton<SceneBulletManger>, ISceneManger
{

    /// <summary>
    /// Live bullets keyed by server bullet id; an entry exists from creation until a hit or
    /// RemoveBullet takes it out.
    /// </summary>
    Dictionary<string, Bullet> mBulletMap;
    Transform mRoot;
    /// <summary>
    /// Idle bullets grouped by resource path (the bullet's res id); GetBullet takes from the front
    /// and RecycleBullet appends to the end.
    /// </summary>
    Dictionary<string, List<Bullet>> mPool;
    //地雷
    List<SceneFood> mLandminePool;
    /// <summary>
    /// Live mines keyed by mine id. A null value marks a mine whose prefab is still loading, and
    /// OnLoadLandmineOver fills it in if the key is still present.
    /// </summary>
    Dictionary<string, SceneFood> mLandmineMap;
    List<int> mDeleteList;
    BulletManager mJsonBullet;
    LandmineDataManager mLandmineDataManager;
    /// <summary>
    /// Multiplier applied to vampiric damage to get the healing number shown; it starts at 1 and
    /// InitEventListener replaces it only for the room types it lists.
    /// </summary>
    float mSuckBloodPer = 1;//天赋吸血属性
    //特效偏移量
    private Vector3 EffectOff = new Vector3(0, 7.3f, 0);
    List<string> mWatingDestoryLandMine = new List<string>();
    public SceneBulletManger()
        : base()
    {
        mBulletMap = new Dictionary<string, Bullet>();
        mPool = new Dictionary<string, List<Bullet>>();
        //地雷
        mLandminePool = new List<SceneFood>();
        mLandmineMap = new Dictionary<string, SceneFood>();
        mDeleteList = new List<int>();

        // Bullet config (hit effect, resource path, fire effect) and landmine config (scale,
        // resource name) are read through these two cached singletons.
        mJsonBullet = Singleton<BulletManager>.Instance;
        mLandmineDataManager = Singleton<LandmineDataManager>.Instance;
    }
    public Transform Root
    {
        get { return mRoot; }
    }
    /// <summary>
    /// Only stored here; nothing in this class parents objects under it.
    /// </summary>
    public void SetRoot(Transform root)
    {
        mRoot = root;
    }

    /// <summary>
    /// Subscribes all six handlers, then picks the life-steal multiplier for the current room type.
    /// </summary>
    public void InitEventListener()
    {
        Singleton<EventManager>.instance.AddEventListener(GameEventDefine.Action_BulletCreate, CreateBullets);
        Singleton<EventManager>.instance.AddEventListener(GameEventDefine.Action_BulletHit, BulletHit);
        //地雷
        Singleton<EventManager>.instance.AddEventListener(GameEventDefine.Action_CreateLandmine, CreateLandmine);
        Singleton<EventManager>.instance.AddEventListener(GameEventDefine.Action_DestoryLandmine, LandmineDestory);
        Singleton<EventManager>.instance.AddEventListener(GameEventDefine.Action_RecycleBullet, RecycleBullet);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_MineHit, LandmineHit);
        // Each listed room type reads its own key from SnakeManager; any other type leaves
        // mSuckBloodPer as it was.
        switch (FightSceneBase._FightType)
        {
            case PsRoomType.FIGHT:
                mSuckBloodPer = Singleton<SnakeManager>.Instance.GetSuckBlood("2");
                break;
            case PsRoomType.ITEM:
                mSuckBloodPer = Singleton<SnakeManager>.Instance.GetSuckBlood("1");
                break;
            case PsRoomType.MATCH:
                mSuckBloodPer = Singleton<SnakeManager>.Instance.GetSuckBlood("3");
                break;
            case PsRoomType.PUBG:
                mSuckBloodPer = Singleton<SnakeManager>.Instance.GetSuckBlood("5");
                break;

        }
    }
    /// <summary>
    /// Removes exactly the handlers added in InitEventListener and drops the references; pooled
    /// bullet and mine objects are forgotten, not destroyed.
    /// </summary>
    public void Clear()
    {
        Singleton<EventManager>.instance.RemoveEventListener(GameEventDefine.Action_BulletCreate, CreateBullets);
        Singleton<EventManager>.instance.RemoveEventListener(GameEventDefine.Action_BulletHit, BulletHit);
        //地雷
        Singleton<EventManager>.instance.RemoveEventListener(GameEventDefine.Action_CreateLandmine, CreateLandmine);
        Singleton<EventManager>.instance.RemoveEventListener(GameEventDefine.Action_DestoryLandmine, LandmineDestory);
        Singleton<EventManager>.instance.RemoveEventListener(GameEventDefine.Action_RecycleBullet, RecycleBullet);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_MineHit, LandmineHit);
        mBulletMap.Clear();
        mPool.Clear();
        //地雷
        mLandminePool.Clear();
        mLandmineMap.Clear();
        mWatingDestoryLandMine.Clear();
    }
    /// <summary>
    /// Arrival callback for a mine thrown by the local player. When its flight reaches pos, it
    /// plays effect 12001 there, reusing a pooled instance or loading one asynchronously for
    /// LoadOver to place.
    /// </summary>
    private void MoveEnd(Vector3 pos)
    {
        //吃豆特效
        var eff = Singleton<SceneEffectManager>.Instance.Pop("12001", false);
        if (eff == null)
        {

            // LoadOver reads its args as (position, name), so pos must come before the name.
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12001", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, pos, "12001");
        }
        else
        {
            eff.transform.position = pos;
            eff.OnPlay(null);
        }

    }
    #region 子弹

    /// <summary>
    /// Return path for every spent bullet, both from BulletHit and from the RecycleBullet event.
    /// Movement is stopped first, then the bullet is filed under its res id so GetBullet can hand
    /// it out again for the same resource.
    /// </summary>
    public void RecycleBullet(object obj)
    {
        Bullet bullet = obj as Bullet;
        bullet.DestroyMoveBehaviour();
        try
        {
            if (mPool.ContainsKey(bullet.GetResID()))
            {
                mPool[bullet.GetResID()].Add(bullet);
            }
            else
            {
                // New lists start with room for 100 bullets.
                List<Bullet> list = new List<Bullet>(100);
                list.Add(bullet);
                mPool.Add(bullet.GetResID(), list);
            }
        }
        catch (Exception)
        {
            // Any exception while pooling is only logged with the res id and pool size, and the
            // bullet then sits in no collection.
            Debug.Log(bullet.GetResID() + "        " + mPool.Count);
        }

    }
    /// <summary>
    /// Only drops the map entry; the bullet is neither disabled nor pooled here.
    /// </summary>
    public void RemoveBullet(string id)
    {
        if (mBulletMap.ContainsKey(id))
        {
            Bullet bullet = mBulletMap[id];
            mBulletMap.Remove(bullet.GetBulletID());
        }
    }
    //实际子弹
    public Bullet GetRealBullet(string id)
    {
        // Returns null for unknown ids, for example after a hit has already removed the bullet.
        if (mBulletMap.ContainsKey(id))
        {
            return mBulletMap[id];
        }
        return null;
    }
    //绝对子弹
    public Bullet GetHitBullet(string id)
    {
        if (mBulletMap.ContainsKey(id))
        {
            return mBulletMap[id];
        }
        return null;
    }
    /// <summary>
    /// Handles one server hit report. With isHit == 1, snake hit types show effects and numbers and
    /// the other types show an explosion effect. Any other isHit value only clears mTriggerEnter on
    /// the bullet, if it is still known.
    /// </summary>
    private void BulletHit(object obj)
    {
        GcMapBulletHit data = obj as GcMapBulletHit;
        if (data.isHit == 1)
        {
            if (data.type == (long)Protocol.Bullet_Type.HIT_SNAKE ||
           data.type == (long)Protocol.Bullet_Type.HIT_SNAKE_VAMPIRIC)
            {
                //被击中
                if (mBulletMap.ContainsKey(data.bulletId))
                {
                    Bullet b = mBulletMap[data.bulletId];
                    Vector3 point = CommonUtil.V3Zero;
                    b.SetPlayAudio();//击中音效

                    // The target's element type decides the visuals; element type 0 is treated
                    // like a snake.
                    switch (data.elementType)
                    {
                        case PsElementType.SNAKE:
                        case PsElementType.MONSTER:
                        case 0:
                        case PsElementType.ROBOT:
                            // The effect point is the target snake's position when that snake
                            // exists on this client, otherwise the bullet's own position.
                            SnakeBase s = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(data.elementId);
                            if (s == null)
                            {
                                point = b.GetPos();
                            }
                            else
                            {
                                point = s.mPos;
                            }
                            // Lymph bullets, and tower bullets whose target snake is present and
                            // active, pass the damage to the bullet to follow the snake instead of
                            // showing an effect now.
                            if (b.mData.elementType == PsElementType.LYMPH || (b.mData.elementType == PsElementType.TOWER && s != null && s.GetActive()))
                            {
                                //淋巴炸弹
                                b.SetFllowerSnake(s, data.bulletDamage);
                            }
                            else if (Singleton<CamerManager>.Instance.IsPointInCamera(point) || data.elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
                            {
                                //击中特效
                                string effect = mJsonBullet.GetHitEffect(b.GetMateID());
                                // Reached only when the point is on camera or the local player is
                                // the target; the effect name comes from the bullet's meta id
                                // config.
                                var eff = Singleton<SceneEffectManager>.Instance.Pop(effect, false);
                                if (eff == null)
                                {
                                    SingletonExtendMono<ResourceManager>.Instance.LoadEffect(effect, LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, point, effect);
                                }
                                else
                                {
                                    eff.gameObject.transform.position = point;
                                    eff.OnPlay(null);
                                }

                                //伤害飘字
                                Singleton<HpHudManager>.Instance.SetHpHud(data.bulletDamage, point);
                                // When the local player is the target, Action_BeHit is also raised
                                // with no payload.
                                if (data.elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
                                {
                                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_BeHit, null);
                                }
                            }
                            //如果自己是吸血子弹
                            if (data.type == (int)Bullet_Type.HIT_SNAKE_VAMPIRIC)
                            {
                                //判断是否是自己
                                if (b.GetElementID().Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
                                {
                                    // The heal number is the damage times mSuckBloodPer, truncated
                                    // by the int cast: 250 damage at 0.3 shows 75, at 0.35 (87.5)
                                    // shows 87. It is shown only when the local player fired the
                                    // bullet.
                                    Singleton<HpHudManager>.Instance.SetSuckBlood((int)(data.bulletDamage * mSuckBloodPer), Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase());
                                }
                            }
                            // Every case ends the same way: the collider is turned off, the map
                            // entry is removed so later messages for this id take the
                            // unknown-bullet path, and the bullet is pooled.
                            b.ColliderDisable();
                            mBulletMap.Remove(b.GetBulletID());
                            RecycleBullet(b);
                            break;
                        // Structure targets are handled by listeners of Action_HitTower; this
                        // manager only retires the bullet.
                        case PsElementType.TOWER:
                        case PsElementType.CRYSTAL:
                        case PsElementType.BOX:
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_HitTower, data);
                            b.ColliderDisable();
                            mBulletMap.Remove(b.GetBulletID());
                            RecycleBullet(b);
                            break;
                        default:
                            b.ColliderDisable();
                            mBulletMap.Remove(b.GetBulletID());
                            RecycleBullet(b);
                            break;
                    }

                }
                else
                {
                    //被打中了
                    Vector3 point = CommonUtil.V3Zero;
                    // Bullet not known locally: the server's x,y become world x,z on the ground
                    // plane.
                    point.x = data.x;
                    point.z = data.y;
                    // Nothing is shown for off-camera points, and that includes the structure
                    // event.
                    if (Singleton<CamerManager>.Instance.IsPointInCamera(point))
                    {
                        if (data.elementType == PsElementType.TOWER ||
                            data.elementType == PsElementType.CRYSTAL ||
                            data.elementType == PsElementType.BOX
                            )
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_HitTower, data);
                        }
                        else
                        {
                            if (Singleton<CamerManager>.Instance.IsPointInCamera(point))
                            {
                                // Without a bullet there is no config, so the fixed effect 11004
                                // is used.
                                var eff = Singleton<SceneEffectManager>.Instance.Pop("11004", false);
                                if (eff == null)
                                {
                                    SingletonExtendMono<ResourceManager>.Instance.LoadEffect("11004", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, point, "11004");
                                }
                                else
                                {
                                    eff.gameObject.transform.position = point;
                                    eff.OnPlay(null);
                                }
                                // 伤害飘字
                                Singleton<HpHudManager>.Instance.SetHpHud(data.bulletDamage, point);
                            }
                            // This sits inside the camera check, so an off-camera hit on the local
                            // player raises no Action_BeHit here.
                            if (data.elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
                            {
                                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_BeHit, null);
                            }
                        }

                    }
                }
            }
            else
            {
                //爆炸类
                if (mBulletMap.ContainsKey(data.bulletId))
                {
                    // Hit types other than the two snake types are treated as explosions. The
                    // effect name comes from the "selfBomb" setting and plays only when on camera.
                    Bullet b = mBulletMap[data.bulletId];
                    Vector3 point = CommonUtil.V3Zero;

                    SnakeBase s = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(data.elementId);
                    if (s == null)
                    {
                        point = b.GetPos();
                    }
                    else
                    {
                        point = s.mPos;
                    }

                    if (Singleton<CamerManager>.Instance.IsPointInCamera(point))
                    {
                        string name = Singleton<SettingManager>.Instance.GetValueByKey("selfBomb");
                        var eff = Singleton<SceneEffectManager>.Instance.Pop(name, false);
                        if (eff == null)
                        {
                            SingletonExtendMono<ResourceManager>.Instance.LoadEffect(name, LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, point, name);
                        }
                        else
                        {
                            eff.transform.position = point;
                            eff.OnPlay(null);
                        }
                    }
                    b.ColliderDisable();
                    mBulletMap.Remove(b.GetBulletID());
                    RecycleBullet(b);

                }

            }
        }
        else
        {
            if (mBulletMap.ContainsKey(data.bulletId))
            {
                // A report with isHit other than 1 leaves the bullet live and in the map.
                mBulletMap[data.bulletId].mTriggerEnter = false;
            }
        }
    }
    /// <summary>
    /// Completion for async effect loads started with args (position, name). It attaches
    /// EffectControl, names it so SceneEffectManager.Put can pool it under that name later, then
    /// places and plays it. A failed load (null) is ignored.
    /// </summary>
    void LoadOver(GameObject obj, object[] args)
    {
        if (obj == null)
        {
            return;
        }
        var effect = obj.AddComponent<EffectControl>();
        effect.Name = (string)args[1];
        effect.transform.position = (Vector3)args[0];
        effect.OnPlay();
    }
    /// <summary>
    /// Like LoadOver, but args are (position, mine hit data, name), and LandmineEffectOver is
    /// registered with the hit data as its argument.
    /// </summary>
    void LoadHitOver(GameObject obj, object[] args)
    {
        if (obj == null)
        {
            return;
        }
        var effect = obj.AddComponent<EffectControl>();
        effect.Name = (string)args[2];
        effect.transform.position = (Vector3)args[0];
        effect.SetOnePramEffectEvent(LandmineEffectOver, (Protocol.PsMapMineHit)args[1]);
        effect.OnPlay();
    }

    #endregion

    #region 地雷
    //地雷爆炸
    private void LandmineHit(object obj)
    {

        // Each hit in the batch is resolved by mine id. Unknown ids are skipped, and null
        // placeholders (still loading) are dropped from the map.
        GcMapMineHit data = obj as GcMapMineHit;
        var list = data.psMapMineHit;
        int count = list.Count;
        Protocol.PsMapMineHit psmine = null;
        for (int i = 0; i < count; i++)
        {
            psmine = list[i];
            if (mLandmineMap.ContainsKey(psmine.mineId))
            {
                SceneFood landmineObj = mLandmineMap[psmine.mineId];
                if (landmineObj == null)
                {
                    mLandmineMap.Remove(psmine.mineId);
                }
                else
                {


                    // Within 500 units of the local snake, explosion 12029 plays with sound,
                    // raised by EffectOff, and the damage display waits for LandmineEffectOver.
                    // Farther away nothing is shown, and the mine is parked at (-1000, -1000,
                    // -1000) and pooled at once.
                    if (Vector3.Distance(landmineObj.mTran.position, Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase().mPos) < 500)
                    {
                        EffectControl eff = Singleton<SceneEffectManager>.Instance.Pop("12029", false);
                        if (eff == null)
                        {
                            Singleton<AudioManager>.Instance.PlayAudio("Landmine", landmineObj.mTran.gameObject);//地雷爆炸音效
                            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12029", LoadType.Type_FightEffect, LoadHitOver, TextData.Asset_Prefab, landmineObj.mTran.position + EffectOff, psmine, "12029");

                        }
                        else
                        {
                            eff.transform.position = landmineObj.mTran.position + EffectOff;
                            eff.SetOnePramEffectEvent(LandmineEffectOver, psmine);
                            Singleton<AudioManager>.Instance.PlayAudio("Landmine", landmineObj.mTran.gameObject);//地雷爆炸音效
                            eff.OnPlay();
                        }

                    }
                    else
                    {
                        landmineObj.mTran.position = Vector3.one * -1000;
                        mLandminePool.Add(landmineObj);
                        mLandmineMap.Remove(psmine.mineId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 地雷爆炸结束
    /// </summary>
    /// <param name="data"></param>
    private void LandmineEffectOver(object data)
    {
        // Shows the mine damage above the damaged snake and raises Action_BeHit if that snake is
        // the local player; a snake no longer on this client shows nothing.
        PsMapMineHit landmineData = data as PsMapMineHit;
        //判断是否是自己伤害
        SnakeBase s = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(landmineData.elementId);
        if (s == null)
        {
            return;
        }
        // 伤害飘字
        Singleton<HpHudManager>.Instance.SetHpHud(landmineData.mineDamage, s.mPos);
        if (landmineData.elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_BeHit, null);
        }
    }

    /// <summary>
    /// Server-side removal of mines by id. Mines under 500 units from the local snake play the
    /// vanish effect 12058 at their raised position. Every found mine is then parked off-map,
    /// pooled and unmapped. Null placeholders are only unmapped, which later makes
    /// OnLoadLandmineOver pool the loaded object instead of placing it.
    /// </summary>
    private void LandmineDestory(object obj)
    {
        List<string> data = obj as List<string>;
        int count = data.Count;
        string id;
        for (int i = 0; i < count; i++)
        {
            id = data[i];
            if (mLandmineMap.ContainsKey(id))
            {
                SceneFood landmine = mLandmineMap[id];
                if (landmine == null)
                {
                    mLandmineMap.Remove(id);
                    continue;
                }

                if (Vector3.Distance(landmine.mTran.position, Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase().mPos) < 500)
                {
                    EffectControl eff = Singleton<SceneEffectManager>.Instance.Pop("12058", false);
                    if (eff == null)
                    {
                        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12058", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, landmine.mTran.position + EffectOff, "12058");

                    }
                    else
                    {
                        eff.transform.position = landmine.mTran.position + EffectOff;
                        eff.OnPlay();
                    }
                }

                landmine.mTran.position = Vector3.one * -1000;
                mLandminePool.Add(landmine);
                mLandmineMap.Remove(id);


            }
        }
    }
    /// <summary>
    /// 直接动画结束回收 地雷
    /// </summary>
    /// <param name="obj"></param>
    public void RecycleLandmin(SceneFood obj)
    {
        // Only appends; it neither unmaps nor moves the mine.
        mLandminePool.Add(obj);
    }
    #endregion
    /// <summary>
    /// Takes the oldest idle bullet for a resource path, or returns null when none is pooled, which
    /// leads CreateBullets to load a new one.
    /// </summary>
    public Bullet GetBullet(string metaid)
    {
        if (mPool.ContainsKey(metaid))
        {
            if (mPool[metaid].Count > 0)
            {
                Bullet temp = mPool[metaid][0];
                mPool[metaid].RemoveAt(0);
                return temp;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Creates mines from a server batch. An idle pooled mine is reused at once and placed by
    /// owner: missing owner, hidden; local player, flies from the snake to the spot and fires
    /// MoveEnd on arrival; same nonzero camp, shown with effect 12001; otherwise, hidden. With an
    /// empty pool, a null placeholder reserves the id and the prefab loads asynchronously.
    /// </summary>
    private void CreateLandmine(object obj)
    {
        List<PsMapMine> data = obj as List<PsMapMine>;
        if (data == null)
        {
            return;
        }
        int count = data.Count;
        PsMapMine psmine = null;
        SceneFood landmine = null;
        SnakeData self = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData();
        for (int i = 0; i < count; i++)
        {
            psmine = data[i];
            if (mLandminePool.Count > 0)
            {
                // Server x,y map to world x,z, with y on the ground.
                Vector3 point = CommonUtil.V3Zero;
                point.x = psmine.x;
                point.z = psmine.y;
                point.y = 0;
                landmine = mLandminePool[0];
                landmine.mMetaID = psmine.metaId;
                SnakeBase s = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(psmine.elementId);
                float scale = mLandmineDataManager.GetScale(psmine.metaId);
                if (s == null)
                {
                    // The owner is not on this client, so the mine is placed but kept hidden.
                    landmine.Init(point, scale);
                    landmine.mTran.gameObject.SetActive(false);
                    mLandminePool.RemoveAt(0);
                    mLandmineMap.Add(psmine.id, landmine);
                    continue;
                }
                if (s.GetRoleID().Equals(self.playerId))
                {
                    // The local player's mine flies for 0.4 from the owner's position and is moved
                    // by SceneFoodManager's move list.
                    landmine.Init(s.mPos, point, scale, 0.4f);
                    Singleton<SceneFoodManager>.Instance.mMoveList.Add(landmine);
                    landmine.mTran.gameObject.SetActive(true);
                    landmine.mCallBack = MoveEnd;
                }
                else if (s.GetRoleCamp() != 0 && s.GetRoleCamp() == self.camp)
                {
                    // Camp 0 never counts as allied, so mines of two camp-0 snakes fall to the
                    // hidden enemy branch.
                    landmine.Init(point, ItemMoveType.DontMove, scale, 2f);
                    landmine.Init(point, scale);
                    landmine.SetIsLandMine();
                    landmine.mTran.gameObject.SetActive(true);
                    EffectControl eff = Singleton<SceneEffectManager>.Instance.Pop("12001", false);
                    if (eff == null)
                    {

                        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12001", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, point, "12001");
                    }
                    else
                    {
                        eff.transform.position = point;
                        eff.OnPlay(null);
                    }

                }
                else
                {
                    // Enemy mines stay hidden.
                    landmine.Init(point, ItemMoveType.DontMove, scale, 2f);
                    landmine.Init(point, scale);
                    landmine.SetIsLandMine();
                    landmine.mTran.gameObject.SetActive(false);
                }
                // The reused mine leaves the pool only after setup; Dictionary.Add throws if the
                // id is already mapped.
                mLandminePool.RemoveAt(0);
                mLandmineMap.Add(psmine.id, landmine);

            }
            else
            {
                // The null placeholder lets later hit or destroy messages find the id before the
                // prefab exists.
                mLandmineMap.Add(psmine.id, null);
                string name = mLandmineDataManager.GetResName(psmine.metaId);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(
                 name, LoadType.Type_Bullet, OnLoadLandmineOver, TextData.Asset_Prefab, psmine);
            }
        }
    }
    /// <summary>
    /// Async completion for CreateLandmine. It wraps the loaded object in a new SceneFood and
    /// applies the same owner-based placement. The result replaces the placeholder if the id is
    /// still mapped, otherwise it goes straight to the pool. Example: mine A is created with an
    /// empty pool and destroyed before loading ends; LandmineDestory removed the null entry, so A
    /// is pooled here.
    /// </summary>
    private void OnLoadLandmineOver(GameObject landminObj, params object[] args)
    {
        PsMapMine psmine = args[0] as PsMapMine;
        SnakeBase s = Singleton<SceneSnakeManager>.Instance.GetSnakeBase(psmine.elementId);
        if (s == null)
        {
            SceneFood landmine = new SceneFood();
            landmine.InitFoodScene(landminObj);

            Vector3 point = CommonUtil.V3Zero;
            point.x = psmine.x;
            point.z = psmine.y;
            landminObj.transform.position = point;
            float scale = mLandmineDataManager.GetScale(psmine.metaId);
            landmine.Init(point, ItemMoveType.DontMove, scale, 2f);
            landmine.Init(point, scale);
            landmine.SetIsLandMine();
            landmine.mTran.gameObject.SetActive(false);
            if (mLandmineMap.ContainsKey(psmine.id))
            {
                mLandmineMap[psmine.id] = landmine;
            }
            else
            {
                mLandminePool.Add(landmine);
            }
            return;

        }
        // The local player's mine starts its flight from the owner's current position.
        landminObj.transform.position = s.mPos;
        {

            SceneFood landmine = new SceneFood();
            landmine.InitFoodScene(landminObj);
            landmine.mMetaID = psmine.metaId;
            Vector3 point = CommonUtil.V3Zero;
            point.x = psmine.x;
            point.z = psmine.y;
            SnakeData self = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData();
            float scale = mLandmineDataManager.GetScale(psmine.metaId);
            if (s.GetRoleID().Equals(self.playerId))
            {
                landmine.Init(s.mPos, point, scale, 0.4f);
                landmine.SetStartPos(landminObj.transform.position);
                landmine.mCallBack = MoveEnd;

                Singleton<SceneFoodManager>.Instance.mMoveList.Add(landmine);
            }
            else if (s.GetRoleCamp() != 0 && s.GetRoleCamp() == self.camp)
            {
                landmine.Init(point, ItemMoveType.DontMove, scale, 2f);
                landmine.Init(point, scale);
                landmine.SetIsLandMine();
                EffectControl eff = Singleton<SceneEffectManager>.Instance.Pop("12001", false);
                if (eff == null)
                {

                    SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12001", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, point, "12001");
                }
                else
                {
                    eff.transform.position = point;
                    eff.OnPlay(null);
                }

            }
            else
            {
                landmine.Init(point, ItemMoveType.DontMove, scale, 2f);
                landmine.Init(point, scale);
                landmine.SetIsLandMine();
                landmine.mTran.gameObject.SetActive(false);
            }
            if (mLandmineMap.ContainsKey(psmine.id))
            {
                mLandmineMap[psmine.id] = landmine;
            }
            else
            {
                mLandminePool.Add(landmine);
            }

        }
    }


    /// <summary>
    /// Creates bullets from a server batch. Each one reuses an idle bullet with the same resource
    /// path or loads one, passing (data, fire effect, request time, path) to LoadBulletOver.
    /// </summary>
    private void CreateBullets(object obj)
    {
        List<PsBullet> data = obj as List<PsBullet>;
        if (data == null)
        {
            return;
        }
        int count = data.Count;
        PsBullet ps = null;
        BulletItem jsonBullet;
        Bullet temp = null;
        for (int i = 0; i < count; i++)
        {
            ps = data[i];
            jsonBullet = mJsonBullet.GetItem(ps.metaId);
            string resPath = jsonBullet.assert;
            temp = GetBullet(resPath);
            if (temp == null)
            {
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(
                    resPath, LoadType.Type_Bullet, LoadBulletOver, TextData.Asset_Prefab, ps, jsonBullet.fireEffect, Time.realtimeSinceStartup, resPath);
            }
            else
            {
                // A pooled bullet keeps its res id, so only its meta id and movement are reset.
                temp.SetMeateID(ps.metaId);
                temp.InitMoveBehaviour(ps, jsonBullet.fireEffect);
                mBulletMap.Add(ps.id, temp);

            }
        }
    }
    /// <summary>
    /// If the id is already live when the load finishes, the loaded object is destroyed at once
    /// instead of pooled. Otherwise the time spent loading goes to SetOffPostion: requested at
    /// 12.00 s and finished at 12.25 s gives 0.25.
    /// </summary>
    private void LoadBulletOver(GameObject obj, object[] args)
    {
        GameObject goBullet = obj;
        PsBullet ps = args[0] as PsBullet;
        //是否已经不需要子弹了
        if (mBulletMap.ContainsKey(ps.id))
        {
            GameObject.DestroyImmediate(obj);
            return;
        }

        Bullet temp = goBullet.AddComponent<Bullet>();
        temp.InitMoveBehaviour(ps, (string)args[1]);
        float currentTime = Time.realtimeSinceStartup - (float)args[2];
        temp.SetOffPostion(currentTime);
        temp.SetMeateID(ps.metaId);
        // The res id set here is the key RecycleBullet pools under, and it matches the path
        // CreateBullets looks up.
        temp.SetResID((string)args[3]);
        mBulletMap.Add(ps.id, temp);
    }
}

/// <summary>
/// Pool of effect objects keyed by effect name. Pop hands one out and Put takes it back, so an
/// effect's Name must equal the name it will be popped by.
/// </summary>
public class SceneEffectManager : Singleton<SceneEffectManager>, ISceneManger
{
    /* 特效map */
    Dictionary<string, List<EffectControl>> mEffectMap;
    /* 特效挂点 */
    Transform mRoot;

    /**
     * @brief 构造函数 初始化对象
     * @param[in] 
     * @return 
     * @ingroup 
     * @note 
     * */
    public SceneEffectManager()
    {
        mEffectMap = new Dictionary<string, List<EffectControl>>();
    }

    /**
     * @brief 获取场景挂点
     * @param[in] 
     * @return 
     * @ingroup 
     * @note 
     * */
    public Transform Root
    {
        get { return mRoot; }
    }

    /**
     * @brief 设置场景挂点
     * @param[in] 
     * @return 
     * @ingroup 
     * @note 
     * */
    public void SetRoot(Transform root)
    {
        mRoot = root;
    }


    /**
     * @brief 特效弹出
     * @param[in] 
     * @return 
     * @ingroup 
     * @note 
     * */
    public EffectControl Pop(string effectName, bool createNew = true)
    {
        EffectControl control = null;
        // Takes the first pooled entry. With an empty pool, createNew set to false returns null,
        // so callers such as the bullet manager can load asynchronously instead.
        if (mEffectMap.ContainsKey(effectName) && mEffectMap[effectName].Count > 0)
        {
            control = mEffectMap[effectName][0];

            // Unity's == is true for a destroyed component, so an effect destroyed while pooled is
            // replaced by a freshly loaded one and its entry dropped.
            if (control == null)
            {
                control = CreateEffect(effectName);
                mEffectMap[effectName].RemoveAt(0);
                return control;
            }
            if (control.gameObject == null)
            {
                control = CreateEffect(effectName);
                mEffectMap[effectName].RemoveAt(0);
                return control;
            }
            control.gameObject.SetActive(true);
            mEffectMap[effectName].RemoveAt(0);

            return control;
        }
        else
        {

            if (createNew)
            {
                control = CreateEffect(effectName);
            }

        }
        return control;


    }

    /**
     * @brief 创建特效
     * @param[in] 
     * @return 
     * @ingroup 
     * @note 
     * */
    private EffectControl CreateEffect(string name)
    {

        // Synchronous load. Parenting under mRoot needs SetRoot to have run; with a null root the
        // effect sits at the scene root.
        GameObject obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(name, LoadType.Type_FightEffect, TextData.Asset_Prefab);
        EffectControl control = obj.AddComponent<EffectControl>();
        control.Name = name;
        control.transform.parent = mRoot;
        return control;
    }
    /**
     * @brief 创建场景之外特效
     * @param[in] 
     * @return 
     * @ingroup 
     * @note 
     * */
    private EffectControl CreateUnFightEffect(string name)
    {
        // Same as CreateEffect, but loads from the non-fight effect category.
        GameObject obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(name, LoadType.Type_UnFightEffect, TextData.Asset_Prefab);
        EffectControl control = obj.AddComponent<EffectControl>();
        control.Name = name;
        control.transform.parent = mRoot;
        return control;
    }

    /**
     * @brief 回收特效
     * @param[in] 
     * @return 
     * @ingroup 
     * @note 
     * */
    public void Put(EffectControl effectControl)
    {
        // Null or destroyed effects are ignored. Otherwise the effect is hidden and added to the
        // end of its name's list, so Pop reuses effects in first-in order.
        if (effectControl == null)
        {
            return;
        }
        if (effectControl.gameObject == null)
        {
            return;
        }
        effectControl.gameObject.SetActive(false);
        if (mEffectMap.ContainsKey(effectControl.Name))
        {
            mEffectMap[effectControl.Name].Add(effectControl);
        }
        else
        {
            List<EffectControl> list = new List<EffectControl>();
            list.Add(effectControl);
            mEffectMap.Add(effectControl.Name, list);
        }

    }

    public void InitEventListener()
    {
        
    }

    public void Clear()
    {
        // Only forgets pooled effects; their game objects are not destroyed here.
        mEffectMap.Clear();
    }
}
