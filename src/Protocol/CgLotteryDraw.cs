/*
 * Lottery draw request with the lottery id as string field 1 and useItem as int field 2, both
 * optional and left off the wire while at their defaults.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgLotteryDraw")]
  public class CgLotteryDraw : global::ProtoBuf.IExtensible {
    private string _lotteryId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"lotteryId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lotteryId {
      get { return _lotteryId; }
      set { _lotteryId = value; }
    }
    /// <summary>
    /// TwosComplement writes a plain varint: 0 is omitted as the default, small positive values
    /// take one byte, and a negative value takes ten.
    /// </summary>
    private int _useItem = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"useItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int useItem {
      get { return _useItem; }
      set { _useItem = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
