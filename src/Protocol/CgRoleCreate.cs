/*
 * Bundles four strings (tags 1 to 4) and a platform enum (tag 5) into a protobuf-net message.
 * Every member is optional, so a field left at its default (empty string or PLAT_UNKNOW) is
 * omitted when serialized and restored from its initializer when read.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRoleCreate")]
  public class CgRoleCreate : global::ProtoBuf.IExtensible {
    private string _userId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// timestamp travels as text, not as a number, so any parsing or comparison is left to the code
    /// that reads it.
    /// </summary>
    private string _timestamp = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string timestamp {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private string _sign = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sign {
      get { return _sign; }
      set { _sign = value; }
    }
    private string _deviceId = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string deviceId {
      get { return _deviceId; }
      set { _deviceId = value; }
    }
    /// <summary>
    /// Written as a varint of the enum's numeric value; PLAT_UNKNOW is both the initial value and
    /// the DefaultValue, so it never appears on the wire.
    /// </summary>
    private PsPlatformType _platform = PsPlatformType.PLAT_UNKNOW;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsPlatformType.PLAT_UNKNOW)]
    public PsPlatformType platform {
      get { return _platform; }
      set { _platform = value; }
    }

    /// <summary>
    /// Created on demand to keep unrecognised fields, so data from a wider contract is preserved on
    /// round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
