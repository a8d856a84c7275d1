// Holds the Goods table "type" values (GoodsDataManager.GetGoodsType).
public static class GoodsData
{
    // Fixed by the code: 1 dress, 3 and 7 fragments (bag "Sp"), 5 box, 11 rune.
    public enum Goods_types
    {
        /// <summary>
        /// These numbers must equal the values stored in the Goods table, so keep them explicit and
        /// never renumber existing entries.
        /// </summary>
        goods_types_common = 0,
        goods_types_main = 1,
        goods_types_main_equip = 2,
        Goods_types_Debris_card = 3,
        Goods_types_Card = 4,
        Goods_types_Script = 5,
        Goods_types_Gift = 6,
        Goods_types_Debris_gift = 7,
        Goods_types_exp_card = 8,
        good_team_equip_alchemy = 9,
        Goods_types_Upgrade = 10,
        goods_types_runestone = 11,
        good_types_stone = 12,
    }
}
