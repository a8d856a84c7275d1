/*
 * Returns the created team's PsTeamInfo under tag 1. teamInfo is null unless the sender wrote it,
 * and assigning null before serializing leaves the field off the wire.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRoomTeamCreate")]
  public class GcRoomTeamCreate : global::ProtoBuf.IExtensible {
    private PsTeamInfo _teamInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsTeamInfo teamInfo {
      get { return _teamInfo; }
      set { _teamInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
