/*
 * Draws minimap markers for snakes, boxes, crystals and towers and keeps them in step with the
 * scene. OnInit builds the view and calls OnOpen. OnOpen sets the world-to-map scale, starts a 0.7
 * s position refresh, hooks the event listeners and hands the object factory its add and delete
 * callbacks. Those callbacks and the Add methods sort markers into three lists by how they move.
 * Events then restyle markers for rank, kill-self target and tower health, and show 2-second
 * effects on a snake or crystal marker. OnDestroy clears the markers, calls OnClose to drop the
 * listeners, and removes the timers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using Protocol;

public class MiniMapProxy : BaseViewProxy {

    private MiniMapView mMiniMapView;

    private Transform mSelf;

    /// <summary>
    /// Camp of the local player. AddSnakeItem sets it only in FIGHT or MATCH rooms, and only when
    /// that player is blue or red; HelpSelfCrystal uses it to pick which crystal to mark.
    /// </summary>
    private PsCampType MyCamp;
    /// <summary>
    /// Id passed to SetKillSelfIcon, or null. While it is set, SetTop3 leaves that marker's icon
    /// alone, so the kill-self icon wins over a rank icon.
    /// </summary>
    private string mKillSelfId;

    /// <summary>
    /// Static world-to-minimap scale; OnOpen overwrites it with 266 / scene length. For example, a
    /// scene length of 2660 gives 0.1, so a world x of 500 maps to 50. Markers placed before OnOpen
    /// use whatever value it held before.
    /// </summary>
    public static float MINITOMAP = 0.15625f;

    /// <summary>
    /// Snake markers. OnUpdate refreshes their positions, and the rank, kill-self and effect
    /// handlers look them up by id.
    /// </summary>
    private List<MiniMapItem> mMoveList = new List<MiniMapItem>();
    /// <summary>
    /// Markers placed once at fixed map positions, such as crystals and towers. OnUpdate never
    /// moves them, and the tower handlers set their fill from tower health.
    /// </summary>
    private List<MiniMapItem> mNotMoveList = new List<MiniMapItem>();
    /// <summary>
    /// Box markers that AddBoxItem ties to a scene transform; OnUpdate moves them the same way it
    /// moves snakes.
    /// </summary>
    private List<MiniMapItem> mOtherMoveList = new List<MiniMapItem>();

    /// <summary>
    /// Sprite names for ranks one to three, indexed the same way as ItemTop3.
    /// </summary>
    private string[] Top3 = {"NumberOne","NumTwo","NumThree"};
    /// <summary>
    /// Markers currently holding a rank: slot j holds rank j+1. Any slot may be null.
    /// </summary>
    private MiniMapItem[] ItemTop3 = new MiniMapItem[3];

    /// <summary>
    /// Room type, read in OnOpen; it selects the icon rules in SetTop3, SetIcon and AddSnakeItem.
    /// </summary>
    private PsRoomType mFightType;
    public MiniMapProxy()
    {

    }
    public override void OnInit(GameObject obj)
    {
        mView = new MiniMapView(obj);
        mMiniMapView = mView as MiniMapView;
        // SetTop3 is registered here, once per init, while every other listener is registered in
        // OnOpen; OnClose removes all of them.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetMiniMapTop3, SetTop3);
        OnOpen();
    }

    /// <summary>
    /// Only acts in ITEM rooms, and obj must be a List&lt;SnakeBase&gt; in rank order. The first
    /// pass takes rank icons away from the previous holders; the second pass gives them to the
    /// current first three.
    /// </summary>
    public void SetTop3(object obj)
    {
        if (mFightType == PsRoomType.ITEM)
        {
            List<SnakeBase> Top3Data = obj as List<SnakeBase>;
            // With fewer than three entries, the current rank icons stay as they are.
            if (Top3Data.Count < 3)
            {
                return;
            }
            int i = 0;

            SnakeBase SB = null;
            MiniMapItem mmi = null;

            //先刷排名外的恢复为正常
            for (int j = 0; j < 3; j++)
            {
                // The kill-self marker keeps both its slot and its icon here. Every other previous
                // holder goes back to the 16x16 default dot, and its slot is emptied.
                mmi = ItemTop3[j];
                if (mKillSelfId!=null&&mmi!=null&&mmi.mID.Equals(mKillSelfId))
                {
                    continue;
                }
                if (mmi==null)
                {
                    continue;
                }
                mmi.mSprite.spriteName = "dt_hongdian";
                mmi.mSprite.width = 16;
                mmi.mSprite.height = 16;
                ItemTop3[j] = null;
            }
            // Ranks are matched to snake markers by role id. The local player's own rank is
            // skipped, so its own marker is never swapped. For the list [A, self, C]: slot 0 gets
            // A's marker with NumberOne, slot 1 stays empty, and slot 2 gets C's marker with
            // NumThree.
            for (int j = 0; j < 3; j++)
            {
                SB = Top3Data[j];
                if (SB.IsSelf)
                {
                    continue;
                }
                i = mMoveList.Count;
                // There is no break in this loop, so every marker with that role id gets the icon,
                // and the last one found ends up in the slot.
                for (int k = 0; k < i; k++)
                {
                    mmi = mMoveList[k];
                    if (mmi.mSnake.GetRoleID().Equals(SB.GetRoleID()))
                    {
                        //设置排名
                        ItemTop3[j] = mmi;
                        // The slot is still recorded here. After the kill-self id is cleared, the
                        // next call's first pass resets this marker and the second pass restyles
                        // it if it is still ranked.
                        if (mKillSelfId!=null&&mmi.mID.Equals(mKillSelfId))
                        {
                            //逻辑优先。
                            continue;
                        }
                        mmi.mSprite.spriteName = Top3[j];
                        mmi.mSprite.width = 48;
                        mmi.mSprite.height = 48;                       
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only empties the lists and leaves the sprites alone; that is why OnDestroy calls Clear on
    /// each item first.
    /// </summary>
    public void ClearPlayer()
    {
        mNotMoveList.Clear();
        mMoveList.Clear();
        mOtherMoveList.Clear();
    }

    /// <summary>
    /// Removes the first marker with this id, searching box markers that move before fixed markers,
    /// and stops there; id must not be null. Box markers also have their sprite hidden and are
    /// cleared, while markers of other types only leave the list.
    /// </summary>
    public void ClearMiniMapByID(string id)
    {
        // Count is cached before the loop, but the method returns right after RemoveAt, so the
        // shrunken list is never indexed past its end.
        int Count = mOtherMoveList.Count;
        for (int k = 0; k < Count; k++)
        {
            if (id.Equals(mOtherMoveList[k].mID))
            {
                if (mOtherMoveList[k].mType == MiniItemType.Box)
                {
                    mOtherMoveList[k].mSprite.gameObject.SetActive(false);
                    mOtherMoveList[k].Clear();
                }
                mOtherMoveList.RemoveAt(k);
                return;
            }
        }
        Count = mNotMoveList.Count;
        for (int k = 0; k < Count; k++)
        {
            if (id.Equals(mNotMoveList[k].mID))
            {
                if (mNotMoveList[k].mType == MiniItemType.Box)
                {
                    mNotMoveList[k].mSprite.gameObject.SetActive(false);
                    mNotMoveList[k].Clear();
                }
                mNotMoveList.RemoveAt(k);
                return;
            }
        }
    }

    /// <summary>
    /// Copies the template sprite as a 16x16 marker under the moving parent and ties it to obj's
    /// transform, so OnUpdate keeps it at the object's map position. The factory calls this through
    /// AddMoveMiniMapEvent.
    /// </summary>
    public void AddBoxItem(string id, GameObject obj, string spriteName, GameObject sprite)
    {
        MiniMapItem mi = new MiniMapItem();
        mi.mSprite = GameObject.Instantiate(sprite).GetComponent<UISprite>();
        mi.mSprite.spriteName = spriteName;
        mi.mSprite.width = 16;
        mi.mSprite.height = 16;
        mi.mSprite.transform.parent = mMiniMapView._moveParent;
        // Setting the parent keeps the world scale, so the local scale is reset to one to fit the
        // map.
        mi.mSprite.transform.localScale = CommonUtil.V3One;
        mi.mTran = obj.transform;
        mi.mType = MiniItemType.Box;
        mi.mID = id;
        mOtherMoveList.Add(mi);
    }

    /// <summary>
    /// obj must be a string id. The id is stored before the search, so SetTop3 respects it even
    /// when no snake marker has that id yet. Only the first matching marker is restyled.
    /// </summary>
    void SetKillSelfIcon(object obj)
    {
        string id = (string)obj;
        mKillSelfId = id;
        int c = mMoveList.Count;
        MiniMapItem mmi = null;

        for (int i = 0; i < c; i++)
        {
            mmi = mMoveList[i];
            if (mmi.mID.Equals(id))
            {
                SetIcon(mmi,true);
                return;
            }
        }
    }
    /// <summary>
    /// Clears the stored id first, then puts the first matching marker back to its normal icon. Any
    /// rank icon it had is not restored here; only the next SetTop3 call restores it.
    /// </summary>
    void ClearKillSelfIcon(object obj)
    {
        mKillSelfId = null;
        string id = (string)obj;
        int c = mMoveList.Count;
        MiniMapItem mmi = null;
        for (int i = 0; i < c; i++)
        {
            mmi = mMoveList[i];
            if (mmi.mID.Equals(id))
            {
                SetIcon(mmi, false);
                return;
            }
        }
    }

    /// <summary>
    /// ITEM and PUBG rooms use one rule for everyone: a kill-self marker gets a 20x20 icon,
    /// otherwise the 16x16 default dot. In FIGHT and MATCH the normal icon follows the snake's
    /// camp, and monster-camp markers are never changed. In other room types nothing changes.
    /// </summary>
    void SetIcon(MiniMapItem mmi, bool killSelf)
    {
        if (mFightType == PsRoomType.ITEM ||mFightType==PsRoomType.PUBG)
        {
            if (killSelf)
            {
                mmi.mSprite.spriteName = "xiaoemo";
                mmi.mSprite.width = 20;
                mmi.mSprite.height = 20;
            }
            else
            {
                mmi.mSprite.spriteName = "dt_hongdian";
                mmi.mSprite.width = 16;
                mmi.mSprite.height = 16;
            }
        }
        else if (mFightType == PsRoomType.FIGHT || mFightType == PsRoomType.MATCH)
        {
            // mmi must hold a snake here. Both callers pass markers from mMoveList, which only
            // AddSnakeItem fills.
            PsCampType mapType = mmi.mSnake.GetSnakeData().camp;
            if (killSelf)
            {
                if (mapType== PsCampType.CAMP_MONSTER)
                {
                    return;
                }
                mmi.mSprite.spriteName = "xiaoemo";
                mmi.mSprite.width = 20;
                mmi.mSprite.height = 20;
            }
            else if (mapType== PsCampType.CAMP_BLUE)
            {
                mmi.mSprite.spriteName = "dt_landian";
                mmi.mSprite.width = 16;
                mmi.mSprite.height = 16;
            }
            else if (mapType== PsCampType.CAMP_RED)
            {
                mmi.mSprite.spriteName = "dt_hongdian";
                mmi.mSprite.width = 16;
                mmi.mSprite.height = 16;
            }
            else if (mapType== PsCampType.CAMP_MONSTER)
            {
                return;
            }
        }
    }


    /// <summary>
    /// Builds a marker keyed by the snake's player id and adds it to mMoveList for position
    /// refresh. Its sprite and size depend on room type, on whether it is the local player, and on
    /// camp. In room types other than ITEM, PUBG, FIGHT and MATCH, the copied template's sprite is
    /// kept.
    /// </summary>
    public void AddSnakeItem(SnakeBase sb, GameObject sprite)
    {
        MiniMapItem mi = new MiniMapItem();
        string roleId = sb.GetSnakeData().playerId;
        mi.mSprite = GameObject.Instantiate(sprite).GetComponent<UISprite>();
        mi.mID = roleId;
        if (mFightType==PsRoomType.ITEM||mFightType==PsRoomType.PUBG)
        {
            if (roleId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
            {
                mi.mSprite.spriteName = "dt_lvxing";
                mi.mSprite.width = 24;
                mi.mSprite.height = 24;
            }
            else
            {
                mi.mSprite.spriteName = "dt_hongdian";
                mi.mSprite.width = 16;
                mi.mSprite.height = 16;
            }
        }
        else if (mFightType == PsRoomType.FIGHT ||mFightType== PsRoomType.MATCH)
        {
            // The local player's camp is saved to MyCamp here. A local player in any other camp
            // keeps the template sprite and leaves MyCamp unchanged.
            if (roleId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
            {
                PsCampType mapType = sb.GetSnakeData().camp;
                if (mapType == PsCampType.CAMP_BLUE)
                {
                    MyCamp = PsCampType.CAMP_BLUE;
                    mi.mSprite.spriteName = "dt_lvxing";
                    mi.mSprite.width = 36;
                    mi.mSprite.height = 36;
                }
                else if (mapType == PsCampType.CAMP_RED)
                {
                    MyCamp = PsCampType.CAMP_RED;
                    mi.mSprite.spriteName = "dt_lvxing";
                    mi.mSprite.width = 36;
                    mi.mSprite.height = 36;
                }
            }
            else
            {
                PsCampType mapType = sb.GetSnakeData().camp;
                if (mapType == PsCampType.CAMP_BLUE)
                {
                    mi.mSprite.spriteName = "dt_landian";
                    mi.mSprite.width = 16;
                    mi.mSprite.height = 16;
                }
                else if (mapType == PsCampType.CAMP_RED)
                {
                    mi.mSprite.spriteName = "dt_hongdian";
                    mi.mSprite.width = 16;
                    mi.mSprite.height = 16;
                }
                else if (mapType == PsCampType.CAMP_MONSTER)
                {
                    mi.mSprite.spriteName = "dt_dalong";
                    mi.mSprite.width = 40;
                    mi.mSprite.height = 40;
                    // In NGUI, MakePixelPerfect resizes the sprite to its own native size, so the
                    // 40x40 above may not be the final size.
                    mi.mSprite.MakePixelPerfect();
                }
            }
        }
        
        mi.mSprite.transform.parent = mMiniMapView._moveParent;
        mi.mSprite.transform.localScale = CommonUtil.V3One;
        mi.mSnake = sb;
        mi.mType = MiniItemType.Snake;
        mMoveList.Add(mi);
    }

    /// <summary>
    /// Places a fixed marker by turning world x and z into map x and y via MINITOMAP. For example,
    /// with a scale of 0.1, world (500, -300) lands at (50, -30). The factory calls this through
    /// AddMiniMapEvent.
    /// </summary>
    public void AddNotMoveMiniMap(float x, float z, string id, MiniItemType itemType, GameObject sprite)
    {
        MiniMapItem mi = new MiniMapItem();
        UISprite miniSprite = GameObject.Instantiate(sprite).GetComponent<UISprite>();
        mi.mSprite = miniSprite;
        Vector3 vec = CommonUtil.V3Zero;
        vec.x = x * MINITOMAP;
        vec.y = z * MINITOMAP;
        vec.z = 0;
        miniSprite.transform.parent = mMiniMapView._notMoveParent;
        miniSprite.transform.localPosition = vec;
        miniSprite.transform.localScale = CommonUtil.V3One;
        mi.mType = itemType;
        mi.mID = id;
        if (itemType == MiniItemType.CrystalBlue)
        {
            miniSprite.spriteName = "dt_landan";
            miniSprite.width = 20;
            miniSprite.height = 24;
            miniSprite.color = ColorConvertTool.Intance.HexToColor(TextData.Inittranslucent);
        }
        else if (itemType == MiniItemType.CrystalRed)
        {
            miniSprite.spriteName = "dt_hongdan";
            miniSprite.width = 20;
            miniSprite.height = 24;
            miniSprite.color = ColorConvertTool.Intance.HexToColor(TextData.Inittranslucent);
        }
        else if (itemType == MiniItemType.TowerBlue)
        {
            // Tower markers use a vertical Filled sprite so that fillAmount can show health, which
            // the tower handlers set. A second copy of the template becomes the background at the
            // same spot and is kept in mSpriteBG.
            miniSprite.spriteName = "zd_lanta2";
            miniSprite.width = 20;
            miniSprite.height = 24;
            miniSprite.type = UIBasicSprite.Type.Filled;
            miniSprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
            //背景图
            UISprite bg = GameObject.Instantiate(sprite).GetComponent<UISprite>();
            bg.spriteName = "zd_ditutadi";
            bg.width = 20;
            bg.height = 24;
            bg.transform.parent = mMiniMapView._notMoveParent;
            bg.transform.localPosition = vec;
            bg.transform.localScale = CommonUtil.V3One;
            mi.mSpriteBG = bg;
            
        }
        else if (itemType == MiniItemType.TowerRed)
        {
            miniSprite.spriteName = "zd_hongta2";
            miniSprite.width = 20;
            miniSprite.height = 24;
            miniSprite.type = UIBasicSprite.Type.Filled;
            miniSprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
            UISprite bg = GameObject.Instantiate(sprite).GetComponent<UISprite>();
            bg.spriteName = "zd_ditutadi";
            bg.width = 20;
            bg.height = 24;
            bg.transform.parent = mMiniMapView._notMoveParent;
            bg.transform.localPosition = vec;
            bg.transform.localScale = CommonUtil.V3One;
            mi.mSpriteBG = bg;
        }
        else if (itemType == MiniItemType.Box)
        {
            miniSprite.spriteName = "dt_baoxiang";
            miniSprite.width = 16;
            miniSprite.height = 16;
        }
        // Types not listed above keep the template's sprite settings.
        mNotMoveList.Add(mi);
    }

    /// <summary>
    /// Runs every 0.7 s, as registered in OnOpen. Only moving markers are refreshed; fixed markers
    /// are never repositioned.
    /// </summary>
    public void OnUpdate()
    {
        int Count = mMoveList.Count;
        for (int i = 0; i < Count; i++)
            mMoveList[i].UpdatePos();

        Count = mOtherMoveList.Count;
        for (int i = 0; i < Count; i++)
            mOtherMoveList[i].UpdatePos();
    }

    public override void OnOpen()
    {
        // The room type and scale are read first because every Add method depends on them.
        mFightType = FightSceneBase._SceneType;
        int len = Singleton<LoadingManger>.Instance.GetSceneLength();

        // This is float division, so a scene length of 1702.4 gives back the initial 0.15625.
        MINITOMAP = 266f/len;
        
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.7f, OnUpdate);

        EventManager eventManager = Singleton<EventManager>.Instance;
        eventManager.AddEventListener(GameEventDefine.Action_ClickJihe, Clickjihe);
        eventManager.AddEventListener(GameEventDefine.Action_ClickFnagYu, ClickFangYu);
        eventManager.AddEventListener(GameEventDefine.Action_JiHe, JiHe);
        eventManager.AddEventListener(GameEventDefine.Action_HelpSelfCrystal, HelpSelfCrystal);
        eventManager.AddEventListener(GameEventDefine.Action_UpdateTowerHp, UpdateTowerHp);
        eventManager.AddEventListener(GameEventDefine.Action_UpdateAllHp, UpdateAllTowerHp);
        eventManager.AddEventListener(GameEventDefine.Action_SetKillSelfIcon, SetKillSelfIcon);
        eventManager.AddEventListener(GameEventDefine.Action_ClearKillSelfIcon, ClearKillSelfIcon);

        // These three delegates let the object factory add and remove markers. Each assignment
        // replaces whatever handler the factory held before.
        Singleton<FactoryGameObject>.Instance.AddMiniMapEvent = AddNotMoveMiniMap;
        Singleton<FactoryGameObject>.Instance.AddMoveMiniMapEvent = AddBoxItem;
        Singleton<FactoryGameObject>.Instance.DeleteMiniMapEvent = ClearMiniMapByID;
        base.OnOpen();
    }

    /// <summary>
    /// obj is ignored. Every fixed marker whose id maps to a tower in the factory gets its
    /// fillAmount from GetPreHp; markers with no matching object, or one that is not a tower, are
    /// skipped.
    /// </summary>
    void UpdateAllTowerHp(object obj)
    {
        int c = mNotMoveList.Count;
        SelfObject so = null;
        for (int i = 0; i < c; i++)
        {
            so = Singleton<FactoryGameObject>.Instance.GetSelfObject(mNotMoveList[i].mID);
            if (so != null&&so.mType==ObjectType.Tower)
            {
                Tower tower = so.mObj as Tower;
                float a = tower.GetPreHp();
                mNotMoveList[i].mSprite.fillAmount = a;
            }
        }
    }

    /// <summary>
    /// obj must be a string id. Only the first fixed marker with that id is updated, and only when
    /// the id resolves to a tower.
    /// </summary>
    void UpdateTowerHp(object obj)
    {
        string id = (string)obj;
        SelfObject so = Singleton<FactoryGameObject>.Instance.GetSelfObject(id);
        if (so != null && so.mType == ObjectType.Tower)
        {
            Tower tower = so.mObj as Tower;
            float a = tower.GetPreHp();
            int c = mNotMoveList.Count;
            for (int i = 0; i < c; i++)
            {
                if (mNotMoveList[i].mID.Equals(id))
                {
                    mNotMoveList[i].mSprite.fillAmount = a;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Callback for the asynchronous load started in JiHe. args arrive in the order passed there:
    /// parent transform, world position, effect name. The loaded object becomes the cached Jiheec.
    /// </summary>
    void LoadOver(GameObject obj, params object[] args)
    {
        Jiheec = obj.AddComponent<EffectControl>();
        Jiheec.Name = (string)args[2];
        Jiheec.transform.parent = (Transform)args[0];
        Jiheec.transform.position = (Vector3)args[1];
        Jiheec.OnPlay();
    }

    /// <summary>
    /// Same as LoadOver, but for the load started in HelpSelfCrystal; the result is cached in
    /// FangYuec.
    /// </summary>
    void LoadOver2(GameObject obj, params object[] args)
    {
        FangYuec = obj.AddComponent<EffectControl>();
        FangYuec.Name = (string)args[2];
        FangYuec.transform.parent = (Transform)args[0];
        FangYuec.transform.position = (Vector3)args[1];
        FangYuec.OnPlay();
    }
    /// <summary>
    /// True while an effect of this kind is showing. It is set when the effect starts and reset by
    /// the matching close method, and it blocks both new effects and the matching click handler.
    /// </summary>
    bool HaveJiheEc=false;
    bool HaveFangYuEc=false;
    EffectControl Jiheec;
    EffectControl FangYuec;
    /// <summary>
    /// Real time of the last accepted click; 0 means no click has been accepted yet.
    /// </summary>
    private float mJiHeCoolTime;
    private float mFangYuCoolTime;
    /// <summary>
    /// obj's text is a player id. The first snake marker with that id gets the effect at its
    /// position for 2 seconds. The cached effect is reused if there is one, otherwise one is popped
    /// from the scene pool, otherwise it is loaded and LoadOver attaches it later. If no marker
    /// matches, nothing happens and the flag stays false.
    /// </summary>
    void JiHe(object obj)
    {
        if (HaveJiheEc)
        {
            return;
        }
        string roleid = obj.ToString();
        int c = mMoveList.Count;
        for (int i = 0; i < c; i++)
        {
            if (mMoveList[i].mSnake.GetSnakeData().playerId==roleid)
            {
                HaveJiheEc = true;
                if (Jiheec == null)
                {
                    Jiheec = Singleton<SceneEffectManager>.Instance.Pop("100000005");
                }
                
                if (Jiheec==null)
                {
                    SingletonExtendMono<ResourceManager>.Instance.LoadEffect("100000005", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, mMoveList[i].mSprite.transform, mMoveList[i].mSprite.transform.position, "100000005");
                }
                else
                {
                    Jiheec.transform.SetParent(mMoveList[i].mSprite.transform);
                    Jiheec.transform.position = mMoveList[i].mSprite.transform.position;
                    Jiheec.OnPlay();
                }
                // CloseJiheEc runs after 2 s to hide the effect and clear the flag.
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2f, CloseJiheEc);
                break;
            }
        }
    }

    /// <summary>
    /// Marks the local camp's crystal: a red camp uses the first CrystalRed marker and a blue camp
    /// the first CrystalBlue one; for any other MyCamp nothing happens. The red branch tries the
    /// cached effect before the pool, while the blue branch pops from the pool every time.
    /// </summary>
    void HelpSelfCrystal(object obj)
    {
        if (HaveFangYuEc)
        {
            return;
        }
        if (MyCamp==PsCampType.CAMP_RED)
        {
            int c = mNotMoveList.Count;
            for (int i = 0; i < c; i++)
            {
                if (mNotMoveList[i].mType==MiniItemType.CrystalRed)
                {
                    HaveFangYuEc = true;
                    if (FangYuec==null)
                    {
                        FangYuec = Singleton<SceneEffectManager>.Instance.Pop("100000004");
                    }
                    if (FangYuec == null)
                    {
                        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("100000004", LoadType.Type_FightEffect, LoadOver2, TextData.Asset_Prefab, mNotMoveList[i].mSprite.transform, mNotMoveList[i].mSprite.transform.position, "100000004");
                    }
                    else
                    {
                        FangYuec.transform.SetParent(mNotMoveList[i].mSprite.transform);
                        FangYuec.transform.position = mNotMoveList[i].mSprite.transform.position;
                        FangYuec.OnPlay();
                    }

                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2f, CloseFangyuEc);
                    break;
                }
            }
        }
        else if (MyCamp==PsCampType.CAMP_BLUE)
        {
            int c = mNotMoveList.Count;
            for (int i = 0; i < c; i++)
            {
                if (mNotMoveList[i].mType == MiniItemType.CrystalBlue)
                {
                    HaveFangYuEc = true;
                    FangYuec = Singleton<SceneEffectManager>.Instance.Pop("100000004");
                    if (FangYuec == null)
                    {
                        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("100000004", LoadType.Type_FightEffect, LoadOver2, TextData.Asset_Prefab, mNotMoveList[i].mSprite.transform, mNotMoveList[i].mSprite.transform.position, "100000004");
                    }
                    else
                    {
                        FangYuec.transform.SetParent(mNotMoveList[i].mSprite.transform);
                        FangYuec.transform.position = mNotMoveList[i].mSprite.transform.position;
                        FangYuec.OnPlay();
                    }

                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2f, CloseFangyuEc);
                    break;
                }
            }
        }

    }

    /// <summary>
    /// Accepts at most one click per 10 s of real time. A first click at t=100 goes through and
    /// stores 100; t=105 is dropped; t=111 goes through and stores 111. The time is stored before
    /// the teammate check, so a click with no teammate still starts the cooldown.
    /// </summary>
    void Clickjihe(object obj)
    {
        if (HaveJiheEc)
        {
            return;
        }
        if (mJiHeCoolTime == 0)
        {
            mJiHeCoolTime = Time.realtimeSinceStartup;
        }
        else if (Time.realtimeSinceStartup - mJiHeCoolTime < 10)
        {
            return;
        }
        else
        {
            mJiHeCoolTime = Time.realtimeSinceStartup;
        }
        
        string teamPlayerEID = Singleton<SceneSnakeManager>.Instance.GetTeamPlayerElementID();
        if (teamPlayerEID == null)
        {
            return;
        }
        // The chat text is "5-", then the player's own name, then " :", then obj; name N and text
        // T give "5-N :T". Command 1 is sent after the chat.
        Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM_BATTLE, "5-" + 
            Singleton<PlayerInfoManager>.Instance.Name + " :" + obj.ToString(), teamPlayerEID, null);
        Singleton<NetMessageSendManager>.Instance.SendToRoberCmd(1);
    }
    /// <summary>
    /// Same cooldown and flow as Clickjihe, but with its own timestamp, a "6-" prefix and command
    /// 2.
    /// </summary>
    void ClickFangYu(object obj)
    {
        if (HaveFangYuEc)
        {
            return;
        }
        if (mFangYuCoolTime == 0)
        {
            mFangYuCoolTime = Time.realtimeSinceStartup;
        }
        else if (Time.realtimeSinceStartup-mFangYuCoolTime<10)
        {
            return;
        }
        else
        {
            mFangYuCoolTime = Time.realtimeSinceStartup;
        }
        
        string teamPlayerEID = Singleton<SceneSnakeManager>.Instance.GetTeamPlayerElementID();
        if (teamPlayerEID==null)
        {
            return;
        }
        Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM_BATTLE, "6-" + 
            Singleton<PlayerInfoManager>.Instance.Name + " :" + obj.ToString(), teamPlayerEID, null);
        Singleton<NetMessageSendManager>.Instance.SendToRoberCmd(2);
        
    }

    /// <summary>
    /// Timer callback that removes its own timer entry, hides the effect and clears the flag so the
    /// next effect can start.
    /// </summary>
    void CloseFangyuEc()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseFangyuEc);
        FangYuec.gameObject.SetActive(false);
        HaveFangYuEc = false;
    }

    void CloseJiheEc()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseJiheEc);
        Jiheec.gameObject.SetActive(false);
        HaveJiheEc = false;
    }

    /// <summary>
    /// Removes every listener added in OnInit and OnOpen. The factory delegates and the timers are
    /// left in place.
    /// </summary>
    public override void OnClose()
    {
        EventManager eventManager = Singleton<EventManager>.Instance;
        eventManager.RemoveEventListener(GameEventDefine.Action_ClickJihe, Clickjihe);
        eventManager.RemoveEventListener(GameEventDefine.Action_ClickFnagYu, ClickFangYu);
        eventManager.RemoveEventListener(GameEventDefine.Action_SetMiniMapTop3, SetTop3);
        eventManager.RemoveEventListener(GameEventDefine.Action_JiHe, JiHe);
        eventManager.RemoveEventListener(GameEventDefine.Action_HelpSelfCrystal, HelpSelfCrystal);
        eventManager.RemoveEventListener(GameEventDefine.Action_UpdateTowerHp, UpdateTowerHp);
        eventManager.RemoveEventListener(GameEventDefine.Action_UpdateAllHp, UpdateAllTowerHp);
        eventManager.RemoveEventListener(GameEventDefine.Action_SetKillSelfIcon, SetKillSelfIcon);
        eventManager.RemoveEventListener(GameEventDefine.Action_ClearKillSelfIcon, ClearKillSelfIcon);
        base.OnClose();
    }

    /// <summary>
    /// Clear runs on each marker before ClearPlayer, because ClearPlayer only empties the lists.
    /// OnClose drops the SetTop3 listener, so later events do not reach the nulled ItemTop3. The
    /// timers are then removed one by one.
    /// </summary>
    public override void OnDestroy()
    {
        int c = mMoveList.Count;
        for (int i = 0; i < c; i++)
            mMoveList[i].Clear();
        c = mNotMoveList.Count;
        for (int i = 0; i < c; i++)
            mNotMoveList[i].Clear();
        for (int i = 0; i < 3; i++)
        {
            if (ItemTop3[i]!=null)
            {
                ItemTop3[i].Clear();
            }
            
        }
            
        ItemTop3 = null;
        OnClose();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseFangyuEc);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseJiheEc);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OnUpdate);
        ClearPlayer();
        base.OnDestroy();
        mMiniMapView = null;
    }
}
