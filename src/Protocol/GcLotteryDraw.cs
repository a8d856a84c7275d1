/*
 * Returns two lists of PsSimpleGoods, normDrops (tag 1) and extraDrops (tag 2), as repeated fields
 * of a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcLotteryDraw")]
  public class GcLotteryDraw : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The lists are filled by tag, so an item lands in normDrops or extraDrops according to the
    /// tag it was written under, not its content.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _normDrops = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(1, Name = @"normDrops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsSimpleGoods> normDrops {
      get { return _normDrops; }
    }
    /// <summary>
    /// Get-only like normDrops; fill it with Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _extraDrops = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(2, Name = @"extraDrops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsSimpleGoods> extraDrops {
      get { return _extraDrops; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
