/*
 * Declares one protobuf-net contract, CgGetUserState, whose only field is a repeated string list
 * under tag 1. A fresh instance has an empty list and encodes to nothing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {

  [global::ProtoBuf.ProtoContract(Name = @"CgGetUserState")]
  [global::System.Serializable]
  public class CgGetUserState : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgGetUserState() {}

    private readonly global::System.Collections.Generic.List<string> _sUserId = new global::System.Collections.Generic.List<string>();

    /// <summary>
    /// Readonly and never null. Callers fill it with Add, and duplicates are sent as separate
    /// entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"sUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> sUserId {
      get { return _sUserId; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
