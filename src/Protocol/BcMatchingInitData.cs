/*
 * Field-less protobuf-net message with id 1105; unknown fields read from the wire are kept in the
 * lazily created extension object.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BcMatchingInitData")]
  public class BcMatchingInitData : global::ProtoBuf.IExtensible {
    public const int MessageID = 1105;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
