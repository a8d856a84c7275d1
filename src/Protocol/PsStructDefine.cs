/*
 * Defines protobuf-net message classes exchanged with the server: map element events such as
 * growth, death, attribute changes, mine hits, resource eating, drops and speed-ups, plus user,
 * rune, shop, activity and friend records. Each class maps numbered fields to plain properties.
 * The numbers and wire formats in the ProtoMember attributes decide what goes on the wire; the
 * property names do not. An optional field equal to its DefaultValue is not written, so the reader
 * keeps the field initializer, and repeated fields are getter-only lists filled during
 * deserialization. Each class also keeps an extension object, so unknown fields survive a read
 * followed by a re-write.
 */
namespace Protocol {
  /// <summary>
  /// Four optional fields numbered 1 to 4. Renaming a property is harmless, but changing a number
  /// or a DataFormat breaks decoding for any peer that still uses the old one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMonthlyCard")]
  public class PsMonthlyCard : global::ProtoBuf.IExtensible {
    private int _metaId = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint. Example: metaId 300 becomes tag 0x08 (field 1, wire
    /// type 0) followed by 0xAC 0x02, three bytes in all. A negative int is sign-extended and takes
    /// ten bytes after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"metaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int metaId {
      get { return _metaId; }
      set { _metaId = value; }
    }
    /// <summary>
    /// A value of 0 equals the default and is never sent, so a receiver cannot tell an explicit 0
    /// from an absent field.
    /// </summary>
    private int _rmb = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rmb {
      get { return _rmb; }
      set { _rmb = value; }
    }
    /// <summary>
    /// Strings are written length-prefixed as UTF-8; an empty string matches the DefaultValue and
    /// is skipped.
    /// </summary>
    private string _immediateReward = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"immediateReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string immediateReward {
      get { return _immediateReward; }
      set { _immediateReward = value; }
    }
    private string _dayReward = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dayReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dayReward {
      get { return _dayReward; }
      set { _dayReward = value; }
    }

