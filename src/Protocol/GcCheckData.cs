/*
 * Carries an integer dayNum (tag 1) and a hasChecked flag (tag 2) as a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcCheckData")]
  public class GcCheckData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 0 is the default and is not written.
    /// </summary>
    private int _dayNum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dayNum {
      get { return _dayNum; }
      set { _dayNum = value; }
    }
    /// <summary>
    /// false is both the initial value and the DefaultValue, so only true is ever sent; an absent
    /// tag 2 reads as false.
    /// </summary>
    private bool _hasChecked = false;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hasChecked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool hasChecked {
      get { return _hasChecked; }
      set { _hasChecked = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
