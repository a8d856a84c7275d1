/*
 * Returns PsSimpleGoods rewards (tag 1) and an integer dailyActivity (tag 2) in a protobuf-net
 * message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcMissionReward")]
  public class GcMissionReward : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Get-only list backed by a readonly field; callers Add to it rather than assign.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(1, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards {
      get { return _rewards; }
    }
    /// <summary>
    /// Omitted on write when 0; a negative value would take ten bytes under TwosComplement varint
    /// encoding.
    /// </summary>
    private int _dailyActivity = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dailyActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyActivity {
      get { return _dailyActivity; }
      set { _dailyActivity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
