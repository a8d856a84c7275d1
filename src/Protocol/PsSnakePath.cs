/*
 * One entry of PsSnake.paths as a protobuf-net message: a position x, y and a direction directX,
 * directY, all floats. Each non-zero float costs five bytes. A point with all four set is twenty
 * bytes, and one at the origin with a zero direction encodes to nothing.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PsSnakePath")]
  public class PsSnakePath : global::ProtoBuf.IExtensible {
    private float _x = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    /// <summary>
    /// Nothing here normalizes the direction. directX and directY are written exactly as set, and a
    /// zero pair is skipped and reads back as zero.
    /// </summary>
    private float _directX = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"directX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float directX {
      get { return _directX; }
      set { _directX = value; }
    }
    private float _directY = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"directY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float directY {
      get { return _directY; }
      set { _directY = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
