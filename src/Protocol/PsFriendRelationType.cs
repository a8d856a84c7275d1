/*
 * Protobuf enum of friend relations; the ProtoEnum Value numbers, not the member names, are what
 * get encoded.
 */
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"PsFriendRelationType")]
  public enum PsFriendRelationType {
    [global::ProtoBuf.ProtoEnum(Name = @"FRD_RELATION_UNKNOW", Value = 0)]
    FRD_RELATION_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"FRD_RELATION_MUTUAL", Value = 1)]
    FRD_RELATION_MUTUAL = 1
  }
}
