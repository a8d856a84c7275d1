/*
 * Defines two protobuf-net message contracts: CgDressBuy holds a string id and an int count, and
 * GcDressBuy holds a nested PsDressInfo and an int. Each property is backed by a private field
 * whose starting value matches its DefaultValue attribute, so a fresh instance serializes to zero
 * bytes and unset fields read back as those defaults. Both types keep an extension object, so
 * fields with tags they do not declare survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"CgDressBuy")]
  [global::System.Serializable]
  public class CgDressBuy : pb::IExtensible {
    /// <summary>
    /// Starts null and is created by protobuf-net only when unknown fields are met during a read or
    /// when asked with createIfMissing true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    public CgDressBuy() {}

    private string _dressMetaId = string.Empty;

    /// <summary>
    /// Only tag 1 goes on the wire, not the property name. For example, "abc" is written as key
    /// byte 0x0A, a length byte of 3, then the three UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dressMetaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string dressMetaId {
      get { return _dressMetaId; }
      set { _dressMetaId = value; }
    }

    private int _count = default(int);

    /// <summary>
    /// TwosComplement writes count as a plain varint. A count of 300 becomes 0x10 (the key) then
    /// 0xAC 0x02, while any negative count takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    /// <summary>
    /// Gives protobuf-net the lazily created extension store. With createIfMissing false it returns
    /// the current field, which is null if no unknown fields have been seen.
    /// </summary>
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"GcDressBuy")]
  [global::System.Serializable]
  public class GcDressBuy : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcDressBuy() {}

    /// <summary>
    /// Stays null when tag 1 is absent from the input, so readers must null-check info. A null
    /// value is simply skipped on write.
    /// </summary>
    private global::Protocol.PsDressInfo _info = null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public global::Protocol.PsDressInfo info {
      get { return _info; }
      set { _info = value; }
    }

    /// <summary>
    /// A type of 0 equals the declared default and is never written, so a reader cannot tell an
    /// explicit 0 from a missing field.
    /// </summary>
    private int _type = default(int);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
