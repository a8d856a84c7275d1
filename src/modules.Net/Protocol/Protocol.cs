/*
 * Declares one protobuf-net contract, CgRuneDress, holding a repeated list of PsRuneDress messages
 * at tag 1 and an int index at tag 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {

  [global::ProtoBuf.ProtoContract(Name = @"CgRuneDress")]
  [global::System.Serializable]
  public class CgRuneDress : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgRuneDress() {}

    private readonly global::System.Collections.Generic.List<global::Protocol.PsRuneDress> _ippos = new global::System.Collections.Generic.List<global::Protocol.PsRuneDress>();

    /// <summary>
    /// Readonly and never null. Entries keep their order and are each written as a separate
    /// length-delimited tag 1 record.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"ippos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protocol.PsRuneDress> ippos {
      get { return _ippos; }
    }

    private int _index = default(int);

    /// <summary>
    /// An index of 0 equals the default and is not written, so a receiver reads 0 both when 0 was
    /// sent and when the tag was absent. Negative values cost ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int index {
      get { return _index; }
      set { _index = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
