/*
 * Lists PsMission entries (tag 1) together with two integers, dailyActivity (tag 2) and
 * rewardActivity (tag 3), as a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcMissionList")]
  public class GcMissionList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A fresh instance starts with an empty list; protobuf-net adds one entry per tag 1 record, in
    /// wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsMission> _missions = new global::System.Collections.Generic.List<PsMission>();
    [global::ProtoBuf.ProtoMember(1, Name = @"missions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsMission> missions {
      get { return _missions; }
    }
    /// <summary>
    /// Zero is not written; this class applies no range check to either counter.
    /// </summary>
    private int _dailyActivity = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dailyActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyActivity {
      get { return _dailyActivity; }
      set { _dailyActivity = value; }
    }
    /// <summary>
    /// Tag 3 here, whereas GcActivityReward carries a field of the same name under tag 2: tag
    /// numbers are per message, not shared.
    /// </summary>
    private int _rewardActivity = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rewardActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
