// Local store ids named in [ViewAttribute] on view data classes.
public enum UI_AssetLocalStoreID
{
    Local_PopGoodInfoPanel,
    Local_PopShopPanel,
    Local_SharePanel,
}
