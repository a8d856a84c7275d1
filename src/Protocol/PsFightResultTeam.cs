/*
 * Fight result: two repeated member lists, reds and bules (fields 1 and 2), plus the winning camp
 * (field 3).
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsFightResultTeam")]
  public class PsFightResultTeam : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both lists are readonly, created up front and never null: protobuf-net appends each decoded
    /// member, and a side with no members stays an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsFightResultTeamMember> _reds = new global::System.Collections.Generic.List<PsFightResultTeamMember>();
    [global::ProtoBuf.ProtoMember(1, Name = @"reds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsFightResultTeamMember> reds {
      get { return _reds; }
    }
    /// <summary>
    /// Has no setter, like reds, so callers add entries to bules rather than replace the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsFightResultTeamMember> _bules = new global::System.Collections.Generic.List<PsFightResultTeamMember>();
    [global::ProtoBuf.ProtoMember(2, Name = @"bules", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsFightResultTeamMember> bules {
      get { return _bules; }
    }
    /// <summary>
    /// A missing field 3 reads as CAMP_TYPE_UNKNOW, and a winCamp set to that value is not written
    /// at all.
    /// </summary>
    private PsCampType _winCamp = PsCampType.CAMP_TYPE_UNKNOW;
    /// <summary>
    /// The enum goes on the wire as its int value in a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"winCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsCampType.CAMP_TYPE_UNKNOW)]
    public PsCampType winCamp {
      get { return _winCamp; }
      set { _winCamp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
