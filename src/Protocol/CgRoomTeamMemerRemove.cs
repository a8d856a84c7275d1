/*
 * Holds a single memberId string under tag 1 as a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRoomTeamMemerRemove")]
  public class CgRoomTeamMemerRemove : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Initialized to string.Empty so a read without tag 1 leaves a non-null value; empty is also
    /// the value that is not written.
    /// </summary>
    private string _memberId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"memberId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string memberId {
      get { return _memberId; }
      set { _memberId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
