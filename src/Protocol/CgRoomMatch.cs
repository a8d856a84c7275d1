/*
 * Sends a single room type enum under tag 1 through protobuf-net.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRoomMatch")]
  public class CgRoomMatch : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts as ROOM_TYPE_UNKNOW, which also matches DefaultValue, so an unset type yields a
    /// message body with no fields.
    /// </summary>
    private PsRoomType _type = PsRoomType.ROOM_TYPE_UNKNOW;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsRoomType.ROOM_TYPE_UNKNOW)]
    public PsRoomType type {
      get { return _type; }
      set { _type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
