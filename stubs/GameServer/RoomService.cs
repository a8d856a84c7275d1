// Stand-in for the game's room (lobby) server: the login sequence (CgSyncTime, CgRoleCreate, CgRoleLogin, CgRoleInfo and
// the NoviceBoot push), the heartbeat, and for every other request the reply message of the id its screen waits for,
// filled only from the request (and the role that sent it). No game rules: nothing is paid, drawn, ranked or rewarded.
using System;
using Protocol;

namespace GameServer
{
    internal sealed class RoomService
    {
        private readonly StandInServer mServer;

        public RoomService(StandInServer server)
        {
            mServer = server;
        }

        // False for a message the room server leaves to the fight service (in-map messages of the ITEM mode).
        public bool Handle(ClientConnection client, int id, object message)
        {
            switch (id)
            {
                #region login
                case (int)MsgIdDefine.SyncTime:
                    client.Send((int)MsgIdDefine.GcSyncTime, new GcSyncTime { now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
                    return true;
                case (int)CommandDefine.CGRoleCreate:
                    {
                        bool created;
                        client.Role = mServer.GetRole(((CgRoleCreate)message).userId, out created);
                        client.BootSent = false;
                        client.Send(1002, new GcRoleCreate { roleInfo = client.Role.ToInfo(), newUser = created && mServer.NewUser });
                        return true;
                    }
                case (int)CommandDefine.CGRoleLogin:
                    {
                        CgRoleLogin login = (CgRoleLogin)message;
                        client.Role.Area = login.area;
                        client.Send(1004, new GcRoleLogin { roleId = login.roleId });
                        return true;
                    }
                case (int)CommandDefine.CGRoleInfo:
                    {
                        string roleId = ((CgRoleInfo)message).roleId;
                        RoleRecord role = mServer.FindRole(roleId);
                        client.Send((int)MsgIdDefine.RoleInfo, new GcRoleInfo { roleInfo = role != null ? role.ToInfo() : new PsRoleInfo { roleId = roleId, detail = new PsRoleDetail() } });
                        if (client.Role != null && client.Role.RoleId == roleId && !client.BootSent)
                        {
                            client.BootSent = true;
                            client.Send((int)MsgIdDefine.NoviceBoot, new GcNoviceBoot { content = client.Role.Guide });
                        }
                        return true;
                    }
                case (int)CommandDefine.CGNoviceBootUpdata:
                    client.Role.Guide = ((CgNoviceBootUpdata)message).content;
                    return true;
                case (int)CommandDefine.CGHeart:
                    client.Send((int)MsgIdDefine.HeartBeat, null);
                    return true;
                case 1054:      //CgRoleBackstage
                    return true;
                #endregion

                #region role
                case (int)CommandDefine.CGRoleNameChange:
                    {
                        CgRoleNameChange change = (CgRoleNameChange)message;
                        client.Role.Name = change.name;
                        client.Role.Face = change.face;
                        client.Role.Sex = change.sex;
                        client.Send(1008, new GcRoleNameChange { errorCode = 1, name = change.name, face = change.face, sex = change.sex });
                        return true;
                    }
                case (int)CommandDefine.CGRoleNameRandom:
                    client.Send(1010, new GcRoleNameRandom { name = client.Role.Name });
                    return true;
                case (int)CommandDefine.CGRoleSettingChange:
                    {
                        CgRoleSettingChange setting = (CgRoleSettingChange)message;
                        GcRoleSettingInfo reply = new GcRoleSettingInfo();
                        reply.switches.Add(new PsSwitchInfo { type = setting.type, status = setting.status });
                        client.Send((int)MsgIdDefine.SetSwitchResp, reply);
                        return true;
                    }
                case (int)CommandDefine.CGSignChange:
                    client.Role.Sign = ((CgSignChange)message).Sign;
                    client.Send(1016, new GcSignChange { errorCode = 5 });
                    return true;
                case (int)MessageHead.C_LEVEL_REWARD:
                    client.Send((int)MsgIdDefine.GcLevelReward, new GcLevelReward { level = 0 });
                    return true;
                case (int)CommandDefine.CGCode:
                    //no gift codes here: every code is refused as used
                    client.Send((int)MsgIdDefine.GcCode, new GcCode { result = -1 });
                    return true;
                case (int)CommandDefine.CGRechargeGet:
                    //nothing was paid, so there is no card reward to take
                    client.Send((int)MsgIdDefine.GcRechargeGet, new GcRechargeGet { errorCode = 1 });
                    return true;
                case (int)CommandDefine.CGLoginRewardGet:
                    client.Send(1149, new GcLoginRewardGet { result = 0 });
                    return true;
                case 1852:      //CgCheckIn
                    client.Send((int)Actions.SignRwa, new GcCheckIn());
                    return true;
                case (int)CommandDefine.CGMissionReward:
                    client.Send((int)Actions.GetDayHyd, new GcMissionReward());
                    return true;
                case (int)Actions.ActivityReward:
                    client.Send((int)Actions.ActivityBox, new GcActivityReward());
                    return true;
                case (int)CommandDefine.CGQuestionnaire:
                    return true;
                #endregion

                #region rank, friends and chat
                case (int)CommandDefine.CGRankGet:
                    {
                        CgRankGet rank = (CgRankGet)message;
                        client.Send(1302, new GcRankGet { type = rank.type, group = rank.group, isFriend = rank.isFriend, selfRank = -1 });
                        return true;
                    }
                case (int)CommandDefine.CGFriendSendFlowerRank:
                    client.Send(1304, new GcFriendSendFlowerRank());
                    return true;
                case (int)CommandDefine.CGFriendSendGift:
                    client.Send((int)GameProtocol.S2C_ROLE_SEND_FLOWER, new GcFriendSendGift());
                    return true;
                case (int)CommandDefine.CGFriendAdd:
                    client.Send((int)PacketDefine.GC_FRIEND_ADD, new GcFriendAdd { errorCode = 1 });
                    return true;
                case (int)CommandDefine.CGFriendDelete:
                    client.Send(0x61C, new GcFriendDelete { errorCode = 1 });
                    return true;
                case (int)CommandDefine.CGFriendList:
                    client.Send(0x622, new GcFriendList());
                    return true;
                case (int)CommandDefine.CGFriendMyFocus:
                    client.Send(MsgCode.ROOM_CAHAT_MESSAGE_REP, new GcFriendMyFocus());
                    return true;
                case (int)CommandDefine.CGFriendSearch:
                    {
                        RoleRecord found = mServer.FindUser(((CgFriendSearch)message).friendUserId);
                        client.Send(0x627, found != null ? new GcFriendSearch { errorCode = 1, info = found.ToInfo() } : new GcFriendSearch { errorCode = -1 });
                        return true;
                    }
                case (int)CommandDefine.CGFriendSuggestList:
                    client.Send(0x632, new GcFriendSuggestList());
                    return true;
                case (int)CommandDefine.CGGetUserState:
                    {
                        GcUserState reply = new GcUserState();
                        foreach (string userId in ((CgGetUserState)message).sUserId)
                        {
                            bool online = mServer.IsOnline(userId);
                            reply.userStageList.Add(new PsUserStage { userId = userId, userStage = (int)(online ? PsStateType.STATE_ONLINE : PsStateType.STATE_OFFLINE) });
                        }
                        client.Send(MsgCode.FRIEND_STAGE_NTF, reply);
                        return true;
                    }
                case (int)CommandDefine.CGChatSendMessage:
                    {
                        CgChatSendMessage chat = (CgChatSendMessage)message;
                        GcChatMessageReceive receive = new GcChatMessageReceive { type = chat.type, roomId = chat.roomId, content = chat.content, voiceId = chat.voiceId, senderInfo = client.Role.ToInfo() };
                        mServer.Push((int)MsgIdDefine.ChatMessageReceivep, receive, client.Fight);
                        return true;
                    }
                #endregion

                #region mail
                case (int)CommandDefine.CGEmailList:
                    client.Send(1503, new GcEmailList());
                    return true;
                case (int)CommandDefine.CGEmailOpen:
                    client.Send(1506, new GcEmailOpen { emailId = ((CgEmailOpen)message).emailId, status = 2 });
                    return true;
                case (int)CommandDefine.CGEmailReward:
                    client.Send(1508, new GcEmailReward { emailId = ((CgEmailReward)message).emailId, status = 3 });
                    return true;
                case (int)CommandDefine.CGEmailDelete:
                    client.Send(1510, new GcEmailDelete { emailId = ((CgEmailDelete)message).emailId });
                    return true;
                case (int)CommandDefine.CGEmailDeleteAll:
                    client.Send(1512, new GcEmailDeleteAll { errorCode = 1 });
                    return true;
                case (int)CommandDefine.CGEmailRewardAll:
                    client.Send(1514, new GcEmailRewardAll { errorCode = 1 });
                    return true;
                #endregion

                #region shop, dress and runes
                case (int)CommandDefine.CGShopBuy:
                    {
                        CgShopBuy buy = (CgShopBuy)message;
                        client.Send(1602, new GcShopBuy { ret = 0, shopMetaId = buy.shopMetaId, count = buy.count });
                        return true;
                    }
                case (int)CommandDefine.CGDressBuy:
                    {
                        //the stand-in keeps no bag: a dress is known by its table id
                        string dressId = ((CgDressBuy)message).dressMetaId;
                        client.Send(1604, new GcDressBuy { info = new PsDressInfo { id = dressId, dressId = dressId, level = 1 } });
                        return true;
                    }
                case (int)CommandDefine.CGDressUse:
                    {
                        CgDressUse use = (CgDressUse)message;
                        GcDressUse reply = new GcDressUse();
                        reply.changeDress.Add(new PsDressInfo { id = use.dressId, dressId = use.dressId, level = 1, dressing = use.wear ? 1 : 0 });
                        client.Send(1606, reply);
                        return true;
                    }
                case (int)CommandDefine.CGDressUpLevel:
                    {
                        string dressId = ((CgDressUpLevel)message).dressId;
                        client.Send(1608, new GcDressUpLevel { ret = 0, changeDress = new PsDressInfo { id = dressId, dressId = dressId } });
                        return true;
                    }
                case (int)CommandDefine.CGItemUniversalChip:
                    client.Send(1610, new GcItemUniversalChip { ret = 0 });
                    return true;
                case (int)CommandDefine.CGRuneSell:
                    {
                        GcRuneSell reply = new GcRuneSell { ret = 0 };
                        reply.id.AddRange(((CgRuneSell)message).id);
                        client.Send(1612, reply);
                        return true;
                    }
                case (int)CommandDefine.CGRuneDress:
                    client.Send(1614, new GcRuneDress { ret = 0 });
                    return true;
                case (int)CommandDefine.CGRunePos:
                    client.Send(1616, new GcRunePos { ret = 0 });
                    return true;
                case (int)CommandDefine.CGRuneSet:
                    client.Send(1621, new GcRuneSet { ret = 0, set = ((CgRuneSet)message).set });
                    return true;
                case (int)CommandDefine.CGRunePage:
                    client.Send(1623, new GcRunePage { result = 0 });
                    return true;
                case (int)CommandDefine.CGRuneName:
                    client.Send(1625, new GcRuneName { result = 0 });
                    return true;
                case 1617:      //CgGloablShopList
                    client.Send((int)MsgIdDefine.GcGloablShopList, new GcGloablShopList());
                    return true;
                case (int)MessageHead.CG_BAG_DRESSLIST:
                    client.Send(1404, new GcBagDressList());
                    return true;
                #endregion

                #region lottery and boxes
                case (int)CommandDefine.CGLotteryDraw:
                    client.Send(1702, new GcLotteryDraw());
                    return true;
                case 1703:      //CgLotteryBoxList
                    client.Send(1704, new GcLotteryBoxList { goldBox = new PsLotteryBox(), crystalBox = new PsLotteryBox() });
                    return true;
                case (int)CommandDefine.CGLotteryBoxOpen:
                case (int)CommandDefine.CGBagBoxGoodsOpen:
                    client.Send(1706, new GcBoxOpenReward());
                    return true;
                case (int)CommandDefine.CGBoxDel:
                    return true;
                #endregion

                #region team and matching
                case (int)CommandDefine.CGRoomTeamCreate:
                    {
                        PsTeamInfo team = new PsTeamInfo { id = mServer.NextId("team"), leaderId = client.Role.RoleId, roomType = ((CgRoomTeamCreate)message).roomType };
                        team.members.Add(client.Role.ToMember());
                        client.Send(1114, new GcRoomTeamCreate { teamInfo = team });
                        return true;
                    }
                case (int)CommandDefine.CGRoomMatch:
                    client.Role.MatchType = ((CgRoomMatch)message).type;
                    client.Send(MsgCode.ROOM_MATCH_REP, null);
                    client.Send(MsgCode.ROOM_CHALLENGE_ROOM_INFO_REP, new GcRoomMatchSuccessChangeServer { serverIp = "127.0.0.1", serverPort = mServer.FightPort });
                    return true;
                case (int)MsgCode.ROOM_MATCH_CANCEl_REQ:
                    return true;
                case (int)CommandDefine.CGRoomInvite:
                    client.Send(MsgCode.ROOM_INVITE_RESULT_NTF, new GcRoomInvite { status = 0 });
                    return true;
                case (int)CommandDefine.CGRoomInviteAgree:
                    client.Send((int)MsgIdDefine.GcRoomInviteAgree, new GcRoomInviteAgree { status = 1 });
                    return true;
                case (int)CommandDefine.CGRoomTeamMemerRemove:
                    client.Send(MsgCode.ROOM_TEAM_MEMBER_REMOVE_REP, new GcRoomTeamMemberRemove { errorCode = 1, memberId = ((CgRoomTeamMemerRemove)message).memberId });
                    return true;
                case (int)MessageHead.CG_BATTLE_CHECK:
                    client.Send(1123, null);
                    return true;
                #endregion
            }
            return false;
        }
    }
}
