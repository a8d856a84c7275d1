/*
 * Per-member result inside the reds and bules lists of PsFightResultTeam. It holds the member's
 * PsRoleInfo, eleven int counters and scores, and a goods list under tags 1 to 13. It shares names
 * such as koCount, allDamage, exp, score, fightScore, rankP and goods with PsFightResultOwner, but
 * the tags differ (koCount is 2 here and 6 there). Copying between the two must therefore go
 * property by property, never through the serialized bytes.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsFightResultTeamMember")]
  public class PsFightResultTeamMember : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This is null when absent, while the counters below still decode, so code reading a member
    /// must not assume roleInfo is set.
    /// </summary>
    private PsRoleInfo _roleInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsRoleInfo roleInfo {
      get { return _roleInfo; }
      set { _roleInfo = value; }
    }
    /// <summary>
    /// Each counter here is an int varint that falls back to 0 when missing. A value of 127 fits in
    /// one byte after the key, and 128 needs two.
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
    private int _allDamage = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"allDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int allDamage {
      get { return _allDamage; }
      set { _allDamage = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    private int _fightScore = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"fightScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightScore {
      get { return _fightScore; }
      set { _fightScore = value; }
    }
    private int _rankP = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"rankP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rankP {
      get { return _rankP; }
      set { _rankP = value; }
    }
    /// <summary>
    /// punish is written like the other counters: 0 is not sent, and a negative value would take
    /// ten bytes.
    /// </summary>
    private int _punish = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"punish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int punish {
      get { return _punish; }
      set { _punish = value; }
    }
    /// <summary>
    /// The three scorebattle fields are independent ints at tags 10 to 12; nothing in this class
    /// combines them with score or fightScore.
    /// </summary>
    private int _scorebattlesucc = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"scorebattlesucc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scorebattlesucc {
      get { return _scorebattlesucc; }
      set { _scorebattlesucc = value; }
    }
    private int _scorebattleshow = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"scorebattleshow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scorebattleshow {
      get { return _scorebattleshow; }
      set { _scorebattleshow = value; }
    }
    private int _scorebattlechneghao = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"scorebattlechneghao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scorebattlechneghao {
      get { return _scorebattlechneghao; }
      set { _scorebattlechneghao = value; }
    }
    /// <summary>
    /// The key for this field is (13 &lt;&lt; 3) | 2 = 106. Each goods entry is written as its own
    /// record, and reading appends to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _goods = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(13, Name = @"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsSimpleGoods> goods {
      get { return _goods; }
    }

    /// <summary>
    /// Stores any fields whose tags this class does not define, so a re-serialized member keeps
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
