/*
 * Declares two protobuf-net contracts: CgItemUniversalChip holds a repeated list of string item
 * ids under tag 1, and GcItemUniversalChip holds a single int ret under tag 1. The list has only a
 * getter, so protobuf-net populates it by appending rather than replacing it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {

  /// <summary>
  /// universalChip_req
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CgItemUniversalChip")]
  [global::System.Serializable]
  public class CgItemUniversalChip : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgItemUniversalChip() {}

    private readonly global::System.Collections.Generic.List<string> _itemId = new global::System.Collections.Generic.List<string>();

    /// <summary>
    /// The order of ids is kept on the wire and an empty list sends nothing. Merging into an
    /// existing instance adds to the ids already present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> itemId {
      get { return _itemId; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// universalChip_ack
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GcItemUniversalChip")]
  [global::System.Serializable]
  public class GcItemUniversalChip : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcItemUniversalChip() {}

    private int _ret = default(int);

    /// <summary>
    /// A ret of 0 is the default and is omitted, so it cannot be told apart from a missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret {
      get { return _ret; }

      set { _ret = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
