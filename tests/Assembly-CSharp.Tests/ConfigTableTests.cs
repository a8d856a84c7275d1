using System;
using System.Globalization;
using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class ConfigTableTests
    {
        // The version check ends with JsonManager.InitJsonData: every shipped table loads into its manager (a decimal in
        // a float column too) with nothing in the log; the map collider tables are left to the scenes that read them.
        [Fact]
        public void InitJsonDataLoadsEveryShippedTableWithoutAnError()
        {
            TestGame.Boot();
            Singleton<JsonManager>.Instance.InitJsonData();

            JsonData_Type[] readByTheirScenes =
            {
                JsonData_Type.TimeLimitMapCollider, JsonData_Type.GuideMatchMapCollider, JsonData_Type.GuideToolsMapCollider,
                JsonData_Type.FightMap3V3MapCollider, JsonData_Type.PubgMapCollider
            };
            int loaded = 0;
            foreach (var table in JsonDataDefine.JsonDataPath)
            {
                // Tables without a file under Resources/Data are skipped along with the collider
                // tables, so the count covers only shipped tables.
                if (Resources.Load<TextAsset>("Data/" + table.Value) == null || Array.IndexOf(readByTheirScenes, table.Key) >= 0)
                {
                    continue;
                }
                Assert.NotNull(Singleton<JsonManager>.Instance.GetJsonDataByType(table.Key));
                loaded++;
            }
            // Adding or removing a shipped table file changes this count.
            Assert.Equal(45, loaded);
            // This value comes from a decimal in a float column, which must parse to 0.1.
            Assert.Equal(0.1f, Singleton<SnakeManager>.Instance.GetSuckBlood("1"));
            Assert.Empty(TestGame.Errors);
        }

        // The menu opens the PUBG ("eat chicken") mode only inside the Room table's opening hours.
        [Fact]
        public void RoomTableDecidesWhenThePubgModeIsOpen()
        {
            TestGame.Reset();
            TextAsset table = Resources.Load<TextAsset>("Data/Room");
            RoomDataManager rooms = Singleton<RoomDataManager>.Instance;
            // The Room table is loaded alone, without a boot.
            rooms.InitData(table.text);

            // Hours 12 and 21 are inside the opening hours; 14 and 8 are outside.
            Assert.True(rooms.GetEatCanOpen(12));
            Assert.True(rooms.GetEatCanOpen(21));
            Assert.False(rooms.GetEatCanOpen(14));
            Assert.False(rooms.GetEatCanOpen(8));

            // The server time at half past midnight, read under a 12-hour clock (en-US), is the closed hour 0, not 12.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                // 00:30 local time today, as a Unix millisecond string like the server's.
                long halfPastMidnight = new DateTimeOffset(DateTime.Today.AddMinutes(30)).ToUnixTimeMilliseconds();
                int hour = ConverTime.Intance.GetEatChectTime(halfPastMidnight.ToString());
                Assert.Equal(0, hour);
                Assert.False(rooms.GetEatCanOpen(hour));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal("6", rooms.GetRoom(PsRoomType.PUBG).id);
            Assert.Equal(300, rooms.GetRoomTime((int)PsRoomType.PUBG));
        }

        // Goods by id (and the dress a skin goods stands for), a dress's skin, skill and effect by level, the shop pages:
        // the skin tab sorted by quality, permanent against limited-time, and the pay shop's entries.
        [Fact]
        public void GoodsAndDressesByIdAndLevelAndTheShopPages()
        {
            TestGame.Boot();
            Singleton<JsonManager>.Instance.InitJsonData();
            GoodsDataManager goods = Singleton<GoodsDataManager>.Instance;
            DressDataManager dresses = Singleton<DressDataManager>.Instance;

            Assert.Equal("符文抽奖券", goods.GetGoodsName("205001"));
            Assert.Equal(2, goods.GetGoodsQuality("205001"));
            Assert.Equal(1, goods.GetGoodItemLv("205001"));
            Assert.Equal("小丑蛇", goods.GetDressByID("111007").name);

            Dress clown = dresses.GetDress("101007");
            // Levels 1 and 0 give the same skin; level 2 has none and gives null.
            Assert.Equal("101007", dresses.GetSkinID(clown.assert, 1));
            Assert.Equal("101007", dresses.GetSkinID(clown.assert, 0));
            Assert.Null(dresses.GetSkinID(clown.assert, 2));
            Assert.Equal("1001", dresses.GetSkillID("101007", 1));
            Assert.Equal("301000", dresses.GetSpeedEffect("301000", 0));

            // This is the skin tab's quality order, not the table's id order.
            Assert.Equal(new[] { "101001", "101014", "101007" }, dresses.GetDressType(1f).ConvertAll(d => d.id));
            Assert.Equal(3, dresses.GetDressListByTypeAndTime(1f, true).Count);
            Assert.Empty(dresses.GetDressListByTypeAndTime(1f, false));
            Assert.Equal(3, Singleton<ShopDataManager>.Instance.GetShop().Length);
            // The entry is a goods id and a count joined by '|'.
            Assert.Equal("204001|1", Singleton<ShopDataManager>.Instance.GetShopGoodInfo("2"));
            Assert.Empty(TestGame.Errors);
        }

        // The snake's size from ClientConstant (set into GameConfig as the tables load) and the length from which it
        // may speed up (Snake's initial length plus FightSetting's sprint length), the 3v3 home points.
        [Fact]
        public void SnakeSizeAndSpeedUpLengthComeFromClientConstantAndFightSetting()
        {
            TestGame.Boot();
            // SnakeInitR is zeroed first, so the 3 below must come from InitJsonData and not from
            // an earlier test.
            GameConfig.SnakeInitR = 0f;
            Singleton<JsonManager>.Instance.InitJsonData();

            Assert.Equal(3f, GameConfig.SnakeInitR);
            // The head radius is the initial radius times 1.852: 3 × 1.852 = 5.556.
            Assert.Equal(3f * 1.852f, GameConfig.SnakeHeadR);
            Assert.Equal(0.5f, GameConfig.FoodScaleConstant);
            Assert.Equal(1.8f, GameConfig.SnakeBulletScale);
            int canSpeed = SnakeManager.Instance.GetInitLengthById("3") + int.Parse(FightSettingManager.Instance.GetDataByKey("snakeSprintLength"));
            // Snake "3"'s initial length plus snakeSprintLength gives 30.
            Assert.Equal(30, canSpeed);
            Assert.Equal(new Vector3(600f, 0f, 600f), Singleton<FightSettingManager>.Instance.GetHomePos(0));
            Assert.Equal(new Vector3(5500f, 0f, 5500f), Singleton<FightSettingManager>.Instance.GetHomePos(1));
            Assert.Empty(TestGame.Errors);
        }

        // An id no table has is answered as each lookup answers it: an empty name, level 1, no dress (logged), the
        // skill "-1" (logged), no shop entry, length 0, the default radius 2.5, no constant.
        [Fact]
        public void AMissingIdIsAnsweredAsTheCodeAnswersIt()
        {
            TestGame.Boot();
            Singleton<JsonManager>.Instance.InitJsonData();

            Assert.Equal(string.Empty, Singleton<GoodsDataManager>.Instance.GetGoodsName("999999"));
            Assert.Equal(1, Singleton<GoodsDataManager>.Instance.GetGoodItemLv("999999"));
            Assert.Null(Singleton<GoodsDataManager>.Instance.GetDressByID("205001"));
            Assert.Null(Singleton<DressDataManager>.Instance.GetDress("999999"));
            Assert.Equal("-1", Singleton<DressDataManager>.Instance.GetSkillID("999999", 1));
            Assert.Equal(string.Empty, Singleton<ShopDataManager>.Instance.GetShopGoodInfo("99"));
            Assert.Equal(0, Singleton<SnakeManager>.Instance.GetInitLengthById("9"));
            Assert.Equal(2.5f, Singleton<ClientConstant>.Instance.GetSnakeR("noSuchKey"));
            Assert.Null(Singleton<ClientConstant>.Instance.GetValue("99"));
            // Only the dress lookup and the skill lookup log, in this order; the other misses stay
            // silent.
            Assert.Equal(new[] { "不是时装205001", "snakeID = 999999    snakeSkinLevel = 1" }, TestGame.Errors);
        }
    }
}
