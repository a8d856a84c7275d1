/*
 * Carries one string, missionId, as tag 1 of a protobuf-net message; an empty missionId matches
 * the DefaultValue and is left off the wire, so a reader sees string.Empty when the tag is absent.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgMissionReward")]
  public class CgMissionReward : global::ProtoBuf.IExtensible {
    private string _missionId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"missionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string missionId {
      get { return _missionId; }
      set { _missionId = value; }
    }

    /// <summary>
    /// Holds fields read from the wire that this contract does not declare, so they survive a read
    /// and re-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
