/*
 * Carries one goods entry as a protobuf-net message with two optional strings and a count. Each
 * field is skipped on write while it equals its declared default, so an empty id or a zero count
 * costs no bytes. Reading a message that lacks a field leaves the initializer value in place.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsGoodsInfo")]
  public class PsGoodsInfo : global::ProtoBuf.IExtensible {
    private string _id = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _goodsId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"goodsId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string goodsId {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
    /// <summary>
    /// TwosComplement is a plain varint. A count of 5 writes tag byte 24 (field 3, wire type 0) and
    /// then 5, two bytes in all, while any negative count sign-extends to ten value bytes.
    /// </summary>
    private int _goodsCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"goodsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsCount {
      get { return _goodsCount; }
      set { _goodsCount = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
