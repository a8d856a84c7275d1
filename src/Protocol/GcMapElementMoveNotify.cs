/*
 * Declares a protobuf-net message with no fields, carrying only the message number 1240.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcMapElementMoveNotify")]
  public class GcMapElementMoveNotify : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Not part of the serialized body, being a const without ProtoMember.
    /// </summary>
    public const int ID = 1240;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