    /// <summary>
    /// Store for fields this class does not declare. It is created only on demand, so a message
    /// read from a sender with extra fields keeps them when written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that protobuf-net calls. It allocates the store only
    /// when createIfMissing is true and none exists yet.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Growth data for one element: length travels as an int varint, while radius and hp are floats.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapElementGrowth")]
  public class PsMapElementGrowth : global::ProtoBuf.IExtensible {
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    /// <summary>
    /// A length of 0 is omitted; the setter accepts any int, including negatives.
    /// </summary>
    private int _length = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int length {
      get { return _length; }
      set { _length = value; }
    }
    private float _radius = default(float);
    /// <summary>
    /// FixedSize for a float uses the 32-bit wire type 5: tag byte 0x1D (3&lt;&lt;3 | 5) followed
    /// by exactly four bytes, so 1.5f and 1e9f cost the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"radius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float radius {
      get { return _radius; }
      set { _radius = value; }
    }
    private float _hp = default(float);
    /// <summary>
    /// An hp of 0 equals the default and is omitted; any other value costs five bytes with its tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hp {
      get { return _hp; }
      set { _hp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Death record that names both sides by id and by name. Each of the four strings defaults to
  /// empty and is then left off the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapElementDead")]
  public class PsMapElementDead : global::ProtoBuf.IExtensible {
    private string _attackerId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"attackerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string attackerId {
      get { return _attackerId; }
      set { _attackerId = value; }
    }
    private string _attackerName = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attackerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string attackerName {
      get { return _attackerName; }
      set { _attackerName = value; }
    }
    /// <summary>
    /// The target fields use numbers 3 and 4; the attacker fields use 1 and 2.
    /// </summary>
    private string _targetId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"targetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string targetId {
      get { return _targetId; }
      set { _targetId = value; }
    }
    private string _targetName = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"targetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string targetName {
      get { return _targetName; }
      set { _targetName = value; }
    }
    /// <summary>
    /// dieType defaults to PsSnakeDieType.DIE_SNAKE, so that value is never written and the reader
    /// gets it back from this initializer. Any other member is written as the varint of its
    /// underlying number.
    /// </summary>
    private PsSnakeDieType _dieType = PsSnakeDieType.DIE_SNAKE;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"dieType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsSnakeDieType.DIE_SNAKE)]
    public PsSnakeDieType dieType {
      get { return _dieType; }
      set { _dieType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// A batch of attribute changes for one element. Each list entry is a PsAttributeInfo, the type
  /// that Boxes.UpdateAttribute takes one at a time.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapElementAttributeUpdate")]
  public class PsMapElementAttributeUpdate : global::ProtoBuf.IExtensible {
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    /// <summary>
    /// ROLE is the default, so an update for a ROLE element carries no field 2 on the wire.
    /// </summary>
    private PsElementType _elementType = PsElementType.ROLE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsElementType.ROLE)]
    public PsElementType elementType {
      get { return _elementType; }
      set { _elementType = value; }
    }
    /// <summary>
    /// Readonly and getter-only: protobuf-net adds decoded entries to this existing list, so
    /// senders fill it with Add rather than by assignment. Each entry is written as its own
    /// length-delimited field 3 record. An empty list writes nothing and reads back as an empty
    /// list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsAttributeInfo> _attributes = new global::System.Collections.Generic.List<PsAttributeInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"attributes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsAttributeInfo> attributes {
      get { return _attributes; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// A mine hit on one element: the mine's id, the damage, and the id and type of the element that
  /// was hit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapMineHit")]
  public class PsMapMineHit : global::ProtoBuf.IExtensible {
    private string _mineId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mineId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mineId {
      get { return _mineId; }
      set { _mineId = value; }
    }
    /// <summary>
    /// mineDamage is signed: 0 is omitted, and a negative value would take ten varint bytes.
    /// </summary>
    private int _mineDamage = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mineDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineDamage {
      get { return _mineDamage; }
      set { _mineDamage = value; }
    }
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    /// <summary>
    /// As in the other element messages, a hit on a ROLE element leaves field 4 unwritten.
    /// </summary>
    private PsElementType _elementType = PsElementType.ROLE;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsElementType.ROLE)]
    public PsElementType elementType {
      get { return _elementType; }
      set { _elementType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Records which items one element ate, as string ids.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapEatResource")]
  public class PsMapEatResource : global::ProtoBuf.IExtensible {
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    private PsElementType _elementType = PsElementType.ROLE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsElementType.ROLE)]
    public PsElementType elementType {
      get { return _elementType; }
      set { _elementType = value; }
    }
    /// <summary>
    /// Repeated strings are never packed: each id is a separate field 3 entry with its own tag and
    /// length. Wire order is list order, and duplicates are kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _itemIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name = @"itemIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> itemIds {
      get { return _itemIds; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// A drop event: the element that dropped, its integer source coordinates and the PsMapItem
  /// entries dropped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapDrop")]
  public class PsMapDrop : global::ProtoBuf.IExtensible {
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    private PsElementType _elementType = PsElementType.ROLE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsElementType.ROLE)]
    public PsElementType elementType {
      get { return _elementType; }
      set { _elementType = value; }
    }
    /// <summary>
    /// A drop at source 0,0 sends neither coordinate, and the reader gets 0 from the initializers.
    /// </summary>
    private int _sourceX = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sourceX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sourceX {
      get { return _sourceX; }
      set { _sourceX = value; }
    }
    private int _sourceY = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sourceY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sourceY {
      get { return _sourceY; }
      set { _sourceY = value; }
    }
    /// <summary>
    /// Nested messages, one length-delimited field 5 record per item, appended on read like the
    /// other lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsMapItem> _items = new global::System.Collections.Generic.List<PsMapItem>();
    [global::ProtoBuf.ProtoMember(5, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsMapItem> items {
      get { return _items; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Speed-up on/off flag for one element.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapElementSpeedup")]
  public class PsMapElementSpeedup : global::ProtoBuf.IExtensible {
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    /// <summary>
    /// A bool is a one-byte varint. false matches the default and is omitted, so only true is ever
    /// written.
    /// </summary>
    private bool _speed = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool speed {
      get { return _speed; }
      set { _speed = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Stage number for one user id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsUserStage")]
  public class PsUserStage : global::ProtoBuf.IExtensible {
    private string _userId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// A stage of 0 is indistinguishable from a missing field.
    /// </summary>
    private int _userStage = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int userStage {
      get { return _userStage; }
      set { _userStage = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Load report for one role: an int speed and a connection flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsUserLoadSpeed")]
  public class PsUserLoadSpeed : global::ProtoBuf.IExtensible {
    private string _roleId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Here speed is an int varint, unlike the bool speed in PsMapElementSpeedup. The two fields
    /// are unrelated because they live in different messages.
    /// </summary>
    private int _speed = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int speed {
      get { return _speed; }
      set { _speed = value; }
    }
    /// <summary>
    /// connetSuc is written only when true.
    /// </summary>
    private bool _connetSuc = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"connetSuc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool connetSuc {
      get { return _connetSuc; }
      set { _connetSuc = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Pairs a rune id with an int position.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsRuneDress")]
  public class PsRuneDress : global::ProtoBuf.IExtensible {
    private string _id = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Position 0 is omitted on the wire and restored as 0 from the initializer.
    /// </summary>
    private int _position = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position {
      get { return _position; }
      set { _position = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Pairs a table id with the int gloablNum.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsGloablShopInfo")]
  public class PsGloablShopInfo : global::ProtoBuf.IExtensible {
    private string _tableId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"tableId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tableId {
      get { return _tableId; }
      set { _tableId = value; }
    }
    /// <summary>
    /// A gloablNum of 0 is not sent.
    /// </summary>
    private int _gloablNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gloablNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gloablNum {
      get { return _gloablNum; }
      set { _gloablNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// An activity window: two long times and an activity id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsActivity")]
  public class PsActivity : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A long also uses a varint. Example: 1,000,000,000 needs 30 bits, so it takes five 7-bit
    /// groups; the largest positive long takes nine bytes, and a negative one takes ten.
    /// </summary>
    private long _startTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long startTime {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime {
      get { return _endTime; }
      set { _endTime = value; }
    }
    /// <summary>
    /// The id uses field 3, after the two times; an empty id is omitted.
    /// </summary>
    private string _activityId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"activityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string activityId {
      get { return _activityId; }
      set { _activityId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One friend entry: role name, an int sex value, a count and a face string, each optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsFriendFlowerInfo")]
  public class PsFriendFlowerInfo : global::ProtoBuf.IExtensible {
    private string _roleName = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName {
      get { return _roleName; }
      set { _roleName = value; }
    }
    private int _sex = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sex {
      get { return _sex; }
      set { _sex = value; }
    }
    /// <summary>
    /// A count of 0 is omitted like every other default; the setter enforces no range.
    /// </summary>
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private string _face = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"face", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string face {
      get { return _face; }
      set { _face = value; }
    }

    /// <summary>
    /// Unknown-field store handled the same way as in the other messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
