/*
 * Wraps a single content string as tag 1 of a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgQuestionnaire")]
  public class CgQuestionnaire : global::ProtoBuf.IExtensible {
    private string _content = string.Empty;
    /// <summary>
    /// Tag 1 is the field's wire identity, so renumbering it breaks exchange with peers using this
    /// contract; an empty string equals the DefaultValue and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content {
      get { return _content; }
      set { _content = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
