/*
 * Reply holding an int ret and a string set under tags 1 and 2. Both fields are omitted on the
 * wire when they equal their defaults, 0 and string.Empty.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRuneSet")]
  public class GcRuneSet : global::ProtoBuf.IExtensible {
    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// set is a contextual keyword in C# only inside property accessors, so it compiles as a member
    /// name here. The wire name stays "set" through the Name argument.
    /// </summary>
    private string _set = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"set", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
