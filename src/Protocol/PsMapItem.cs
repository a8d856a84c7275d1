/*
 * Describes an item on the map as a protobuf-net message: a nested PsMapElement for the shared map
 * state plus a metaId string.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsMapItem")]
  public class PsMapItem : global::ProtoBuf.IExtensible {
    private PsMapElement _element = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"element", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PsMapElement element {
      get { return _element; }
      set { _element = value; }
    }
    /// <summary>
    /// The item has no id or position fields of its own outside element, and an empty metaId is not
    /// written.
    /// </summary>
    private string _metaId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"metaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string metaId {
      get { return _metaId; }
      set { _metaId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
