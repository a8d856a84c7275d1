/*
 * Element kinds on the wire. ROLE and NULL both have value 0, so after reading, a 0 compares equal
 * to either name and code cannot tell which was meant. SNAKE through BOX take values 1 to 7.
 */
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"PsElementType")]
  public enum PsElementType {
    [global::ProtoBuf.ProtoEnum(Name = @"ROLE", Value = 0)]
    ROLE = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"NULL", Value = 0)]
    NULL = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"SNAKE", Value = 1)]
    SNAKE = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"ROBOT", Value = 2)]
    ROBOT = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"MONSTER", Value = 3)]
    MONSTER = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"LYMPH", Value = 4)]
    LYMPH = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"TOWER", Value = 5)]
    TOWER = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"CRYSTAL", Value = 6)]
    CRYSTAL = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"BOX", Value = 7)]
    BOX = 7
  }
}
