// Stand-in for the game's room (lobby) server: the login sequence (CgSyncTime, CgRoleCreate, CgRoleLogin with the role's
// records, faces, check-in day, missions, activities, login days and mail count, CgRoleInfo and the NoviceBoot push),
// the heartbeat, and for every other request the reply message of the id its screen waits for, filled from the request,
// the role that sent it (what RoleRecord keeps), the teams it made and joined, and the shipped tables (what a draw, a
// box, a check-in or a mission gives). No game rules: nothing is paid or ranked, and rewards are shown, not added up.
using System;
using System.Collections.Generic;
using Protocol;

namespace GameServer
{
    internal sealed class RoomService
    {
        private readonly StandInServer mServer;
        // The teams CgRoomTeamCreate made, with the members that joined them; a role is in one team at a time.
        private readonly List<PsTeamInfo> mTeams = new List<PsTeamInfo>();
        // How long after a free one (or ten) rune draw the next is free (ms): no shipped table says, so a day.
        private const long FreeDrawWait = 24 * 3600 * 1000L;
        // When the activities sent after the role login end (ms since 1970): the Activity table's only row is the
        // server's opening activity and no shipped table says how long it lasts, so the stand-in's own period, seven
        // days after it started.
        private readonly long mActivitiesEnd = DateTimeOffset.UtcNow.AddDays(7).ToUnixTimeMilliseconds();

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
                        RoleRecord role = client.Role;
                        role.Area = login.area;
                        if (role.LoggedIn != DateTime.UtcNow.Date)
                        {
                            role.LoggedIn = DateTime.UtcNow.Date;
                            role.LoginDays++;
                        }
                        client.Send(1004, new GcRoleLogin { roleId = login.roleId });
                        client.Send((int)MsgIdDefine.GcRoleRecords, role.ToRecords());
                        client.Send((int)MsgIdDefine.GcFaceId, new GcFaceId { facelist = string.Join(",", role.Faces) });
                        client.Send((int)MsgIdDefine.GcCheckData, new GcCheckData { dayNum = role.CheckIns, hasChecked = role.CheckedIn == DateTime.UtcNow.Date });
                        //the Mission table's missions (the stand-in counts no progress: those taken are done), the
                        //Activity table's activities, and the login days with the login rewards taken
                        GcMissionList missions = new GcMissionList { dailyActivity = role.Liveness, rewardActivity = role.LivenessTaken };
                        foreach (Mission mission in Tables.Missions)
                        {
                            bool taken = role.MissionsTaken.Contains(mission.id);
                            missions.missions.Add(new PsMission { missionId = mission.id, progress = taken ? (long)mission.target : 0, status = taken ? 2 : 0 });
                        }
                        client.Send((int)MsgIdDefine.GcMissionList, missions);
                        GcActivityList activities = new GcActivityList();
                        foreach (Activity activity in Tables.Activities)
                        {
                            activities.activity.Add(new PsActivity { activityId = activity.id, endTime = mActivitiesEnd });
                        }
                        client.Send((int)MsgIdDefine.GcActivityList, activities);
                        client.Send((int)MsgIdDefine.GcLoginReward, new GcLoginReward { getTimes = role.LoginRewards, loginTimes = role.LoginDays });
                        client.Send((int)MsgIdDefine.GcEmailNum, new GcEmailNum { num = role.UnreadMails() });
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
                        //the same request names the role and changes its face: a new name (or the first one) is a naming
                        CgRoleNameChange change = (CgRoleNameChange)message;
                        RoleRecord role = client.Role;
                        bool renamed = change.name != role.Name || role.Renames == 0;
                        role.Name = change.name;
                        role.Face = change.face;
                        role.Sex = change.sex;
                        if (renamed)
                        {
                            role.Renames++;
                        }
                        //the face and frame it wears are its own (a new role's first naming picks them)
                        bool newFace = false;
                        foreach (string faceId in change.face.Split(','))
                        {
                            if (!role.Faces.Contains(faceId))
                            {
                                role.Faces.Add(faceId);
                                newFace = true;
                            }
                        }
                        client.Send(1008, new GcRoleNameChange { errorCode = 1, name = change.name, face = change.face, sex = change.sex });
                        client.Send((int)MsgIdDefine.GcRoleRecords, role.ToRecords());
                        if (newFace)
                        {
                            client.Send((int)MsgIdDefine.GcFaceId, new GcFaceId { facelist = string.Join(",", role.Faces) });
                        }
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
                    //the day's reward is taken (the client counts it on the yes)
                    client.Role.LoginRewards = Math.Max(client.Role.LoginRewards, ((CgLoginRewardGet)message).times);
                    client.Send(1149, new GcLoginRewardGet { result = 0 });
                    return true;
                case 1852:      //CgCheckIn
                    {
                        //the next day of the CheckIn table; the check-in screen reads the day count before the reward
                        RoleRecord role = client.Role;
                        List<CheckIn> days = Tables.CheckIns;
                        GcCheckIn reply = new GcCheckIn();
                        reply.rewards.AddRange(Tables.Rewards(days[role.CheckIns % days.Count].rewards));
                        role.CheckIns = role.CheckIns % days.Count + 1;
                        role.CheckedIn = DateTime.UtcNow.Date;
                        client.Send((int)MsgIdDefine.GcCheckData, new GcCheckData { dayNum = role.CheckIns, hasChecked = true });
                        client.Send((int)Actions.SignRwa, reply);
                        return true;
                    }
                case (int)CommandDefine.CGMissionReward:
                    {
                        //the mission's rewards and liveness from the Mission table; the mission is then taken
                        string missionId = ((CgMissionReward)message).missionId;
                        GcMissionReward reply = new GcMissionReward();
                        GcMissionUpdate taken = new GcMissionUpdate();
                        foreach (Mission mission in Tables.Missions)
                        {
                            if (mission.id == missionId)
                            {
                                client.Role.Liveness += (int)mission.liveness;
                                client.Role.MissionsTaken.Add(missionId);
                                reply.rewards.AddRange(Tables.Rewards(mission.rewards));
                                taken.upMissions.Add(new PsMission { missionId = missionId, progress = (long)mission.target, status = 2 });
                            }
                        }
                        reply.dailyActivity = client.Role.Liveness;
                        client.Send((int)MsgIdDefine.GcMissionUpdate, taken);
                        client.Send((int)Actions.GetDayHyd, reply);
                        return true;
                    }
                case (int)Actions.ActivityReward:
                    {
                        //the liveness box after the last one taken, from the liveness table
                        GcActivityReward reply = new GcActivityReward { rewardActivity = client.Role.LivenessTaken };
                        foreach (Liveness box in Tables.Liveness)
                        {
                            if (box.threshold > client.Role.LivenessTaken)
                            {
                                client.Role.LivenessTaken = (int)box.threshold;
                                reply.rewards.AddRange(Tables.Rewards(box.rewards));
                                reply.rewardActivity = client.Role.LivenessTaken;
                                break;
                            }
                        }
                        client.Send((int)Actions.ActivityBox, reply);
                        return true;
                    }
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
                    //the role follows the players it names (by account or role id)
                    foreach (string friendId in ((CgFriendAdd)message).friendId)
                    {
                        RoleRecord friend = mServer.FindUser(friendId);
                        if (friend != null && friend != client.Role && !client.Role.Follows.Contains(friend.RoleId))
                        {
                            client.Role.Follows.Add(friend.RoleId);
                        }
                    }
                    client.Send((int)PacketDefine.GC_FRIEND_ADD, new GcFriendAdd { errorCode = 1 });
                    return true;
                case (int)CommandDefine.CGFriendDelete:
                    {
                        RoleRecord friend = mServer.FindUser(((CgFriendDelete)message).friendId);
                        if (friend != null)
                        {
                            client.Role.Follows.Remove(friend.RoleId);
                        }
                        client.Send(0x61C, new GcFriendDelete { errorCode = 1 });
                        return true;
                    }
                case (int)CommandDefine.CGFriendList:
                    {
                        //the role's fans: the players that follow it
                        CgFriendList ask = (CgFriendList)message;
                        GcFriendList reply = new GcFriendList { errorCode = 1 };
                        reply.friends.AddRange(Friends(client.Role, mServer.Roles().FindAll(r => r.Follows.Contains(client.Role.RoleId)), ask.mutual, ask.fbegin, ask.fend));
                        client.Send(0x622, reply);
                        return true;
                    }
                case (int)CommandDefine.CGFriendMyFocus:
                    {
                        //the players the role follows
                        CgFriendMyFocus ask = (CgFriendMyFocus)message;
                        GcFriendMyFocus reply = new GcFriendMyFocus();
                        reply.focuses.AddRange(Friends(client.Role, client.Role.Follows.ConvertAll(mServer.FindRole), ask.mutual, ask.fbegin, ask.fend));
                        client.Send(MsgCode.ROOM_CAHAT_MESSAGE_REP, reply);
                        return true;
                    }
                case (int)CommandDefine.CGFriendSearch:
                    {
                        RoleRecord found = mServer.FindUser(((CgFriendSearch)message).friendUserId);
                        client.Send(0x627, found != null ? new GcFriendSearch { errorCode = 1, info = found.ToInfo(), focus = client.Role.Follows.Contains(found.RoleId) } : new GcFriendSearch { errorCode = -1 });
                        return true;
                    }
                case (int)CommandDefine.CGFriendSuggestList:
                    {
                        //the other roles the stand-in keeps that the role does not follow yet, with their infos as the
                        //search gives them, none with a card (nothing is paid); it ranks nobody, so both suggestion
                        //types get the same list
                        GcFriendSuggestList reply = new GcFriendSuggestList();
                        foreach (RoleRecord other in mServer.Roles())
                        {
                            if (other != client.Role && !client.Role.Follows.Contains(other.RoleId))
                            {
                                reply.suggestInfo.Add(other.ToInfo());
                                reply.cardLevel.Add(0);
                            }
                        }
                        client.Send(0x632, reply);
                        return true;
                    }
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
                        if (chat.type == PsChatRoomType.CHAT_PERSONAL)
                        {
                            //to the addressee only, in the room named after the sender
                            receive.roomId = client.Role.RoleId;
                            foreach (ClientConnection to in mServer.Connections(chat.roomId))
                            {
                                to.Send((int)MsgIdDefine.ChatMessageReceivep, receive);
                            }
                        }
                        else if (chat.type == PsChatRoomType.CHAT_TEAM)
                        {
                            //the room is the team's role ids: to the other members
                            foreach (string member in chat.roomId.Split(','))
                            {
                                if (member == client.Role.RoleId)
                                {
                                    continue;
                                }
                                foreach (ClientConnection to in mServer.Connections(member))
                                {
                                    to.Send((int)MsgIdDefine.ChatMessageReceivep, receive);
                                }
                            }
                        }
                        else
                        {
                            mServer.Push((int)MsgIdDefine.ChatMessageReceivep, receive, client.Fight);
                        }
                        return true;
                    }
                #endregion

