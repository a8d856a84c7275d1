/*
 * Friend suggestion kinds as a protobuf enum, each encoded on the wire as its ProtoEnum Value.
 */
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"PsFriendSuggestType")]
  public enum PsFriendSuggestType {
    [global::ProtoBuf.ProtoEnum(Name = @"SUGGEST_FAMOUS", Value = 0)]
    SUGGEST_FAMOUS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"SUGGEST_EXCELLENT", Value = 1)]
    SUGGEST_EXCELLENT = 1
  }
}
