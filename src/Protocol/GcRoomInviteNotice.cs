/*
 * Invite notice that carries the inviter's PsRoleInfo, a team id string and a room type under tags
 * 1 to 3. Fields equal to their defaults (null, empty string, 0) are skipped when serializing, so
 * a received notice can hold any of them unset.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRoomInviteNotice")]
  public class GcRoomInviteNotice : global::ProtoBuf.IExtensible {
    private PsRoleInfo _inviterInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"inviterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsRoleInfo inviterInfo {
      get { return _inviterInfo; }
      set { _inviterInfo = value; }
    }
    /// <summary>
    /// If null is assigned before a write, the field is left out, and the receiver gets
    /// string.Empty.
    /// </summary>
    private string _teamId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string teamId {
      get { return _teamId; }
      set { _teamId = value; }
    }
    /// <summary>
    /// This is a plain int, not PsRoomType, so no enum mapping applies and any value passes through
    /// as sent. The value 0 counts as unset and is never written.
    /// </summary>
    private int _roomType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roomType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roomType {
      get { return _roomType; }
      set { _roomType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