                #region mail
                //the role's mails (StandInServer.SendMail); after each action the unread count follows
                case (int)CommandDefine.CGEmailList:
                    {
                        CgEmailList ask = (CgEmailList)message;
                        GcEmailList reply = new GcEmailList();
                        List<PsEmail> mails = client.Role.Mails;
                        for (int i = ask.startIndex; i < mails.Count && (ask.count <= 0 || i < ask.startIndex + ask.count); i++)
                        {
                            reply.emails.Add(mails[i]);
                        }
                        client.Send(1503, reply);
                        return true;
                    }
                case (int)CommandDefine.CGEmailOpen:
                    {
                        string emailId = ((CgEmailOpen)message).emailId;
                        PsEmail mail = FindMail(client.Role, emailId);
                        if (mail != null && mail.status == 1)
                        {
                            mail.status = 2;
                        }
                        client.Send(1506, new GcEmailOpen { emailId = emailId, status = mail != null ? mail.status : 2 });
                        SendMailCount(client);
                        return true;
                    }
                case (int)CommandDefine.CGEmailReward:
                    {
                        string emailId = ((CgEmailReward)message).emailId;
                        PsEmail mail = FindMail(client.Role, emailId);
                        if (mail != null)
                        {
                            mail.status = 3;
                        }
                        client.Send(1508, new GcEmailReward { emailId = emailId, status = 3 });
                        SendMailCount(client);
                        return true;
                    }
                case (int)CommandDefine.CGEmailDelete:
                    {
                        string emailId = ((CgEmailDelete)message).emailId;
                        client.Role.Mails.Remove(FindMail(client.Role, emailId));
                        client.Send(1510, new GcEmailDelete { emailId = emailId });
                        SendMailCount(client);
                        return true;
                    }
                case (int)CommandDefine.CGEmailDeleteAll:
                    client.Role.Mails.Clear();
                    client.Send(1512, new GcEmailDeleteAll { errorCode = 1 });
                    SendMailCount(client);
                    return true;
                case (int)CommandDefine.CGEmailRewardAll:
                    {
                        GcEmailRewardAll reply = new GcEmailRewardAll { errorCode = 1 };
                        foreach (PsEmail mail in client.Role.Mails)
                        {
                            if (mail.status != 3 && mail.items.Count > 0)
                            {
                                mail.status = 3;
                                reply.goods.AddRange(mail.items);
                            }
                        }
                        client.Send(1514, reply);
                        SendMailCount(client);
                        return true;
                    }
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
                        //a dress is kept by its table id; the runes made (a Dress row of type 0 standing for a rune of
                        //the Goods table) go into the bag, as many as asked
                        CgDressBuy buy = (CgDressBuy)message;
                        string dressId = buy.dressMetaId;
                        RoleRecord role = client.Role;
                        Dress row = Tables.Dresses.Find(d => d.id == dressId);
                        Goods rune = row != null && row.type == 0 ? Tables.Goods.Find(g => g.id == row.assert && g.type == 11) : null;
                        PsDressInfo info = new PsDressInfo { id = dressId, dressId = dressId, level = 1 };
                        if (rune == null && !role.Dresses.Exists(d => d.dressId == dressId))
                        {
                            role.Dresses.Add(info);
                        }
                        if (rune != null)
                        {
                            //the bag first, as the rune screen counts the runes when the reply comes; each rune is one
                            //of the bag (a page holds it by its id); the client replaces every rune of that kind with
                            //those the update lists
                            for (int i = 0; i < buy.count; i++)
                            {
                                role.Goods.Add(new PsGoodsInfo { id = mServer.NextId("goods"), goodsId = rune.id, goodsCount = 1 });
                            }
                            GcBagGoodsUpdate update = new GcBagGoodsUpdate();
                            update.updateGoods.AddRange(role.Goods.FindAll(g => g.goodsId == rune.id));
                            client.Send(1405, update);
                        }
                        client.Send(1604, new GcDressBuy { info = info });
                        return true;
                    }
                case (int)CommandDefine.CGDressUse:
                    {
                        CgDressUse use = (CgDressUse)message;
                        PsDressInfo owned = client.Role.Dresses.Find(d => d.dressId == use.dressId);
                        if (owned != null)
                        {
                            owned.dressing = use.wear ? 1 : 0;
                        }
                        GcDressUse reply = new GcDressUse();
                        reply.changeDress.Add(new PsDressInfo { id = use.dressId, dressId = use.dressId, level = 1, dressing = use.wear ? 1 : 0 });
                        client.Send(1606, reply);
                        return true;
                    }
                case (int)CommandDefine.CGDressUpLevel:
                    {
                        //the dress is kept as a bought one is (the Dress table's dresses have one level)
                        string dressId = ((CgDressUpLevel)message).dressId;
                        PsDressInfo owned = client.Role.Dresses.Find(d => d.dressId == dressId);
                        if (owned == null)
                        {
                            owned = new PsDressInfo { id = dressId, dressId = dressId, level = 1 };
                            client.Role.Dresses.Add(owned);
                        }
                        client.Send(1608, new GcDressUpLevel { ret = 0, changeDress = owned });
                        return true;
                    }
                case (int)CommandDefine.CGItemUniversalChip:
                    client.Send(1610, new GcItemUniversalChip { ret = 0 });
                    return true;
                case (int)CommandDefine.CGRuneSell:
                    {
                        GcRuneSell reply = new GcRuneSell { ret = 0 };
                        reply.id.AddRange(((CgRuneSell)message).id);
                        client.Role.Goods.RemoveAll(g => reply.id.Contains(g.id));
                        client.Send(1612, reply);
                        return true;
                    }
                case (int)CommandDefine.CGRuneDress:
                    {
                        //the runes the page's open slots hold now
                        CgRuneDress dress = (CgRuneDress)message;
                        RuneStrc page;
                        if (client.Role.Pages.TryGetValue(dress.index.ToString(), out page))
                        {
                            foreach (PsRuneDress slot in dress.ippos)
                            {
                                if (page.data.ContainsKey(slot.position.ToString()))
                                {
                                    page.data[slot.position.ToString()] = slot.id ?? string.Empty;
                                }
                            }
                        }
                        client.Send(1614, new GcRuneDress { ret = 0, idpos = client.Role.PagesJson() });
                        return true;
                    }
                case (int)CommandDefine.CGRunePos:
                    {
                        //a slot of a page opened
                        CgRunePos pos = (CgRunePos)message;
                        RuneStrc page;
                        if (client.Role.Pages.TryGetValue(pos.index.ToString(), out page) && !page.data.ContainsKey(pos.pos.ToString()))
                        {
                            page.data[pos.pos.ToString()] = string.Empty;
                        }
                        client.Send(1616, new GcRunePos { ret = 0, idpos = client.Role.PagesJson() });
                        return true;
                    }
                case (int)CommandDefine.CGRuneSet:
                    client.Send(1621, new GcRuneSet { ret = 0, set = ((CgRuneSet)message).set });
                    return true;
                case (int)CommandDefine.CGRunePage:
                    {
                        string index = ((CgRunePage)message).index.ToString();
                        if (!client.Role.Pages.ContainsKey(index))
                        {
                            client.Role.OpenPage(index);
                        }
                        client.Send(1623, new GcRunePage { result = 0, idpos = client.Role.PagesJson() });
                        return true;
                    }
                case (int)CommandDefine.CGRuneName:
                    {
                        CgRuneName name = (CgRuneName)message;
                        RuneStrc page;
                        if (client.Role.Pages.TryGetValue(name.index.ToString(), out page))
                        {
                            page.name = name.name;
                        }
                        client.Send(1625, new GcRuneName { result = 0 });
                        return true;
                    }
                case 1617:      //CgGloablShopList
                    client.Send((int)MsgIdDefine.GcGloablShopList, new GcGloablShopList());
                    return true;
                case (int)MessageHead.CG_BAG_DRESSLIST:
                    {
                        //the bag, then the dresses and rune pages
                        GcBagList bag = new GcBagList();
                        bag.goods.AddRange(client.Role.Goods);
                        client.Send(1402, bag);
                        GcBagDressList reply = new GcBagDressList { idpos = client.Role.PagesJson() };
                        reply.dresses.AddRange(client.Role.Dresses);
                        client.Send(1404, reply);
                        return true;
                    }
                #endregion

                #region lottery and boxes
                case (int)CommandDefine.CGLotteryDraw:
                    {
                        //runes of the Goods table (type 11), drawn: one for lottery 1, ten for lottery 2 (the rune
                        //draw screen's one and ten draws); a one or ten draw while it is free makes the next one free
                        //after the stand-in's wait (no shipped table gives one: a day), which the client reads from the
                        //role's records before the draw
                        List<string> runes = Tables.Goods.FindAll(g => g.type == 11).ConvertAll(g => g.id);
                        GcLotteryDraw reply = new GcLotteryDraw();
                        int count = ((CgLotteryDraw)message).lotteryId == "2" ? 10 : 1;
                        long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                        if (count == 1 && client.Role.FreeDraw < now)
                        {
                            client.Role.FreeDraw = now + FreeDrawWait;
                            client.Send((int)MsgIdDefine.GcRoleRecords, client.Role.ToRecords());
                        }
                        else if (count == 10 && client.Role.FreeTenDraw < now)
                        {
                            client.Role.FreeTenDraw = now + FreeDrawWait;
                            client.Send((int)MsgIdDefine.GcRoleRecords, client.Role.ToRecords());
                        }
                        //the runes drawn go into the bag, as made ones do
                        GcBagGoodsUpdate update = new GcBagGoodsUpdate();
                        for (int i = 0; i < count; i++)
                        {
                            string drawn = Tables.Draw(runes);
                            reply.normDrops.Add(new PsSimpleGoods { metaId = drawn, count = 1 });
                            client.Role.Goods.Add(new PsGoodsInfo { id = mServer.NextId("goods"), goodsId = drawn, goodsCount = 1 });
                        }
                        update.updateGoods.AddRange(client.Role.Goods.FindAll(g => runes.Contains(g.goodsId)));
                        client.Send(1405, update);
                        client.Send(1702, reply);
                        return true;
                    }
                case 1703:      //CgLotteryBoxList
                    {
                        //the Box table's boxes paid in gold and in crystal ("currency|price"), and how often the role opened each
                        GcLotteryBoxList reply = new GcLotteryBoxList();
                        foreach (Box box in Tables.Boxes)
                        {
                            int opened;
                            client.Role.BoxOpens.TryGetValue(box.id, out opened);
                            PsLotteryBox entry = new PsLotteryBox { boxId = box.id, openNum = opened };
                            if (box.param.StartsWith("1|"))
                            {
                                reply.goldBox = entry;
                            }
                            else if (box.param.StartsWith("3|"))
                            {
                                reply.crystalBox = entry;
                            }
                        }
                        client.Send(1704, reply);
                        return true;
                    }
                case (int)CommandDefine.CGLotteryBoxOpen:
                    {
                        //one common and one rare drop of the Box table's box
                        string boxId = ((CgLotteryBoxOpen)message).boxId;
                        GcBoxOpenReward reply = new GcBoxOpenReward();
                        Box box = Tables.Boxes.Find(b => b.id == boxId);
                        if (box != null)
                        {
                            int opened;
                            client.Role.BoxOpens.TryGetValue(boxId, out opened);
                            client.Role.BoxOpens[boxId] = opened + 1;
                            AddDrops(reply, box.commonDrop, box.rareDrop);
                        }
                        client.Send(1706, reply);
                        return true;
                    }
                case (int)CommandDefine.CGBagBoxGoodsOpen:
                    {
                        //one common (param2) and one rare (param3) drop of the Goods table's box
                        string goodsId = ((CgBagBoxGoodsOpen)message).goodsId;
                        GcBoxOpenReward reply = new GcBoxOpenReward();
                        Goods box = Tables.Goods.Find(g => g.id == goodsId);
                        if (box != null)
                        {
                            AddDrops(reply, box.param2, box.param3);
                        }
                        client.Send(1706, reply);
                        return true;
                    }
                case (int)CommandDefine.CGBoxDel:
                    return true;
                #endregion

                #region team and matching
                case (int)CommandDefine.CGRoomTeamCreate:
                    {
                        PsTeamInfo team = new PsTeamInfo { id = mServer.NextId("team"), leaderId = client.Role.RoleId, roomType = ((CgRoomTeamCreate)message).roomType };
                        team.members.Add(client.Role.ToMember());
                        lock (mTeams)
                        {
                            LeaveTeam(client.Role.RoleId);
                            mTeams.Add(team);
                        }
                        client.Send(1114, new GcRoomTeamCreate { teamInfo = team });
                        return true;
                    }
                case (int)CommandDefine.CGRoomMatch:
                    {
                        //the match found at once: the sender, or each member of his team, starts matching and is sent to
                        //the fight server, in the mode asked
                        PsRoomType type = ((CgRoomMatch)message).type;
                        PsTeamInfo team = TeamOf(client.Role.RoleId);
                        List<ClientConnection> players = new List<ClientConnection>();
                        if (team == null)
                        {
                            players.Add(client);
                        }
                        else
                        {
                            foreach (PsTeamMemberInfo member in team.members.ToArray())
                            {
                                players.AddRange(mServer.Connections(member.roleId));
                            }
                        }
                        foreach (ClientConnection player in players)
                        {
                            player.Role.MatchType = type;
                            player.Send(MsgCode.ROOM_MATCH_REP, null);
                            player.Send(MsgCode.ROOM_CHALLENGE_ROOM_INFO_REP, new GcRoomMatchSuccessChangeServer { serverIp = "127.0.0.1", serverPort = mServer.FightPort });
                        }
                        return true;
                    }
                case (int)MsgCode.ROOM_MATCH_CANCEl_REQ:
                    return true;
                case (int)CommandDefine.CGRoomInvite:
                    {
                        //the invitation to the inviter's team goes to the invited player if he is online; the inviter is
                        //told whether he is (0, or 1: not online)
                        List<ClientConnection> invited = mServer.Connections(((CgRoomInvite)message).roleId);
                        PsTeamInfo team = TeamOf(client.Role.RoleId);
                        if (team != null)
                        {
                            foreach (ClientConnection to in invited)
                            {
                                to.Send((int)MsgIdDefine.GcRoomInviteNotice, new GcRoomInviteNotice { inviterInfo = client.Role.ToInfo(), teamId = team.id, roomType = (int)team.roomType });
                            }
                        }
                        client.Send(MsgCode.ROOM_INVITE_RESULT_NTF, new GcRoomInvite { status = invited.Count > 0 ? 0 : 1 });
                        return true;
                    }
                case (int)CommandDefine.CGRoomInviteAgree:
                    {
                        //the player joins the team and every member gets the team (-2: the team is no more)
                        string teamId = ((CgRoomInviteAgree)message).teamId;
                        PsTeamInfo team;
                        lock (mTeams)
                        {
                            team = mTeams.Find(t => t.id == teamId);
                            if (team != null)
                            {
                                LeaveTeam(client.Role.RoleId);
                                team.members.Add(client.Role.ToMember());
                            }
                        }
                        client.Send((int)MsgIdDefine.GcRoomInviteAgree, new GcRoomInviteAgree { status = team != null ? 1 : -2 });
                        SendTeam(team);
                        return true;
                    }
                case (int)CommandDefine.CGRoomTeamMemerRemove:
                    {
                        //the member leaves its team (or is put out of it, and told); the members left get the team
                        string memberId = ((CgRoomTeamMemerRemove)message).memberId;
                        PsTeamInfo team;
                        lock (mTeams)
                        {
                            team = LeaveTeam(memberId);
                        }
                        GcRoomTeamMemberRemove reply = new GcRoomTeamMemberRemove { errorCode = 1, memberId = memberId };
                        client.Send(MsgCode.ROOM_TEAM_MEMBER_REMOVE_REP, reply);
                        if (memberId != client.Role.RoleId)
                        {
                            foreach (ClientConnection to in mServer.Connections(memberId))
                            {
                                to.Send(MsgCode.ROOM_TEAM_MEMBER_REMOVE_REP, reply);
                            }
                        }
                        SendTeam(team);
                        return true;
                    }
                case (int)MessageHead.CG_BATTLE_CHECK:
                    client.Send(1123, null);
                    return true;
                #endregion
            }
            return false;
        }

        private PsTeamInfo TeamOf(string roleId)
        {
            lock (mTeams)
            {
                return mTeams.Find(t => t.members.Exists(m => m.roleId == roleId));
            }
        }

        // Takes a role out of its team (a team left empty goes); the team it was in, or null. Called under mTeams.
        private PsTeamInfo LeaveTeam(string roleId)
        {
            PsTeamInfo team = mTeams.Find(t => t.members.Exists(m => m.roleId == roleId));
            if (team != null)
            {
                team.members.RemoveAll(m => m.roleId == roleId);
                if (team.members.Count == 0)
                {
                    mTeams.Remove(team);
                }
            }
            return team;
        }

        // The team as it is now, to each of its members.
        private void SendTeam(PsTeamInfo team)
        {
            if (team == null)
            {
                return;
            }
            foreach (PsTeamMemberInfo member in team.members.ToArray())
            {
                foreach (ClientConnection to in mServer.Connections(member.roleId))
                {
                    to.Send((int)MsgIdDefine.GcRoomTeamUpdate, new GcRoomTeamUpdate { teamInfo = team });
                }
            }
        }

        private static void AddDrops(GcBoxOpenReward reward, params string[] drops)
        {
            foreach (string ids in drops)
            {
                string drawn = Tables.Draw(ids);
                if (drawn != null)
                {
                    reward.rewards.Add(new PsSimpleGoods { metaId = drawn, count = 1 });
                }
            }
        }

        // Players of a friend list as the list asks for them (only those following back when mutual, from the begin'th to
        // the end'th), each marked mutual when he and the role follow each other, and online or not.
        private List<PsFriendInfo> Friends(RoleRecord role, List<RoleRecord> players, bool mutual, long begin, long end)
        {
            List<PsFriendInfo> friends = new List<PsFriendInfo>();
            foreach (RoleRecord player in players)
            {
                bool both = player != null && player.Follows.Contains(role.RoleId) && role.Follows.Contains(player.RoleId);
                if (player == null || (mutual && !both))
                {
                    continue;
                }
                PsFriendInfo friend = player.ToFriend();
                friend.relation = both ? PsFriendRelationType.FRD_RELATION_MUTUAL : PsFriendRelationType.FRD_RELATION_UNKNOW;
                friend.state = mServer.IsOnline(player.RoleId) ? PsStateType.STATE_ONLINE : PsStateType.STATE_OFFLINE;
                friends.Add(friend);
            }
            int from = (int)Math.Min(begin, friends.Count);
            return friends.GetRange(from, (int)Math.Max(from, Math.Min(end + 1, friends.Count)) - from);
        }

        private static PsEmail FindMail(RoleRecord role, string emailId)
        {
            return role.Mails.Find(m => m.id == emailId);
        }

        private static void SendMailCount(ClientConnection client)
        {
            client.Send((int)MsgIdDefine.GcEmailNum, new GcEmailNum { num = client.Role.UnreadMails() });
        }
    }
}
