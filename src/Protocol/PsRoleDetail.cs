/*
 * Holds counters that PsRoleInfo embeds as its detail field: fightScore, mvp, roundCount, killNum,
 * flowers and fans. Every field is a varint that protobuf-net skips while it is zero, so a fresh
 * instance with all counters at zero encodes to an empty message, and absent fields decode as
 * zero.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsRoleDetail")]
  public class PsRoleDetail : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The long fields use 64-bit varints. A fightScore of 300 writes tag byte 8, then value bytes
    /// 0xAC and 0x02, three bytes in all.
    /// </summary>
    private long _fightScore = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fightScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fightScore {
      get { return _fightScore; }
      set { _fightScore = value; }
    }
    /// <summary>
    /// The int fields share that encoding. Nothing here checks range, and a negative value
    /// sign-extends to ten value bytes.
    /// </summary>
    private int _mvp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mvp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mvp {
      get { return _mvp; }
      set { _mvp = value; }
    }
    private int _roundCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roundCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roundCount {
      get { return _roundCount; }
      set { _roundCount = value; }
    }
    private int _killNum = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int killNum {
      get { return _killNum; }
      set { _killNum = value; }
    }
    private long _flowers = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"flowers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long flowers {
      get { return _flowers; }
      set { _flowers = value; }
    }
    private long _fans = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"fans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fans {
      get { return _fans; }
      set { _fans = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
