// Stand-in for the game's fight (battle) server: what it does per fight message. The battle-room login the matching
// screens run on the fight connection (CgRoleCreate, CgRoleLogin, CbEnterBattleRoom, CbBattleMemberInfo, CbBattleRoomSpeed),
// the heartbeat (NetPing), and the fight messages of the ITEM mode, which come over the room connection.
// A fight: on the room join (ITEM), the PUBG join or the element enter (team modes, in the mode the role matched for,
// with the room the fight's fighters share) it sends the elements the client builds its map from (its own snake alone
// first, then the other fighters, a robot snake, food, a pick-up, the bullet count, towers and crystals for the team
// modes); it passes each fighter's moves, speed-ups, fire and revive on to the fighters of its fight as the move,
// speed-up, bullet and revive notices, and after the Room table's time from the room start (a first item fight: the
// Setting table's firstBattleTime, which the item HUD counts down) it sends the result, filled from what the client
// sent (a team fight's with both camps: its fighters and the robots they brought).
// No game rules: collisions, eating, growth, kills and deaths are the client's own or a test's.
using System;
using System.Collections.Generic;
using System.Threading;
using Protocol;

namespace GameServer
{
    internal sealed class FightService
    {
        private readonly StandInServer mServer;
        // The clients in a fight, and what the stand-in knows of each one's snake (where its own moves put it).
        private readonly Dictionary<ClientConnection, Fighter> mFighters = new Dictionary<ClientConnection, Fighter>();
        // The team fight's room (GcRoomJoin): made as its first fighter enters, shared by the fighters that join it.
        private PsRoomInfo mTeamRoom;

