/*
 * Declares the integer enums that a protobuf-net serializer uses to read and write game protocol
 * messages. They cover notices, client platforms, rankings, rebirth, rooms, snake death causes and
 * nodes, player states, feature switches and match titles. Every member carries a ProtoEnum
 * attribute whose Value equals its C# value, so the integer on the wire and the integer a cast
 * produces are the same. The Name strings on contracts and members give the schema-level names
 * that are used when these types are matched against the protocol definition.
 */
namespace Protocol
{
    using pb = global::ProtoBuf;

    /// <summary>
    /// 通知类型
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PsNoticeType")]
    public enum PsNoticeType
    {
        /// <summary>
        /// Zero is the default an enum field takes when it is absent from a message, so a notice
        /// that carries no type is read as NOTICE_UNKNOW.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"NOTICE_UNKNOW", Value = 0)]
        NOTICE_UNKNOW = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"NOTICE_COMMON", Value = 1)]
        NOTICE_COMMON = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"NOTICE_SYSTEM", Value = 2)]
        NOTICE_SYSTEM = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"NOTICE_ACTIVITY", Value = 3)]
        NOTICE_ACTIVITY = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"NOTICE_FIGHT", Value = 4)]
        NOTICE_FIGHT = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"NOTICE_BUFF", Value = 5)]
        NOTICE_BUFF = 5
    }

    /// <summary>
    /// 客户端平台类型
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PsPlatformType")]
    public enum PsPlatformType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"PLAT_UNKNOW", Value = 0)]
        PLAT_UNKNOW = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"PLAT_DEV", Value = 1)]
        PLAT_DEV = 1,
        /// <summary>
        /// Platform values jump from 1 to 11 and then to 21, so they must not be treated as a dense
        /// range or used as array indexes. A new member needs an unused number, and existing
        /// numbers must stay unchanged because messages carry only the integer.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PLAT_VISITOR", Value = 11)]
        PLAT_VISITOR = 11,
        [global::ProtoBuf.ProtoEnum(Name = @"PLAT_WELBEVIA", Value = 21)]
        PLAT_WELBEVIA = 21
    }



    /// <summary>
    /// After the unset default RANK_GROUP_UNKNOW, the four periods run from 1 to 4, from day to
    /// all. A cast integer outside 0 to 4 matches no member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PsRankGroup")]
    public enum PsRankGroup
    {

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_GROUP_UNKNOW", Value = 0)]
        RANK_GROUP_UNKNOW = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_DAY", Value = 1)]
        RANK_DAY = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_WEEK", Value = 2)]
        RANK_WEEK = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_MONTH", Value = 3)]
        RANK_MONTH = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_ALL", Value = 4)]
        RANK_ALL = 4
    }

    /// <summary>
    /// Ranking categories run from 1 to 17 without gaps after the unknown default. Only the integer
    /// travels, so renumbering members would make peers read the wrong category; for example, 10
    /// would no longer mean RANK_LADDER.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PsRankType")]
    public enum PsRankType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"RANK_TYPE_UNKNOW", Value = 0)]
        RANK_TYPE_UNKNOW = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_LIMITED_LENGTH", Value = 1)]
        RANK_LIMITED_LENGTH = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_LIMITED_WIN", Value = 2)]
        RANK_LIMITED_WIN = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_LIMITED_CHAMPION", Value = 3)]
        RANK_LIMITED_CHAMPION = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_BATTLE33_WIN", Value = 4)]
        RANK_BATTLE33_WIN = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_BATTLE33_CHAMPION", Value = 5)]
        RANK_BATTLE33_CHAMPION = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_ITEM_CHAMPION", Value = 6)]
        RANK_ITEM_CHAMPION = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_POPU_FANS", Value = 7)]
        RANK_POPU_FANS = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_POPU_POPULARITY", Value = 8)]
        RANK_POPU_POPULARITY = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_POPU_CONTRIBUTION", Value = 9)]
        RANK_POPU_CONTRIBUTION = 9,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_LADDER", Value = 10)]
        RANK_LADDER = 10,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_BATTLE55_WIN", Value = 11)]
        RANK_BATTLE55_WIN = 11,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_BATTLE55_CHAMPION", Value = 12)]
        RANK_BATTLE55_CHAMPION = 12,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_FLOWER", Value = 13)]
        RANK_FLOWER = 13,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_FRIEND_FLOWER", Value = 14)]
        RANK_FRIEND_FLOWER = 14,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PUBG_WIN", Value = 15)]
        RANK_PUBG_WIN = 15,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_PUBG_COUNT", Value = 16)]
        RANK_PUBG_COUNT = 16,
        [global::ProtoBuf.ProtoEnum(Name = @"RANK_RUNE_LEVEL", Value = 17)]
        RANK_RUNE_LEVEL = 17
    }


    [global::ProtoBuf.ProtoContract(Name = @"PsRebornType")]
    public enum PsRebornType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"REBORN_UNKNOW", Value = 0)]
        REBORN_UNKNOW = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"FREE", Value = 1)]
        FREE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"PAY", Value = 2)]
        PAY = 2
    }


    /// <summary>
    /// Room kinds run contiguously from 1 to 6 after the unset default, so the check value &gt;= 1
    /// &amp;&amp; value &lt;= 6 accepts each defined kind and rejects ROOM_TYPE_UNKNOW.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PsRoomType")]
    public enum PsRoomType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"ROOM_TYPE_UNKNOW", Value = 0)]
        ROOM_TYPE_UNKNOW = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"ENDLESS", Value = 1)]
        ENDLESS = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"TIME_LIMIT", Value = 2)]
        TIME_LIMIT = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ITEM", Value = 3)]
        ITEM = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"FIGHT", Value = 4)]
        FIGHT = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"MATCH", Value = 5)]
        MATCH = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"PUBG", Value = 6)]
        PUBG = 6
    }


    [global::ProtoBuf.ProtoContract(Name = @"PsSnakeDieType")]
    public enum PsSnakeDieType
    {

        /// <summary>
        /// Here the zero member is a real cause rather than an unknown marker, so a message that
        /// omits the death cause is read as DIE_SNAKE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"DIE_SNAKE", Value = 0)]
        DIE_SNAKE = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"DIE_GUN", Value = 1)]
        DIE_GUN = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"DIE_MINE", Value = 2)]
        DIE_MINE = 2
    }

    [global::ProtoBuf.ProtoContract(Name = @"PsSnakeNodeType")]
    public enum PsSnakeNodeType
    {

        /// <summary>
        /// As with death causes, zero has a meaning here: a node whose type field is absent is read
        /// as SNAKE_HEAD, not as a body node.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SNAKE_HEAD", Value = 0)]
        SNAKE_HEAD = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"SNAKE_BODY", Value = 1)]
        SNAKE_BODY = 1
    }


    [global::ProtoBuf.ProtoContract(Name = @"PsStateType")]
    public enum PsStateType
    {

        /// <summary>
        /// Values have mixed signs: STATE_UNKNOW is 0, the online and offline states are negative,
        /// fighting and dead are 1 and 2, and the remaining states start at 30.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_UNKNOW", Value = 0)]
        STATE_UNKNOW = 0,
        /// <summary>
        /// Protobuf encodes negative enum values as sign-extended varints, so STATE_ONLINE takes
        /// ten bytes on the wire, while a small positive state takes one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_ONLINE", Value = -1)]
        STATE_ONLINE = -1,
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_OFFLINE", Value = -2)]
        STATE_OFFLINE = -2,
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_FIGHTING", Value = 1)]
        STATE_FIGHTING = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_DEAD", Value = 2)]
        STATE_DEAD = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_WUDI", Value = 30)]
        STATE_WUDI = 30,
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_SPEEDUP", Value = 31)]
        STATE_SPEEDUP = 31,
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_MINEUSABLE", Value = 32)]
        STATE_MINEUSABLE = 32,
        /// <summary>
        /// The value 33 is skipped between STATE_MINEUSABLE (32) and STATE_SHIELD (34), so code
        /// must not assume that the states from 30 to 36 form an unbroken run.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_SHIELD", Value = 34)]
        STATE_SHIELD = 34,
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_MINEUSABLE_SKILL", Value = 35)]
        STATE_MINEUSABLE_SKILL = 35,
        [global::ProtoBuf.ProtoEnum(Name = @"STATE_ITEM_FREEZE", Value = 36)]
        STATE_ITEM_FREEZE = 36
    }


    [global::ProtoBuf.ProtoContract(Name = @"PsSwitchType")]
    public enum PsSwitchType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"SWITCH_UNKNOW", Value = 0)]
        SWITCH_UNKNOW = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"FRIEND", Value = 1)]
        FRIEND = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"TEAM", Value = 2)]
        TEAM = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"CHAT", Value = 3)]
        CHAT = 3
    }


    [global::ProtoBuf.ProtoContract(Name = @"PsTitleType")]
    public enum PsTitleType
    {

        /// <summary>
        /// An absent title is read as TITLE_UNKNOW at zero, so a reader that tests for a non-zero
        /// value skips messages that carry no title.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"TITLE_UNKNOW", Value = 0)]
        TITLE_UNKNOW = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"TITLE_MVP", Value = 1)]
        TITLE_MVP = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"TITLE_BEST_FAIL", Value = 2)]
        TITLE_BEST_FAIL = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"TITLE_BEST_KILL", Value = 3)]
        TITLE_BEST_KILL = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"TITLE_BEST_BLEW", Value = 4)]
        TITLE_BEST_BLEW = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"TITLE_BEST_DAMG", Value = 5)]
        TITLE_BEST_DAMG = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"TITLE_BEST_DEFN", Value = 6)]
        TITLE_BEST_DEFN = 6
    }
}
