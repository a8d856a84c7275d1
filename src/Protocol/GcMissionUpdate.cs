/*
 * Sends a repeated list of PsMission entries, upMissions, under tag 1 through protobuf-net.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcMissionUpdate")]
  public class GcMissionUpdate : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An empty list writes nothing, so a message with no entries serializes to an empty body apart
    /// from any extension data.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsMission> _upMissions = new global::System.Collections.Generic.List<PsMission>();
    [global::ProtoBuf.ProtoMember(1, Name = @"upMissions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsMission> upMissions {
      get { return _upMissions; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
