/*
 * Describes a mine on the map with protobuf-net. Unlike the other map types shown, it embeds no
 * PsMapElement. Its id, metaId, elementId and x, y position are flat fields, so it has no
 * attribute or buff lists to read.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapMine")]
  public class PsMapMine : global::ProtoBuf.IExtensible {
    private string _id = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _metaId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"metaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string metaId {
      get { return _metaId; }
      set { _metaId = value; }
    }
    /// <summary>
    /// elementId is a plain string as field 3, written only when non-empty; no nested PsMapElement
    /// travels with it.
    /// </summary>
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    /// <summary>
    /// x and y are fields 4 and 5 here, not 3 and 4 as in PsMapBox. Field numbers are fixed per
    /// message, so encoders must follow this class's own numbering.
    /// </summary>
    private float _x = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
