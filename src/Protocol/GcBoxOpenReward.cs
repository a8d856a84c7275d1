/*
 * Lists PsSimpleGoods as a repeated tag 1 field of a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcBoxOpenReward")]
  public class GcBoxOpenReward : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Never null; when protobuf-net merges into an instance that already has items, decoded
    /// entries are appended to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(1, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards {
      get { return _rewards; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