        private sealed class Fighter
        {
            public PsRoomType Type;
            public PsCampType Camp;
            // The robot snake the stand-in put into the fight with this fighter.
            public string Robot;
            public float X;
            public float Y;
            public float DirX = 1;
            public float DirY;
            public Timer End;
        }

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
                        reply.info.AddRange(Places(client, mServer.BattleRoom()));
                        client.Send(BcGetBattleMemberInfo.MessageID, reply);
                        return true;
                    }
                case (int)CommandDefine.CBBattleRoomSpeed:
                    {
                        client.LoadSpeed = ((CbBattleRoomSpeed)message).speed;
                        List<ClientConnection> members = mServer.BattleRoom();
                        //each member's place with its own load progress; the robots' places load with the room, as far
                        //as its slowest member; the red camp as the source, the blue camp as the target
                        int roomSpeed = client.LoadSpeed;
                        foreach (ClientConnection member in members)
                        {
                            roomSpeed = Math.Min(roomSpeed, member.LoadSpeed);
                        }
                        BcBattleRoomSpeedNotice notice = new BcBattleRoomSpeedNotice();
                        foreach (PsTeamMemberInfo place in Places(client, members))
                        {
                            ClientConnection member = members.Find(m => m.Role.RoleId == place.roleId);
                            PsUserLoadSpeed load = new PsUserLoadSpeed { roleId = place.roleId, speed = member != null ? member.LoadSpeed : roomSpeed, connetSuc = true };
                            (place.camp == PsCampType.CAMP_RED ? notice.sourceUserLoad : notice.targetUserLoad).Add(load);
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
                        Enter(client, join.type, PsCampType.CAMP_TYPE_UNKNOW);
                        return true;
                    }
                case (int)CommandDefine.CGPubgJoin:
                    {
                        //the snakes alive: the other fighters, its own and the robot snake it enters with; the poison circle
                        //over the whole map, closing to half of it in a minute
                        int others = Fighters(PsRoomType.PUBG).FindAll(other => other != client).Count;
                        GcPubgJoin join = new GcPubgJoin { type = PsRoomType.PUBG, num = others + 2, x = MapCenter, y = MapCenter, r = (int)MapCenter };
                        join.newX = join.newY = MapCenter;
                        join.newR = join.r / 2;
                        join.time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 60000;
                        client.Send(1142, join);
                        Enter(client, PsRoomType.PUBG, PsCampType.CAMP_TYPE_UNKNOW);
                        return true;
                    }
                case CgMapElementEnter.ID:
                    {
                        //the team modes: every battle-room member plays for the red camp (BcBattleMemberInfo), in the
                        //mode it matched for (3v3 when the stand-in does not know it)
                        PsRoomType type = client.Role.MatchType == PsRoomType.MATCH ? PsRoomType.MATCH : PsRoomType.FIGHT;
                        PsRoomInfo room = TeamRoom(type);
                        client.Send(1208, new GcMapElementEnter());
                        Enter(client, type, PsCampType.CAMP_RED);
                        //the room once the own snake is out: the team HUD reads its camp for the camp's voice room
                        client.Send(1241, new GcRoomJoin { room = room });
                        return true;
                    }
                case CgRoomStart.ID:
                    {
                        client.Send(1135, new GcRoomStart());
                        Fighter me = Find(client);
                        if (me != null && me.End == null)
                        {
                            int seconds = mServer.FightSeconds ?? RoomSeconds(me.Type, client.Role);
                            me.End = new Timer(EndFight, client, seconds * 1000, Timeout.Infinite);
                        }
                        return true;
                    }
                case (int)CommandDefine.CGMapElementMove:
                    {
                        CgMapElementMove move = (CgMapElementMove)message;
                        Fighter me = Find(client);
                        if (me != null)
                        {
                            me.X = move.x;
                            me.Y = move.y;
                            me.DirX = move.directX;
                            me.DirY = move.directY;
                            GcMapElementMove notice = new GcMapElementMove();
                            notice.elements.Add(new PsElementMove { elementId = client.Role.RoleId, x = move.x, y = move.y, directX = move.directX, directY = move.directY });
                            Broadcast(me, 1206, notice);
                        }
                        return true;
                    }
                case (int)CommandDefine.CGMapElementSpeedup:
                    {
                        Fighter me = Find(client);
                        if (me != null)
                        {
                            GcMapElementSpeedup notice = new GcMapElementSpeedup();
                            notice.psMapElementSpeedup.Add(new PsMapElementSpeedup { elementId = client.Role.RoleId, speed = ((CgMapElementSpeedup)message).speed });
                            Broadcast(me, 1215, notice);
                        }
                        return true;
                    }
                case 1213:      //CgMapElementFire: a bullet of the Bullet table's first kind from where the snake is heading
                    {
                        Fighter me = Find(client);
                        if (me != null)
                        {
                            GcMapElementAppear notice = new GcMapElementAppear();
                            notice.bullets.Add(new PsBullet { id = mServer.NextId("bullet"), metaId = "1", elementId = client.Role.RoleId, elementType = PsElementType.ROLE, x = me.X, y = me.Y, directX = me.DirX, directY = me.DirY });
                            Broadcast(me, GcMapElementAppear.ID, notice);
                        }
                        return true;
                    }
                case (int)CommandDefine.CGMapElementReborn:
                    {
                        Fighter me = Find(client);
                        if (me != null)
                        {
                            Broadcast(me, 1207, new GcMapElementUpdate { elementId = client.Role.RoleId, snake = Snake(me) });
                        }
                        return true;
                    }
                case 1204:      //CgMapElementLeave
                    {
                        Fighter me = Leave(client);
                        if (me != null)
                        {
                            GcMapElementDisappear notice = new GcMapElementDisappear();
                            notice.roles.Add(client.Role.RoleId);
                            Broadcast(me, 1202, notice);
                        }
                        return true;
                    }
                case 1229:      //CgServerMove, the client's answer to a position fix the stand-in never sends
                    return true;
                #endregion
            }
            return false;
        }

        // A closed connection's fighter leaves its fight (a rejoin enters it anew).
        public void Closed(ClientConnection client)
        {
            Leave(client);
        }

        private const float MapCenter = 3072f;

        // A new fighter's snake: alone first (the client waits for its own snake), then the others of its fight, a robot
        // snake, food around it, a pick-up and its bullets; the team modes get a tower and a crystal for each camp.
        private void Enter(ClientConnection client, PsRoomType type, PsCampType camp)
        {
            Fighter me = new Fighter { Type = type, Camp = camp };
            List<Fighter> others;
            List<ClientConnection> otherClients = new List<ClientConnection>();
            lock (mFighters)
            {
                others = new List<Fighter>();
                foreach (KeyValuePair<ClientConnection, Fighter> pair in mFighters)
                {
                    if (SameFight(pair.Value, me) && pair.Key != client)
                    {
                        others.Add(pair.Value);
                        otherClients.Add(pair.Key);
                    }
                }
                me.X = MapCenter + 200 * others.Count;
                me.Y = MapCenter;
                mFighters[client] = me;
            }
            client.Send(GcMapElementAppear.ID, Appear(Role(client.Role.RoleId, client.Role.Name, me, PsElementType.ROLE)));

            GcMapElementAppear world = new GcMapElementAppear();
            for (int i = 0; i < others.Count; i++)
            {
                world.roles.Add(Role(otherClients[i].Role.RoleId, otherClients[i].Role.Name, others[i], PsElementType.ROLE));
                otherClients[i].Send(GcMapElementAppear.ID, Appear(Role(client.Role.RoleId, client.Role.Name, me, PsElementType.ROLE)));
            }
            Fighter robot = new Fighter { Type = type, Camp = camp == PsCampType.CAMP_RED ? PsCampType.CAMP_BLUE : camp, X = me.X + 300, Y = me.Y + 300 };
            me.Robot = mServer.NextId("robot");
            world.roles.Add(Role(me.Robot, "robot", robot, PsElementType.ROBOT));
            for (int i = 0; i < 8; i++)
            {
                world.foods.Add(new PsMapFood { metaId = "1001", x = me.X + 40 + 10 * i, y = me.Y + 20 });
            }
            world.items.Add(new PsMapItem { element = new PsMapElement { elementId = mServer.NextId("item"), x = me.X - 60, y = me.Y }, metaId = "102" });
            if (camp == PsCampType.CAMP_RED)
            {
                //full, as the client reads their maximum: the Belt table's row of the role's grade (of the score its
                //role info sends, as FightSceneBase.sBelt is picked), the mode's 3v3 or 5v5 columns
                BeltManager belts = new BeltManager();
                belts.InitData(Tables.Read("Belt"));
                Belt belt = belts.GetBelt(client.Role.ToInfo().score);
                bool five = type == PsRoomType.MATCH;
                float towerHp = five ? belt.hpTower5 : belt.hpTower3;
                float crystalHp = five ? belt.crystalHp5 : belt.crystalHp3;
                float shield = five ? belt.shieldMax5 : belt.shieldMax3;
                world.towers.Add(new PsMapTower { element = new PsMapElement { elementId = "towerRed", elementType = PsElementType.TOWER, x = 1000, y = 1000 }, metaId = "1", camp = PsCampType.CAMP_RED, hp = towerHp });
                world.towers.Add(new PsMapTower { element = new PsMapElement { elementId = "towerBlue", elementType = PsElementType.TOWER, x = 5000, y = 5000 }, metaId = "1", camp = PsCampType.CAMP_BLUE, hp = towerHp });
                world.crystals.Add(new PsMapCrystal { element = new PsMapElement { elementId = "crystalRed", elementType = PsElementType.CRYSTAL, x = 500, y = 500 }, camp = PsCampType.CAMP_RED, hp = crystalHp, shield = shield });
                world.crystals.Add(new PsMapCrystal { element = new PsMapElement { elementId = "crystalBlue", elementType = PsElementType.CRYSTAL, x = 5600, y = 5600 }, camp = PsCampType.CAMP_BLUE, hp = crystalHp, shield = shield });
            }
            client.Send(GcMapElementAppear.ID, world);
            client.Send(1217, new GcMapBulletUpdate { bulletCount = 3 });
        }

        // The room's time is over: the result, from what the stand-in knows of the fighter (its role and its camp).
        private void EndFight(object state)
        {
            ClientConnection client = (ClientConnection)state;
            Fighter me = Leave(client);
            if (me == null)
            {
                return;
            }
            GcRoomFightResult result = new GcRoomFightResult { type = me.Type };
            result.owner = new PsFightResultOwner { roleId = client.Role.RoleId, name = client.Role.Name, rank = 1 };
            result.topInfo.Add(result.owner);
            if (me.Camp != PsCampType.CAMP_TYPE_UNKNOW)
            {
                //both camps, as the settlement reads them side by side: the fight's fighters (the red camp, itself
                //first) and the robots they brought (the blue camp)
                result.team = new PsFightResultTeam { winCamp = me.Camp };
                List<KeyValuePair<ClientConnection, Fighter>> fight = InFight(me);
                fight.Insert(0, new KeyValuePair<ClientConnection, Fighter>(client, me));
                foreach (KeyValuePair<ClientConnection, Fighter> pair in fight)
                {
                    result.team.reds.Add(new PsFightResultTeamMember { roleInfo = pair.Key.Role.ToInfo() });
                    result.team.bules.Add(new PsFightResultTeamMember { roleInfo = new PsRoleInfo { roleId = pair.Value.Robot, name = "robot", face = mServer.Face, level = 1, detail = new PsRoleDetail() } });
                }
            }
            client.Send(1242, result);
        }

        // The Room table's time of a mode (its expireTime, in seconds), as the client reads it; the item mode's HUD counts
        // a role's first fight (level 1 and no exp, as the stand-in keeps every role) from the Setting table's firstBattleTime.
        private static int RoomSeconds(PsRoomType type, RoleRecord role)
        {
            if (type == PsRoomType.ITEM && role.Level == 1)
            {
                return int.Parse(Tables.Setting("firstBattleTime"));
            }
            RoomDataManager rooms = new RoomDataManager();
            rooms.InitData(Tables.Read("Room"));
            return rooms.GetRoomTime((int)type);
        }

        private Fighter Find(ClientConnection client)
        {
            lock (mFighters)
            {
                Fighter me;
                mFighters.TryGetValue(client, out me);
                return me;
            }
        }

        private Fighter Leave(ClientConnection client)
        {
            lock (mFighters)
            {
                Fighter me;
                if (mFighters.TryGetValue(client, out me))
                {
                    mFighters.Remove(client);
                    if (me.End != null)
                    {
                        me.End.Dispose();
                    }
                }
                return me;
            }
        }

        private List<ClientConnection> Fighters(PsRoomType type)
        {
            List<ClientConnection> clients = new List<ClientConnection>();
            lock (mFighters)
            {
                foreach (KeyValuePair<ClientConnection, Fighter> pair in mFighters)
                {
                    if (pair.Value.Type == type)
                    {
                        clients.Add(pair.Key);
                    }
                }
            }
            return clients;
        }

        // The fighters of a fighter's fight (itself too while it is in).
        private List<KeyValuePair<ClientConnection, Fighter>> InFight(Fighter with)
        {
            List<KeyValuePair<ClientConnection, Fighter>> fight = new List<KeyValuePair<ClientConnection, Fighter>>();
            lock (mFighters)
            {
                foreach (KeyValuePair<ClientConnection, Fighter> pair in mFighters)
                {
                    if (SameFight(pair.Value, with))
                    {
                        fight.Add(pair);
                    }
                }
            }
            return fight;
        }

        // A notice to every fighter of the fight, the sender too (its own move notice lets its client send the next move).
        private void Broadcast(Fighter from, int id, object message)
        {
            foreach (KeyValuePair<ClientConnection, Fighter> pair in InFight(from))
            {
                pair.Key.Send(id, message);
            }
        }

        // The team fight's room: a new one when no team fighter is in a fight, else the one they are in.
        private PsRoomInfo TeamRoom(PsRoomType type)
        {
            lock (mFighters)
            {
                bool going = false;
                foreach (Fighter fighter in mFighters.Values)
                {
                    going |= fighter.Camp != PsCampType.CAMP_TYPE_UNKNOW;
                }
                if (!going || mTeamRoom == null)
                {
                    mTeamRoom = new PsRoomInfo { roomId = mServer.NextId("room"), type = type, createTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
                }
                return mTeamRoom;
            }
        }

        // The battle room's places, as the match loading screen lays them out (MatchingRunningViewProxy: three a side
        // in the 3v3 mode, five in the 5v5 mode and when the stand-in does not know the role's mode): the members in
        // the red camp, then robots filling the red camp and the blue camp.
        private List<PsTeamMemberInfo> Places(ClientConnection client, List<ClientConnection> members)
        {
            int side = client.Role.MatchType == PsRoomType.FIGHT ? 3 : 5;
            List<PsTeamMemberInfo> places = new List<PsTeamMemberInfo>();
            foreach (ClientConnection member in members)
            {
                PsTeamMemberInfo info = member.Role.ToMember();
                info.camp = PsCampType.CAMP_RED;
                places.Add(info);
            }
            for (int red = places.Count; red < side; red++)
            {
                places.Add(new PsTeamMemberInfo { roleId = "robotRed" + red, name = "robot", face = mServer.Face, level = 1, camp = PsCampType.CAMP_RED });
            }
            for (int blue = 0; blue < side; blue++)
            {
                places.Add(new PsTeamMemberInfo { roleId = "robotBlue" + blue, name = "robot", face = mServer.Face, level = 1, camp = PsCampType.CAMP_BLUE });
            }
            return places;
        }

        private static bool SameFight(Fighter a, Fighter b)
        {
            return a.Type == b.Type || (a.Camp != PsCampType.CAMP_TYPE_UNKNOW && b.Camp != PsCampType.CAMP_TYPE_UNKNOW);
        }

        private static GcMapElementAppear Appear(PsMapRole role)
        {
            GcMapElementAppear appear = new GcMapElementAppear();
            appear.roles.Add(role);
            return appear;
        }

        private static PsMapRole Role(string id, string name, Fighter fighter, PsElementType type)
        {
            PsMapRole role = new PsMapRole { name = name, camp = fighter.Camp, snake = Snake(fighter) };
            role.element = new PsMapElement { elementId = id, elementType = type, x = fighter.X, y = fighter.Y };
            role.element.attributes.Add(new PsAttributeInfo { type = PsAttributeType.ATTR_FOOD_EAT_RANGE, value = 5 });
            return role;
        }

        // The classic snake (Dress 101001) with the default speed-up effect (Dress 301000) at the fighter's place and heading.
        private static PsSnake Snake(Fighter fighter)
        {
            PsSnake snake = new PsSnake { radius = 3, length = 20, active = true, skin = "101001", skinlevel = 1, dash_effect = "301000" };
            snake.paths.Add(new PsSnakePath { x = fighter.X, y = fighter.Y, directX = fighter.DirX, directY = fighter.DirY });
            return snake;
        }
    }
}
