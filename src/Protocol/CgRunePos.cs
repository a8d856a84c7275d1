/*
 * Carries two integers, pos (tag 1) and index (tag 2), as a protobuf-net message.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgRunePos")]
  public class CgRunePos : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both ints are varints: a value from 1 to 127 takes one byte after the tag, and 0 is not
    /// written at all.
    /// </summary>
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// Tag 2 must stay distinct from pos's tag 1; swapping the numbers would silently exchange the
    /// two values between peers.
    /// </summary>
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index {
      get { return _index; }
      set { _index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
