/*
 * Declares protobuf-net contracts for mail: a mail count, a paged list query by roleId, startIndex
 * and count, a list reply, a single-mail notice, and open, reward, delete, delete-all and
 * reward-all messages. Each of those operations, and the list, comes as two classes whose names
 * share a stem, one prefixed Cg and one Gc. The Cg classes carry roleId, most of them with an
 * emailId. The matching Gc classes carry emailId with a status, or an errorCode. Every scalar
 * field is optional with a declared default, so a field at its default is left out of the bytes
 * and, when absent on read, keeps its field initializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol
{
  [Serializable, ProtoContract(Name = @"GcEmailNum")]
  public class GcEmailNum : IExtensible
  {
    private int _num;
    /// <summary>
    /// TwosComplement writes the int as a plain varint: num 3 is the two bytes 0x08 0x03, num 0
    /// matches the default and writes nothing, and a negative num takes ten bytes because the sign
    /// extends to 64 bits.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Unknown fields received in this message are kept here; nothing in the class reads them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgEmailList")]
  public class CgEmailList : IExtensible
  {
    private string _roleId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _startIndex;
    /// <summary>
    /// startIndex and count are written independently; 0 in either is omitted, so the receiver
    /// reads an absent field and a zero alike.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"startIndex", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int startIndex
    {
      get { return _startIndex; }
      set { _startIndex = value; }
    }
    private int _count;
    /// <summary>
    /// With startIndex 20 and count 10, the bytes after roleId are 0x10 0x14 0x18 0x0A: the tags
    /// for fields 2 and 3, each followed by its varint.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcEmailList")]
  public class GcEmailList : IExtensible
  {
    /// <summary>
    /// Never null, and each PsEmail is written as its own length-delimited entry tagged 0x0A.
    /// Reading into a reused instance adds to the entries already held.
    /// </summary>
    private readonly List<PsEmail> _emails = new List<PsEmail>();
    [ProtoMember(1, Name = @"emails", DataFormat = DataFormat.Default)]
    public List<PsEmail> emails
    {
      get { return _emails; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcEmailNotice")]
  public class GcEmailNotice : IExtensible
  {
    /// <summary>
    /// Null by default and not written while null; after reading a message without field 1 it stays
    /// null, so readers of email must check for that. A set email is written as a length-prefixed
    /// nested message under tag 0x0A.
    /// </summary>
    private PsEmail _email = null;
    [ProtoMember(1, IsRequired = false, Name = @"email", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public PsEmail email
    {
      get { return _email; }
      set { _email = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgEmailOpen")]
  public class CgEmailOpen : IExtensible
  {
    /// <summary>
    /// For roleId "r" and emailId "e" the body is 0x0A 0x01 'r' 0x12 0x01 'e', with fields written
    /// in field-number order.
    /// </summary>
    private string _roleId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _emailId = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"emailId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcEmailOpen")]
  public class GcEmailOpen : IExtensible
  {
    private string _emailId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"emailId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private int _status;
    /// <summary>
    /// No range is checked here; 0 equals the default and is never sent, so a zero status and a
    /// missing one read back the same.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgEmailReward")]
  public class CgEmailReward : IExtensible
  {
    /// <summary>
    /// Same two fields and numbers as CgEmailOpen and CgEmailDelete, so equal values give
    /// byte-identical bodies; only the contract type chosen when reading tells them apart.
    /// </summary>
    private string _roleId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _emailId = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"emailId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcEmailReward")]
  public class GcEmailReward : IExtensible
  {
    /// <summary>
    /// Same layout as GcEmailOpen, emailId under field 1 and status under field 2, so its bytes are
    /// interchangeable with that message.
    /// </summary>
    private string _emailId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"emailId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private int _status;
    [ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgEmailDelete")]
  public class CgEmailDelete : IExtensible
  {
    private string _roleId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _emailId = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"emailId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcEmailDelete")]
  public class GcEmailDelete : IExtensible
  {
    /// <summary>
    /// Carries only emailId; an emailId equal to the default produces an empty body.
    /// </summary>
    private string _emailId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"emailId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgEmailDeleteAll")]
  public class CgEmailDeleteAll : IExtensible
  {
    /// <summary>
    /// Only roleId is sent, the same layout as CgEmailRewardAll.
    /// </summary>
    private string _roleId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcEmailDeleteAll")]
  public class GcEmailDeleteAll : IExtensible
  {
    /// <summary>
    /// 0 is the default and is omitted; any nonzero code, negative included, is written as a varint
    /// after tag 0x08.
    /// </summary>
    private int _errorCode;
    [ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int errorCode
    {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgEmailRewardAll")]
  public class CgEmailRewardAll : IExtensible
  {
    private string _roleId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcEmailRewardAll")]
  public class GcEmailRewardAll : IExtensible
  {
    private int _errorCode;
    [ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int errorCode
    {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    /// <summary>
    /// Field 2 follows errorCode, and each PsSimpleGoods is written as its own length-delimited
    /// entry tagged 0x12. Three goods therefore give three entries, not one packed block.
    /// </summary>
    private readonly List<PsSimpleGoods> _goods = new List<PsSimpleGoods>();
    [ProtoMember(2, Name = @"goods", DataFormat = DataFormat.Default)]
    public List<PsSimpleGoods> goods
    {
      get { return _goods; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
