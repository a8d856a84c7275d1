// Goods table "type" values (GoodsDataManager.GetGoodsType); 1 is a dress (skin, wing, ...).
public enum GoodsType
{
    GoodsType_DRESS = 1,
}
