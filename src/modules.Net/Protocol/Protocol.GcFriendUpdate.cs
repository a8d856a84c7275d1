/*
 * Declares one protobuf-net contract, GcFriendUpdate, whose only content is a repeated list of
 * PsFriendInfo messages under tag 1.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"GcFriendUpdate")]
  [global::System.Serializable]
  public class GcFriendUpdate : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcFriendUpdate() {}

    private readonly global::System.Collections.Generic.List<global::Protocol.PsFriendInfo> _friendInfo = new global::System.Collections.Generic.List<global::Protocol.PsFriendInfo>();

    /// <summary>
    /// The list is created with the instance and has no setter. protobuf-net adds decoded elements
    /// to it, and an empty list writes no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"friendInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protocol.PsFriendInfo> friendInfo {
      get { return _friendInfo; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
