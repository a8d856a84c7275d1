/*
 * Reply holding an int ret and a string idpos under tags 1 and 2. Each field falls back to its
 * initializer, 0 or string.Empty, when the sender omits it.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRunePos")]
  public class GcRunePos : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Written as a varint: a ret of 1 is the key byte 0x08 followed by 0x01, and a ret of 0 is not
    /// written at all.
    /// </summary>
    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Read as UTF-8 text and kept as-is; nothing in this class parses or splits it.
    /// </summary>
    private string _idpos = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"idpos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string idpos {
      get { return _idpos; }
      set { _idpos = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
