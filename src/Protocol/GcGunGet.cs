/*
 * Combines an elementId string (tag 1), a gunMetaId string (tag 2) and an optional PsMapItem named
 * dropGun (tag 3) in a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcGunGet")]
  public class GcGunGet : global::ProtoBuf.IExtensible {
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    private string _gunMetaId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gunMetaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gunMetaId {
      get { return _gunMetaId; }
      set { _gunMetaId = value; }
    }
    /// <summary>
    /// Null by default; a null dropGun writes no tag 3, and a message without tag 3 leaves it null,
    /// so readers must check before use.
    /// </summary>
    private PsMapItem _dropGun = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dropGun", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsMapItem dropGun {
      get { return _dropGun; }
      set { _dropGun = value; }
    }

    /// <summary>
    /// Holds unknown fields for round trips and is created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
