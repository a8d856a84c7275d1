/*
 * Describes a crystal on the map as a protobuf-net message: a nested PsMapElement, a camp, and
 * float hp and shield values. Camp starts as CAMP_TYPE_UNKNOW in both the initializer and
 * DefaultValue. That camp is therefore never written, and a message missing the field decodes back
 * to the same value.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapCrystal")]
  public class PsMapCrystal : global::ProtoBuf.IExtensible {
    private PsMapElement _element = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"element", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsMapElement element {
      get { return _element; }
      set { _element = value; }
    }
    /// <summary>
    /// The enum goes out as a varint of its underlying number. Keeping the initializer and
    /// DefaultValue equal is what makes an omitted field read back as the value that was skipped.
    /// </summary>
    private PsCampType _camp = PsCampType.CAMP_TYPE_UNKNOW;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsCampType.CAMP_TYPE_UNKNOW)]
    public PsCampType camp {
      get { return _camp; }
      set { _camp = value; }
    }
    private float _hp = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hp {
      get { return _hp; }
      set { _hp = value; }
    }
    private float _shield = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"shield", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float shield {
      get { return _shield; }
      set { _shield = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
