/*
 * Holds one roleId string under tag 1 as a protobuf-net message; an empty roleId is the default
 * and is not serialized.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRoomInvite")]
  public class CgRoomInvite : global::ProtoBuf.IExtensible {
    private string _roleId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }

    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing true, as when unknown fields
    /// are read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
