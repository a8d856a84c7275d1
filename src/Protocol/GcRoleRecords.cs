/*
 * Groups six values in a protobuf-net message: lotteryNum as a string (tag 1), two longs (tags 3
 * and 4) and three ints (tags 2, 5 and 6). Every field is optional and left off the wire at its
 * default, so a freshly created instance serializes to an empty body.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRoleRecords")]
  public class GcRoleRecords : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A string, not a number: an empty value is the default and is not written.
    /// </summary>
    private string _lotteryNum = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"lotteryNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lotteryNum {
      get { return _lotteryNum; }
      set { _lotteryNum = value; }
    }
    private int _changeNameNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"changeNameNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int changeNameNum {
      get { return _changeNameNum; }
      set { _changeNameNum = value; }
    }
    /// <summary>
    /// A 64-bit varint field; only non-zero values are written, and a positive value up to 2^35 - 1
    /// fits in five bytes.
    /// </summary>
    private long _oneLotteryDataTime = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"oneLotteryDataTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long oneLotteryDataTime {
      get { return _oneLotteryDataTime; }
      set { _oneLotteryDataTime = value; }
    }
    /// <summary>
    /// Same encoding as oneLotteryDataTime under tag 4; the two are independent, and an absent one
    /// reads back as 0.
    /// </summary>
    private long _tenLotteryDataTime = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"tenLotteryDataTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long tenLotteryDataTime {
      get { return _tenLotteryDataTime; }
      set { _tenLotteryDataTime = value; }
    }
    private int _itemWinNum = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"itemWinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemWinNum {
      get { return _itemWinNum; }
      set { _itemWinNum = value; }
    }
    /// <summary>
    /// An int, unlike the two long fields, so it cannot carry values above 2147483647.
    /// </summary>
    private int _boxCancelTime = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"boxCancelTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boxCancelTime {
      get { return _boxCancelTime; }
      set { _boxCancelTime = value; }
    }

    /// <summary>
    /// Stores fields beyond tags 1 to 6 that arrive on the wire, created lazily by protobuf-net.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
