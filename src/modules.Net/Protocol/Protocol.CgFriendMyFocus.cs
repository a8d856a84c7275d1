/*
 * Declares two protobuf-net contracts: CgFriendMyFocus holds two longs and a bool, and
 * GcFriendMyFocus holds a repeated list of PsFriendInfo under tag 1. GcFriendMyFocus has no
 * errorCode and puts its list at tag 1 rather than tag 2 as GcFriendList does, so the two
 * list-carrying types are not interchangeable on the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
namespace Protocol {

  [global::ProtoBuf.ProtoContract(Name = @"CgFriendMyFocus")]
  [global::System.Serializable]
  public class CgFriendMyFocus : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgFriendMyFocus() {}

    private long _fbegin = default(long);

    /// <summary>
    /// For example, fbegin 5, fend 20 and mutual true encode as the six bytes 08 05 10 14 18 01.
    /// Any field left at its default drops its pair of bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fbegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long fbegin {
      get { return _fbegin; }

      set { _fbegin = value; }
    }

    private long _fend = default(long);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long fend {
      get { return _fend; }

      set { _fend = value; }
    }

    private bool _mutual = default(bool);

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mutual", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool mutual {
      get { return _mutual; }

      set { _mutual = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"GcFriendMyFocus")]
  [global::System.Serializable]
  public class GcFriendMyFocus : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcFriendMyFocus() {}

    /// <summary>
    /// Readonly and created with the instance, so focuses is never null. protobuf-net appends
    /// decoded entries to it rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protocol.PsFriendInfo> _focuses = new global::System.Collections.Generic.List<global::Protocol.PsFriendInfo>();

    [global::ProtoBuf.ProtoMember(1, Name = @"focuses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protocol.PsFriendInfo> focuses {
      get { return _focuses; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
