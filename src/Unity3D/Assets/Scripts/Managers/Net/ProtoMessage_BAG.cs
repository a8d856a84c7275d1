/*
 * Declares protobuf-net message contracts for bag data. CgBagList and CgBagDressList declare no
 * fields. GcBagList, GcBagDressList and GcBagGoodsUpdate each carry a repeated list of PsGoodsInfo
 * or PsDressInfo, and GcBagDressList adds an idpos string. CgBagBoxGoodsOpen carries one goodsId
 * string. The classes hold no logic: the serializer reads and writes them through their
 * ProtoMember attributes, and the ProtoContract names set the message names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol
{
  /// <summary>
  /// With no ProtoMember, an instance serializes to zero bytes unless its extension object holds
  /// unknown fields.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CgBagList")]
  public class CgBagList : IExtensible
  {
    /// <summary>
    /// Holds wire fields this contract does not declare, so they survive a read followed by a
    /// rewrite; with createIfMissing false the call returns null until any exist.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcBagList")]
  public class GcBagList : IExtensible
  {
    /// <summary>
    /// Readonly and initialized here, so goods is never null and an empty list writes nothing.
    /// Deserializing into an existing instance appends the received items to this list rather than
    /// replacing it.
    /// </summary>
    private readonly List<PsGoodsInfo> _goods = new List<PsGoodsInfo>();
    [ProtoMember(1, Name = @"goods", DataFormat = DataFormat.Default)]
    public List<PsGoodsInfo> goods
    {
      get { return _goods; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgBagDressList")]
  public class CgBagDressList : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcBagDressList")]
  public class GcBagDressList : IExtensible
  {
    private readonly List<PsDressInfo> _dresses = new List<PsDressInfo>();
    [ProtoMember(1, Name = @"dresses", DataFormat = DataFormat.Default)]
    public List<PsDressInfo> dresses
    {
      get { return _dresses; }
    }
  
    private string _idpos = string.Empty;
    /// <summary>
    /// Written only when it differs from the declared default; if field 2 is absent on read, the
    /// initializer's value stays.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"idpos", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string idpos
    {
      get { return _idpos; }
      set { _idpos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcBagGoodsUpdate")]
  public class GcBagGoodsUpdate : IExtensible
  {
    /// <summary>
    /// Same field number and element type as GcBagList.goods, and neither class has another field,
    /// so the bytes of either message parse as the other.
    /// </summary>
    private readonly List<PsGoodsInfo> _updateGoods = new List<PsGoodsInfo>();
    [ProtoMember(1, Name = @"updateGoods", DataFormat = DataFormat.Default)]
    public List<PsGoodsInfo> updateGoods
    {
      get { return _updateGoods; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgBagBoxGoodsOpen")]
  public class CgBagBoxGoodsOpen : IExtensible
  {
    /// <summary>
    /// For goodsId "7" the body is tag 0x0A, length 0x01, then the byte for '7'; a value equal to
    /// the default writes no bytes.
    /// </summary>
    private string _goodsId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"goodsId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
