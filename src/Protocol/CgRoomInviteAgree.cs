/*
 * Carries a teamId string as the sole field, tag 1, of a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRoomInviteAgree")]
  public class CgRoomInviteAgree : global::ProtoBuf.IExtensible {
    private string _teamId = string.Empty;
    /// <summary>
    /// IsRequired = false with DefaultValue("") means an empty teamId is skipped on write and a
    /// missing one reads back as string.Empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string teamId {
      get { return _teamId; }
      set { _teamId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
