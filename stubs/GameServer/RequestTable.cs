// Stand-in for the game's servers: the class each id a client sends decodes to, under the client's own id names
// (CommandDefine, MsgIdDefine, MessageHead, MsgCode, Actions, the protocol classes' ID/MessageID) and the literal ids
// its callers pass to SendNullMessage. The client's MessageCreate does the decoding, from the other side.
using Protocol;

namespace GameServer
{
    internal static class RequestTable
    {
        public static MessageCreate Create()
        {
            MessageCreate table = new MessageCreate();

            //role
            table.AddReceiverProtocol<CgRoleCreate>((short)CommandDefine.CGRoleCreate);
            table.AddReceiverProtocol<CgRoleLogin>((short)CommandDefine.CGRoleLogin);
            table.AddReceiverProtocol<CgRoleInfo>((short)CommandDefine.CGRoleInfo);
            table.AddReceiverProtocol<CgRoleNameChange>((short)CommandDefine.CGRoleNameChange);
            table.AddReceiverProtocol<CgRoleNameRandom>((short)CommandDefine.CGRoleNameRandom);
            table.AddReceiverProtocol<CgRoleSettingChange>((short)CommandDefine.CGRoleSettingChange);
            table.AddReceiverProtocol<CgSignChange>((short)CommandDefine.CGSignChange);
            table.AddReceiverProtocol<CgNoviceBootUpdata>((short)CommandDefine.CGNoviceBootUpdata);
            table.AddReceiverProtocol<CgRechargeGet>((short)CommandDefine.CGRechargeGet);
            table.AddReceiverProtocol<CgQuestionnaire>((short)CommandDefine.CGQuestionnaire);
            table.AddReceiverProtocol<CgHeart>((short)CommandDefine.CGHeart);
            table.AddReceiverProtocol<CgCode>((short)CommandDefine.CGCode);
            table.AddReceiverProtocol<CgLoginRewardGet>((short)CommandDefine.CGLoginRewardGet);
            table.AddReceiverProtocol<CgMissionReward>((short)CommandDefine.CGMissionReward);
            table.AddReceiverProtocol<CgSyncTime>((short)MsgIdDefine.SyncTime);                 //1050
            table.AddReceiverProtocol<CgRoleBackstage>(1054);
            table.AddReceiverProtocol<CgLevelReward>((short)MessageHead.C_LEVEL_REWARD);
            table.AddReceiverProtocol<CgCheckIn>(1852);
            table.AddReceiverProtocol<CgActivityReward>((short)Actions.ActivityReward);

            //rank, friends and chat
            table.AddReceiverProtocol<CgRankGet>((short)CommandDefine.CGRankGet);
            table.AddReceiverProtocol<CgFriendSendFlowerRank>((short)CommandDefine.CGFriendSendFlowerRank);
            table.AddReceiverProtocol<CgFriendSendGift>((short)CommandDefine.CGFriendSendGift);
            table.AddReceiverProtocol<CgFriendAdd>((short)CommandDefine.CGFriendAdd);
            table.AddReceiverProtocol<CgFriendDelete>((short)CommandDefine.CGFriendDelete);
            table.AddReceiverProtocol<CgFriendList>((short)CommandDefine.CGFriendList);
            table.AddReceiverProtocol<CgFriendMyFocus>((short)CommandDefine.CGFriendMyFocus);
            table.AddReceiverProtocol<CgFriendSearch>((short)CommandDefine.CGFriendSearch);
            table.AddReceiverProtocol<CgFriendSuggestList>((short)CommandDefine.CGFriendSuggestList);
            table.AddReceiverProtocol<CgGetUserState>((short)CommandDefine.CGGetUserState);
            table.AddReceiverProtocol<CgChatSendMessage>((short)CommandDefine.CGChatSendMessage);

            //mail
            table.AddReceiverProtocol<CgEmailList>((short)CommandDefine.CGEmailList);
            table.AddReceiverProtocol<CgEmailOpen>((short)CommandDefine.CGEmailOpen);
            table.AddReceiverProtocol<CgEmailReward>((short)CommandDefine.CGEmailReward);
            table.AddReceiverProtocol<CgEmailDelete>((short)CommandDefine.CGEmailDelete);
            table.AddReceiverProtocol<CgEmailDeleteAll>((short)CommandDefine.CGEmailDeleteAll);
            table.AddReceiverProtocol<CgEmailRewardAll>((short)CommandDefine.CGEmailRewardAll);

            //shop, dress and runes
            table.AddReceiverProtocol<CgShopBuy>((short)CommandDefine.CGShopBuy);
            table.AddReceiverProtocol<CgDressBuy>((short)CommandDefine.CGDressBuy);
            table.AddReceiverProtocol<CgDressUse>((short)CommandDefine.CGDressUse);
            table.AddReceiverProtocol<CgDressUpLevel>((short)CommandDefine.CGDressUpLevel);
            table.AddReceiverProtocol<CgItemUniversalChip>((short)CommandDefine.CGItemUniversalChip);
            table.AddReceiverProtocol<CgRuneSell>((short)CommandDefine.CGRuneSell);
            table.AddReceiverProtocol<CgRuneDress>((short)CommandDefine.CGRuneDress);
            table.AddReceiverProtocol<CgRunePos>((short)CommandDefine.CGRunePos);
            table.AddReceiverProtocol<CgRunePage>((short)CommandDefine.CGRunePage);
            table.AddReceiverProtocol<CgRuneName>((short)CommandDefine.CGRuneName);
            table.AddReceiverProtocol<CgRuneSet>((short)CommandDefine.CGRuneSet);
            table.AddReceiverProtocol<CgGloablShopList>(1617);
            table.AddReceiverProtocol<CgBagDressList>((short)MessageHead.CG_BAG_DRESSLIST);     //1403

            //lottery and boxes
            table.AddReceiverProtocol<CgLotteryDraw>((short)CommandDefine.CGLotteryDraw);
            table.AddReceiverProtocol<CgLotteryBoxOpen>((short)CommandDefine.CGLotteryBoxOpen);
            table.AddReceiverProtocol<CgBagBoxGoodsOpen>((short)CommandDefine.CGBagBoxGoodsOpen);
            table.AddReceiverProtocol<CgBoxDel>((short)CommandDefine.CGBoxDel);
            table.AddReceiverProtocol<CgLotteryBoxList>(1703);

            //team and matching
            table.AddReceiverProtocol<CgRoomTeamCreate>((short)CommandDefine.CGRoomTeamCreate);
            table.AddReceiverProtocol<CgRoomMatch>((short)CommandDefine.CGRoomMatch);
            table.AddReceiverProtocol<CgRoomInvite>((short)CommandDefine.CGRoomInvite);
            table.AddReceiverProtocol<CgRoomInviteAgree>((short)CommandDefine.CGRoomInviteAgree);
            table.AddReceiverProtocol<CgRoomTeamMemerRemove>((short)CommandDefine.CGRoomTeamMemerRemove);
            table.AddReceiverProtocol<CgMatchCancel>((short)MsgCode.ROOM_MATCH_CANCEl_REQ);
            table.AddReceiverProtocol<CgBattleCheck>((short)MessageHead.CG_BATTLE_CHECK);

            //battle room and map
            table.AddReceiverProtocol<CgRoomJoin>((short)CommandDefine.CGRoomJoin);
            table.AddReceiverProtocol<CgPubgJoin>((short)CommandDefine.CGPubgJoin);
            table.AddReceiverProtocol<CbEnterBattleRoom>((short)CommandDefine.CBEnterBattleRoom);
            table.AddReceiverProtocol<CbBattleRoomSpeed>((short)CommandDefine.CBBattleRoomSpeed);
            table.AddReceiverProtocol<CbBattleMemberInfo>((short)CbBattleMemberInfo.MessageID);
            table.AddReceiverProtocol<CgRoomStart>((short)CgRoomStart.ID);
            table.AddReceiverProtocol<CgMapElementEnter>((short)CgMapElementEnter.ID);
            table.AddReceiverProtocol<CgMapElementLeave>(1204);
            table.AddReceiverProtocol<CgMapElementFire>(1213);
            table.AddReceiverProtocol<CgServerMove>(1229);
            table.AddReceiverProtocol<CgMapElementMove>((short)CommandDefine.CGMapElementMove);
            table.AddReceiverProtocol<CgMapElementSpeedup>((short)CommandDefine.CGMapElementSpeedup);
            table.AddReceiverProtocol<CgMapMineFire>((short)CommandDefine.CGMapMineFire);
            table.AddReceiverProtocol<CgMapElementReborn>((short)CommandDefine.CGMapElementReborn);
            table.AddReceiverProtocol<CgSendToRoberCmd>((short)CommandDefine.CGSendToRoberCmd);

            return table;
        }
    }
}
