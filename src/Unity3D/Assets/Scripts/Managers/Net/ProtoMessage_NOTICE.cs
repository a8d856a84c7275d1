/*
 * Declares GcNoticeInfo, a protobuf-net contract holding a title, content, a PsNoticeType type and
 * a data string, each optional and omitted when it equals its declared default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol
{
  [Serializable, ProtoContract(Name = @"GcNoticeInfo")]
  public class GcNoticeInfo : IExtensible
  {
    private string _title = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _content = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private PsNoticeType _type;
    /// <summary>
    /// The enum is written as the varint of its underlying value; a type equal to NOTICE_UNKNOW
    /// matches the declared default and is left out.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(PsNoticeType.NOTICE_UNKNOW)]
    public  PsNoticeType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _data = string.Empty;
    /// <summary>
    /// data is carried as an opaque string that nothing here parses; a value equal to the default
    /// is omitted.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string data
    {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
