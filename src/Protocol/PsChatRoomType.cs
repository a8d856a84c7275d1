/*
 * Chat channel kinds with wire values 0 to 4. Here each ProtoEnum Value equals its C# value, and
 * CHAT_UNKNOW at 0 is what an unset field carries.
 */
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"PsChatRoomType")]
  public enum PsChatRoomType {
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_UNKNOW", Value = 0)]
    CHAT_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_WORLD", Value = 1)]
    CHAT_WORLD = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_TEAM", Value = 2)]
    CHAT_TEAM = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_PERSONAL", Value = 3)]
    CHAT_PERSONAL = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_TEAM_BATTLE", Value = 4)]
    CHAT_TEAM_BATTLE = 4
  }
}
