// Ids of body-less requests sent by the main menu (same numbering as CommandDefine).
public enum MessageHead
{
    C_GET_SEVERTIME = (int)MsgIdDefine.SyncTime, // CgSyncTime, 1050
    CG_BATTLE_CHECK = 1122, // CgBattleCheck; the reply is 1123
    C_LEVEL_REWARD = 1143, // CgLevelReward; the reply is GcLevelReward 1144
    CG_BAG_DRESSLIST = 1403, // CgBagDressList (literal 1403 in ShopProxy)
}
