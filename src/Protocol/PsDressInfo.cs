/*
 * Describes one dress item: two string ids, a long level, an int dressing value and a long
 * expireTime under tags 1 to 5. Any field left off the wire reads back as its initializer,
 * string.Empty or 0. A field sent as its default cannot be told apart from one that was never set.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsDressInfo")]
  public class PsDressInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// id and dressId are separate strings at tags 1 and 2; nothing in this class relates one to
    /// the other.
    /// </summary>
    private string _id = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _dressId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dressId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dressId {
      get { return _dressId; }
      set { _dressId = value; }
    }
    private long _level = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// An absent field reads as 0, which never equals IsChecked.Checked (1).
    /// </summary>
    private int _dressing = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dressing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dressing {
      get { return _dressing; }
      set { _dressing = value; }
    }
    /// <summary>
    /// A long written as TwosComplement is a plain varint. For example, 1,000,000 takes three bytes
    /// after its key byte 0x28, while any negative value takes ten.
    /// </summary>
    private long _expireTime = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"expireTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long expireTime {
      get { return _expireTime; }
      set { _expireTime = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
