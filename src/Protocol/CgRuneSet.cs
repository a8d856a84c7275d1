/*
 * Holds a single string named set under tag 1 in a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRuneSet")]
  public class CgRuneSet : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An empty set is the default and is not serialized; a reader gets string.Empty when tag 1 is
    /// missing.
    /// </summary>
    private string _set = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"set", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string set {
      get { return _set; }
      set { _set = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
