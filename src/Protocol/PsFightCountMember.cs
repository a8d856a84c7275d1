/*
 * Per-player tally for a fight count, made of the player's PsRoleInfo plus koCount and deathCount
 * under tags 1 to 3. PsFightCountTeam holds these in its reds and blues lists.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsFightCountMember")]
  public class PsFightCountMember : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This is null when absent, but the counts still decode, so a member can carry tallies with no
    /// role info.
    /// </summary>
    private PsRoleInfo _roleInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsRoleInfo roleInfo {
      get { return _roleInfo; }
      set { _roleInfo = value; }
    }
    /// <summary>
    /// The counts are int varints and 0 is not sent. A player with no KOs arrives without this
    /// field and reads back as 0.
    /// </summary>
    private int _koCount = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"koCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int koCount {
      get { return _koCount; }
      set { _koCount = value; }
    }
    private int _deathCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"deathCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deathCount {
      get { return _deathCount; }
      set { _deathCount = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
