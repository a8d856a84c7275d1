/*
 * Holds the state shared by map objects: PsMapBox, PsMapCrystal, PsMapItem and PsMapMonster embed
 * one as field 1. It carries an id, a type, an x, y position and two repeated lists, attributes
 * and buffs, all encoded with protobuf-net.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapElement")]
  public class PsMapElement : global::ProtoBuf.IExtensible {
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    /// <summary>
    /// ROLE is the default, so an element of type ROLE writes no type field, and any element
    /// decoded without one reads as ROLE.
    /// </summary>
    private PsElementType _elementType = PsElementType.ROLE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsElementType.ROLE)]
    public PsElementType elementType {
      get { return _elementType; }
      set { _elementType = value; }
    }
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
    /// <summary>
    /// Repeated fields are readonly and getter-only, so protobuf-net fills the existing list on
    /// decode. Callers add and clear items instead of assigning a new list, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsAttributeInfo> _attributes = new global::System.Collections.Generic.List<PsAttributeInfo>();
    [global::ProtoBuf.ProtoMember(5, Name = @"attributes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsAttributeInfo> attributes {
      get { return _attributes; }
    }
    /// <summary>
    /// Each PsBuffInfo is written as its own length-delimited entry under field 6, in list order,
    /// so decoding keeps the order the sender used.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsBuffInfo> _buffs = new global::System.Collections.Generic.List<PsBuffInfo>();
    [global::ProtoBuf.ProtoMember(6, Name = @"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsBuffInfo> buffs {
      get { return _buffs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
