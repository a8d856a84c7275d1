/*
 * Holds one facelist string under tag 1 in a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcFaceId")]
  public class GcFaceId : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An empty facelist is omitted from the serialized bytes and reads back as string.Empty.
    /// </summary>
    private string _facelist = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"facelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string facelist {
      get { return _facelist; }
      set { _facelist = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
