/*
 * Carries a single string, buyoldlist, under tag 1 in a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcPersonalShopList")]
  public class GcPersonalShopList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Any structure inside the string is opaque to protobuf-net; an empty value is skipped on
    /// write.
    /// </summary>
    private string _buyoldlist = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buyoldlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string buyoldlist {
      get { return _buyoldlist; }
      set { _buyoldlist = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
