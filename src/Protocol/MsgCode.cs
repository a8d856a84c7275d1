// Ids of the matching screen's messages, as int constants (same numbering as MsgIdDefine / CommandDefine).
// 1921-1925 are ids the code gives no evidence for, given here so that every message has one number.
namespace Protocol
{
    public static class MsgCode
    {
        public const int FRIEND_STAGE_NTF = 1063;               // GcUserState (0x427 in SocialViewData)
        public const int ROOM_MATCH_SUCCESS_REP = 1105;         // GcRoomMatchSuccess (literal 1105 in EatChinkenViewData)
        public const int ROOM_CHALLENGE_ROOM_INFO_REP = 1128;   // GcRoomMatchSuccessChangeServer (literal 1128 in EatChinkenViewData)
        public const int ROOM_MATCH_CANCEl_REQ = 1141;          // CgMatchCancel (literal 1141 in EatChinkenProxy)
        public const int ROOM_CAHAT_MESSAGE_REP = 1582;         // GcFriendMyFocus (0x62E in SocialViewData)
        public const int ROOM_INVITE_RESULT_NTF = 1921;         // GcRoomInvite, reply to CgRoomInvite
        public const int ROOM_TEAM_MEMBER_REMOVE_REP = 1922;    // GcRoomTeamMemberRemove, reply to CgRoomTeamMemerRemove
        public const int ROOM_MATCH_REP = 1923;                 // body-less reply to CgRoomMatch
        public const int FOLLOW_NOTIFICATION_REP = 1924;        // GcFriendUpdate (friend on/offline notice; the handler reads nothing)
        public const int ROOM_TEAM_MEMBER_CHANGE_REP = 1925;    // body read as PsTeamInfo; team updates otherwise come as GcRoomTeamUpdate (MsgIdDefine)
    }
}
