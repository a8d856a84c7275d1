/*
 * Declares three protobuf-net contracts. GcPoisonousHit holds one int num, GcCircleMove holds two
 * floats x and y plus the ints time, r and stopTime, and CgSendToRoberCmd holds one int cmd. Every
 * member is optional and is left out of the bytes when it equals zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol
{
  [Serializable, ProtoContract(Name = @"GcPoisonousHit")]
  public class GcPoisonousHit : IExtensible
  {
    private int _num;
    [ProtoMember(1, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcCircleMove")]
  public class GcCircleMove : IExtensible
  {
    private float _x;
    /// <summary>
    /// FixedSize writes the float as four little-endian bytes after tag 0x0D, so x costs five bytes
    /// whatever its value; 0.0 matches the default and is skipped.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
    public  float x
    {
      get { return _x; }
      set { _x = value; }
    }
    private float _y;
    [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
    public  float y
    {
      get { return _y; }
      set { _y = value; }
    }
    private int _time;
    [ProtoMember(3, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _r;
    /// <summary>
    /// time, r and stopTime are varints, unlike x and y; a value such as 300 takes the two bytes
    /// 0xAC 0x02 after its tag.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"r", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int r
    {
      get { return _r; }
      set { _r = value; }
    }
    private int _stopTime;
    [ProtoMember(5, IsRequired = false, Name = @"stopTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int stopTime
    {
      get { return _stopTime; }
      set { _stopTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgSendToRoberCmd")]
  public class CgSendToRoberCmd : IExtensible
  {
    private int _cmd;
    /// <summary>
    /// Any int is accepted; a cmd of 0 is not sent, so the receiver cannot tell it from an empty
    /// message.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
