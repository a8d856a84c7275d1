/*
 * Holds two optional PsLotteryBox values, goldBox under tag 1 and crystalBox under tag 2, in a
 * protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcLotteryBoxList")]
  public class GcLotteryBoxList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means not sent; each box is written as a nested length-delimited message only when
    /// non-null, so either or both may be null after a read.
    /// </summary>
    private PsLotteryBox _goldBox = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"goldBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsLotteryBox goldBox {
      get { return _goldBox; }
      set { _goldBox = value; }
    }
    private PsLotteryBox _crystalBox = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"crystalBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsLotteryBox crystalBox {
      get { return _crystalBox; }
      set { _crystalBox = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
