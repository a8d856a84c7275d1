/*
 * Returns one integer errorCode under tag 1 as a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRechargeGet")]
  public class GcRechargeGet : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 0 equals the DefaultValue and is never written, so an omitted tag and a zero code read back
    /// identically.
    /// </summary>
    private int _errorCode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
