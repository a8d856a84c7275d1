/*
 * Declares two protobuf-net contracts: CgDressUse pairs a string id with a bool flag, and
 * GcDressUse holds a repeated list of PsDressInfo messages. The list is created once per instance
 * and exposed without a setter, so protobuf-net fills it by adding elements during
 * deserialization.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {

  [global::ProtoBuf.ProtoContract(Name = @"CgDressUse")]
  [global::System.Serializable]
  public class CgDressUse : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgDressUse() {}

    private string _dressId = string.Empty;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dressId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string dressId {
      get { return _dressId; }
      set { _dressId = value; }
    }

    private bool _wear = default(bool);

    /// <summary>
    /// The bool is a varint 0 or 1. False matches the default and is omitted, so false and absent
    /// cannot be told apart on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"wear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool wear {
      get { return _wear; }
      set { _wear = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"GcDressUse")]
  [global::System.Serializable]
  public class GcDressUse : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcDressUse() {}

    /// <summary>
    /// Readonly and never null. Callers add items through changeDress instead of assigning a new
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protocol.PsDressInfo> _changeDress = new global::System.Collections.Generic.List<global::Protocol.PsDressInfo>();

    /// <summary>
    /// Each element is written as its own length-delimited tag 1 entry, in list order, and an empty
    /// list writes nothing. Merging bytes into an existing instance appends to whatever the list
    /// already holds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"changeDress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protocol.PsDressInfo> changeDress {
      get { return _changeDress; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
