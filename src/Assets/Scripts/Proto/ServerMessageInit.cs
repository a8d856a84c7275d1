// The class each server message id decodes to (the class its handler reads). Ids with no class here arrive with
// no body object: their handlers read nothing (1020, 1123, 1124, HeartBeat, ROOM_MATCH_REP).
public static class ServerMessageInit
{
    //registers the received message classes (Protobuf)
    public static void InitializeServerNetProtoBuf()
    {
        //role
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleCreate>(1002);
        // Each call stores an id and a class in MessageCreate's receiver map under its lock. The
        // indexer overwrites, so if two lines named the same id, the later class would win. A
        // message decoded before this method runs comes out with a null body.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleLogin>(1004);
        // The cast is needed because AddReceiverProtocol takes a short. The stored key widens back
        // to int, and Decode looks it up with its int id.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleInfo>((short)MsgIdDefine.RoleInfo);                     //1006
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleNameChange>(1008);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleNameRandom>(1010);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleSettingInfo>((short)MsgIdDefine.SetSwitchResp);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcSignChange>(1016);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcSyncTime>((short)MsgIdDefine.GcSyncTime);
        // Ids come from several enums and literals but share one map. A value repeated across
        // sources would silently replace the earlier class.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcUserState>((short)Protocol.MsgCode.FRIEND_STAGE_NTF);      //1063
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleRecords>((short)MsgIdDefine.GcRoleRecords);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleCurrencyUpdate>((short)MsgIdDefine.GcRoleCurrencyUpdate);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcNoviceBoot>((short)MsgIdDefine.NoviceBoot);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFaceId>((short)MsgIdDefine.GcFaceId);
        // The class name and the id name differ here: a GcRoleRepeatLogin body is decoded for
        // GcRepeatLoginReset (1918).
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleRepeatLogin>((short)MsgIdDefine.GcRepeatLoginReset);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoleShare>((short)MsgIdDefine.GcRoleShare);
        // GotNotice (1903) decodes as GcNoticeInfo.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcNoticeInfo>((short)MsgIdDefine.GotNotice);

        //room and matching
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomMatchSuccess>((short)Protocol.MsgCode.ROOM_MATCH_SUCCESS_REP);                   //1105
        // A literal id is written only here, so changing it means editing this number.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomTeamCreate>(1114);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomFightShow>(1126);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomFightCountUpdate>(1127);
        // The class is GcRoomMatchSuccessChangeServer even though the id comes from
        // ROOM_CHALLENGE_ROOM_INFO_REP.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomMatchSuccessChangeServer>((short)Protocol.MsgCode.ROOM_CHALLENGE_ROOM_INFO_REP);  //1128
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.BcEnterBattleRoom>((short)Protocol.BcEnterBattleRoom.MessageID);                        //1130
        // The id comes from BcFinishLoadRate, but Decode returns a BcBattleRoomSpeedNotice for it,
        // so handlers of this id read that class.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.BcBattleRoomSpeedNotice>((short)Protocol.BcFinishLoadRate.MessageID);                   //1133
        // Likewise, the id comes from BcGetBattleMemberInfo but the body decodes as
        // BcBattleMemberInfo.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.BcBattleMemberInfo>((short)Protocol.BcGetBattleMemberInfo.MessageID);                   //1139
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.BcBattleOver>((short)MsgIdDefine.EndBattle);                                            //1140
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomInviteNotice>((short)MsgIdDefine.GcRoomInviteNotice);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomTeamUpdate>((short)MsgIdDefine.GcRoomTeamUpdate);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomInviteAgree>((short)MsgIdDefine.GcRoomInviteAgree);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomInvite>((short)Protocol.MsgCode.ROOM_INVITE_RESULT_NTF);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomTeamMemberRemove>((short)Protocol.MsgCode.ROOM_TEAM_MEMBER_REMOVE_REP);
        // The body of this id is a PsTeamInfo itself, not a Gc reply wrapping it.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.PsTeamInfo>((short)Protocol.MsgCode.ROOM_TEAM_MEMBER_CHANGE_REP);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendUpdate>((short)Protocol.MsgCode.FOLLOW_NOTIFICATION_REP);

        //rewards and activities
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcLevelReward>((short)MsgIdDefine.GcLevelReward);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcCode>((short)MsgIdDefine.GcCode);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcLoginReward>((short)MsgIdDefine.GcLoginReward);
        // A literal id sits between MsgIdDefine values. 1149 is not in that enum, so nothing else
        // names it.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcLoginRewardGet>(1149);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcCheckData>((short)MsgIdDefine.GcCheckData);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMissionList>((short)MsgIdDefine.GcMissionList);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMissionUpdate>((short)MsgIdDefine.GcMissionUpdate);
        // These three ids come from the Actions enum, not from MsgIdDefine or MsgCode.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcCheckIn>((short)Actions.SignRwa);                 //1853
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMissionReward>((short)Actions.GetDayHyd);         //1863
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcActivityReward>((short)Actions.ActivityBox);      //1865
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcActivityList>((short)MsgIdDefine.GcActivityList);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcQuestionnaire>((short)MsgIdDefine.GcQuestionnaire);

        //recharge
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRechargeTableInfo>((short)MsgIdDefine.GcRechargeTableInfo);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRechargeInfo>((short)MsgIdDefine.GcRechargeInfo);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRecharge>((short)MsgIdDefine.GcRecharge);
        // 1926 comes from MsgIdDefine. MsgIdDefine leaves 1921-1925 to MsgCode, so this id must
        // stay clear of that range.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRechargeGet>((short)MsgIdDefine.GcRechargeGet);

        //rank
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRankGet>(1302);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendSendFlowerRank>(1304);

        //bag
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcBagList>(1402);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcBagDressList>(1404);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcBagGoodsUpdate>(1405);

        //mail
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcEmailNum>((short)MsgIdDefine.GcEmailNum);        //1501
        // Mail mixes two MsgIdDefine values with literals 1503 and 1506 to 1514, which step by 2.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcEmailList>(1503);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcEmailNotice>((short)MsgIdDefine.UpdateEmail);    //1504
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcEmailOpen>(1506);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcEmailReward>(1508);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcEmailDelete>(1510);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcEmailDeleteAll>(1512);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcEmailRewardAll>(1514);

        //friends
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendAdd>((short)PacketDefine.GC_FRIEND_ADD);   //1562
        // Hex literals: 0x61C is 1564, 0x622 is 1570, 0x627 is 1575 and 0x632 is 1586. They share
        // the same key space as the decimal ids beside them.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendDelete>(0x61C);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendList>(0x622);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendSearch>(0x627);
        // This id comes from a third source, GameProtocol.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendSendGift>((short)GameProtocol.S2C_ROLE_SEND_FLOWER);   //1580
        // The enum member's name reads as a chat reply, but the class decoded for it is
        // GcFriendMyFocus, so the class here decides what handlers receive.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendMyFocus>((short)Protocol.MsgCode.ROOM_CAHAT_MESSAGE_REP); //1582
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcFriendSuggestList>(0x632);

        //shop, dress and runes
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcShopBuy>(1602);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcDressBuy>(1604);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcDressUse>(1606);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcDressUpLevel>(1608);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcItemUniversalChip>(1610);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRuneSell>(1612);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRuneDress>(1614);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRunePos>(1616);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcGloablShopList>((short)MsgIdDefine.GcGloablShopList);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcPersonalShopList>((short)MsgIdDefine.GcPersonalShopList);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRuneSet>(1621);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRunePage>(1623);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRuneName>(1625);

        //lottery and boxes
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcLotteryDraw>(1702);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcLotteryBoxList>(1704);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcBoxOpenReward>(1706);

        //chat
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcChatRoomCreate>((short)MsgIdDefine.GcChatRoomCreate);        //1803
        // Both chat ids come from MsgIdDefine, so changing either number there also moves its
        // registration here.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcChatMessageReceive>((short)MsgIdDefine.ChatMessageReceivep);

        //battle room and in-map messages (handled by SceneData)
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.BcBattleRoomSpeed>(1132);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomStart>(1135);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.BcBattleRoomCreateOk>(1136);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.BcBattleRoomAllLoadOk>(1137);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcPubgJoin>(1142);
        // From here on, most in-map replies use literals from 1202 to 1230, interleaved with ids
        // read from class constants.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementAppear>((short)Protocol.GcMapElementAppear.ID);     //1201
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementDisappear>(1202);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementMove>(1206);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementUpdate>(1207);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementEnter>(1208);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementGrowth>(1209);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementDead>(1211);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementSpeedup>(1215);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapCrystalUpdate>(1216);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapBulletUpdate>(1217);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapMonsterUpdate>(1218);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapBoxUpdate>(1219);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapBulletHit>(1220);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementAttributeUpdate>(1221);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementEat>(1222);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementStateUpdate>(1223);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapMineFire>(1225);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapEatResource>(1226);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapDrop>(1227);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapMineHit>(1228);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcServerMove>(1230);
        // 1232 comes from MsgIdDefine and is not a literal.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcBattleReply>((short)MsgIdDefine.GcBattleReply);              //1232
        // These ids come from each class's own static ID, so the number lives with the class and
        // is not written here.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcBattleStatus>((short)Protocol.GcBattleStatus.ID);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcStaticMapEntitySpawn>((short)Protocol.GcStaticMapEntitySpawn.ID);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcPropCreate>((short)Protocol.GcPropCreate.ID);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcPropPickup>((short)Protocol.GcPropPickup.ID);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcAttackLink>((short)Protocol.GcAttackLink.ID);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcBulletFire>((short)Protocol.GcBulletFire.ID);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcMapElementMoveNotify>((short)Protocol.GcMapElementMoveNotify.ID);
        // The last group uses literals 1241 to 1246 in order.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomJoin>(1241);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcRoomFightResult>(1242);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcBuffChange>(1243);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcGunGet>(1244);
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcGunTimeout>(1245);
        // A new server message needs its own line in this method. Without one, Decode returns null
        // for its id and the handler gets no body object.
        MessageCreate.INSTANCE.AddReceiverProtocol<Protocol.GcCircleMove>(1246);
    }
}
