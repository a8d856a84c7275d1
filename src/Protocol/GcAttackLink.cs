/*
 * Declares a protobuf-net message with no fields, adding only the message number 1238.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcAttackLink")]
  public class GcAttackLink : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A const has no ProtoMember, so it is not serialized.
    /// </summary>
    public const int ID = 1238;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
