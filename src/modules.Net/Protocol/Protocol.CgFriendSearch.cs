/*
 * Declares two protobuf-net contracts: CgFriendSearch carries one string under tag 1, and
 * GcFriendSearch carries an int errorCode, a bool and a nested PsRoleInfo under tags 1 to 3.
 * Fields equal to their defaults are omitted, so a GcFriendSearch with errorCode 0, focus false
 * and info null serializes to an empty byte array.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
namespace Protocol {
  /// <summary>
  /// search_req
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CgFriendSearch")]
  [global::System.Serializable]
  public class CgFriendSearch : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgFriendSearch() {}

    /// <summary>
    /// An empty friendUserId sends nothing, and the receiving side then reads string.Empty.
    /// </summary>
    private string _friendUserId = string.Empty;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friendUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string friendUserId {
      get { return _friendUserId; }
      set { _friendUserId = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// search_ack
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GcFriendSearch")]
  [global::System.Serializable]
  public class GcFriendSearch : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcFriendSearch() {}

    private int _errorCode = default(int);

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }

    /// <summary>
    /// Tag 2, key 0x10. False is the default and is not written, so absent and false decode the
    /// same.
    /// </summary>
    private bool _focus = default(bool);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"focus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool focus {
      get { return _focus; }
      set { _focus = value; }
    }

    /// <summary>
    /// Nested as a length-delimited tag 3. It is null unless the incoming bytes contain that tag,
    /// so code reading info must handle null, for example when only errorCode was set.
    /// </summary>
    private global::Protocol.PsRoleInfo _info = null;

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public global::Protocol.PsRoleInfo info {
      get { return _info; }
      set { _info = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion
