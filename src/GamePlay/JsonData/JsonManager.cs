/*
 * Loads each configured JSON table at startup, hands it to the data-manager singleton that owns
 * that table type, and keeps a lookup from table type to that manager. InitJsonData opens the data
 * bundle, registers a LitJson double-to-float importer, then starts one LoadData coroutine per
 * entry in JsonDataDefine.JsonDataPath on the GameManager object. Each LoadData reads the text
 * asset, calls the matching manager's InitData with its text, and records the manager in
 * mJsonDatas. The ClientConstant table also copies several named values into static GameConfig
 * fields. GetJsonDataByType reads mJsonDatas directly, so it only finds types whose load has
 * already completed.
 */
using FrameBase;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Not a MonoBehaviour, so it runs its loaders as coroutines on GameManager's component.
/// </summary>
public class JsonManager : Singleton<JsonManager>
{
    /// <summary>
    /// Filled only by LoadData, with one entry per table type whose InitData finished. Its count
    /// also serves as the "already loaded" check in InitJsonData. Dictionary.Add throws if the same
    /// type is added twice, so each type has at most one entry.
    /// </summary>
    private Dictionary<JsonData_Type, IJsonData> mJsonDatas = new Dictionary<JsonData_Type, IJsonData>();
   
    public JsonManager()
    {

    }

    /// <summary>
    /// Repeated calls after at least one table has been registered do nothing.
    /// </summary>
    public void InitJsonData()
    {
        // Any entry means an earlier call already ran, so later calls return without reopening the
        // bundle or re-registering the importer. If JsonDataPath is empty or every load fails, the
        // count stays at zero and the next call runs the whole sequence again.
        if (mJsonDatas.Count > 0)
        {
            return;
        }

        // Called before any coroutine starts, so it runs ahead of every LoadResources call in
        // LoadData.
        SingletonExtendMono<ResourceManager>.Instance.LoadFightAssetBundle("datas.assetbundle");
        // LitJson reads JSON numbers that have a fraction as double. This importer converts them
        // with a plain cast when a float target is mapped, so 1.5 becomes 1.5f. It is registered
        // before the loaders start, so any mapping they do already sees it.
        JsonMapper.RegisterImporter<double, float>(delegate (double value)
        {
            return (float)value;
        });
        // Unity runs a newly started coroutine synchronously up to its first yield. LoadData does
        // all its work before its only yield, so each table is parsed and registered inside this
        // loop, in JsonDataPath's enumeration order.
        foreach (KeyValuePair<JsonData_Type, string> data in JsonDataDefine.JsonDataPath)
        {
            SingletonExtendMono<GameManager>.Instance.StartCoroutine(LoadData(data));
        }
    }

