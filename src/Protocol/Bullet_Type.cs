/*
 * Protobuf enum of two bullet kinds; no member is zero, so default(Bullet_Type) names none of
 * them.
 */
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"Bullet_Type")]
  public enum Bullet_Type {
    [global::ProtoBuf.ProtoEnum(Name = @"HIT_SNAKE", Value = 1)]
    HIT_SNAKE = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"HIT_SNAKE_VAMPIRIC", Value = 2)]
    HIT_SNAKE_VAMPIRIC = 2
  }
}
