/*
 * Describes a monster on the map as a protobuf-net message: a nested PsMapElement, a nested
 * PsSnake body, and metaId, name, camp and hp. Both nested messages default to null and are only
 * written when set, so a monster may decode with either one missing.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapMonster")]
  public class PsMapMonster : global::ProtoBuf.IExtensible {
    private PsMapElement _element = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"element", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsMapElement element {
      get { return _element; }
      set { _element = value; }
    }
    /// <summary>
    /// The whole PsSnake, including its list of PsSnakePath points, is encoded inside this field as
    /// one length-delimited block, so its size grows with the path count.
    /// </summary>
    private PsSnake _snake = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"snake", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsSnake snake {
      get { return _snake; }
      set { _snake = value; }
    }
    private string _metaId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"metaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string metaId {
      get { return _metaId; }
      set { _metaId = value; }
    }
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private PsCampType _camp = PsCampType.CAMP_TYPE_UNKNOW;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsCampType.CAMP_TYPE_UNKNOW)]
    public PsCampType camp {
      get { return _camp; }
      set { _camp = value; }
    }
    /// <summary>
    /// hp here is an int written as a varint, whereas PsMapBox and PsMapCrystal use a four-byte
    /// float. An hp of 100 costs one tag byte (48) plus one value byte.
    /// </summary>
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp {
      get { return _hp; }
      set { _hp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
