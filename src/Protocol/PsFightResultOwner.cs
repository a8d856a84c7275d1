/*
 * One player's end-of-fight record as a flat protobuf-net message: three strings, eleven int
 * counters and scores, and a goods list under tags 1 to 15. GcRoomFightResult uses it for its
 * owner field and for each topInfo entry. Strings default to empty and ints to 0. A field at its
 * default is skipped when written and restored from the initializer when read, so a receiver
 * cannot tell an explicit 0 from an omitted field.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsFightResultOwner")]
  public class PsFightResultOwner : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Strings travel as length-prefixed UTF-8. If null is set before a write, the field is left
    /// out and the receiver gets string.Empty.
    /// </summary>
    private string _roleId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private string _face = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"face", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string face {
      get { return _face; }
      set { _face = value; }
    }
    /// <summary>
    /// For these varint fields the key byte is the tag times 8: rank at tag 4 is 0x20, and
    /// scoreitemkill at tag 14 is 0x70.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _length = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int length {
      get { return _length; }
      set { _length = value; }
    }
    private int _koCount = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"koCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int koCount {
      get { return _koCount; }
      set { _koCount = value; }
    }
    /// <summary>
    /// allDamage is an int, so it holds at most 2,147,483,647. The value is taken as received, with
    /// no range check in this class.
    /// </summary>
    private int _allDamage = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"allDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int allDamage {
      get { return _allDamage; }
      set { _allDamage = value; }
    }
    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    private int _fightScore = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"fightScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightScore {
      get { return _fightScore; }
      set { _fightScore = value; }
    }
    /// <summary>
    /// rankP and rank are independent fields at tags 12 and 4; this class does not derive either
    /// one from the other.
    /// </summary>
    private int _rankP = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"rankP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rankP {
      get { return _rankP; }
      set { _rankP = value; }
    }
    private int _scoreitemrank = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"scoreitemrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scoreitemrank {
      get { return _scoreitemrank; }
      set { _scoreitemrank = value; }
    }
    private int _scoreitemkill = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"scoreitemkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scoreitemkill {
      get { return _scoreitemkill; }
      set { _scoreitemkill = value; }
    }
    /// <summary>
    /// Tag 15 is the last tag whose key fits in one byte, since (15 &lt;&lt; 3) | 2 = 122, so a
    /// field added at tag 16 or above needs a two-byte key. Each PsSimpleGoods entry is its own
    /// length-delimited record and is appended on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _goods = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(15, Name = @"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsSimpleGoods> goods {
      get { return _goods; }
    }

    /// <summary>
    /// Keeps fields from a peer whose contract has tags this class lacks, so they are written back
    /// unchanged if the object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
