// Message ids handled by GlobalMessageHandler and view data classes (server to client, plus SyncTime which the client sends).
// Ids are module*100+n in the order of the protocol files; 1901-1920 and 1926 are ids the code gives no evidence for,
// given here so that every message has one number (the server side must use the same).
public enum MsgIdDefine
{
    RoleInfo = 1006,            // GcRoleInfo (literal 1006 in GlobalInfoManager)
    SetSwitchResp = 1012,       // GcRoleSettingInfo
    SyncTime = 1050,            // CgSyncTime (literal 1050 in LoginViewProxy)
    GcSyncTime = 1051,
    EndBattle = 1140,
    GcLevelReward = 1144,
    GcCode = 1146,
    GcLoginReward = 1147,
    GcBattleReply = 1232,
    GcEmailNum = 1501,
    UpdateEmail = 1504,         // GcEmailNotice
    GcGloablShopList = 1618,
    GcPersonalShopList = 1619,
    GcChatRoomCreate = 1803,    // literal 1803 in SiLaioPanelViewData

    GcRoomInviteNotice = 1901,
    GcRoomTeamUpdate = 1902,
    GotNotice = 1903,
    GcRoomInviteAgree = 1904,
    GcRoleRecords = 1905,
    ChatMessageReceivep = 1906, // GcChatMessageReceive
    GcRoleCurrencyUpdate = 1907,
    GcCheckData = 1908,
    GcMissionList = 1909,
    GcMissionUpdate = 1910,
    NoviceBoot = 1911,
    GcRechargeTableInfo = 1912,
    GcRechargeInfo = 1913,
    GcRecharge = 1914,
    GcQuestionnaire = 1915,
    HeartBeat = 1916,
    GcFaceId = 1917,
    GcRepeatLoginReset = 1918,  // GcRoleRepeatLogin
    GcRoleShare = 1919,
    GcActivityList = 1920,
    GcRechargeGet = 1926,       // reply to CgRechargeGet (AllCardProxy, FirstChargeProxy); 1921-1925 are MsgCode's
}
