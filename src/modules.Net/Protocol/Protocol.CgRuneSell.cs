/*
 * Declares two protobuf-net contracts that share a repeated string field, id, at tag 1. CgRuneSell
 * has only that list, and GcRuneSell adds an int ret at tag 2. Because tag 1 has the same type and
 * format in both, bytes written from a CgRuneSell decode as a GcRuneSell with ret 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"CgRuneSell")]
  [global::System.Serializable]
  public class CgRuneSell : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgRuneSell() {}

    private readonly global::System.Collections.Generic.List<string> _id = new global::System.Collections.Generic.List<string>();

    /// <summary>
    /// Each id is a separate length-delimited tag 1 entry in list order, and duplicates are kept.
    /// The list is never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> id {
      get { return _id; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"GcRuneSell")]
  [global::System.Serializable]
  public class GcRuneSell : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcRuneSell() {}

    private readonly global::System.Collections.Generic.List<string> _id = new global::System.Collections.Generic.List<string>();

    /// <summary>
    /// Same shape and tag as CgRuneSell.id. Nothing here checks it against the ids sent in a
    /// CgRuneSell.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> id {
      get { return _id; }
    }

    private int _ret = default(int);

    /// <summary>
    /// A ret of 0 matches the default and is not written, so readers get 0 both for an explicit 0
    /// and for an absent tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret {
      get { return _ret; }
      set { _ret = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
