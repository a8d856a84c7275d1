/*
 * Team-level fight count carried by GcRoomFightShow: each side's members in reds and blues, plus a
 * kill count per side. The lists are fixed instances that deserialization fills. The two counts
 * default to 0 and are omitted when they are zero.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsFightCountTeam")]
  public class PsFightCountTeam : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Entries keep the order in which they arrived on the wire; nothing here sorts them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsFightCountMember> _reds = new global::System.Collections.Generic.List<PsFightCountMember>();
    [global::ProtoBuf.ProtoMember(1, Name = @"reds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsFightCountMember> reds {
      get { return _reds; }
    }
    private readonly global::System.Collections.Generic.List<PsFightCountMember> _blues = new global::System.Collections.Generic.List<PsFightCountMember>();
    [global::ProtoBuf.ProtoMember(2, Name = @"blues", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsFightCountMember> blues {
      get { return _blues; }
    }
    /// <summary>
    /// This is sent as its own field. Nothing in this class ties it to the sum of koCount over the
    /// reds entries, so a reader that needs both must take them separately.
    /// </summary>
    private int _redKillCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"redKillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int redKillCount {
      get { return _redKillCount; }
      set { _redKillCount = value; }
    }
    private int _blueKillCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"blueKillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int blueKillCount {
      get { return _blueKillCount; }
      set { _blueKillCount = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
