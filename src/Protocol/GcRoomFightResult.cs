/*
 * Carries the outcome of a fight as a protobuf-net message: a room type, one owner record, a team
 * record, and two lists of per-player entries under tags 1 to 5. Each property is bound to the tag
 * in its ProtoMember attribute, so a peer must use the same numbers. When a scalar or message
 * field is at its default, it is skipped on write, so a receiver sees PsRoomType.ROOM_TYPE_UNKNOW
 * or null for it.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRoomFightResult")]
  public class GcRoomFightResult : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The initializer and the DefaultValue must stay equal. On write, a value equal to
    /// DefaultValue is dropped, and on read a missing field keeps the initializer.
    /// </summary>
    private PsRoomType _type = PsRoomType.ROOM_TYPE_UNKNOW;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsRoomType.ROOM_TYPE_UNKNOW)]
    public PsRoomType type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Nothing here requires owner or team to be sent, so either can be null after reading and
    /// readers should check both.
    /// </summary>
    private PsFightResultOwner _owner = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"owner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsFightResultOwner owner {
      get { return _owner; }
      set { _owner = value; }
    }
    private PsFightResultTeam _team = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsFightResultTeam team {
      get { return _team; }
      set { _team = value; }
    }
    /// <summary>
    /// This list has a getter only, so deserialization adds into this instance. An empty list puts
    /// no bytes on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsFightResultBest> _bests = new global::System.Collections.Generic.List<PsFightResultBest>();
    [global::ProtoBuf.ProtoMember(4, Name = @"bests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsFightResultBest> bests {
      get { return _bests; }
    }
    private readonly global::System.Collections.Generic.List<PsFightResultOwner> _topInfo = new global::System.Collections.Generic.List<PsFightResultOwner>();
    [global::ProtoBuf.ProtoMember(5, Name = @"topInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsFightResultOwner> topInfo {
      get { return _topInfo; }
    }

    /// <summary>
    /// Extensible.GetExtensionObject creates this lazily when asked with createIfMissing true. It
    /// keeps fields whose tags this class does not declare, so they survive a read and a re-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
