/*
 * Holds the joined room's PsRoomInfo under tag 1. A message without it deserializes with room
 * null, and the extension object keeps any tags this contract does not list.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRoomJoin")]
  public class GcRoomJoin : global::ProtoBuf.IExtensible {
    private PsRoomInfo _room = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"room", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsRoomInfo room {
      get { return _room; }
      set { _room = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
