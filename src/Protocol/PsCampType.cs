/*
 * Camp ids 0 to 3 as sent on the wire. PsFightResultTeam.winCamp uses this enum and reads
 * CAMP_TYPE_UNKNOW when the sender leaves it out.
 */
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"PsCampType")]
  public enum PsCampType {
    [global::ProtoBuf.ProtoEnum(Name = @"CAMP_TYPE_UNKNOW", Value = 0)]
    CAMP_TYPE_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"CAMP_RED", Value = 1)]
    CAMP_RED = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"CAMP_BLUE", Value = 2)]
    CAMP_BLUE = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"CAMP_MONSTER", Value = 3)]
    CAMP_MONSTER = 3
  }
}
