/*
 * Describes a box on the map as a protobuf-net message: a nested PsMapElement plus its own id, x,
 * y and hp. The element is written as a length-delimited submessage. Each scalar is left off the
 * wire while it equals its default, so a box at the origin with zero hp sends only its element and
 * id.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapBox")]
  public class PsMapBox : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts null, and a null element is not written, so code reading a decoded box must handle
    /// element being null when the sender left it out.
    /// </summary>
    private PsMapElement _element = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"element", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsMapElement element {
      get { return _element; }
      set { _element = value; }
    }
    private string _id = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// A float written here always takes five bytes: one tag byte (field 3, wire type 5, giving 29)
    /// and four value bytes.
    /// </summary>
    private float _x = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    private float _hp = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hp {
      get { return _hp; }
      set { _hp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
