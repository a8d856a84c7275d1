/*
 * Declares two protobuf-net contracts: CgFriendList holds two long values and a bool under tags 1
 * to 3, and GcFriendList holds an int errorCode and a repeated list of PsFriendInfo messages.
 * CgFriendMyFocus uses the same tags, types and formats for its three fields, so bytes written by
 * either of those two types decode as the other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace Protocol {

  [global::ProtoBuf.ProtoContract(Name = @"CgFriendList")]
  [global::System.Serializable]
  public class CgFriendList : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgFriendList() {}

    private long _fbegin = default(long);

    /// <summary>
    /// TwosComplement stores the long as a varint. A 0 is skipped, values below 128 take one byte
    /// after the key 0x08, and negatives take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fbegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long fbegin {
      get { return _fbegin; }
      set { _fbegin = value; }
    }

    private long _fend = default(long);

    /// <summary>
    /// Same encoding as fbegin but under key 0x10. The code does not compare fbegin with fend, so
    /// any pair of values is sent as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long fend {
      get { return _fend; }
      set { _fend = value; }
    }

    private bool _mutual = default(bool);

    /// <summary>
    /// Written as key 0x18 followed by 0x01 when true. False is left out entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mutual", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool mutual {
      get { return _mutual; }
      set { _mutual = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// list_ack
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GcFriendList")]
  [global::System.Serializable]
  public class GcFriendList : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcFriendList() {}

    /// <summary>
    /// A 0 is not transmitted, and the receiver gets 0 whenever tag 1 is missing.
    /// </summary>
    private int _errorCode = default(int);

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }

    private readonly global::System.Collections.Generic.List<global::Protocol.PsFriendInfo> _friends = new global::System.Collections.Generic.List<global::Protocol.PsFriendInfo>();

    /// <summary>
    /// Elements come back in the order they were written. The list is empty, never null, when tag 2
    /// is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protocol.PsFriendInfo> friends {
      get { return _friends; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion
