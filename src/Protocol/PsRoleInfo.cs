/*
 * Carries a role profile as a protobuf-net message. It holds identity strings (roleId, userId,
 * name, face, frame, area, signature), the ints sex, level and score, the longs exp, gold,
 * diamond, crystal, rune and love, and a nested PsRoleDetail. Fields 1 to 17 are optional and left
 * off the wire while they equal their defaults, so a mostly empty profile stays small. Decoding a
 * message without detail leaves detail null rather than an empty PsRoleDetail.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsRoleInfo")]
  public class PsRoleInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// roleId and userId are separate strings, and nothing here checks any link between them. Each
    /// is written as length-delimited UTF-8, so a 10-character ASCII id takes one tag byte, one
    /// length byte and ten bytes.
    /// </summary>
    private string _roleId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _userId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// name, face, frame, area and signature all default to the empty string. Clearing one to ""
    /// drops it from the next encoding, and the receiver reads "".
    /// </summary>
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private string _face = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"face", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string face {
      get { return _face; }
      set { _face = value; }
    }
    private string _frame = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"frame", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string frame {
      get { return _frame; }
      set { _frame = value; }
    }
    /// <summary>
    /// sex is an int, not an enum, so any number passes through unchanged; zero is the default and
    /// is not written.
    /// </summary>
    private int _sex = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sex {
      get { return _sex; }
      set { _sex = value; }
    }
    private string _area = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"area", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string area {
      get { return _area; }
      set { _area = value; }
    }
    private string _signature = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string signature {
      get { return _signature; }
      set { _signature = value; }
    }
    /// <summary>
    /// level, score and the long fields are varints skipped at zero. A level of 1 writes tag byte
    /// 72 (field 9, wire type 0) and value byte 1.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private long _exp = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long exp {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// gold through love are longs, so values past the int range encode without loss; a value of
    /// 2^31 needs five varint bytes.
    /// </summary>
    private long _gold = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private long _diamond = default(long);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long diamond {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private long _crystal = default(long);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long crystal {
      get { return _crystal; }
      set { _crystal = value; }
    }
    private long _rune = default(long);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"rune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rune {
      get { return _rune; }
      set { _rune = value; }
    }
    private long _love = default(long);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"love", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long love {
      get { return _love; }
      set { _love = value; }
    }
    /// <summary>
    /// detail starts null and is skipped when null, so readers must check it before using its
    /// counters. A non-null but all-zero PsRoleDetail is still written, as a tag and a zero length.
    /// </summary>
    private PsRoleDetail _detail = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsRoleDetail detail {
      get { return _detail; }
      set { _detail = value; }
    }

    /// <summary>
    /// Fields not declared in this class land in this extension object on decode and are written
    /// back out on re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
