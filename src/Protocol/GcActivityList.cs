/*
 * Returns PsActivity entries as a repeated field, tag 1, of a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcActivityList")]
  public class GcActivityList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Readonly and get-only, so protobuf-net adds decoded items into this same list; an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsActivity> _activity = new global::System.Collections.Generic.List<PsActivity>();
    [global::ProtoBuf.ProtoMember(1, Name = @"activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsActivity> activity {
      get { return _activity; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
