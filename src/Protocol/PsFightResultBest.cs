/*
 * Pairs a player's PsRoleInfo with a PsTitleType title under tags 1 and 2. GcRoomFightResult sends
 * a list of these.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsFightResultBest")]
  public class PsFightResultBest : global::ProtoBuf.IExtensible {
    private PsRoleInfo _roleInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsRoleInfo roleInfo {
      get { return _roleInfo; }
      set { _roleInfo = value; }
    }
    /// <summary>
    /// TITLE_UNKNOW is both the initializer and the DefaultValue. It is never written, and it is
    /// what a reader gets when the title is absent, so the two must be changed together.
    /// </summary>
    private PsTitleType _title = PsTitleType.TITLE_UNKNOW;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsTitleType.TITLE_UNKNOW)]
    public PsTitleType title {
      get { return _title; }
      set { _title = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
