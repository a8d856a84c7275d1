/*
 * Reply with a single int status in protobuf field 1, encoded as a varint.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRoomInviteAgree")]
  public class GcRoomInviteAgree : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A status of 0 is never written, because it matches DefaultValue; a reader that finds no
    /// field 1 gets 0 back, so sent-as-0 and absent look the same.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status {
      get { return _status; }
      set { _status = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
