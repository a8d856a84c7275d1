/*
 * Request message carrying one box id as optional string field 1.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgBoxDel")]
  public class CgBoxDel : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts empty rather than null, and since that equals the declared default, protobuf-net
    /// leaves an empty id off the wire.
    /// </summary>
    private string _boxId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"boxId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string boxId {
      get { return _boxId; }
      set { _boxId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
