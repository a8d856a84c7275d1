/*
 * Reports a list of PsSimpleGoods (tag 1) together with an integer rewardActivity (tag 2) in a
 * protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcActivityReward")]
  public class GcActivityReward : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each PsSimpleGoods is written as its own length-delimited tag 1 entry; with no setter,
    /// callers fill the existing list with Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(1, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards {
      get { return _rewards; }
    }
    /// <summary>
    /// Zero is the default and is omitted from the wire.
    /// </summary>
    private int _rewardActivity = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rewardActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardActivity {
      get { return _rewardActivity; }
      set { _rewardActivity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
