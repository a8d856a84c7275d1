/*
 * Declares two protobuf-net contracts: CgDressUpLevel carries a single string id under tag 1, and
 * GcDressUpLevel carries an int under tag 1 and a nested PsDressInfo under tag 2. Default-valued
 * fields are left off the wire, so a CgDressUpLevel with an empty dressId encodes to no bytes at
 * all.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
namespace Protocol {
  [global::ProtoBuf.ProtoContract(Name = @"CgDressUpLevel")]
  [global::System.Serializable]
  public class CgDressUpLevel : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public CgDressUpLevel() {}

    private string _dressId = string.Empty;

    /// <summary>
    /// The setter accepts null, which is treated as absent on write. After a round trip the field
    /// therefore reads back as string.Empty from the field initializer, not as null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dressId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string dressId {
      get { return _dressId; }
      set { _dressId = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"GcDressUpLevel")]
  [global::System.Serializable]
  public class GcDressUpLevel : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;

    public GcDressUpLevel() {}

    private int _ret = default(int);

    /// <summary>
    /// A ret of 0 equals the default and is omitted, so an explicit 0 and a missing tag look the
    /// same to the reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret {
      get { return _ret; }
      set { _ret = value; }
    }

    private global::Protocol.PsDressInfo _changeDress = null;

    /// <summary>
    /// This nested message is encoded length-delimited under tag 2. It is null when the bytes read
    /// contained no tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"changeDress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public global::Protocol.PsDressInfo changeDress {
      get { return _changeDress; }
      set { _changeDress = value; }
    }

    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
