/*
 * Carries only an elementId string under tag 1 as a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcGunTimeout")]
  public class GcGunTimeout : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Empty is the default: an empty elementId is not written and an absent one reads as
    /// string.Empty.
    /// </summary>
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
