/*
 * Declares two protobuf-net contracts: CgFriendDelete carries two string ids under tags 1 and 2,
 * and GcFriendDelete carries one int errorCode under tag 1. Each string starts as string.Empty,
 * which equals its DefaultValue, so an empty id is not written and reads back as empty.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
namespace Protocol {
  /// <summary>
  /// delete_req
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CgFriendDelete")]
  [global::System.Serializable]
  public class CgFriendDelete : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgFriendDelete() {}

    private string _roleId = string.Empty;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }

    /// <summary>
    /// A single string, unlike the list in CgFriendAdd. If the input holds tag 2 more than once,
    /// the last value read wins.
    /// </summary>
    private string _friendId = string.Empty;

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"friendId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string friendId {
      get { return _friendId; }
      set { _friendId = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// delete_ack
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GcFriendDelete")]
  [global::System.Serializable]
  public class GcFriendDelete : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcFriendDelete() {}

    private int _errorCode = default(int);

    /// <summary>
    /// A 0 equals the default and is omitted, so a missing errorCode and an explicit 0 decode the
    /// same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion
