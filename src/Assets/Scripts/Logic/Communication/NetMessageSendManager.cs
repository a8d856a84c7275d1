// Builds the client's requests from their arguments and sends them through CommunicationCenter.
// fight=false sends on the lobby (Room) connection, fight=true on the battle (Fight) connection; in-map messages
// go on Room in the ITEM mode and on Fight in the other modes.
using System.Collections.Generic;
using Protocol;
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// Each public method fills one request class from its arguments and passes it to Send with
    /// that request's CommandDefine id. Nothing is kept between calls, so every call builds a new
    /// message. Methods with no fight parameter choose the connection themselves: the lobby
    /// requests pass false, the battle-entry ones pass true, and the in-map ones ask
    /// MapMessageOnFight.
    /// </summary>
    public class NetMessageSendManager : Singleton<NetMessageSendManager>
    {
        /// <summary>
        /// Pairs the command id with the body in a new MessageObject and passes the fight flag
        /// through unchanged: false picks the Room connection, true the Fight connection. Every
        /// request in this class reaches CommunicationCenter through this one call.
        /// </summary>
        private void Send(int id, object msg, bool fight)
        {
            CommunicationCenter.Instance.SendMessage(new MessageObject { CmdID = id, Obj = msg }, fight);
        }

        /// <summary>
        /// In-map messages: Room in the ITEM mode, Fight otherwise
        /// </summary>
        private bool MapMessageOnFight()
        {
            // Reads the static fight type again on every call, so routing follows the mode at the
            // moment of sending. A move sent during an ITEM match gives false (Room); the same
            // call in any other mode gives true (Fight).
            return FightSceneBase._FightType != PsRoomType.ITEM;
        }

        /// <summary>
        /// Sends a message with no fields set
        /// </summary>
        public void SendNullMessage<T>(int id, bool fight = false) where T : class, new()
        {
            // For requests with no body fields. new T() yields an object with every field at its
            // default, and the class and new() constraints are what allow that construction. The
            // id is not checked against T here, so the caller must pair them correctly.
            Send(id, new T(), fight);
        }

        #region Role
        /// <summary>
        /// Short form: only userId is set, and timestamp, sign, deviceId and platform stay at their
        /// defaults. Both overloads send under the same CGRoleCreate id.
        /// </summary>
        public void SendRoleCreate(string userId, bool fight = false)
        {
            CgRoleCreate msg = new CgRoleCreate();
            msg.userId = userId;
            Send((int)CommandDefine.CGRoleCreate, msg, fight);
        }

        /// <summary>
        /// All five values are copied as passed. No signature is computed or checked here, so sign
        /// must already match the other fields when it arrives.
        /// </summary>
        public void SendRoleCreate(string userId, string timestamp, string sign, string deviceId, PsPlatformType platform, bool fight = false)
        {
            CgRoleCreate msg = new CgRoleCreate();
            msg.userId = userId;
            msg.timestamp = timestamp;
            msg.sign = sign;
            msg.deviceId = deviceId;
            msg.platform = platform;
            Send((int)CommandDefine.CGRoleCreate, msg, fight);
        }

        /// <summary>
        /// Unlike the other role requests, fight has no default value, so each caller has to choose
        /// which connection the login goes to.
        /// </summary>
        public void SendRoleLogin(string roleId, string area, bool fight)
        {
            CgRoleLogin msg = new CgRoleLogin();
            msg.roleId = roleId;
            msg.area = area;
            Send((int)CommandDefine.CGRoleLogin, msg, fight);
        }

        /// <summary>
        /// From here to the end of the region, every request passes false and goes on Room whatever
        /// the current mode.
        /// </summary>
        public void SendRoleInfo(string roleId)
        {
            CgRoleInfo msg = new CgRoleInfo();
            msg.roleId = roleId;
            Send((int)CommandDefine.CGRoleInfo, msg, false);
        }

        /// <summary>
        /// The new name, face and sex travel together in one request, so changing one of them still
        /// sends the other two as given.
        /// </summary>
        public void SendPlayerChangeName(string roleId, string name, string face, int sex)
        {
            CgRoleNameChange msg = new CgRoleNameChange();
            msg.roleId = roleId;
            msg.name = name;
            msg.face = face;
            msg.sex = sex;
            Send((int)CommandDefine.CGRoleNameChange, msg, false);
        }

        public void SendPlayerRandomName(string roleId, int sex)
        {
            CgRoleNameRandom msg = new CgRoleNameRandom();
            msg.roleId = roleId;
            msg.sex = sex;
            Send((int)CommandDefine.CGRoleNameRandom, msg, false);
        }

        public void SendRoleSetChange(string roleId, PsSwitchType type, int status)
        {
            CgRoleSettingChange msg = new CgRoleSettingChange();
            msg.roleId = roleId;
            msg.type = type;
            msg.status = status;
            Send((int)CommandDefine.CGRoleSettingChange, msg, false);
        }

        public void SendSignChange(string sign, string roleId)
        {
            CgSignChange msg = new CgSignChange();
            msg.Sign = sign;
            msg.roleId = roleId;
            Send((int)CommandDefine.CGSignChange, msg, false);
        }

        public void SendGuide(string content)
        {
            CgNoviceBootUpdata msg = new CgNoviceBootUpdata();
            msg.content = content;
            Send((int)CommandDefine.CGNoviceBootUpdata, msg, false);
        }

        public void SendChagreCard(int metaId)
        {
            CgRechargeGet msg = new CgRechargeGet();
            msg.metaId = metaId;
            Send((int)CommandDefine.CGRechargeGet, msg, false);
        }

        public void SendQuestion(string content)
        {
            CgQuestionnaire msg = new CgQuestionnaire();
            msg.content = content;
            Send((int)CommandDefine.CGQuestionnaire, msg, false);
        }

        public void SendCode(string code)
        {
            CgCode msg = new CgCode();
            msg.code = code;
            Send((int)CommandDefine.CGCode, msg, false);
        }

        /// <summary>
        /// times and choose are sent as plain ints, and this method does not check either value.
        /// </summary>
        public void SendLoginRewardGet(int times, int choose)
        {
            CgLoginRewardGet msg = new CgLoginRewardGet();
            msg.times = times;
            msg.choose = choose;
            Send((int)CommandDefine.CGLoginRewardGet, msg, false);
        }

        public void DayActivityGetReward(string missionId)
        {
            CgMissionReward msg = new CgMissionReward();
            msg.missionId = missionId;
            Send((int)CommandDefine.CGMissionReward, msg, false);
        }
        #endregion

        #region Rank and friends
        /// <summary>
        /// begin and end go into the fbegin and fend fields unchanged. isFriend is an int, not a
        /// bool, so the caller passes the number itself.
        /// </summary>
        public void SendRankList(PsRankGroup group, PsRankType type, int isFriend, int begin, int end)
        {
            CgRankGet msg = new CgRankGet();
            msg.group = group;
            msg.type = type;
            msg.isFriend = isFriend;
            msg.fbegin = begin;
            msg.fend = end;
            Send((int)CommandDefine.CGRankGet, msg, false);
        }

        public void SendFlowerRankList(string roleId)
        {
            CgFriendSendFlowerRank msg = new CgFriendSendFlowerRank();
            msg.roleId = roleId;
            Send((int)CommandDefine.CGFriendSendFlowerRank, msg, false);
        }

        /// <summary>
        /// roleId is stored as receiverRoleId, so it names the player receiving the gift, not the
        /// sender. count and leaveMsg are sent as given.
        /// </summary>
        public void SendFlower(string roleId, string giftMetaId, int count, string leaveMsg)
        {
            CgFriendSendGift msg = new CgFriendSendGift();
            msg.receiverRoleId = roleId;
            msg.giftMetaId = giftMetaId;
            msg.count = count;
            msg.leaveMsg = leaveMsg;
            Send((int)CommandDefine.CGFriendSendGift, msg, false);
        }

        /// <summary>
        /// A single request carries every id in friendIds, so adding several friends costs one
        /// message. A null list makes AddRange fail before anything is sent.
        /// </summary>
        public void SendAddFriends(string roleId, List<string> friendIds)
        {
            CgFriendAdd msg = new CgFriendAdd();
            msg.roleId = roleId;
            msg.friendId.AddRange(friendIds);
            Send((int)CommandDefine.CGFriendAdd, msg, false);
        }

        /// <summary>
        /// Deletion takes one friendId per request, unlike the add request, which takes a list.
        /// </summary>
        public void SendCancelFriends(string roleId, string friendId)
        {
            CgFriendDelete msg = new CgFriendDelete();
            msg.roleId = roleId;
            msg.friendId = friendId;
            Send((int)CommandDefine.CGFriendDelete, msg, false);
        }

        /// <summary>
        /// Same shape as the focus-list request below: a mutual flag and a begin/end pair copied
        /// into fbegin and fend, each under its own command id.
        /// </summary>
        public void SendFriendsList(bool mutual, int begin, int end)
        {
            CgFriendList msg = new CgFriendList();
            msg.mutual = mutual;
            msg.fbegin = begin;
            msg.fend = end;
            Send((int)CommandDefine.CGFriendList, msg, false);
        }

        public void SendFriendFocusList(bool mutual, int begin, int end)
        {
            CgFriendMyFocus msg = new CgFriendMyFocus();
            msg.mutual = mutual;
            msg.fbegin = begin;
            msg.fend = end;
            Send((int)CommandDefine.CGFriendMyFocus, msg, false);
        }

        public void SendSearchFriends(string userId)
        {
            CgFriendSearch msg = new CgFriendSearch();
            msg.friendUserId = userId;
            Send((int)CommandDefine.CGFriendSearch, msg, false);
        }

        public void GetTuiJianList(PsFriendSuggestType type, int filter)
        {
            CgFriendSuggestList msg = new CgFriendSuggestList();
            msg.type = type;
            msg.filter = filter;
            Send((int)CommandDefine.CGFriendSuggestList, msg, false);
        }

        /// <summary>
        /// All the user ids go into the message's sUserId field in one request.
        /// </summary>
        public void SendGetUserState(List<string> userIds)
        {
            CgGetUserState msg = new CgGetUserState();
            msg.sUserId.AddRange(userIds);
            Send((int)CommandDefine.CGGetUserState, msg, false);
        }

        /// <summary>
        /// voiceId defaults to null, so a text-only chat leaves that field unset. fight defaults to
        /// false (Room); callers in a battle can pass true to send on Fight.
        /// </summary>
        public void SentChat(PsChatRoomType type, string content, string roomId, string voiceId = null, bool fight = false)
        {
            CgChatSendMessage msg = new CgChatSendMessage();
            msg.type = type;
            msg.content = content;
            msg.roomId = roomId;
            msg.voiceId = voiceId;
            Send((int)CommandDefine.CGChatSendMessage, msg, fight);
        }
        #endregion

        #region Mail
        /// <summary>
        /// startIndex and count are sent as given; this method computes no page bounds.
        /// </summary>
        public void SendMailNum(string roleId, int startIndex, int count)
        {
            CgEmailList msg = new CgEmailList();
            msg.roleId = roleId;
            msg.startIndex = startIndex;
            msg.count = count;
            Send((int)CommandDefine.CGEmailList, msg, false);
        }

        public void SendMailOpen(string roleId, string emailId)
        {
            CgEmailOpen msg = new CgEmailOpen();
            msg.roleId = roleId;
            msg.emailId = emailId;
            Send((int)CommandDefine.CGEmailOpen, msg, false);
        }

        public void SendRewardMail(string roleId, string emailId)
        {
            CgEmailReward msg = new CgEmailReward();
            msg.roleId = roleId;
            msg.emailId = emailId;
            Send((int)CommandDefine.CGEmailReward, msg, false);
        }

        public void SendDelectMail(string roleId, string emailId)
        {
            CgEmailDelete msg = new CgEmailDelete();
            msg.roleId = roleId;
            msg.emailId = emailId;
            Send((int)CommandDefine.CGEmailDelete, msg, false);
        }

        /// <summary>
        /// The two "all" mail requests carry only roleId, with no email id.
        /// </summary>
        public void SendDelectAllMail(string roleId)
        {
            CgEmailDeleteAll msg = new CgEmailDeleteAll();
            msg.roleId = roleId;
            Send((int)CommandDefine.CGEmailDeleteAll, msg, false);
        }

        public void SendRewardAllMail(string roleId)
        {
            CgEmailRewardAll msg = new CgEmailRewardAll();
            msg.roleId = roleId;
            Send((int)CommandDefine.CGEmailRewardAll, msg, false);
        }
        #endregion

        #region Shop, dress and runes
        public void SendShopBuy(string shopMetaId, int count)
        {
            CgShopBuy msg = new CgShopBuy();
            msg.shopMetaId = shopMetaId;
            msg.count = count;
            Send((int)CommandDefine.CGShopBuy, msg, false);
        }

        public void SendDressBuy(string dressMetaId, int count)
        {
            CgDressBuy msg = new CgDressBuy();
            msg.dressMetaId = dressMetaId;
            msg.count = count;
            Send((int)CommandDefine.CGDressBuy, msg, false);
        }

        public void GetDressUse(string dressId, bool wear)
        {
            CgDressUse msg = new CgDressUse();
            msg.dressId = dressId;
            msg.wear = wear;
            Send((int)CommandDefine.CGDressUse, msg, false);
        }

        public void SendDressUpLev(string dressId)
        {
            CgDressUpLevel msg = new CgDressUpLevel();
            msg.dressId = dressId;
            Send((int)CommandDefine.CGDressUpLevel, msg, false);
        }

        /// <summary>
        /// Every item id in the list goes into one request's itemId field.
        /// </summary>
        public void SendUniversalChip(List<string> itemIds)
        {
            CgItemUniversalChip msg = new CgItemUniversalChip();
            msg.itemId.AddRange(itemIds);
            Send((int)CommandDefine.CGItemUniversalChip, msg, false);
        }

        /// <summary>
        /// Sells the first count runes of ids
        /// </summary>
        public void SendRuneSell(List<string> ids, int count)
        {
            CgRuneSell msg = new CgRuneSell();
            // GetRange(0, count) takes the first count entries. For 5 ids and count 3 it sends
            // ids[0], ids[1] and ids[2]; count 0 sends an empty list. A count below 0 or above
            // ids.Count throws before Send, so nothing goes out.
            msg.id.AddRange(ids.GetRange(0, count));
            Send((int)CommandDefine.CGRuneSell, msg, false);
        }

        /// <summary>
        /// The whole rune layout is sent at once, with page stored in the index field.
        /// </summary>
        public void SendAllRunePos(List<PsRuneDress> runes, int page)
        {
            CgRuneDress msg = new CgRuneDress();
            msg.ippos.AddRange(runes);
            msg.index = page;
            Send((int)CommandDefine.CGRuneDress, msg, false);
        }

        /// <summary>
        /// pos and page together name one slot. The page-only unlock below sends index alone.
        /// </summary>
        public void SendRuneDeblocking(int pos, int page)
        {
            CgRunePos msg = new CgRunePos();
            msg.pos = pos;
            msg.index = page;
            Send((int)CommandDefine.CGRunePos, msg, false);
        }

        public void SendRunePageDeblocking(int page)
        {
            CgRunePage msg = new CgRunePage();
            msg.index = page;
            Send((int)CommandDefine.CGRunePage, msg, false);
        }

        public void SendRuneName(int page, string name)
        {
            CgRuneName msg = new CgRuneName();
            msg.index = page;
            msg.name = name;
            Send((int)CommandDefine.CGRuneName, msg, false);
        }

        public void SendRuneSet(string set)
        {
            CgRuneSet msg = new CgRuneSet();
            msg.set = set;
            Send((int)CommandDefine.CGRuneSet, msg, false);
        }
        #endregion

        #region Lottery and boxes
        public void SendRoleLuckyDraw(string lotteryId, int useItem)
        {
            CgLotteryDraw msg = new CgLotteryDraw();
            msg.lotteryId = lotteryId;
            msg.useItem = useItem;
            Send((int)CommandDefine.CGLotteryDraw, msg, false);
        }

        /// <summary>
        /// The three box requests each take one string id and differ only in message class and
        /// command id.
        /// </summary>
        public void OpenBox(string boxId)
        {
            CgLotteryBoxOpen msg = new CgLotteryBoxOpen();
            msg.boxId = boxId;
            Send((int)CommandDefine.CGLotteryBoxOpen, msg, false);
        }

        public void OpenBagBox(string goodsId)
        {
            CgBagBoxGoodsOpen msg = new CgBagBoxGoodsOpen();
            msg.goodsId = goodsId;
            Send((int)CommandDefine.CGBagBoxGoodsOpen, msg, false);
        }

        public void SendDeleBox(string boxId)
        {
            CgBoxDel msg = new CgBoxDel();
            msg.boxId = boxId;
            Send((int)CommandDefine.CGBoxDel, msg, false);
        }
        #endregion

        #region Team and matching
        public void SendCreateTeam(PsRoomType roomType)
        {
            CgRoomTeamCreate msg = new CgRoomTeamCreate();
            msg.roomType = roomType;
            Send((int)CommandDefine.CGRoomTeamCreate, msg, false);
        }

        /// <summary>
        /// Matching sends only the room type; the stage is chosen in SendEnterRoom.
        /// </summary>
        public void SendMatching(PsRoomType type)
        {
            CgRoomMatch msg = new CgRoomMatch();
            msg.type = type;
            Send((int)CommandDefine.CGRoomMatch, msg, false);
        }

        public void SendInvite(string roleId)
        {
            CgRoomInvite msg = new CgRoomInvite();
            msg.roleId = roleId;
            Send((int)CommandDefine.CGRoomInvite, msg, false);
        }

        public void SendAgreeInvite(string teamId)
        {
            CgRoomInviteAgree msg = new CgRoomInviteAgree();
            msg.teamId = teamId;
            Send((int)CommandDefine.CGRoomInviteAgree, msg, false);
        }

        public void TeamMemberRemove(string memberId)
        {
            CgRoomTeamMemerRemove msg = new CgRoomTeamMemerRemove();
            msg.memberId = memberId;
            Send((int)CommandDefine.CGRoomTeamMemerRemove, msg, false);
        }

        public void SendEnterRoom(PsRoomType type, string stageId)
        {
            CgRoomJoin msg = new CgRoomJoin();
            msg.type = type;
            msg.stageId = stageId;
            Send((int)CommandDefine.CGRoomJoin, msg, false);
        }
        #endregion

        #region Battle
        public void SendPubgJoin()
        {
            // Always on Fight, with no fields set. Unlike the in-map requests, it ignores the
            // current mode.
            Send((int)CommandDefine.CGPubgJoin, new CgPubgJoin(), true);
        }

        public void SendLoginBattleServer(string roleId, string userId)
        {
            // The battle-room requests in this region pass true, so they go on Fight even during
            // an ITEM match.
            CbEnterBattleRoom msg = new CbEnterBattleRoom();
            msg.roleId = roleId;
            msg.userId = userId;
            Send((int)CommandDefine.CBEnterBattleRoom, msg, true);
        }

        public void SendLoadingProcess(int speed)
        {
            CbBattleRoomSpeed msg = new CbBattleRoomSpeed();
            msg.speed = speed;
            Send((int)CommandDefine.CBBattleRoomSpeed, msg, true);
        }

        public void SendMove(float directX, float directY, float x, float y, float distance)
        {
            CgMapElementMove msg = new CgMapElementMove();
            // The heading is derived from the direction vector in degrees. Atan2 takes y first:
            // (1, 0) gives 0, (0, 1) gives 90, (-1, 0) gives 180 and (1, 1) gives 45, so angles
            // fall in (-180, 180]. A zero vector gives 0. The raw direction is sent alongside the
            // angle.
            msg.angle = Mathf.Atan2(directY, directX) * Mathf.Rad2Deg;
            msg.directX = directX;
            msg.directY = directY;
            msg.x = x;
            msg.y = y;
            msg.distance = distance;
            Send((int)CommandDefine.CGMapElementMove, msg, MapMessageOnFight());
        }

        public void SendSpeed(bool speed)
        {
            CgMapElementSpeedup msg = new CgMapElementSpeedup();
            msg.speed = speed;
            Send((int)CommandDefine.CGMapElementSpeedup, msg, MapMessageOnFight());
        }

        public void SendToolsUse(PsStateType type)
        {
            // Picks the connection from the current mode and then delegates. The overload below
            // lets a caller force the connection instead.
            SendToolsUse(type, MapMessageOnFight());
        }

        public void SendToolsUse(PsStateType type, bool fight)
        {
            CgMapMineFire msg = new CgMapMineFire();
            msg.type = type;
            Send((int)CommandDefine.CGMapMineFire, msg, fight);
        }

        public void SendRelive()
        {
            CgMapElementReborn msg = new CgMapElementReborn();
            // The reborn type is fixed to FREE, so no other reborn type can be requested through
            // this method.
            msg.type = PsRebornType.FREE;
            Send((int)CommandDefine.CGMapElementReborn, msg, MapMessageOnFight());
        }

        public void SendToRoberCmd(int cmd)
        {
            CgSendToRoberCmd msg = new CgSendToRoberCmd();
            msg.cmd = cmd;
            // cmd is sent as a plain int, on the connection chosen by the current mode.
            Send((int)CommandDefine.CGSendToRoberCmd, msg, MapMessageOnFight());
        }
        #endregion
    }
}
