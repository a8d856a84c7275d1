/*
 * Describes a snake body for protobuf-net. It holds a repeated list of PsSnakePath points, a
 * radius and length, an active flag, and appearance slots. Each slot pairs a string with an int
 * level (skin, wing, pendant, ring, holy_clothes), plus a dash_effect string that has no level.
 * PsMapMonster embeds it as its snake field. Paths are field 1, and every other field is optional
 * and skipped at its default.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsSnake")]
  public class PsSnake : global::ProtoBuf.IExtensible {
    /// <summary>
    /// paths is readonly and getter-only, so protobuf-net appends decoded points to the existing
    /// list. Decoding into an already used PsSnake adds the new points after the old ones unless
    /// the list is cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSnakePath> _paths = new global::System.Collections.Generic.List<PsSnakePath>();
    [global::ProtoBuf.ProtoMember(1, Name = @"paths", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsSnakePath> paths {
      get { return _paths; }
    }
    /// <summary>
    /// radius is a float and length an int. Nothing here ties length to paths.Count; both are sent
    /// as given.
    /// </summary>
    private float _radius = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"radius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float radius {
      get { return _radius; }
      set { _radius = value; }
    }
    private int _length = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int length {
      get { return _length; }
      set { _length = value; }
    }
    /// <summary>
    /// active defaults to false, so only a true flag is written, as tag byte 32 and value byte 1. A
    /// decoded message without it reads false.
    /// </summary>
    private bool _active = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool active {
      get { return _active; }
      set { _active = value; }
    }
    /// <summary>
    /// Each string slot and its level are separate fields, for example skin 5 and skinlevel 6, so
    /// either can be sent without the other. A level with an empty string is written and read as
    /// is.
    /// </summary>
    private string _skin = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"skin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string skin {
      get { return _skin; }
      set { _skin = value; }
    }
    private int _skinlevel = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"skinlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skinlevel {
      get { return _skinlevel; }
      set { _skinlevel = value; }
    }
    private string _wing = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string wing {
      get { return _wing; }
      set { _wing = value; }
    }
    private int _winglevel = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"winglevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int winglevel {
      get { return _winglevel; }
      set { _winglevel = value; }
    }
    /// <summary>
    /// dash_effect is the only appearance string with no level field after it, which shifts the
    /// later pairs to 10-11, 12-13 and 14-15.
    /// </summary>
    private string _dash_effect = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"dash_effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dash_effect {
      get { return _dash_effect; }
      set { _dash_effect = value; }
    }
    private string _pendant = string.Empty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"pendant", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pendant {
      get { return _pendant; }
      set { _pendant = value; }
    }
    private int _pendantlevel = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"pendantlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pendantlevel {
      get { return _pendantlevel; }
      set { _pendantlevel = value; }
    }
    private string _ring = string.Empty;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"ring", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ring {
      get { return _ring; }
      set { _ring = value; }
    }
    private int _ringlevel = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"ringlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ringlevel {
      get { return _ringlevel; }
      set { _ringlevel = value; }
    }
    private string _holy_clothes = string.Empty;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"holy_clothes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string holy_clothes {
      get { return _holy_clothes; }
      set { _holy_clothes = value; }
    }
    /// <summary>
    /// A field number fits a one-byte tag only up to 15, and holy_clotheslevel at 15 is the last
    /// that does. Any field numbered 16 or more costs a two-byte tag.
    /// </summary>
    private int _holy_clotheslevel = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"holy_clotheslevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int holy_clotheslevel {
      get { return _holy_clotheslevel; }
      set { _holy_clotheslevel = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
