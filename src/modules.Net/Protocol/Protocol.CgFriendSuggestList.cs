/*
 * Declares two protobuf-net contracts: CgFriendSuggestList carries a PsFriendSuggestType enum and
 * an int filter, and GcFriendSuggestList carries a repeated list of PsRoleInfo messages and a
 * repeated list of ints. The two lists are separate fields with their own tags; nothing in these
 * types links an element of one to an element of the other or checks that their lengths match.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"CgFriendSuggestList")]
  [global::System.Serializable]
  public class CgFriendSuggestList : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgFriendSuggestList() {}

    /// <summary>
    /// default(...) is the enum's numeric 0, whether or not a member has that value. Since this
    /// equals the DefaultValue, 0 is never sent.
    /// </summary>
    private global::Protocol.PsFriendSuggestType _type = default(global::Protocol.PsFriendSuggestType);

    /// <summary>
    /// The enum goes on the wire as its integer value in a varint, under key 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(global::Protocol.PsFriendSuggestType))]
    public global::Protocol.PsFriendSuggestType type {
      get { return _type; }
      set { _type = value; }
    }

    private int _filter = default(int);

    /// <summary>
    /// A filter of 0 is omitted, while any other int, including negatives, is written as a varint
    /// under key 0x10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"filter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int filter {
      get { return _filter; }
      set { _filter = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"GcFriendSuggestList")]
  [global::System.Serializable]
  public class GcFriendSuggestList : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcFriendSuggestList() {}

    private readonly global::System.Collections.Generic.List<global::Protocol.PsRoleInfo> _suggestInfo = new global::System.Collections.Generic.List<global::Protocol.PsRoleInfo>();

    /// <summary>
    /// Each PsRoleInfo is a separate length-delimited tag 1 record. An empty list writes nothing
    /// and reads back empty, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"suggestInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protocol.PsRoleInfo> suggestInfo {
      get { return _suggestInfo; }
    }

    private readonly global::System.Collections.Generic.List<int> _cardLevel = new global::System.Collections.Generic.List<int>();

    /// <summary>
    /// IsPacked is not set, so each int gets its own key. For example, [3, 5] becomes 0x10 0x03
    /// 0x10 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"cardLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> cardLevel {
      get { return _cardLevel; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
