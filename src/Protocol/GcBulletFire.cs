/*
 * Defines a protobuf-net message with no fields, carrying the message number 1239.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcBulletFire")]
  public class GcBulletFire : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A const's value is copied into code that uses it, so changing it requires rebuilding those
    /// callers.
    /// </summary>
    public const int ID = 1239;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
