/*
 * Wraps one room type enum, roomType, as tag 1 of a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRoomTeamCreate")]
  public class CgRoomTeamCreate : global::ProtoBuf.IExtensible {
    /// <summary>
    /// ROOM_TYPE_UNKNOW is left off the wire and restored by this initializer when tag 1 is absent.
    /// </summary>
    private PsRoomType _roomType = PsRoomType.ROOM_TYPE_UNKNOW;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roomType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsRoomType.ROOM_TYPE_UNKNOW)]
    public PsRoomType roomType {
      get { return _roomType; }
      set { _roomType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
