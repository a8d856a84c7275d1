/*
 * Describes a join with a room type enum (tag 1) and a stage id string (tag 2), serialized by
 * protobuf-net.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRoomJoin")]
  public class CgRoomJoin : global::ProtoBuf.IExtensible {
    private PsRoomType _type = PsRoomType.ROOM_TYPE_UNKNOW;
    /// <summary>
    /// TwosComplement writes the enum's numeric value as a plain varint; ROOM_TYPE_UNKNOW is the
    /// default and so is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsRoomType.ROOM_TYPE_UNKNOW)]
    public PsRoomType type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// An empty stageId is treated as absent on the wire and read back as string.Empty.
    /// </summary>
    private string _stageId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stageId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string stageId {
      get { return _stageId; }
      set { _stageId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
