/*
 * Sends a repeated field of PsGloablShopInfo entries under tag 1 through protobuf-net.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcGloablShopList")]
  public class GcGloablShopList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The property is get-only over a readonly list, so the reference cannot be replaced and a
    /// fresh instance starts empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsGloablShopInfo> _psGloablShopInfo = new global::System.Collections.Generic.List<PsGloablShopInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"psGloablShopInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsGloablShopInfo> psGloablShopInfo {
      get { return _psGloablShopInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
