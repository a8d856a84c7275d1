/*
 * Field-less protobuf-net message with id 1139; the extension object keeps any fields read from
 * the wire that it doesn't declare.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BcGetBattleMemberInfo")]
  public class BcGetBattleMemberInfo : global::ProtoBuf.IExtensible {
    public const int MessageID = 1139;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
