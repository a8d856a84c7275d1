/*
 * Declares two protobuf-net contracts: CgShopBuy carries a string shopMetaId and an int count at
 * tags 1 and 2, and GcShopBuy carries an int ret at tag 1 followed by the same string and int at
 * tags 2 and 3. Because the tags are shifted, bytes of one type must not be parsed as the other
 * even though they share property names.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"CgShopBuy")]
  [global::System.Serializable]
  public class CgShopBuy : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgShopBuy() {}

    private string _shopMetaId = string.Empty;

    /// <summary>
    /// For example, shopMetaId "s1" with count 1 encodes as 0A 02 73 31 10 01. An empty id and a
    /// zero count each drop out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"shopMetaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string shopMetaId {
      get { return _shopMetaId; }
      set { _shopMetaId = value; }
    }

    private int _count = default(int);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"GcShopBuy")]
  [global::System.Serializable]
  public class GcShopBuy : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcShopBuy() {}

    private int _ret = default(int);

    /// <summary>
    /// A ret of 0 equals the default and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret {
      get { return _ret; }
      set { _ret = value; }
    }

    private string _shopMetaId = string.Empty;

    /// <summary>
    /// Here it sits at tag 2, not tag 1 as in CgShopBuy. Moving it to another tag would break peers
    /// that read this layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"shopMetaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string shopMetaId {
      get { return _shopMetaId; }
      set { _shopMetaId = value; }
    }

    private int _count = default(int);

    /// <summary>
    /// Tag 3, key 0x18, written as a varint. A count of 0 is left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
