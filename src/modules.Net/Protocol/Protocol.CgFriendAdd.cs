/*
 * Declares two protobuf-net contracts: CgFriendAdd carries one string roleId plus a repeated list
 * of string friend ids, and GcFriendAdd carries a single int errorCode. The DefaultValue attribute
 * written here is the same System.ComponentModel DefaultValueAttribute, because C# lets the
 * Attribute suffix be dropped.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {

  /// <summary>
  /// add cs_req
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CgFriendAdd")]
  [global::System.Serializable]
  public class CgFriendAdd : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgFriendAdd() {}

    /// <summary>
    /// An empty roleId equals the default and is not sent, so the receiver sees string.Empty.
    /// </summary>
    private string _roleId = string.Empty;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }

    /// <summary>
    /// Duplicates are kept and sent as separate tag 2 entries. For example, ["a","a"] writes the
    /// key 0x12, a length of 1 and the byte 'a', twice.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _friendId = new global::System.Collections.Generic.List<string>();

    [global::ProtoBuf.ProtoMember(2, Name = @"friendId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> friendId {
      get { return _friendId; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// add cs_ack
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GcFriendAdd")]
  [global::System.Serializable]
  public class GcFriendAdd : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcFriendAdd() {}

    private int _errorCode = default(int);

    /// <summary>
    /// A varint whose default of 0 is never written. A value such as -1 costs ten bytes, while
    /// small positive codes cost one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion
