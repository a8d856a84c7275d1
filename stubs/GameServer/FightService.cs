// Stand-in for the game's fight (battle) server: what it does per fight message. The battle-room login the matching
// screens run on the fight connection (CgRoleCreate, CgRoleLogin, CbEnterBattleRoom, CbBattleMemberInfo, CbBattleRoomSpeed),
// the heartbeat (NetPing), and the fight messages of the ITEM mode, which come over the room connection.
using System;
using Protocol;

namespace GameServer
{
    internal sealed class FightService
    {
        private readonly StandInServer mServer;

        public FightService(StandInServer server)
        {
            mServer = server;
        }

        public bool Handle(ClientConnection client, int id, object message)
        {
            switch (id)
            {
                #region battle-room login (fight connection)
                case (int)CommandDefine.CGRoleCreate:
                    {
                        bool created;
                        client.Role = mServer.GetRole(((CgRoleCreate)message).userId, out created);
                        client.Send(CbRoleLoginRequest.MessageID, new GcRoleCreate { roleInfo = client.Role.ToInfo() });
                        return true;
                    }
                case (int)CommandDefine.CGRoleLogin:
                    client.Send(1004, new GcRoleLogin { roleId = ((CgRoleLogin)message).roleId });
                    return true;
                case (int)CommandDefine.CBEnterBattleRoom:
                    client.InBattleRoom = true;
                    client.Send(BcEnterBattleRoom.MessageID, new BcEnterBattleRoom { ret = 0 });
                    return true;
                case CbBattleMemberInfo.MessageID:
                    {
                        BcBattleMemberInfo reply = new BcBattleMemberInfo();
                        foreach (ClientConnection member in mServer.BattleRoom())
                        {
                            PsTeamMemberInfo info = member.Role.ToMember();
                            info.camp = PsCampType.CAMP_RED;
                            reply.info.Add(info);
                        }
                        client.Send(BcGetBattleMemberInfo.MessageID, reply);
                        return true;
                    }
                case (int)CommandDefine.CBBattleRoomSpeed:
                    {
                        client.LoadSpeed = ((CbBattleRoomSpeed)message).speed;
                        BcBattleRoomSpeedNotice notice = new BcBattleRoomSpeedNotice();
                        foreach (ClientConnection member in mServer.BattleRoom())
                        {
                            notice.sourceUserLoad.Add(new PsUserLoadSpeed { roleId = member.Role.RoleId, speed = member.LoadSpeed, connetSuc = true });
                        }
                        mServer.Push(BcFinishLoadRate.MessageID, notice, true);
                        return true;
                    }
                case (int)CommandDefine.CGHeart:
                    client.Send((int)MsgIdDefine.HeartBeat, null);
                    return true;
                #endregion

                #region fight
                case (int)CommandDefine.CGRoomJoin:
                    {
                        CgRoomJoin join = (CgRoomJoin)message;
                        client.Send(1241, new GcRoomJoin { room = new PsRoomInfo { roomId = mServer.NextId("room"), type = join.type, createTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() } });
                        return true;
                    }
                #endregion
            }
            return false;
        }
    }
}
