/*
 * Field-less protobuf-net message with id 1002; any fields it doesn't declare are kept in the
 * extension object when read.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CbRoleLoginRequest")]
  public class CbRoleLoginRequest : global::ProtoBuf.IExtensible {
    public const int MessageID = 1002;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
