/*
 * Wraps one PsFightCountTeam under tag 1 as a protobuf-net message. If the sender leaves it out,
 * team stays null after reading, so readers must check it before walking the red and blue lists.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRoomFightShow")]
  public class GcRoomFightShow : global::ProtoBuf.IExtensible {
    private PsFightCountTeam _team = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsFightCountTeam team {
      get { return _team; }
      set { _team = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
