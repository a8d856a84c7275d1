/*
 * Declares two protobuf-net contracts: CgFriendSendGift carries two string ids, an int count and a
 * string leaveMsg under tags 1 to 4, and GcFriendSendGift declares no fields at all. Any tags a
 * GcFriendSendGift receives are kept only in its extension object, so it serializes to zero bytes
 * unless such data was captured during a read.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
namespace Protocol {
  /// <summary>
  /// sendGift_req
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CgFriendSendGift")]
  [global::System.Serializable]
  public class CgFriendSendGift : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgFriendSendGift() {}

    /// <summary>
    /// An empty receiverRoleId equals the default and is skipped, so the receiver reads
    /// string.Empty.
    /// </summary>
    private string _receiverRoleId = string.Empty;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"receiverRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string receiverRoleId {
      get { return _receiverRoleId; }
      set { _receiverRoleId = value; }
    }

    private string _giftMetaId = string.Empty;

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"giftMetaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string giftMetaId {
      get { return _giftMetaId; }
      set { _giftMetaId = value; }
    }

    /// <summary>
    /// A count of 0 is omitted, and a count of 2 is written as 0x18 0x02. Negative counts are
    /// accepted by the setter and take ten bytes.
    /// </summary>
    private int _count = default(int);

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    private string _leaveMsg = string.Empty;

    /// <summary>
    /// Encoded as UTF-8 under tag 4 (key 0x22), so its byte length, not its character count, sets
    /// the length prefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"leaveMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string leaveMsg {
      get { return _leaveMsg; }
      set { _leaveMsg = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// sendGift_ack
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GcFriendSendGift")]
  [global::System.Serializable]
  public class GcFriendSendGift : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcFriendSendGift() {}
    /// <summary>
    /// The only member besides the constructor. This is how unknown fields read into this empty
    /// message are stored and written back out.
    /// </summary>
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
