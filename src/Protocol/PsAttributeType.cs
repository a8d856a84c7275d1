/*
 * Wire values 0 to 5 for attribute kinds, written as varints wherever a message field uses this
 * enum. ATTR_UNKNOW at 0 is what an unset field holds, so renumbering any member changes what
 * peers decode.
 */
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"PsAttributeType")]
  public enum PsAttributeType {
    [global::ProtoBuf.ProtoEnum(Name = @"ATTR_UNKNOW", Value = 0)]
    ATTR_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"ATTR_HP", Value = 1)]
    ATTR_HP = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"ATTR_SHIELD", Value = 2)]
    ATTR_SHIELD = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"ATTR_SNAKE_SPEED", Value = 3)]
    ATTR_SNAKE_SPEED = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"ATTR_SNAKE_SPRINT_SPEED", Value = 4)]
    ATTR_SNAKE_SPRINT_SPEED = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"ATTR_FOOD_EAT_RANGE", Value = 5)]
    ATTR_FOOD_EAT_RANGE = 5
  }
}