    /// <summary>
    /// Dispatches one (type, path) pair to the manager that owns that type. If the asset is missing
    /// or not a TextAsset, jsonData is null and reading .text throws. The coroutine then stops
    /// before the Add, leaving that type unregistered, while other tables still load in their own
    /// coroutines. A type with no case below is read but neither parsed nor registered.
    /// </summary>
    IEnumerator LoadData(KeyValuePair<JsonData_Type, string> data)
    {
        TextAsset jsonData = SingletonExtendMono<ResourceManager>.Instance.LoadResources(data.Value, LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
        switch (data.Key)
        {
            case JsonData_Type.MapResource:
                // Every case follows the same order: InitData parses the text first, and only
                // afterwards is the manager added. A manager whose InitData throws therefore never
                // appears in mJsonDatas.
                Singleton<MapResourceDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.MapResource, Singleton<MapResourceDataManager>.Instance);
                break;
            case JsonData_Type.Tower:
                Singleton<TowerDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Tower, Singleton<TowerDataManager>.Instance);
                break;
            case JsonData_Type.Gun:
                Singleton<GunDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Gun, Singleton<GunDataManager>.Instance);
                break;
            case JsonData_Type.Goods:
                Singleton<GoodsDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Goods, Singleton<GoodsDataManager>.Instance);
                break;
            case JsonData_Type.Room:
                Singleton<RoomDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Room, Singleton<RoomDataManager>.Instance);
                break;
            case JsonData_Type.Speed:
                Singleton<SpeedDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Speed, Singleton<SpeedDataManager>.Instance);
                break;
            case JsonData_Type.FightSetting:
                Singleton<FightSettingManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.FightSetting, Singleton<FightSettingManager>.Instance);
                break;
            case JsonData_Type.Snake:
                Singleton<SnakeManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Snake, Singleton<SnakeManager>.Instance);
                break;
            case JsonData_Type.Monster:
                Singleton<MonsterManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Monster, Singleton<MonsterManager>.Instance);
                break;
            case JsonData_Type.Shop:
                Singleton<ShopDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Shop, Singleton<ShopDataManager>.Instance);
                break;
            case JsonData_Type.Buff:
                Singleton<BuffDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Buff, Singleton<BuffDataManager>.Instance);
                break;
            case JsonData_Type.KeyServer:
                Singleton<KeyServerDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.KeyServer, Singleton<KeyServerDataManager>.Instance);
                break;
            case JsonData_Type.Dress:
                Singleton<DressDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Dress, Singleton<DressDataManager>.Instance);
                break;
            case JsonData_Type.Belt:
                Singleton<BeltManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Belt, Singleton<BeltManager>.Instance);
                break;
            case JsonData_Type.Bullet:
                Singleton<BulletManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Bullet, Singleton<BulletManager>.Instance);
                break;
            case JsonData_Type.Landmine:
                Singleton<LandmineDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Landmine, Singleton<LandmineDataManager>.Instance);
                break;
            case JsonData_Type.Sheild:
                Singleton<SheildDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Sheild, Singleton<SheildDataManager>.Instance);
                break;
            case JsonData_Type.MapBox:
                Singleton<MapBoxDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.MapBox, Singleton<MapBoxDataManager>.Instance);
                break;
            case JsonData_Type.FightMapCollider:
                Singleton<BattleCollisionManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.FightMapCollider, Singleton<BattleCollisionManager>.Instance);
                break;
            case JsonData_Type.Gift:
                Singleton<GiftManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Gift, Singleton<GiftManager>.Instance);
                break;
            case JsonData_Type.PreLoad:
                Singleton<PreLoadManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.PreLoad, Singleton<PreLoadManager>.Instance);
                break;
            case JsonData_Type.Box:
                Singleton<BoxManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Box, Singleton<BoxManager>.Instance);
                break;
            case JsonData_Type.CheckIn:
                Singleton<CheckInManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.CheckIn, Singleton<CheckInManager>.Instance);
                break;
            case JsonData_Type.Mission:
                Singleton<MissionManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Mission, Singleton<MissionManager>.Instance);
                break;
            case JsonData_Type.Liveness:
                Singleton<LivenessManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Liveness, Singleton<LivenessManager>.Instance);
                break;
            case JsonData_Type.Guide:
                Singleton<GuideDataManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Guide, Singleton<GuideDataManager>.Instance);
                break;
            case JsonData_Type.Level:
                Singleton<LevelManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Level, Singleton<LevelManager>.Instance);
                break;
            case JsonData_Type.Charge:
                Singleton<ChargeManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Charge, Singleton<ChargeManager>.Instance);
                break;

            case JsonData_Type.ThreeBattle:
                Singleton<ThreeSettingManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.ThreeBattle, Singleton<ThreeSettingManager>.Instance);
                break;
            case JsonData_Type.SendNotice:
                Singleton<SendNoticeManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.SendNotice, Singleton<SendNoticeManager>.Instance);
                break;
            case JsonData_Type.ClientConstant:
                // ClientConstant must be initialised before the GetSnakeR reads below, which copy
                // named values into static GameConfig fields.
                Singleton<ClientConstant>.Instance.InitData(jsonData.text);
                GameConfig.SnakeInitR = Singleton<ClientConstant>.Instance.GetSnakeR("snakeInitR");
                // The head radius is derived rather than read: with snakeInitR = 0.5 it becomes
                // 0.5 * 1.852 = 0.926.
                GameConfig.SnakeHeadR = GameConfig.SnakeInitR * 1.852f;
                GameConfig.FoodScaleConstant = Singleton<ClientConstant>.Instance.GetSnakeR("foodScaleConstant");
                GameConfig.FoodScaleMax = Singleton<ClientConstant>.Instance.GetSnakeR("foodScaleMax");
                GameConfig.BulletScaleMax = Singleton<ClientConstant>.Instance.GetSnakeR("bulletScaleMax");
                GameConfig.BulletScaleConstant= Singleton<ClientConstant>.Instance.GetSnakeR("bulletScaleConstant");
                GameConfig.SnakeBulletScale = Singleton<ClientConstant>.Instance.GetSnakeR("SnakeBulletScale");

                // Registered only after the GameConfig values are set, so if any GetSnakeR call
                // throws, ClientConstant is left out of mJsonDatas.
                mJsonDatas.Add(JsonData_Type.ClientConstant, Singleton<ClientConstant>.Instance);
                break;
            case JsonData_Type.MonthlyCard:
                Singleton<MonthlyCardManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.MonthlyCard, Singleton<MonthlyCardManager>.Instance);
                break;
            case JsonData_Type.Seting:
                Singleton<SettingManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Seting, Singleton<SettingManager>.Instance);
                break;
            case JsonData_Type.Right:
                Singleton<RightManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Right, Singleton<RightManager>.Instance);
                break;
            case JsonData_Type.FightTitle:
                Singleton<FightTitleManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.FightTitle, Singleton<FightTitleManager>.Instance);
                break;
            case JsonData_Type.Skill:
                Singleton<SkillManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Skill, Singleton<SkillManager>.Instance);
                break;
            case JsonData_Type.Rune:
                Singleton<RuneManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Rune, Singleton<RuneManager>.Instance);
                break;
            case JsonData_Type.Face:
                Singleton<FaceManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Face, Singleton<FaceManager>.Instance);
                break;
            case JsonData_Type.Lottery:
                Singleton<LotteryManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Lottery, Singleton<LotteryManager>.Instance);
                break;
            case JsonData_Type.levelQuest:
                Singleton<levelQuestManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.levelQuest, Singleton<levelQuestManager>.Instance);
                break;
            case JsonData_Type.BackstageLoading:
                Singleton<BackstageLoadingManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.BackstageLoading, Singleton<BackstageLoadingManager>.Instance);
                break;
            case JsonData_Type.Activity:
                Singleton<ActivityManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Activity, Singleton<ActivityManager>.Instance);
                break;
            case JsonData_Type.Question:
                Singleton<QuestionManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.Question, Singleton<QuestionManager>.Instance);
                break;

            case JsonData_Type.LoginPrize:
                Singleton<LoginPrizeManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.LoginPrize, Singleton<LoginPrizeManager>.Instance);
                break;
            case JsonData_Type.RunePage:
                Singleton<RunePageManager>.Instance.InitData(jsonData.text);
                mJsonDatas.Add(JsonData_Type.RunePage, Singleton<RunePageManager>.Instance);
                break;
        }
        // The single yield comes after all the work. The coroutine resumes one frame later only to
        // finish, so loading is not spread across frames.
        yield return null;
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for any type that was never registered: one with no
    /// case in LoadData, one whose load failed, or any type before InitJsonData has run.
    /// </summary>
    public IJsonData GetJsonDataByType(JsonData_Type type)
    {
        return mJsonDatas[type];
    }
}
